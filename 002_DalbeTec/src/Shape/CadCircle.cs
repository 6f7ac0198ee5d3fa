/*
 * Represents a circle drawn on a CAD control, kept as a screen-space bounding rectangle plus a
 * diameter cached in Kip_Inch units. The diameter is derived lazily from the rectangle width and
 * the control's ZoomScale, and is converted to the control's current unit system whenever it is
 * read. Rendering, vertex generation, mirroring and moving work on the rectangle, while
 * serialization writes and reads the circle in unit coordinates through the control's map/screen
 * conversion.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using DalbeTec.Data;
using DalbeTec.UI;

namespace DalbeTec.Shape
{
    public class CadCircle : CadShape
    {
        public CadCircle():this(RectangleF.Empty)
        {
        }
        public CadCircle(RectangleF shape)
        {
            Shape = shape;
            Type = ShapeType.Circle;
        }

        public RectangleF Shape { get; set; }
        /// <summary>
        /// 直径[英寸]
        /// </summary>
        protected double DiameterInKipInch = -1;

        #region //绘图比例有关的

        public override void InitMaps()
        {
            base.InitMaps();
            DiameterInKipInch = -1;
        }

        public override void LoadMapPoints()
        {
            base.LoadMapPoints();
            if (BuddyControl == null)
            {
                return;
            }
            // A cached diameter is kept, so changing Shape afterwards does not change the diameter
            // until InitMaps clears it.
            if (DiameterInKipInch != -1)
            {
                return;
            }

            // Screen width times ZoomScale gives the diameter in the control's unit system, which
            // is then stored in Kip_Inch; a width of 40 at a scale of 0.5 gives 20 units before
            // conversion.
            DiameterInKipInch = BuddyControl.ZoomScale * Shape.Width;
            DiameterInKipInch = UnitConvertLenght(BuddyControl.PrestrainUnitSystem, UnitSystemWidthNexuiz.Kip_Inch, DiameterInKipInch);
        }

        /// <summary>
        /// Diameter of Circle unit (Inch)
        /// </summary>
        /// <returns></returns>
        public double GetDiameter()
        {
            if (DiameterInKipInch == -1)
            {
                LoadMapPoints();
            }
            // Storing in Kip_Inch and converting on each read lets the value follow a later change
            // of the control's unit system.
            return UnitConvertLenght(UnitSystemWidthNexuiz.Kip_Inch, BuddyControl.PrestrainUnitSystem, DiameterInKipInch);
        }

        public void SetDiameter(double value)
        {
            // Only the cached diameter changes; the Shape rectangle keeps its size.
            DiameterInKipInch = UnitConvertLenght(BuddyControl.PrestrainUnitSystem, UnitSystemWidthNexuiz.Kip_Inch, value);
        }

        #endregion

        /// <summary>
        /// 按选定的基线作为镜像
        /// </summary>
        /// <param name="pt1"></param>
        /// <param name="pt2"></param>
        public override void Mirror(PointF pt1, PointF pt2)
        {
            RectangleF rect;
            float angle;
            // MirrorBounds supplies the reflected bounding rectangle and the rotation angle to
            // store.
            MirrorBounds(pt1, pt2, out rect, out angle);
            Shape = rect;
            RotateAngle = angle;
        }

        public override void SetCenterPoint(PointF newCenter)
        {
            base.SetCenterPoint(newCenter);
            var rect = Shape;
            var pt = GetCenterPoint();
            // The rectangle keeps its size and is shifted by the difference between newCenter and
            // the center reported after the base call.
            var offsetX = newCenter.X - pt.X;
            var offsetY = newCenter.Y - pt.Y;
            Shape = new RectangleF(Shape.X + offsetX, Shape.Y + offsetY, Shape.Width, Shape.Height);
        }

        /// <summary>
        /// 复制一个Shape出来
        /// </summary>
        /// <returns></returns>
        public override CadShape Clone()
        {
            var cs = new CadCircle();
            cs.BorderColor = BorderColor;
            cs.FillColor = FillColor;
            cs.Index = Index;
            cs.OutIndex = OutIndex;
            cs.IsSelected = IsSelected;
            cs.MaterialName = MaterialName;
            cs.MaterialType = MaterialType;
            cs.Name = Name;
            cs.SelectedNodeRadius = SelectedNodeRadius;
            cs.SelectedVetexIndex = SelectedVetexIndex;
            cs.Shape = Shape;
            cs.Type = Type;
            cs.TotalRotateAngle = TotalRotateAngle;
            // Copying the cached diameter spares the clone a recalculation; CenterPointMap gets a
            // new MapPoint so the clone does not share that object, while BuddyControl is shared.
            cs.DiameterInKipInch = DiameterInKipInch;
            cs.CenterPointMap = new MapPoint(CenterPointMap.X, CenterPointMap.Y);
            cs.BuddyControl = BuddyControl;
            return cs;
        }

        /// <summary>
        /// 绘制
        /// </summary>
        /// <param name="eg"></param>
        /// <param name="maxRect"></param>
        protected void Render(Graphics eg, RectangleF maxRect)
        {
            var shape = Shape;
            if (shape==RectangleF.Empty)
            {
                return;
            }
                    eg.FillEllipse(FillBrush, shape.Left, shape.Top, shape.Width, shape.Height);
                    // When selected, the outline uses the selection pen and, except for
                    // CadSingleBar shapes, a 10-pixel cross marks the center; otherwise the normal
                    // border pen is used.
                    if (IsSelected)
                    {
                        eg.DrawEllipse(SelectedSidePen, shape.Left, shape.Top, shape.Width, shape.Height);
                        if (!(this is CadSingleBar))
                        {
                            //十字丝
                            var center = GetRectCenter(shape);
                            eg.DrawLine(SelectedShapeCenterCrossPen, center.X - 5, center.Y, center.X + 5, center.Y);
                            eg.DrawLine(SelectedShapeCenterCrossPen, center.X, center.Y - 5, center.X, center.Y + 5);
                        }

                    }
                    else
                    {
                        eg.DrawEllipse(BorderPen, shape.Left, shape.Top, shape.Width, shape.Height);
                    }
        }
        public void RenderMe(Graphics eg, RectangleF maxRect)
        {
            Render(eg, maxRect);
        }
        /// <summary>
        /// The fill and border passes here split the same drawing that Render does in one call.
        /// </summary>
        protected override void RenderShapeFill(Graphics eg, RectangleF maxRect)
        {
            base.RenderShapeFill(eg, maxRect);
            var shape = Shape;
            if (shape == RectangleF.Empty)
            {
                return;
            }
            eg.FillEllipse(FillBrush, shape.Left, shape.Top, shape.Width, shape.Height);
        }
        protected override void RenderShapeBorder(Graphics eg, RectangleF maxRect)
        {
            base.RenderShapeBorder(eg, maxRect);
            var shape = Shape;
            if (shape == RectangleF.Empty)
            {
                return;
            }
            if (IsSelected)
            {
                eg.DrawEllipse(SelectedSidePen, shape.Left, shape.Top, shape.Width, shape.Height);
                if (!(this is CadSingleBar))
                {
                    //十字丝
                    var center = GetRectCenter(shape);
                    eg.DrawLine(SelectedShapeCenterCrossPen, center.X - 5, center.Y, center.X + 5, center.Y);
                    eg.DrawLine(SelectedShapeCenterCrossPen, center.X, center.Y - 5, center.X, center.Y + 5);
                }

            }
            else
            {
                eg.DrawEllipse(BorderPen, shape.Left, shape.Top, shape.Width, shape.Height);
            }
        }
        /// <summary>
        /// 将此圆转换成60个顶点坐标点的列表
        /// </summary>
        /// <returns></returns>
        protected override List<PointF> ToPointsWidthNoRotate()
        {
            var center = GetRectCenter(Shape);
            // Sixty vertices at half the width; Height is not used for the radius.
            var points = GetVerticesOnCircle(center, Shape.Width/2, 60);
            return points;
        }

        public override List<MapPoint> GetMapPointWithoutRotate()
        {
            var center = GetCenterPointUnit();
            var radius = GetDiameter()/2;
            // Unlike the screen outline, this one uses 200 vertices in unit coordinates, with the
            // radius taken from GetDiameter in the current unit system.
            var points = GetVerticesOnCircleMap(center, radius, 200);
            return points;
        }

        public override RectangleF GetExtent()
        {
            return Shape;
        }

        public override ShapeSerialization Serialization()
        {
            var item =base.Serialization();
            var pt = GetCenterPointUnit();
            var dia = GetDiameter();
            var left = pt.X - dia / 2;
            var bottom = pt.Y + dia / 2;
            // Location is "left,bottom,diameter,diameter" in unit coordinates, written with the
            // invariant culture so decimals use a point and never clash with the comma separator;
            // a center of (10, 5) with diameter 4 gives "8,7,4,4".
            item.Location = string.Format(CultureInfo.InvariantCulture, "{0},{1},{2},{3}", left, bottom, dia, dia);
            item.OtherInfo = "";
            return item;
        }

        public override void Deserialization(ShapeSerialization item)
        {
            base.Deserialization(item);
            // Any failure, such as fewer than four fields or a value that is not a number, is
            // swallowed, and whatever was assigned before the failing step stays.
            try
            {
                //Id: 0, Name: cir01, Type: Circle, Index: 1, OutIndex: 0, Location: 0,-88,88,88, 
                //MaterialType: Steel, MaterialName: Steel_Tendon, BorderColor: White, FillColor: White
                var Location = item.Location.Trim();
                var pts = Location.Split(new[] { ',' },StringSplitOptions.RemoveEmptyEntries);
                // The first pair is converted to a screen point and used as the rectangle's
                // top-left corner, and the sizes are divided by ZoomScale, the reverse of the
                // multiplication in LoadMapPoints.
                var pt = BuddyControl.FromMapPoint2ScreenPoint(new MapPoint(Convert.ToDouble(pts[0], CultureInfo.InvariantCulture), Convert.ToDouble(pts[1], CultureInfo.InvariantCulture)));
                var width = Convert.ToSingle(Convert.ToDouble(pts[2], CultureInfo.InvariantCulture) / BuddyControl.ZoomScale);
                var height = Convert.ToSingle(Convert.ToDouble(pts[3], CultureInfo.InvariantCulture) / BuddyControl.ZoomScale);
                Shape = new RectangleF((float)pt.X, (float)pt.Y, width, height);

                // The center is rebuilt as left plus half the width and bottom minus half the
                // height, so "8,7,4,4" gives (10, 5) again.
                var pt2 = new MapPoint(Convert.ToDouble(pts[0], CultureInfo.InvariantCulture) + Convert.ToDouble(pts[2], CultureInfo.InvariantCulture) / 2, Convert.ToDouble(pts[1], CultureInfo.InvariantCulture) - Convert.ToDouble(pts[3], CultureInfo.InvariantCulture) / 2);
                SetCenterPointUnit(pt2);

                // Setting the diameter from the stored value fills the cache, so LoadMapPoints
                // will not recompute it from the rectangle.
                SetDiameter(Convert.ToDouble(pts[2], CultureInfo.InvariantCulture));
            }
            catch
            {
                 
            }
        }
    }
}
