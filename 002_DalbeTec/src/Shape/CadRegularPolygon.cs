/*
 * Draws and serializes a regular polygon whose size and position come from a screen-space bounding
 * rectangle, Shape. The vertices are rebuilt from the rectangle's center, half its width, the edge
 * count and the inscribed-or-circumscribed choice whenever the shape is filled, outlined or turned
 * into points. A map-space diameter is cached in kip-inch units, with -1 meaning not yet computed.
 * LoadMapPoints fills the cache, GetDiameter and SetDiameter convert it to and from the control's
 * unit system, and InitMaps clears it. Serialization writes the map bounding box and the edge
 * settings, and Deserialization reads them back.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DalbeTec.Data;

namespace DalbeTec.Shape
{
    public class CadRegularPolygon : CadShape
    {
        #region feild

        /// <summary>
        /// Screen-space bounding square. Only its Width sets the polygon's size; Height is not used
        /// for the vertices.
        /// </summary>
        public RectangleF Shape { get; set; }

        private int _EdgeNumber = 5;
        private InscribedOrCircumscribed _InscribedOrCircumscribed = InscribedOrCircumscribed.Circumscribed;

        private readonly List<PointF> _Vertices = new List<PointF>();

        /// <summary>
        /// -1 marks the cached diameter as stale, and the next LoadMapPoints or GetDiameter call
        /// recomputes it.
        /// </summary>
        private double DiameterInKipInch = -1d;

        #endregion

        public CadRegularPolygon(RectangleF shape)
        {
            Shape = shape;
            Type = ShapeType.RegularPolygon;
        }

        public CadRegularPolygon()
            : this(RectangleF.Empty)
        {
        }

        /// <summary>
        /// Values below 3 are stored as 3, so 0 or 2 both give a triangle.
        /// </summary>
        public int EdgeNumber
        {
            get { return _EdgeNumber; }
            set
            {
                if (value < 3)
                {
                    value = 3;
                }
                _EdgeNumber = value;
            }
        }

        public InscribedOrCircumscribed InscribedOrCircumscribed
        {
            get { return _InscribedOrCircumscribed; }
            set
            {
                _InscribedOrCircumscribed = value;
            }
        }
        /// <summary>
        /// Holds the vertices from the last fill or border render, and stays empty until one of
        /// those has run.
        /// </summary>
        public List<PointF> Vertices
        {
            get { return _Vertices; }
        }
        public override void InitMaps()
        {
            base.InitMaps();
            // Clearing the cache forces LoadMapPoints to recompute the diameter from the current
            // screen width and zoom.
            DiameterInKipInch = -1d;
        }
        public override void LoadMapPoints()
        {
            base.LoadMapPoints();
            if (BuddyControl == null)
            {
                return;
            }
            // Once the diameter is cached it is kept, so a changed Shape is not picked up until
            // InitMaps resets the cache.
            if (DiameterInKipInch != -1d) { return; }
            // Screen width times ZoomScale gives the map diameter in the control's unit system,
            // which is then converted to kip-inch for storage.
            DiameterInKipInch = BuddyControl.ZoomScale * Shape.Width;
            DiameterInKipInch = UnitConvertLenght(BuddyControl.PrestrainUnitSystem, UnitSystemWidthNexuiz.Kip_Inch, DiameterInKipInch);
        }

        /// <summary>
        /// Fills the cache on demand, then converts the stored kip-inch value back to the control's
        /// current unit system.
        /// </summary>
        public double GetDiameter()
        {
            if (DiameterInKipInch == -1d)
            {
                LoadMapPoints();
            }
            return UnitConvertLenght(UnitSystemWidthNexuiz.Kip_Inch, BuddyControl.PrestrainUnitSystem, DiameterInKipInch);
        }

        public void SetDiameter(double value)
        {
            DiameterInKipInch = UnitConvertLenght(BuddyControl.PrestrainUnitSystem, UnitSystemWidthNexuiz.Kip_Inch, value);
        }

        public override void Mirror(PointF pt1, PointF pt2)
        {
            RectangleF shape1 = RectangleF.Empty;
            float angle;

            MirrorBounds(pt1, pt2, out shape1, out angle);

            Shape = shape1;
            RotateAngle = angle;
        }

        /// <summary>
        /// Copies the cached diameter and builds a new MapPoint for the center, so moving the
        /// clone's center leaves the original's alone. BuddyControl is shared between the two.
        /// </summary>
        public override CadShape Clone()
        {
            CadRegularPolygon clonePolygon = new CadRegularPolygon();
            clonePolygon.BorderColor = this.BorderColor;
            clonePolygon.FillColor = this.FillColor;
            clonePolygon.Index = this.Index;
            clonePolygon.OutIndex = this.OutIndex;
            clonePolygon.IsSelected = this.IsSelected;
            clonePolygon.MaterialName = this.MaterialName;
            clonePolygon.MaterialType = this.MaterialType;
            clonePolygon.Name = this.Name;
            clonePolygon.SelectedNodeRadius = this.SelectedNodeRadius;
            clonePolygon.SelectedVetexIndex = this.SelectedVetexIndex;
            clonePolygon.Shape = this.Shape;
            clonePolygon.Type = this.Type;
            clonePolygon.TotalRotateAngle = this.TotalRotateAngle;
            clonePolygon.EdgeNumber = this.EdgeNumber;
            clonePolygon.InscribedOrCircumscribed = this.InscribedOrCircumscribed;
            clonePolygon.DiameterInKipInch = this.DiameterInKipInch;

            clonePolygon.CenterPointMap = new MapPoint(this.CenterPointMap.X, this.CenterPointMap.Y);
            clonePolygon.BuddyControl = this.BuddyControl;

            return clonePolygon;
        }

        /// <summary>
        /// Shifts Shape by the difference between newCenter and the center GetCenterPoint returns
        /// after the base call, keeping the width and height.
        /// </summary>
        public override void SetCenterPoint(PointF newCenter)
        {
            base.SetCenterPoint(newCenter);
            PointF oldCenter = GetCenterPoint();
            float dx = newCenter.X - oldCenter.X;
            float dy = newCenter.Y - oldCenter.Y;
            Shape = new RectangleF(Shape.X + dx, Shape.Y + dy, Shape.Width, Shape.Height);
        }

        protected override void RenderShapeFill(Graphics eg, RectangleF maxRect)
        {
            base.RenderShapeFill(eg, maxRect);
            if (Shape == RectangleF.Empty)
            {
                return;
            }
            PointF center = new PointF(Shape.Left + Shape.Width / 2, Shape.Top + Shape.Height / 2);
            float radius = Shape.Width / 2;
            int edgeNumber = _EdgeNumber;
            // Circumscribed divides the radius by cos(π/n) so the polygon's edges touch the circle
            // of diameter Width. For n = 6 and Width 10, the vertex radius is 5/cos 30° ≈ 5.77.
            // Inscribed keeps the vertices on that circle, at radius 5.
            if (_InscribedOrCircumscribed == InscribedOrCircumscribed.Circumscribed)
            {
                radius = Convert.ToSingle(radius / Math.Cos(Math.PI / edgeNumber));
            }
            List<PointF> clonePoints = GetVerticesOnCircle(center, radius, edgeNumber);
            // The drawn vertices are stored for the Vertices property and for the selected-vertex
            // marker.
            _Vertices.Clear();
            _Vertices.AddRange(clonePoints.ToArray());
            eg.FillPolygon(FillBrush, clonePoints.ToArray());
        }
        protected override void RenderShapeBorder(Graphics eg, RectangleF maxRect)
        {
            base.RenderShapeBorder(eg, maxRect);
            if (Shape == RectangleF.Empty)
            {
                return;
            }
            PointF center = new PointF(Shape.Left + Shape.Width / 2, Shape.Top + Shape.Height / 2);
            float radius = Shape.Width / 2;
            int edgeNumber = _EdgeNumber;
            if (_InscribedOrCircumscribed == InscribedOrCircumscribed.Circumscribed)
            {
                radius = Convert.ToSingle(radius / Math.Cos(Math.PI / edgeNumber));
            }
            List<PointF> clonePoints = GetVerticesOnCircle(center, radius, edgeNumber);
            _Vertices.Clear();
            _Vertices.AddRange(clonePoints.ToArray());

            // A selected polygon is drawn with the selection pen and gets a 10-pixel cross at its
            // center.
            if (IsSelected)
            {
                eg.DrawPolygon(SelectedSidePen, clonePoints.ToArray());

                eg.DrawLine(SelectedShapeCenterCrossPen, center.X - 5, center.Y, center.X + 5, center.Y);
                eg.DrawLine(SelectedShapeCenterCrossPen, center.X, center.Y - 5, center.X, center.Y + 5);
            }
            else
            {
                eg.DrawPolygon(BorderPen, clonePoints.ToArray());
            }
            // SelectedVetexIndex refers to the vertices rebuilt just above.
            if (SelectedVetexIndex >= 0)
            {
                RenderPoint(eg, _Vertices[SelectedVetexIndex], PointStyle.Rectangle, Color.Red);
            }
        }
        /// <summary>
        /// Uses the same vertex construction as rendering, in screen coordinates and before any
        /// rotation is applied.
        /// </summary>
        protected override List<PointF> ToPointsWidthNoRotate()
        {
            PointF center = new PointF(Shape.Left + Shape.Width / 2, Shape.Top + Shape.Height / 2);
            float radius = Shape.Width / 2;
            int edgeNumber = _EdgeNumber;
            if (_InscribedOrCircumscribed == InscribedOrCircumscribed.Circumscribed)
            {
                radius = Convert.ToSingle(radius / Math.Cos(Math.PI / edgeNumber));
            }
            return GetVerticesOnCircle(center, radius, edgeNumber);
        }
        /// <summary>
        /// Builds the vertices in map units from GetCenterPointUnit and GetDiameter, with the same
        /// circumscribed scaling as on screen.
        /// </summary>
        public override List<MapPoint> GetMapPointWithoutRotate()
        {
            MapPoint center = GetCenterPointUnit();
            double radius = GetDiameter() / 2;
            int edgeNumber = _EdgeNumber;
            if (_InscribedOrCircumscribed == InscribedOrCircumscribed.Circumscribed)
            {
                radius = Convert.ToSingle(radius / Math.Cos(Math.PI / edgeNumber));
            }
            List<MapPoint> vertices = GetVerticesOnCircleMap(center, radius, edgeNumber);
            return vertices;
        }

        /// <summary>
        /// The extent is the bounding rectangle, not the vertices. With Circumscribed chosen, some
        /// vertices can lie outside it.
        /// </summary>
        public override RectangleF GetExtent()
        {
            return Shape;
        }
        public override ShapeSerialization Serialization()
        {
            ShapeSerialization ss = base.Serialization();
            MapPoint ptCenter = GetCenterPointUnit();
            double diameter = GetDiameter();
            // Location is the map top-left corner, where Y grows upward so the top is center Y
            // plus half the diameter, followed by the diameter twice. A center of (10, 20) with
            // diameter 4 gives "8,22,4,4". The invariant culture keeps '.' as the decimal mark.
            double x = ptCenter.X - diameter / 2, y = ptCenter.Y + diameter / 2;
            ss.Location = string.Format(CultureInfo.InvariantCulture, "{0},{1},{2},{3}", x, y, diameter, diameter);
            int inOrCir = 0;
            if (_InscribedOrCircumscribed == InscribedOrCircumscribed.Inscribed)
            {
                inOrCir = 1;
            }
            // OtherInfo is "edges,flag", where the flag is 1 for Inscribed and 0 for
            // Circumscribed, for example "6,0".
            ss.OtherInfo = string.Format("{0},{1}", EdgeNumber, inOrCir);
            return ss;
        }
        public override void Deserialization(ShapeSerialization item)
        {
            base.Deserialization(item);
            // A malformed Location or OtherInfo stops the rest of the parse without any error.
            // Fields set before the failing step keep their new values.
            try
            {
                char[] cs = { ',' };

                string loc = item.Location.Trim();
                string[] locs = loc.Split(cs, StringSplitOptions.RemoveEmptyEntries);

                // The map top-left corner becomes the corner of Shape on screen, and the map width
                // and height are divided by ZoomScale to get the screen size.
                PointF ptNW = BuddyControl.FromMapPoint2ScreenPoint(new MapPoint(Convert.ToDouble(locs[0], CultureInfo.InvariantCulture), Convert.ToDouble(locs[1], CultureInfo.InvariantCulture)));

                float width = Convert.ToSingle(Convert.ToDouble(locs[2], CultureInfo.InvariantCulture) / BuddyControl.ZoomScale);
                float height = Convert.ToSingle(Convert.ToDouble(locs[3], CultureInfo.InvariantCulture) / BuddyControl.ZoomScale);

                Shape = new RectangleF(ptNW.X, ptNW.Y, width, height);

                string other = item.OtherInfo.Trim();
                string[] othes = other.Split(cs, StringSplitOptions.RemoveEmptyEntries);

                // Goes through the EdgeNumber setter, so any count below 3 becomes 3.
                EdgeNumber = Convert.ToInt32(othes[0]);

                int inOrCir = Convert.ToInt32(othes[1]);
                // Any flag other than 1 is read as Circumscribed.
                if (inOrCir == 1) { _InscribedOrCircumscribed = InscribedOrCircumscribed.Inscribed; }
                else
                {
                    _InscribedOrCircumscribed = InscribedOrCircumscribed.Circumscribed;
                }

                // The center is rebuilt from the corner, so "8,22,4,4" gives (10, 20), and the map
                // width is then stored as the diameter.
                MapPoint ptCenter = new MapPoint(Convert.ToDouble(locs[0], CultureInfo.InvariantCulture) + Convert.ToDouble(locs[2], CultureInfo.InvariantCulture) / 2, Convert.ToDouble(locs[1], CultureInfo.InvariantCulture) - Convert.ToDouble(locs[3], CultureInfo.InvariantCulture) / 2);
                SetCenterPointUnit(ptCenter);
                SetDiameter(Convert.ToDouble(locs[2], CultureInfo.InvariantCulture));
            }
            catch
            {
            }
        }
    }
}
