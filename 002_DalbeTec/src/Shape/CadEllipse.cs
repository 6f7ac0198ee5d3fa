/*
 * Models an ellipse drawn inside an axis-aligned screen rectangle and caches its real width and
 * height in kip-inch units. Screen size times ZoomScale gives a length in the control's unit
 * system; LoadMapPoints converts that to kip-inch once, and GetWidth and GetHeight convert back to
 * the current unit system, so the cached size survives unit changes until InitMaps clears it.
 * Drawing uses Shape directly, while outlines come from a 200-point screen sampling or from
 * flattening a map-unit ellipse. Serialization writes the top-left corner and size in map units,
 * and Deserialization rebuilds Shape, the center and the cache from them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Windows.Forms;
using DalbeTec.Data;
namespace DalbeTec.Shape
{
    public class CadEllipse : CadShape
    {
        /// <summary>
        /// -1 marks a cached size as not yet computed; LoadMapPoints, GetWidth and GetHeight treat
        /// it as the trigger to recompute.
        /// </summary>
        private double WidthInKipInch = -1; //存储椭圆的宽度
        private double HeightInKipInch = -1;//存储椭圆的高度
        public CadEllipse(RectangleF shape)
        {
            Shape = shape;
            Type = ShapeType.Ellipse;
        }
        public CadEllipse() : this(RectangleF.Empty) { }

        public RectangleF Shape { get; set; } //实际绘图几何参数 //外层正矩形

        public override void InitMaps()
        {
            base.InitMaps();
            // Clearing the cache makes the next LoadMapPoints recompute size from the current
            // Shape and zoom.
            WidthInKipInch = -1;
            HeightInKipInch = -1;
        }
        public override void LoadMapPoints()
        {
            base.LoadMapPoints();

            if (BuddyControl == null)
                return;

            // Recomputes only when at least one cached value is -1, so a size set through SetWidth
            // or SetHeight is not overwritten by screen geometry.
            if (WidthInKipInch != -1 && HeightInKipInch != -1)
                return;

            // Example: a 50-pixel-wide Shape at ZoomScale 2 gives 100 in the control's unit
            // system, which is then converted to kip-inch.
            WidthInKipInch = BuddyControl.ZoomScale * Shape.Width; //假定结果是mm
            WidthInKipInch = UnitConvertLenght(BuddyControl.PrestrainUnitSystem, UnitSystemWidthNexuiz.Kip_Inch, WidthInKipInch);

            HeightInKipInch = BuddyControl.ZoomScale * Shape.Height; //假定结果是mm
            HeightInKipInch = UnitConvertLenght(BuddyControl.PrestrainUnitSystem, UnitSystemWidthNexuiz.Kip_Inch, HeightInKipInch);
        }
        public double GetWidth()
        {
            if (WidthInKipInch == -1)
                LoadMapPoints();
            // Converts the kip-inch cache back to the current unit system, so the same ellipse
            // reports different numbers after the unit system changes.
            return UnitConvertLenght(UnitSystemWidthNexuiz.Kip_Inch, BuddyControl.PrestrainUnitSystem, WidthInKipInch);
        }
        public double GetHeight()
        {
            if (HeightInKipInch == -1)
                LoadMapPoints();
            return UnitConvertLenght(UnitSystemWidthNexuiz.Kip_Inch, BuddyControl.PrestrainUnitSystem, HeightInKipInch);
        }
        public void SetWidth(double value)
        {
            // The value is taken as being in the current unit system and stored in kip-inch; Shape
            // itself is not resized here.
            WidthInKipInch = UnitConvertLenght(BuddyControl.PrestrainUnitSystem,
                UnitSystemWidthNexuiz.Kip_Inch, value);
        }
        public void SetHeight(double value)
        {
            HeightInKipInch = UnitConvertLenght(BuddyControl.PrestrainUnitSystem,
                UnitSystemWidthNexuiz.Kip_Inch, value);
        }
        public override void Mirror(PointF pt1, PointF pt2)
        {
            RectangleF shapeRct = RectangleF.Empty;
            float angle = 0;
            MirrorBounds(pt1, pt2, out shapeRct, out angle);  //镜像长方形,原样返回旋转角度

            // The cached kip-inch size is not cleared here.
            Shape = shapeRct;
            RotateAngle = angle;
        }

        public override CadShape Clone()
        {
            CadEllipse tempRect = new CadEllipse();
            tempRect.BorderColor = BorderColor;
            tempRect.FillColor = FillColor;
            tempRect.Index = Index;
            tempRect.OutIndex = OutIndex;
            tempRect.IsSelected = IsSelected;
            tempRect.MaterialName = MaterialName;
            tempRect.MaterialType = MaterialType;
            tempRect.Name = Name;

            tempRect.SelectedNodeRadius = SelectedNodeRadius;
            tempRect.SelectedVetexIndex = SelectedVetexIndex;

            // RectangleF is a value type, so the clone gets its own copy of Shape; the center map
            // point is also rebuilt rather than shared, while BuddyControl is assigned directly.
            tempRect.Shape = this.Shape;
            tempRect.Type = Type;

            tempRect.TotalRotateAngle = TotalRotateAngle;

            // Copying the cached sizes, including -1, lets the clone report the same width and
            // height without recomputing them.
            tempRect.WidthInKipInch = WidthInKipInch;
            tempRect.HeightInKipInch = HeightInKipInch;

            tempRect.CenterPointMap = new MapPoint(CenterPointMap.X, CenterPointMap.Y);

            tempRect.BuddyControl = BuddyControl;

            return tempRect;
        }
        public override void SetCenterPoint(PointF newCenter)
        {
            base.SetCenterPoint(newCenter);

            // Shifts Shape by the gap between newCenter and the center GetCenterPoint reports,
            // keeping its size: a center at (10,10) moved to (15,12) offsets Shape by (5,2).
            PointF center = GetCenterPoint();
            float x = newCenter.X - center.X;
            float y = newCenter.Y - center.Y;
            Shape = new RectangleF(Shape.X + x, Shape.Y + y, Shape.Width, Shape.Height);
        }
        protected override void RenderShapeFill(Graphics eg, RectangleF maxRect)
        {
            base.RenderShapeFill(eg, maxRect);
            if (Shape == RectangleF.Empty)
                return;


            eg.FillEllipse(FillBrush, Shape.Left, Shape.Top, Shape.Width, Shape.Height);
        }
        protected override void RenderShapeBorder(Graphics eg, RectangleF maxRect)
        {
            base.RenderShapeBorder(eg, maxRect);
            if (Shape == RectangleF.Empty)
                return;


            // When selected, the outline uses the selection pen and a cross reaching 5 pixels each
            // way marks the center.
            if (IsSelected)
            {
                eg.DrawEllipse(SelectedSidePen, Shape.Left, Shape.Top, Shape.Width, Shape.Height);

                PointF center = GetRectCenter(Shape);
                eg.DrawLine(SelectedShapeCenterCrossPen, center.X - 5, center.Y, center.X + 5, center.Y);
                eg.DrawLine(SelectedShapeCenterCrossPen, center.X, center.Y - 5, center.X, center.Y + 5);


            }
            else
                eg.DrawEllipse(BorderPen, Shape.Left, Shape.Top, Shape.Width, Shape.Height);
        }
        /// <summary>
        /// 椭圆本地化绘图点
        /// </summary>
        /// <param name="center">椭圆几何中心点</param>
        /// <param name="xRadius">半长轴</param>
        /// <param name="yRadius">半短轴</param>
        /// <param name="lineNum">包络线段的数目</param>
        /// <returns>顺时针有序点阵</returns>
        public List<PointF> GetVerticesOnEllipse(PointF center, float xRadius, float yRadius, int lineNum)
        {
            // Splits the full turn into lineNum equal steps; an even count starts half a step in,
            // so with lineNum 4 the points sit at π/4, 3π/4, 5π/4 and 7π/4, while an odd count
            // starts one full step in and ends at 2π. A lineNum of 0 yields an empty list.
            List<PointF> listPoints = new List<PointF>();
            double angleFree = (2 * Math.PI) / (lineNum);
            double angle = angleFree;
            if (lineNum % 2 == 0)
                angle = angleFree / 2;

            for (int i = 0; i < lineNum; i++)
            {
                PointF pt = GetPointOnEllipse(center, xRadius, yRadius, angle);
                listPoints.Add(pt);
                angle += angleFree;
            }
            return listPoints;
        }
        /// <summary>
        /// 计算椭圆上一个点的坐标
        /// </summary>
        /// <param name="center">椭圆中心点</param>
        /// <param name="xRadius">半长轴</param>
        /// <param name="yRadius">半短轴</param>
        /// <param name="angle">计算点与X轴的夹角（弧度）</param>
        /// <returns>椭圆上的一个点</returns>
        private PointF GetPointOnEllipse(PointF center, float xRadius, float yRadius, double angle)
        {
            // Exact quarter turns are answered directly since tan is undefined at π/2 and 3π/2;
            // screen Y grows downward, so the point at π/2 lies above the center.
            if (angle == 0)
                return new PointF(center.X + xRadius, center.Y);
            else if (angle == (Math.PI / 2))
                return new PointF(center.X, center.Y - yRadius);
            else if (angle == (Math.PI))
                return new PointF(center.X - xRadius, center.Y);
            else if (angle == (3 * Math.PI / 2))
                return new PointF(center.X, center.Y + yRadius);


            // Solves x²/a² + y²/b² = 1 with y = x·tan(angle): for a = 2, b = 1 and angle π/4, x =
            // 1/√1.25 ≈ 0.894 and y ≈ 0.894, giving (center.X + 0.894, center.Y − 0.894).
            float x = Convert.ToSingle(1.0 / Math.Sqrt((1.0f / (xRadius * xRadius)) + (Math.Pow(Math.Tan(angle), 2) / (yRadius * yRadius))));
            float y = Convert.ToSingle(Math.Abs(x * Math.Tan(angle)));

            PointF pt = PointF.Empty;
            // The quadrant of angle sets the signs of the offsets; angles above 3π/2 fall into the
            // last branch, below and right of the center.
            if (angle >= 0 && angle <= Math.PI / 2)
                pt = new PointF(center.X + x, center.Y - y);
            else if (angle >= Math.PI / 2 && angle <= Math.PI)
                pt = new PointF(center.X - x, center.Y - y);
            else if (angle >= Math.PI && angle <= 3 * Math.PI / 2)
                pt = new PointF(center.X - x, center.Y + y);
            else
                pt = new PointF(center.X + x, center.Y + y);

            return pt;
        }
        protected override List<PointF> ToPointsWidthNoRotate()
        {
            PointF center = GetRectCenter(Shape);
            float xRadius = Shape.Width / 2, yRadius = Shape.Height / 2;
            return GetVerticesOnEllipse(center, xRadius, yRadius, 200);
        }
        public override List<MapPoint> GetMapPointWithoutRotate()
        {
            // Map-unit outline built from the current-unit width and height, with rotation not
            // applied.
            MapPoint center = GetCenterPointUnit();
            double xRadius = GetWidth() / 2;
            double yRadius = GetHeight() / 2;

            return GetVerticesOnEllipseMap(center, xRadius, yRadius, 0.1f);
        }
        /// <summary>
        /// 椭圆
        /// </summary>
        /// <param name="center">椭圆中心点</param>
        /// <param name="xRadius">X轴半长</param>
        /// <param name="yRadius">Y轴半长</param>
        /// <param name="flatness">精度</param>
        public List<MapPoint> GetVerticesOnEllipseMap(MapPoint center, double xRadius, double yRadius, float flatness)
        {
            // A center (0,0) with radii 2 and 1 gives a 4 by 2 box at (-2,-1); Flatten then
            // replaces the curve with line segments no further than flatness from it.
            float x = (float)center.X - (float)xRadius;
            float y = (float)center.Y - (float)yRadius;
            float width = (float)xRadius * 2;
            float height = (float)yRadius * 2;
            RectangleF rect = new RectangleF(x, y, width, height);

            System.Drawing.Drawing2D.GraphicsPath graph = new System.Drawing.Drawing2D.GraphicsPath();
            graph.AddEllipse(rect);
            Matrix matrix = new Matrix();
            graph.Flatten(matrix, flatness);

            List<MapPoint> points = new List<MapPoint>();
            int num = graph.PointCount;
            // Every flattened point except the last is copied, widened from float to double.
            for (int i = 0; i < num - 1; i++)
            {
                points.Add(new MapPoint((double)graph.PathPoints[i].X, (double)graph.PathPoints[i].Y));
            }
            return points;
        }

        /// <summary>
        /// 计算椭圆上一个点的坐标
        /// </summary>
        /// <param name="center">椭圆中心点</param>
        /// <param name="xRadius">半长轴</param>
        /// <param name="yRadius">半短轴</param>
        /// <param name="angle">计算点与X轴的夹角（弧度）</param>
        /// <returns>椭圆上的一个点</returns>
        private MapPoint GetPointOnEllipseMap(MapPoint center, double xRadius, double yRadius, double angle)
        {
            if (angle == 0)
                return new MapPoint(center.X + xRadius, center.Y);
            else if (angle == (Math.PI / 2))
                return new MapPoint(center.X, center.Y - yRadius);
            else if (angle == (Math.PI))
                return new MapPoint(center.X - xRadius, center.Y);
            else if (angle == (3 * Math.PI / 2))
                return new MapPoint(center.X, center.Y + yRadius);


            double x = Convert.ToDouble(1.0 / Math.Sqrt((1.0 / (xRadius * xRadius)) + (Math.Pow(Math.Tan(angle), 2) / (yRadius * yRadius))));
            double y = Convert.ToDouble(Math.Abs(x * Math.Tan(angle)));

            MapPoint pt = new MapPoint();
            if (angle >= 0 && angle <= Math.PI / 2)
                pt = new MapPoint(center.X + x, center.Y - y);
            else if (angle >= Math.PI / 2 && angle <= Math.PI)
                pt = new MapPoint(center.X - x, center.Y - y);
            else if (angle >= Math.PI && angle <= 3 * Math.PI / 2)
                pt = new MapPoint(center.X - x, center.Y + y);
            else
                pt = new MapPoint(center.X + x, center.Y + y);

            return pt;
        }
        /// <summary>
        /// 回去控件区域
        /// </summary>
        public override RectangleF GetExtent()
        {
            return Shape;
        }
        /// <summary>
        /// 计算两点之间的距离
        /// </summary>
        private float GetPointsDist(PointF pt1, PointF pt2)
        {
            return Convert.ToSingle(Math.Sqrt(Math.Pow((pt1.X - pt2.X), 2) + Math.Pow((pt1.Y - pt2.Y), 2)));
        }
        public override ShapeSerialization Serialization()
        {
            ShapeSerialization data = base.Serialization();

            MapPoint center = GetCenterPointUnit();
            double width = GetWidth();
            double height = GetHeight();
            // Location is the top-left corner in map units, where Y grows upward: a center (0,0)
            // with width 4 and height 2 is stored as "-2,1,4,2" in invariant-culture numbers.
            double x = center.X - width / 2;
            double y = center.Y + height / 2;

            data.Location = string.Format(CultureInfo.InvariantCulture, "{0},{1},{2},{3}", x, y, width, height);
            data.OtherInfo = "";

            return data;
        }
        public override void Deserialization(ShapeSerialization item)
        {
            base.Deserialization(item);
            string[] eleches;
            try
            {
                // Expects four comma-separated invariant-culture numbers x, y, width, height; any
                // parse failure or missing field is swallowed, leaving whatever was assigned
                // before it.
                string eleHeight = item.Location.Trim();
                eleches = eleHeight.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

                // The stored corner becomes Shape's screen origin, and map sizes are divided by
                // ZoomScale to get screen sizes.
                PointF pt1 = BuddyControl.FromMapPoint2ScreenPoint(new MapPoint(Convert.ToDouble(eleches[0], CultureInfo.InvariantCulture), Convert.ToDouble(eleches[1], CultureInfo.InvariantCulture)));
                float width = Convert.ToSingle(Convert.ToDouble(eleches[2], CultureInfo.InvariantCulture) / BuddyControl.ZoomScale);
                float height = Convert.ToSingle(Convert.ToDouble(eleches[3], CultureInfo.InvariantCulture) / BuddyControl.ZoomScale);
                Shape = new RectangleF(pt1.X, pt1.Y, width, height);

                // The center is recovered as (x + width/2, y − height/2), so "-2,1,4,2" gives
                // (0,0).
                MapPoint centerMap = new MapPoint(Convert.ToDouble(eleches[0], CultureInfo.InvariantCulture) + Convert.ToDouble(eleches[2], CultureInfo.InvariantCulture) / 2, Convert.ToDouble(eleches[1], CultureInfo.InvariantCulture) - Convert.ToDouble(eleches[3], CultureInfo.InvariantCulture) / 2);
                SetCenterPointUnit(centerMap);

                // Stores the read size straight into the kip-inch cache, so LoadMapPoints will not
                // replace it from the screen rectangle.
                SetWidth(Convert.ToDouble(eleches[2], CultureInfo.InvariantCulture));
                SetHeight(Convert.ToDouble(eleches[3], CultureInfo.InvariantCulture));

            }
            catch
            {

            }
        }
    }
}
