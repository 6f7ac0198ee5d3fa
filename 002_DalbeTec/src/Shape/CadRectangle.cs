/*
 * An axis-aligned rectangle shape that stores its bounds in screen coordinates (Shape) and keeps
 * its width and height cached in kip-inch units. LoadMapPoints fills the cache from the screen
 * size and the control's zoom scale. GetWidth and GetHeight convert the cache back to the
 * control's current unit system, and InitMaps clears it. Map-unit corners, serialization and
 * drawing all use these values. Most methods read BuddyControl, so they need the shape attached to
 * a control.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using DalbeTec.Data;

namespace DalbeTec.Shape
{
    public class CadRectangle : CadShape
    {
        public CadRectangle(RectangleF shape)
        {
            this.Shape = shape;
            this.Type = ShapeType.Rectangle;
        }
        public CadRectangle()
            : this(RectangleF.Empty)
        { }

        /// <summary>
        /// Screen-space bounds used for drawing, hit extents and mirroring.
        /// </summary>
        public RectangleF Shape { get; set; }

        /// <summary>
        /// A value of -1 means not yet computed. Keeping the cache in kip-inch lets the display
        /// unit system change without recomputing the size from the screen.
        /// </summary>
        private double WidthInKipInch = -1;
        private double HeightInKipInch = -1;

        public override List<MapPoint> GetMapPointWithoutRotate()
        {
            List<MapPoint> pList = new List<MapPoint>();

            MapPoint centerPoint = GetCenterPointUnit();
            double width = GetWidth();
            double height = GetHeight();

            // Map coordinates point Y upward, so the top edge is the centre Y plus half the
            // height. Centre (0,0) with width 4 and height 2 gives (-2,1), (2,1), (2,-1) and
            // (-2,-1), clockwise from the top left.
            MapPoint leftTop = new MapPoint(centerPoint.X - width / 2, centerPoint.Y + height / 2);
            MapPoint rightTop = new MapPoint(centerPoint.X + width / 2, centerPoint.Y + height / 2);
            MapPoint rightBottom = new MapPoint(centerPoint.X + width / 2, centerPoint.Y - height / 2);
            MapPoint leftBottom = new MapPoint(centerPoint.X - width / 2, centerPoint.Y - height / 2);
            pList.Add(leftTop);
            pList.Add(rightTop);
            pList.Add(rightBottom);
            pList.Add(leftBottom);

            return pList;
        }

        public override void InitMaps()
        {
            base.InitMaps();
            // Resetting the cache to the -1 marker makes the next size query recompute it from the
            // screen rectangle.
            this.WidthInKipInch = -1;
            this.HeightInKipInch = -1;
        }
        public override void LoadMapPoints()
        {
            base.LoadMapPoints();
            if (this.BuddyControl == null)
            { return; }
            // Both values already cached means the stored size wins over the screen rectangle.
            // Values set by SetWidth, SetHeight or deserialization therefore stay in place.
            if (this.WidthInKipInch != -1 && this.HeightInKipInch != -1)
            { return; }

            // Screen size times the zoom scale gives the size in the current unit system. For
            // example, width 50 at scale 0.2 gives 10, which is then stored in kip-inch.
            this.WidthInKipInch = this.BuddyControl.ZoomScale * this.Shape.Width;
            this.WidthInKipInch = UnitConvertLenght(this.BuddyControl.PrestrainUnitSystem, UnitSystemWidthNexuiz.Kip_Inch, this.WidthInKipInch);

            this.HeightInKipInch = this.BuddyControl.ZoomScale * this.Shape.Height;
            this.HeightInKipInch = UnitConvertLenght(this.BuddyControl.PrestrainUnitSystem, UnitSystemWidthNexuiz.Kip_Inch, this.HeightInKipInch);
        }

        public double GetWidth()
        {
            if (this.WidthInKipInch == -1)
            {
                // Loads lazily on the first query.
                LoadMapPoints();
            }
            return UnitConvertLenght(UnitSystemWidthNexuiz.Kip_Inch, this.BuddyControl.PrestrainUnitSystem, this.WidthInKipInch);
        }
        public double GetHeight()
        {
            if (this.HeightInKipInch == -1)
            {
                LoadMapPoints();
            }
            return UnitConvertLenght(UnitSystemWidthNexuiz.Kip_Inch, this.BuddyControl.PrestrainUnitSystem, this.HeightInKipInch);
        }

        public void SetWidth(double value)
        {
            // Updates only the cached size. The screen rectangle is left unchanged.
            WidthInKipInch = UnitConvertLenght(this.BuddyControl.PrestrainUnitSystem, UnitSystemWidthNexuiz.Kip_Inch, value);
        }
        public void SetHeight(double value)
        {
            HeightInKipInch = UnitConvertLenght(this.BuddyControl.PrestrainUnitSystem, UnitSystemWidthNexuiz.Kip_Inch, value);
        }

        public override CadShape Clone()
        {
            CadRectangle rect = new CadRectangle();
            rect.BorderColor = this.BorderColor;
            rect.FillColor = this.FillColor;

            rect.Index = this.Index;
            rect.OutIndex = this.OutIndex;
            rect.IsSelected = this.IsSelected;
            rect.MaterialName = this.MaterialName;
            rect.MaterialType = this.MaterialType;
            rect.Name = this.Name;
            rect.SelectedNodeRadius = this.SelectedNodeRadius;
            rect.SelectedVetexIndex = this.SelectedVetexIndex;
            rect.Shape = this.Shape;
            rect.Type = this.Type;
            rect.TotalRotateAngle = this.TotalRotateAngle;
            // The cached sizes are copied so the clone does not need to recompute them from the
            // screen.
            rect.WidthInKipInch = this.WidthInKipInch;
            rect.HeightInKipInch = this.HeightInKipInch;
            // A new MapPoint is built so later centre changes on either shape do not affect the
            // other.
            rect.CenterPointMap = new MapPoint(this.CenterPointMap.X, this.CenterPointMap.Y);
            rect.BuddyControl = this.BuddyControl;
            return rect;
        }

        public override void SetCenterPoint(PointF newCenter)
        {
            base.SetCenterPoint(newCenter);

            // The difference between the requested centre and the centre reported after the base
            // call is added to the rectangle's position, and its size is kept.
            PointF oldCenter = this.GetCenterPoint();
            float offsetX = newCenter.X - oldCenter.X;
            float offsetY = newCenter.Y - oldCenter.Y;
            this.Shape = new RectangleF(this.Shape.X + offsetX, this.Shape.Y + offsetY, this.Shape.Width, this.Shape.Height);
        }

        protected override void RenderShapeFill(Graphics eg, RectangleF maxRect)
        {
            base.RenderShapeFill(eg, maxRect);

            // An empty rectangle has nothing to draw.
            if (this.Shape == RectangleF.Empty)
            { return; }
            eg.FillRectangle(FillBrush, this.Shape.Left, this.Shape.Top, this.Shape.Width, this.Shape.Height);
        }
        protected override void RenderShapeBorder(Graphics eg, RectangleF maxRect)
        {
            base.RenderShapeBorder(eg, maxRect);

            if (this.Shape == RectangleF.Empty)
            { return; }
            if (this.IsSelected)
            {
                eg.DrawRectangle(SelectedSidePen, this.Shape.Left, this.Shape.Top, this.Shape.Width, this.Shape.Height);

                PointF centerPoint = GetRectCenter(this.Shape);
                // Draws a 10-pixel cross at the centre to mark the selected shape.
                eg.DrawLine(SelectedShapeCenterCrossPen, centerPoint.X - 5, centerPoint.Y, centerPoint.X + 5, centerPoint.Y);
                eg.DrawLine(SelectedShapeCenterCrossPen, centerPoint.X, centerPoint.Y - 5, centerPoint.X, centerPoint.Y + 5);
            }
            else
            {
                eg.DrawRectangle(BorderPen, this.Shape.Left, this.Shape.Top, this.Shape.Width, this.Shape.Height);
            }

            // A negative index means no vertex is selected. Otherwise that vertex of ToPoints gets
            // a red square marker.
            if (this.SelectedVetexIndex >= 0)
            {
                RenderPoint(eg, this.ToPoints()[this.SelectedVetexIndex], PointStyle.Rectangle, Color.Red);
            }
        }

        protected override List<PointF> ToPointsWidthNoRotate()
        {
            return CadShape.GetRectVertics(this.Shape);
        }
        public override RectangleF GetExtent()
        {
            return this.Shape;
        }
        public override void Mirror(PointF pt1, PointF pt2)
        {
            RectangleF newRect = RectangleF.Empty;
            float rotAngle = 0.0F;
            // MirrorBounds supplies both the reflected bounds and the rotation, and both are
            // applied so the mirrored rectangle keeps its orientation.
            MirrorBounds(pt1, pt2, out newRect, out rotAngle);
            this.Shape = newRect;
            this.RotateAngle = rotAngle;
        }

        public override ShapeSerialization Serialization()
        {
            ShapeSerialization ss = base.Serialization();

            MapPoint centerPoint = GetCenterPointUnit();
            double width = GetWidth();
            double height = GetHeight();
            // The top-left corner in map units: centre (5,5) with width 4 and height 2 is written
            // as "3,6,4,2". The invariant culture keeps "." as the decimal point, so the commas
            // separate only the four fields.
            double x = centerPoint.X - width / 2;
            double y = centerPoint.Y + height / 2;

            ss.Location = string.Format(CultureInfo.InvariantCulture, "{0},{1},{2},{3}", x, y, width, height);
            ss.OtherInfo = "";

            return ss;
        }
        public override void Deserialization(ShapeSerialization item)
        {
            base.Deserialization(item);

            try
            {
                string[] splVal = item.Location.Trim().Split(new char[]
                {    
                    ','
                }, StringSplitOptions.RemoveEmptyEntries);

                // The top-left map point is turned into a screen point, and the sizes are divided
                // by the zoom scale to get screen sizes.
                PointF leftTopPoint = BuddyControl.FromMapPoint2ScreenPoint(new MapPoint(Convert.ToDouble(splVal[0], CultureInfo.InvariantCulture), Convert.ToDouble(splVal[1], CultureInfo.InvariantCulture)));
                float width = Convert.ToSingle(Convert.ToDouble(splVal[2], CultureInfo.InvariantCulture) / BuddyControl.ZoomScale);
                float height = Convert.ToSingle(Convert.ToDouble(splVal[3], CultureInfo.InvariantCulture) / BuddyControl.ZoomScale);

                this.Shape = new RectangleF(leftTopPoint.X, leftTopPoint.Y, width, height);

                // The centre is rebuilt from the top-left corner, so "3,6,4,2" gives centre (5,5).
                MapPoint center = new MapPoint(Convert.ToDouble(splVal[0], CultureInfo.InvariantCulture) + Convert.ToDouble(splVal[2], CultureInfo.InvariantCulture) / 2, Convert.ToDouble(splVal[1], CultureInfo.InvariantCulture) - Convert.ToDouble(splVal[3], CultureInfo.InvariantCulture) / 2);

                SetCenterPointUnit(center);
                // The sizes are cached straight from the text, so the next LoadMapPoints keeps
                // them instead of recomputing from the screen.
                SetWidth(Convert.ToDouble(splVal[2], CultureInfo.InvariantCulture));
                SetHeight(Convert.ToDouble(splVal[3], CultureInfo.InvariantCulture));
            }
            catch
            {
            }
        }
    }
}
