/*
 * Base class for shapes on a drawing canvas. It holds each shape's styling, selection state and
 * material data, an accumulated rotation angle, and a cached centre in inch-based map units.
 * Subclasses supply the actual geometry through virtual hooks. Screen geometry (PointF, in pixels)
 * and map geometry (MapPoint, in the control's unit system) are kept in step: DoMirror and Rotate
 * change the screen shape first, then reflect or rotate the cached map centre and pass the
 * resulting offset to AfterMirror or AfterRotate. Drawing goes through RenderFill and
 * RenderBorder, which turn the Graphics about the extent centre, call the subclass renderer and
 * then reset the transform. Serialization, Deserialization and OutputShapes convert a shape to and
 * from flat records.
 */
#region

using System;
using System.Collections.Generic;
using System.Drawing;
using DalbeTec.Data;
using DalbeTec.UI;

#endregion

namespace DalbeTec.Shape
{
    /// <summary>
    ///     基本图形类
    /// </summary>
    public class CadShape
    {
        /// <summary>
        /// Centre of the shape in map coordinates, always stored in inches (Kip_Inch) whatever unit
        /// the control displays. Null means it has not been computed yet; GetCenterPointUnit then
        /// rebuilds it from the screen extent through LoadMapPoints, and InitMaps sets it back to
        /// null.
        /// </summary>
        protected MapPoint CenterPointMap;

        /// <summary>
        /// Running sum, in degrees, of every value assigned to RotateAngle. This is the angle that
        /// drawing, ToPoints and GetMapPoint apply. Deserialization writes it directly, so loading
        /// replaces the value instead of adding to it.
        /// </summary>
        internal float TotalRotateAngle;

        /// <summary>
        /// Holds only the last step written through RotateAngle, not the total.
        /// </summary>
        private float _RotateAngle;


        /// <summary>
        /// </summary>
        public CadShape()
        {
            // Field initializers run before this body, so ExtentPen already exists here. For a pen
            // of width 1 the pattern gives 5-pixel dashes with 5-pixel gaps.
            ExtentPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            ExtentPen.DashPattern = new[] { 5f, 5 };
            // Fills the name-to-ShapeType table that Deserialization uses to restore Type.
            InitTypeStr();
        }


        /// <summary>
        ///     填充颜色
        /// </summary>
        /// <remarks>
        ///     <para>形状的填充(即形状的内部)颜色属性.</para>
        ///     <para>内部被边界包围的区域，包括边界。</para>
        /// </remarks>
        /// <value>形状填充颜色</value>
        public Color FillColor
        {
            // The colour lives on the brush itself, so a new FillColor takes effect in every later
            // fill and unselected vertex marker drawn with FillBrush.
            get { return FillBrush.Color; }
            set { FillBrush.Color = value; }
        }

        /// <summary>
        ///     边线颜色
        /// </summary>
        /// <remarks>
        ///     <para>形状的边线颜色属性.</para>
        /// </remarks>
        /// <value>形状边线颜色</value>
        public Color BorderColor
        {
            // BorderPen is the only store of the border colour; there is no separate field.
            get { return BorderPen.Color; }
            set { BorderPen.Color = value; }
        }


        // sets/gets/fields

        #region Drawable implementation(实现)

        /// <summary>
        ///     要修改的形状名字
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Can only be set inside the assembly. Pan dispatches on this value, and Serialization
        /// writes its enum name, which String2Type maps back to the value.
        /// </summary>
        public ShapeType Type { get; internal set; }

        /// <summary>
        /// Opaque DeepSkyBlue by default. RenderPoint also uses it to fill the markers of
        /// unselected shapes.
        /// </summary>
        protected SolidBrush FillBrush = new SolidBrush(Color.FromArgb(255, Color.DeepSkyBlue));
        protected Pen BorderPen = new Pen(Color.Black);

        #endregion


        /// <summary>
        /// Used by ToPoints and ToPointsBounds to turn unrotated screen points about the extent
        /// centre by TotalRotateAngle.
        /// </summary>
        private Arc Arc2Rotate = new Arc();

        /// <summary>
        /// Selection styling. SelectedNodeBrush.Color can be changed by the RenderVertics overload
        /// that takes a colour, and that change stays in place for later drawing.
        /// </summary>
        protected Pen SelectedSidePen = new Pen(Color.Red, 2);
        protected Pen SelectedNodePen = new Pen(Color.Gray, 1);
        protected SolidBrush SelectedNodeBrush = new SolidBrush(Color.Red);


        protected Pen SelectedShapeCenterCrossPen = new Pen(Color.Red, 2);

        /// <summary>
        /// Dashed pen for the extent box; the constructor sets its dash style.
        /// </summary>
        protected Pen ExtentPen = new Pen(Color.Red);


        /// <summary>
        ///     选中状态时节点的样式
        /// </summary>
        private PointStyle PointStyle = PointStyle.Diamand;

        /// <summary>
        /// Half the size, in pixels, of a vertex marker. RenderPoint draws a square, diamond or
        /// circle spanning twice this value.
        /// </summary>
        private float _SelectedNodeRadius = 4;

        /// <summary>
        ///     选中状态时节点的像素大小
        /// </summary>
        public float SelectedNodeRadius
        {
            get => _SelectedNodeRadius;
            set => _SelectedNodeRadius = value;
        }


        /// <summary>
        /// Each assignment also adds the value to TotalRotateAngle, so the property works as an
        /// increment. Example: setting 30 and then 15 leaves RotateAngle at 15 and raises
        /// TotalRotateAngle by 45. Assigning 0 clears only the step and leaves the total unchanged.
        /// </summary>
        public float RotateAngle
        {
            get
            {
                return _RotateAngle;
            }
            set
            {
                _RotateAngle = value;
                TotalRotateAngle += value;
            }
        }


        private bool _IsSelected;

        /// <summary>
        /// Deselecting resets the selected vertex index to -1. The selected side index keeps its
        /// value.
        /// </summary>
        public virtual bool IsSelected
        {
            get => _IsSelected;
            set
            {
                _IsSelected = value;
                if (!_IsSelected)
                {
                    _SelectedVetexIndex = -1;
                }
            }
        }

        private string _MaterialName = "Material1";

        public string MaterialName
        {
            get => _MaterialName;
            set => _MaterialName = value;
        }


        private string _MaterialType = "mType";


        /// <summary>
        /// Setting the type to "Void" forces the name to "Void" as well, and OutputShapes reads
        /// that name as the void flag. Switching to any other type leaves the name as it was.
        /// </summary>
        public string MaterialType
        {
            get => _MaterialType;
            set
            {
                _MaterialType = value;
                if (value == "Void")
                {
                    _MaterialName = "Void";
                }
            }
        }


        /// <summary>
        /// -1 means no vertex is selected.
        /// </summary>
        private int _SelectedVetexIndex = -1;

        public int SelectedVetexIndex
        {
            get => _SelectedVetexIndex;
            set => _SelectedVetexIndex = value;
        }


        private int _SelectedSideIndex = -1;

        public int SelectedSideIndex
        {
            get => _SelectedSideIndex;
            set => _SelectedSideIndex = value;
        }

        /// <summary>
        /// Written and read back as text by Serialization and Deserialization.
        /// </summary>
        private int _OutIndex = -1;

        public int OutIndex
        {
            get => _OutIndex;
            set => _OutIndex = value;
        }

        public int Index { get; set; }

        private bool _IsMain;

        public bool IsMain
        {
            get => _IsMain;
            set => _IsMain = value;
        }

        /// <summary>
        /// Marks a shape the analysis could not use; the host clears it after a successful run.
        /// </summary>
        public bool IsBadShape { get; set; }


        /// <summary>
        /// IncludedShapes returns this same list, and OutputShapes passes it on, so callers edit it
        /// in place.
        /// </summary>
        private readonly List<string> _IncludedShapes = new List<string>();

        public List<string> IncludedShapes => _IncludedShapes;


        /// <summary>
        /// The canvas that converts between screen points and map points and supplies the display
        /// unit system. DoMirror, Rotate, GetCenterPointUnit and SetCenterPointUnit all read it
        /// without checking for null.
        /// </summary>
        public CadControl BuddyControl { get; set; }


        /// <summary>
        ///     通过单位中的两点进行镜像
        /// </summary>
        /// <param name="mp1"></param>
        /// <param name="mp2"></param>
        public void DoMirror(MapPoint mp1, MapPoint mp2)
        {
            // Order matters here. The map centre is read before the screen geometry is mirrored:
            // GetCenterPointUnit rebuilds CenterPointMap from the screen when it is null, so it
            // must still see the pre-mirror position, which is reflected separately in map units.
            var pt1 = BuddyControl.FromMapPoint2ScreenPoint(mp1);
            // The mirror axis arrives in map units. Converting both ends to screen points lets the
            // virtual Mirror work on pixel geometry.
            var pt2 = BuddyControl.FromMapPoint2ScreenPoint(mp2);
            var pt = GetCenterPointUnit();
            Mirror(pt1, pt2);
            // Reflects the map centre, in display units, across the same axis. SetCenterPointUnit
            // stores the result and returns how far the centre moved, and subclasses receive that
            // offset in AfterMirror.
            var mpt = GetMirrorMapPoint(pt, mp1, mp2);
            var ossfet = SetCenterPointUnit(mpt);
            AfterMirror(mp1, mp2, ossfet);
        }


        /// <summary>
        ///     根据两个点计算镜像点
        /// </summary>
        /// <param name="pt"></param>
        /// <param name="pt1"></param>
        /// <param name="pt2"></param>
        /// <returns></returns>
        protected MapPoint GetMirrorMapPoint(MapPoint pt, MapPoint pt1, MapPoint pt2)
        {
            // Handles a vertical axis before the general case, which would divide by zero when
            // computing k. Only X is reflected; for example, the axis x=3 sends (5,2) to (1,2).
            if (pt1.X == pt2.X)
            {
                return new MapPoint(pt1.X * 2f - pt.X, pt.Y);
            }

            // 如果直线是水平直线
            if (pt1.Y == pt2.Y)
            {
                // For a horizontal axis only Y is reflected.
                return new MapPoint(pt.X, pt1.Y * 2f - pt.Y);
            }

            // General case: k and b describe the axis y=kx+b. (x1, y1) is the foot of the
            // perpendicular from pt, and the image is 2·foot−pt. Example: axis through (0,0) and
            // (1,1), pt (2,0): k=1, b=0, x=y=−1, x1=(−2−0)/(−2)=1, y1=1, image (0,2).
            double k = (pt1.Y - pt2.Y) / (pt1.X - pt2.X);
            var b = pt1.Y - k * pt1.X;
            var x = pt1.X - pt2.X;
            var y = pt1.Y - pt2.Y;
            var x1 = Convert.ToDouble((x * pt.X - y * (b - pt.Y)) / (x + y * k));
            var y1 = Convert.ToDouble(k * x1 + b);
            return new MapPoint(x1 * 2f - pt.X, y1 * 2f - pt.Y);
        }


        /// <summary>
        /// Hook called last in DoMirror with the axis in map units and the centre's displacement in
        /// display units. The base version does nothing.
        /// </summary>
        protected virtual void AfterMirror(MapPoint mp1, MapPoint mp2, MapPoint ossfet)
        {
        }


        public static List<MapPoint> GetVerticesOnCircleMap(MapPoint center, double radius, int lineNum)
        {
            var vertices = new List<MapPoint>();
            // Each step is 2π/lineNum radians. For lineNum 0 or below the loop never runs and the
            // list comes back empty.
            var piece = 2 * Math.PI / lineNum;
            var startAngle = piece;
            // Odd polygons start one step in and even ones half a step in. This puts a vertex
            // straight up for odd counts and a flat top edge for even counts. Example: lineNum 4
            // gives a 90° step starting at 45°, so the corners sit at (cx∓0.707r, cy±0.707r).
            // lineNum 3 uses 120°, 240° and 360°, ending at (cx, cy+r) with Y pointing up.
            if (lineNum % 2 == 0) //偶数边形
            {
                startAngle = piece / 2;
            }

            for (var i = 0; i < lineNum; i++)
            {
                var vertice = new MapPoint(
                    Convert.ToDouble(center.X - radius * Math.Sin(startAngle)),
                    Convert.ToDouble(center.Y + radius * Math.Cos(startAngle)));
                vertices.Add(vertice);
                startAngle += piece;
            }

            return vertices;
        }

        /// <summary>
        /// Returns how many of the system's length units make one inch: 1/12 for feet, 0.0254 for
        /// metres, 25.4 for millimetres, and 1 for inch-based, None and unlisted systems. Only the
        /// length part of each system matters here.
        /// </summary>
        private double FromUnit(UnitSystemWidthNexuiz unit)
        {
            double L = 1;
            //默认单位 英寸
            switch (unit)
            {
                case UnitSystemWidthNexuiz.Kip_Feet:
                    L = 1.0 / 12.0;
                    break;
                case UnitSystemWidthNexuiz.Kip_Inch:
                    L = 1;
                    break;
                case UnitSystemWidthNexuiz.KN_M:
                    L = 0.0254;
                    break;
                case UnitSystemWidthNexuiz.KN_MM:
                    L = 25.4;
                    break;
                case UnitSystemWidthNexuiz.LB_Feet:
                    L = 1.0 / 12.0;
                    break;
                case UnitSystemWidthNexuiz.LB_Inch:
                    L = 1;
                    break;
                case UnitSystemWidthNexuiz.N_M:
                    L = 0.0254;
                    break;
                case UnitSystemWidthNexuiz.N_MM:
                    L = 25.4;
                    break;
                case UnitSystemWidthNexuiz.None:
                    L = 1;
                    break;
                default:
                    L = 1;
                    break;
            }

            return L;
        }


        /// <summary>
        /// Converts through inches: length/L1 gives inches, and multiplying by L2 gives the target
        /// unit. Example: 1 from KN_M to KN_MM is 25.4·1/0.0254 = 1000; 10 from Kip_Inch to
        /// Kip_Feet is (1/12)·10/1 ≈ 0.833.
        /// </summary>
        public double UnitConvertLenght(UnitSystemWidthNexuiz unitFrom, UnitSystemWidthNexuiz unitTo, double length)
        {
            var L1 = FromUnit(unitFrom);
            var L2 = FromUnit(unitTo);

            return L2 * length / L1;
        }

        /// <summary>
        ///     获得中心点
        /// </summary>
        /// <returns></returns>
        public MapPoint GetCenterPointUnit()
        {
            // Builds the cache on first use. LoadMapPoints does nothing when BuddyControl is null,
            // so the second check then returns null.
            if (CenterPointMap == null)
            {
                LoadMapPoints();
            }

            if (CenterPointMap == null)
            {
                return null;
            }

            // The stored value is in inches and is converted to the control's current unit system
            // on every call, so a change of units applies without rebuilding the cache.
            var x = UnitConvertLenght(UnitSystemWidthNexuiz.Kip_Inch, BuddyControl.PrestrainUnitSystem,
                CenterPointMap.X);
            var y = UnitConvertLenght(UnitSystemWidthNexuiz.Kip_Inch, BuddyControl.PrestrainUnitSystem,
                CenterPointMap.Y);
            return new MapPoint(x, y);
        }

        /// <summary>
        ///     设置中心点，返回偏移量
        /// </summary>
        /// <returns></returns>
        public virtual MapPoint SetCenterPointUnit(MapPoint mpt)
        {
            // Reads the old centre in display units, so CenterPointMap must already be set, for
            // example by GetCenterPointUnit. The offset is a display-unit difference, while the
            // new centre is stored back in inches. Example: with millimetres displayed and (1,0)
            // inches stored, the old centre is (25.4,0); a new centre of (30.4,0) gives an offset
            // of (5,0) and stores about (1.197,0).
            var oldX = UnitConvertLenght(UnitSystemWidthNexuiz.Kip_Inch, BuddyControl.PrestrainUnitSystem,
                CenterPointMap.X);
            var oldY = UnitConvertLenght(UnitSystemWidthNexuiz.Kip_Inch, BuddyControl.PrestrainUnitSystem,
                CenterPointMap.Y);

            var offsetX = mpt.X - oldX;
            var offsetY = mpt.Y - oldY;

            var mapX = UnitConvertLenght(BuddyControl.PrestrainUnitSystem, UnitSystemWidthNexuiz.Kip_Inch, mpt.X);
            var mapY = UnitConvertLenght(BuddyControl.PrestrainUnitSystem, UnitSystemWidthNexuiz.Kip_Inch, mpt.Y);
            CenterPointMap = new MapPoint(mapX, mapY);
            return new MapPoint(offsetX, offsetY);
        }


        /// <summary>
        ///     装载几何数据
        /// </summary>
        public virtual void LoadMapPoints()
        {
            // Does nothing when there is no control or the centre is already cached, so repeated
            // calls do not move it. Call InitMaps first to force a rebuild.
            if (BuddyControl == null)
            {
                return;
            }

            if (CenterPointMap != null)
            {
                return;
            }

            // Takes the centre of the unrotated screen extent, which the control turns into
            // display units; it is then converted to inches.
            var pt = BuddyControl.FromScreenPoint2MapPoint(GetCenterPoint());
            var x = UnitConvertLenght(BuddyControl.PrestrainUnitSystem, UnitSystemWidthNexuiz.Kip_Inch, pt.X);
            var y = UnitConvertLenght(BuddyControl.PrestrainUnitSystem, UnitSystemWidthNexuiz.Kip_Inch, pt.Y);
            CenterPointMap = new MapPoint(x, y);
        }

        /// <summary>
        ///     重置图形的坐标数据（中心点）
        /// </summary>
        public virtual void InitMaps()
        {
            // The next GetCenterPointUnit recomputes the centre from the current screen geometry.
            CenterPointMap = null;
        }


        /// <summary>
        ///     获得图形的坐标点（无旋转）
        /// </summary>
        /// <remarks>
        ///     ShapeType.Rectangle
        ///     [0--3] 矩形顶点坐标按照顺时针入库
        ///     [4] 旋转角度
        ///     ShapeType.Ellipse
        ///     [0] 左顶点
        ///     [1] 顶部顶点
        ///     [2] 右顶点
        ///     [3] 底部顶点
        ///     [4] 偏心率
        ///     [5] 旋转角度
        ///     ShapeType.Point
        ///     [0] 点坐标
        /// </remarks>
        /// <returns></returns>
        public virtual List<MapPoint> GetMapPointWithoutRotate()
        {
            // The base shape has no map geometry, so GetMapPoint and OutputShapes' vertices come
            // back null unless a subclass overrides this.
            return null;
        }

        /// <summary>
        ///     获得图形的坐标点（有旋转）
        /// </summary>
        /// <remarks>
        ///     ShapeType.Rectangle
        ///     [0--3] 矩形顶点坐标按照顺时针入库
        ///     [4] 旋转角度
        ///     ShapeType.Ellipse
        ///     [0] 左顶点
        ///     [1] 顶部顶点
        ///     [2] 右顶点
        ///     [3] 底部顶点
        ///     [4] 偏心率
        ///     [5] 旋转角度
        ///     ShapeType.Point
        ///     [0] 点坐标
        /// </remarks>
        /// <returns></returns>
        public virtual List<MapPoint> GetMapPoint()
        {
            // Rotates each unrotated map point about the map centre by −TotalRotateAngle, the
            // opposite sign to the screen-side rotation in ToPoints. Null entries are skipped, so
            // the result can be shorter than the source list.
            var pts = GetMapPointWithoutRotate();
            var result = new List<MapPoint>();
            if (pts == null)
            {
                return null;
            }

            foreach (var mp in pts)
            {
                // The centre is cached after the first call, so every iteration rotates about the
                // same point.
                var cenPoint = GetCenterPointUnit();
                if (mp != null)
                {
                    var mapPt = MArc.GetRotatePoint(cenPoint, mp, -TotalRotateAngle);
                    result.Add(mapPt);
                }
            }

            return result;
        }


        /// <summary>
        ///     是否是相同的坐标点
        /// </summary>
        /// <param name="pt1">点1</param>
        /// <param name="pt2">点2</param>
        /// <returns>True：相同点</returns>
        private static bool IsSamePoint(PointF pt1, PointF pt2)
        {
            // Points closer than one unit (one pixel for screen points) count as the same. For
            // example, (0,0) and (0.6,0.6) are 0.85 apart and match.
            var dis = Math.Sqrt(Math.Pow(pt1.X - pt2.X, 2) + Math.Pow(pt1.Y - pt2.Y, 2));
            if (dis < 1)
            {
                return true;
            }

            return false;
        }


        /// <summary>
        /// Reports only a proper crossing. Segments that share an endpoint within one unit, merely
        /// touch, or lie on one line return false.
        /// </summary>
        public static bool LineSegmentsIntersects(PointF p1, PointF p2, PointF q1, PointF q2)
        {
            // first eliminate on bounds check
            if (!BoundsIntersects(p1, p2, q1, q2))
            {
                return false;
            }

            // Endpoints that nearly coincide are treated as adjacent edges, not as an
            // intersection.
            if (IsSamePoint(p1, q1) || IsSamePoint(p2, q2) || IsSamePoint(p1, q2) || IsSamePoint(p2, q1))
            {
                return false;
            }

            // The product is positive only when p1 and p2 lie strictly on opposite sides of the
            // line through q1 and q2; an endpoint lying on the line gives zero and fails. Example:
            // p from (0,0) to (2,2) and q from (0,2) to (2,0) give 4·4 = 16.
            var segmentsIntersects = (p1.X - q1.X) * (q2.Y - q1.Y) - (q2.X - q1.X) * (p1.Y - q1.Y);
            var st = segmentsIntersects * ((q2.X - q1.X) * (p2.Y - q1.Y) - (q2.Y - q1.Y) * (p2.X - q1.X));
            if (st > 0)
            {
                // Repeats the test with the roles swapped: q1 and q2 must lie strictly on opposite
                // sides of the line through p1 and p2. For the same example both terms are −4, v =
                // 16, and the result is true.
                var q1p1 = (q1.X - p1.X) * (p2.Y - p1.Y) - (p2.X - p1.X) * (q1.Y - p1.Y);
                var q2p2 = (p2.X - p1.X) * (q2.Y - p1.Y) - (p2.Y - p1.Y) * (q2.X - p1.X);
                var v = q1p1 * q2p2;
                if (v > 0)
                {
                    return true;
                }

                return false;
            }

            return false;
        }

        /// <summary>
        ///     Tests whether any points of two line segments lie inside the other segement.
        ///     如果点1在线段2的包围矩形右边界较大的一侧或者点2在线段1的包围矩形右边界较大的一侧，
        ///     或点1在线段2的包围矩形上边界较大的一侧或者点2在线段1的包围矩形上边界较大的一侧
        ///     则认为两个线段相交
        /// </summary>
        public static bool BoundsIntersects(PointF pt1, PointF pt2, PointF pt3,
            PointF pt4)
        {
            // Quick rejection using the bounding boxes of the two segments before any cross
            // products are computed.
            var r1 = Get2PointsBounds(pt1, pt2);
            var r2 = Get2PointsBounds(pt3, pt4);

            return Intersects(r1, r2);
        }

        /// <summary>
        ///     Tests whether two <c>Rectangle</c>s intersects.
        /// </summary>
        /// <param name="envelope"><c>Rectangle</c> to check against.</param>
        /// <param name="other"><c>Rectangle</c> to check against.</param>
        /// <returns>
        ///     <c>True</c> if the two rectangles intersect, <c>false</c> otherwise.
        /// </returns>
        public static bool Intersects(mRectangle envelope, mRectangle other)
        {
            // A null rectangle gives false. Because the comparisons are strict, boxes that only
            // share an edge still count as intersecting.
            if (envelope == null || other == null)
            {
                return false;
            }

            if (envelope.Left > other.Right ||
                envelope.Right < other.Left ||
                envelope.Bottom < other.Top ||
                envelope.Top > other.Bottom)
            {
                return false;
            }

            return true;
        }


        /// <summary>
        ///     根据两个点的坐标获得绘制矩形的坐标
        /// </summary>
        /// <param name="startPt">第1个点的坐标</param>
        /// <param name="endPt">第2个点的坐标</param>
        /// <returns>绘制矩形的坐标</returns>
        public static mRectangle Get2PointsBounds(PointF startPt, PointF endPt)
        {
            var rect = new mRectangle(startPt, endPt);
            return rect;
        }


        /// <summary>
        ///     克隆图形
        /// </summary>
        /// <returns></returns>
        public virtual CadShape Clone()
        {
            // The base returns null; subclasses supply the copy.
            return null;
        }


        /// <summary>
        /// Shifts the screen geometry by a pixel delta. A shape moves only when both Type and its
        /// runtime class match a case; otherwise nothing changes. Pattern bar groups move their
        /// bars together with the frame.
        /// </summary>
        private void Pan(float deltaX, float deltaY)
        {
            switch (Type)
            {
                case ShapeType.Bar:
                    if (this is CadSingleBar bar)
                    {
                        bar.Location = new PointF(bar.Location.X + deltaX, bar.Location.Y + deltaY);
                    }
                    break;
                case ShapeType.Circle:
                    if (this is CadCircle circle)
                    {
                        circle.Shape = new RectangleF(circle.Shape.Left + deltaX, circle.Shape.Top + deltaY,
                            circle.Shape.Width, circle.Shape.Height);
                    }
                    break;
                case ShapeType.CircularPatternBarGroup:
                    if (this is CadCircularPatternBar cpb)
                    {
                        cpb.Shape = new RectangleF(cpb.Shape.Left + deltaX, cpb.Shape.Top + deltaY,
                            cpb.Shape.Width, cpb.Shape.Height);
                        foreach (var bar1 in cpb.Bars)
                        {
                            bar1.Location = new PointF(bar1.Location.X + deltaX, bar1.Location.Y + deltaY);
                        }
                    }
                    break;
                case ShapeType.Ellipse:
                    if (this is CadEllipse ellipse)
                    {
                        ellipse.Shape = new RectangleF(ellipse.Shape.Left + deltaX, ellipse.Shape.Top + deltaY,
                            ellipse.Shape.Width, ellipse.Shape.Height);
                    }
                    break;
                case ShapeType.IrregularPolygon:
                    if (this is CadIrregularPolygon irregularPolygon)
                    {
                        for (var i = 0; i < irregularPolygon.Shape.Count; i++)
                        {
                            irregularPolygon.Shape[i] = new PointF(irregularPolygon.Shape[i].X + deltaX,
                                irregularPolygon.Shape[i].Y + deltaY);
                        }

                        // Rebuilds the polygon's arcs after its vertices move. Setting RotateAngle
                        // to 0 clears the last step but leaves TotalRotateAngle unchanged.
                        irregularPolygon.RefreshArcs();
                        RotateAngle = 0;
                    }
                    break;
                case ShapeType.Point:
                    if (this is CadPoint point)
                    {
                        point.Shape = new PointF(point.Shape.X + deltaX, point.Shape.Y + deltaY);
                    }
                    break;
                case ShapeType.Rectangle:
                    if (this is CadRectangle rectangle)
                    {
                        rectangle.Shape = new RectangleF(rectangle.Shape.Left + deltaX, rectangle.Shape.Top + deltaY,
                            rectangle.Shape.Width, rectangle.Shape.Height);
                    }
                    break;
                case ShapeType.RectangularPatternBarGroup:
                    if (this is CadRectangularPatternBar rpb)
                    {
                        rpb.Shape = new RectangleF(rpb.Shape.Left + deltaX, rpb.Shape.Top + deltaY,
                            rpb.Shape.Width, rpb.Shape.Height);
                        foreach (var bar2 in rpb.Bars)
                        {
                            bar2.Location = new PointF(bar2.Location.X + deltaX, bar2.Location.Y + deltaY);
                        }
                    }
                    break;
                case ShapeType.RegularPolygon:
                    if (this is CadRegularPolygon polygon)
                    {
                        polygon.Shape = new RectangleF(polygon.Shape.Left + deltaX, polygon.Shape.Top + deltaY,
                            polygon.Shape.Width, polygon.Shape.Height);
                    }
                    break;
            }
        }


        /// <summary>
        ///     Gets a value indicating whether this instance is rotate.
        /// </summary>
        /// <value>
        ///     <c>true</c> if this instance is rotate; otherwise, <c>false</c>.
        /// </value>
        public bool IsRotate => Is2Rotate(TotalRotateAngle);

        /// <summary>
        ///     绘制图形之前
        /// </summary>
        /// <param name="eg">图形设备</param>
        protected void BeforeRotate(Graphics eg)
        {
            // Uses the accumulated angle, so whatever the shape has gathered through RotateAngle
            // is what gets drawn.
            BeforeRotate(TotalRotateAngle, eg);
        }

        /// <summary>
        ///     绘制图形之后
        /// </summary>
        /// <param name="eg">图形设备</param>
        protected void AfterRotate(Graphics eg)
        {
            AfterRotate(TotalRotateAngle, eg);
        }


        /// <summary>
        ///     判断是否需要旋转
        /// </summary>
        /// <param name="angle">角度</param>
        /// <returns>True:需要旋转</returns>
        private bool Is2Rotate(double angle)
        {
            // 旋转了 360 度的整数倍
            return angle % 360 != 0;
        }

        /// <summary>
        ///     绘制图形之前
        /// </summary>
        /// <param name="angle">旋转角度</param>
        /// <param name="eg">图形设备</param>
        private void BeforeRotate(float angle, Graphics eg)
        {
            // Whole turns count as no rotation. 720 or −360 leaves a remainder of 0 and the
            // Graphics is left untouched, while 370 rotates.
            if (Is2Rotate(angle))
            {
                // Translating, rotating and translating back turns the drawing about the shape's
                // extent centre instead of the Graphics origin. RotateTransform takes degrees.
                var pt = GetCenterPoint();
                eg.TranslateTransform(pt.X, pt.Y);
                eg.RotateTransform(angle);
                eg.TranslateTransform(-pt.X, -pt.Y);
            }
        }


        private Arc ArcRotate = new Arc();

        /// <summary>
        ///     绘制图形之后
        /// </summary>
        /// <param name="angle">旋转角度</param>
        /// <param name="eg">图形设备</param>
        private void AfterRotate(float angle, Graphics eg)
        {
            if (Is2Rotate(angle))
            {
                // ResetTransform clears the whole transform, including any the caller set before
                // RenderFill or RenderBorder. The Before/After pair returns the Graphics to its
                // starting state only when it started as identity.
                eg.ResetTransform();
            }
        }

        protected MapArc MArc = new MapArc();


        /// <summary>
        ///     旋转图形
        /// </summary>
        /// <param name="mbasePoint">基点(单位下的)</param>
        /// <param name="angle">旋转角度</param>
        public virtual void Rotate(MapPoint mbasePoint, float angle)
        {
            // The screen rotation uses the opposite sign to the caller's angle, and assigning
            // RotateAngle adds that value to TotalRotateAngle. For example, Rotate(base, 90)
            // lowers TotalRotateAngle by 90.
            var basePoint = BuddyControl.FromMapPoint2ScreenPoint(mbasePoint);
            angle = -angle;
            RotateAngle = angle;
            var cenPoint = GetCenterPoint();
            // Finds where the extent centre lands when turned about the base point. The offset
            // moves the unrotated geometry there, while the turn itself is kept in
            // TotalRotateAngle.
            var rotatePoint = ArcRotate.GetRotatePoint(basePoint, cenPoint, angle);
            var offset = new PointF(rotatePoint.X - cenPoint.X, rotatePoint.Y - cenPoint.Y);
            // The map centre is read before Pan, so a centre rebuilt from the screen is the
            // unrotated one.
            var pt = GetCenterPointUnit();
            Pan(offset.X, offset.Y);
            // Clears the step so later reads see 0, while the total keeps the new rotation.
            RotateAngle = 0;

            // Rotates the map centre about the map base point by the caller's original angle,
            // since −angle undoes the earlier negation. AfterRotate receives that angle together
            // with the centre offset in display units.
            var mt = MArc.GetRotatePoint(mbasePoint, pt, -angle);
            var ossfet = SetCenterPointUnit(mt);
            AfterRotate(mbasePoint, -angle, ossfet);
        }

        /// <summary>
        /// Hook for subclasses to adjust their map data after a rotation. The base version does
        /// nothing.
        /// </summary>
        protected virtual void AfterRotate(MapPoint basePoint, float angle, MapPoint moffset)
        {
        }


        /// <summary>
        ///     镜像图形
        /// </summary>
        /// <param name="pt1">第 1 个点</param>
        /// <param name="pt2">第 2 个点</param>
        public virtual void Mirror(PointF pt1, PointF pt2)
        {
        }


        /// <summary>
        /// Computes the rotation and position that produce a mirrored copy. It reflects the top
        /// edge of the rotated bounds, measures the signed angle from the original edge to the
        /// reflected one, and sets rotateAngle to 180 minus that angle. newBouns is the unrotated
        /// extent shifted by the centre's mirror displacement, with its size unchanged.
        /// </summary>
        protected void MirrorBounds(PointF pt1, PointF pt2, out RectangleF newBouns, out float rotateAngle)
        {
            //计算要旋转的角度

            var bpts = ToPointsBounds();
            // bpts[0] and bpts[1] are the rotated top-left and top-right corners, so oldPt gives
            // the direction of the top edge.
            var newPt1 = GetMirrorPoint(bpts[0], pt1, pt2);
            var newPt2 = GetMirrorPoint(bpts[1], pt1, pt2);
            var newOldPt = new PointF(newPt2.X - newPt1.X, newPt2.Y - newPt1.Y);
            var oldPt = new PointF(bpts[1].X - bpts[0].X, bpts[1].Y - bpts[0].Y);

            //获得所在图形的对角两点
            var horDist = Math.Sqrt(newOldPt.X * newOldPt.X + newOldPt.Y * newOldPt.Y);
            var oldHorDist = Math.Sqrt(oldPt.X * oldPt.X + oldPt.Y * oldPt.Y);
            var cosValue = (newOldPt.X * oldPt.X + newOldPt.Y * oldPt.Y) / (horDist * oldHorDist);
            // Clamping to [−1, 1] keeps Acos from returning NaN when rounding pushes the cosine
            // just past 1.
            var reAngleV = Math.Acos(Math.Max(-1, Math.Min(1, cosValue)));
            var fushu = reAngleV * 180 / Math.PI;

            // The sign comes from the cross product of the two edge vectors: zero or negative
            // makes the angle positive. Example: an unrotated shape of width w mirrored across a
            // vertical axis turns the edge (w,0) into (−w,0). The angle is 180 and the cross
            // product is 0, so the result is +180 and rotateAngle is 0.
            if (IsCCWPolygon(new PointF(0, 0), oldPt, newOldPt))
            {
                fushu = Math.Abs(fushu);
            }
            else
            {
                fushu = -Math.Abs(fushu);
            }

            //对称轴右侧，右正
            //对称轴左侧，左负

            fushu = 180f - fushu;
            rotateAngle = Convert.ToSingle(fushu);


            //平移到正确的位置
            var centerPt = GetCenterPoint();
            var centerMirrorPt = GetMirrorPoint(centerPt, pt1, pt2);
            // Only the centre is mirrored for positioning; the width and height of the extent
            // carry over.
            var offsetMbr = new PointF(centerMirrorPt.X - centerPt.X, centerMirrorPt.Y - centerPt.Y);
            var oldBounds = GetExtent();
            newBouns = new RectangleF(oldBounds.X + offsetMbr.X,
                oldBounds.Y + offsetMbr.Y, oldBounds.Width, oldBounds.Height);
        }


        /// <summary>
        ///     判断多边形的顶点是否是以顺时针方向存储的
        /// </summary>
        /// <remarks>
        ///     <para>
        ///         顺时针方向:
        ///         (x3-x2)*(y2-y1) - (y3-y2)*(x2-x1) = -1
        ///         逆时针方向:
        ///         (x3-x2)*(y2-y1) - (y3-y2)*(x2-x1) = 1
        ///         对于y轴向下的情况, 将算法颠倒一下即可
        ///     </para>
        /// </remarks>
        /// <param name="pt1">第一个点的坐标</param>
        /// <param name="pt2">第二个点的坐标</param>
        /// <param name="pt3">第三个点的坐标</param>
        /// <returns>
        ///     <b>true</b> : 多边形发点是以顺时针方向存储的
        ///     <br>
        ///         <b>false</b> : 多边形发点是以逆时针方向存储的
        ///     </br>
        /// </returns>
        public bool IsCCWPolygon(PointF pt1, PointF pt2, PointF pt3)
        {
            //得到两个向量
            var vc1 = new PointF(pt2.X - pt1.X, pt2.Y - pt1.Y);
            // vc2 is pt3−pt2, so the value tested is (pt2−pt1)×(pt3−pt2). When pt1 is the origin,
            // as MirrorBounds passes it, this equals pt2×pt3.
            var vc2 = new PointF(pt3.X - pt2.X, pt3.Y - pt2.Y);
            // 向量外积， 在顺时针的时候为负，注意, 如果是Y向下 则不是这个算法了
            var x2 = vc1.X * vc2.Y - vc1.Y * vc2.X;
            // Only a strictly positive value returns false, so collinear points return true.
            if (x2 > 0)
            {
                return false;
            }

            return true;
        }


        #region "方法"

        /// <summary>
        /// The maxRect from the most recent RenderFill or RenderBorder call.
        /// </summary>
        private RectangleF _MaxRect = RectangleF.Empty;

        /// <summary>
        ///     用于保存矩形边界的矩形，以当前坐标系的象素单位表示
        /// </summary>
        public RectangleF MaxRect
        {
            get => _MaxRect;
            set => _MaxRect = value;
        }


        /// <summary>
        ///     获得图形的中心点(考虑了旋转角度)
        /// </summary>
        /// <returns></returns>
        public virtual PointF GetCenterPoint()
        {
            // Centre of the unrotated extent. Rotations turn about this point, so it is also the
            // centre of the rotated shape.
            return GetRectCenter(GetExtent());
        }


        /// <summary>
        ///     设置图形的中心点(考虑了旋转角度)
        /// </summary>
        /// <returns></returns>
        public virtual void SetCenterPoint(PointF newCenter)
        {
        }

        /// <summary>
        ///     绘制图形填充
        /// </summary>
        /// <param name="eg">设备</param>
        /// <param name="maxRect">形状的矩形(单位为 像素，以当前坐标系下的显示范围为准)</param>
        public void RenderFill(Graphics eg, RectangleF maxRect)
        {
            // Stores the visible rectangle in MaxRect, then draws the fill inside the rotation
            // transform.
            _MaxRect = maxRect;
            BeforeRotate(eg);
            RenderShapeFill(eg, maxRect);
            AfterRotate(eg);
        }

        /// <summary>
        ///     绘制图形边线
        /// </summary>
        /// <param name="eg">设备</param>
        /// <param name="maxRect">形状的矩形(单位为 像素，以当前坐标系下的显示范围为准)</param>
        public void RenderBorder(Graphics eg, RectangleF maxRect)
        {
            // Same sequence as RenderFill, but it calls the border hook.
            _MaxRect = maxRect;
            BeforeRotate(eg);
            RenderShapeBorder(eg, maxRect);
            AfterRotate(eg);
        }

        protected virtual void RenderShapeFill(Graphics eg, RectangleF maxRect)
        {
        }

        protected virtual void RenderShapeBorder(Graphics eg, RectangleF maxRect)
        {
        }


        /// <summary>
        ///     获得图形的顶点坐标（有旋转）
        /// </summary>
        /// <returns></returns>
        public virtual List<PointF> ToPoints()
        {
            // The subclass's unrotated vertices, turned about the extent centre by
            // TotalRotateAngle.
            var PtsQuest = new List<PointF>();
            var pts = ToPointsWidthNoRotate();
            var centerPt = GetCenterPoint();
            foreach (var pt in pts)
            {
                PtsQuest.Add(Arc2Rotate.GetRotatePoint(centerPt, pt, TotalRotateAngle));
            }

            return PtsQuest;
        }

        /// <summary>
        /// The four extent corners, clockwise from top-left on screen, rotated the same way.
        /// MirrorBounds depends on this order.
        /// </summary>
        protected List<PointF> ToPointsBounds()
        {
            var PtsQuest = new List<PointF>();
            var extent = GetExtent();
            var pts = GetRectVertics(extent);
            var centerPt = GetCenterPoint();
            foreach (var pt in pts)
            {
                PtsQuest.Add(Arc2Rotate.GetRotatePoint(centerPt, pt, TotalRotateAngle));
            }

            return PtsQuest;
        }


        /// <summary>
        /// The base returns null. GetExtent reads Count on the result, so shapes that use
        /// GetExtent, GetCenterPoint or ToPoints need an override that returns a list.
        /// </summary>
        protected virtual List<PointF> ToPointsWidthNoRotate()
        {
            return null;
        }

        /// <summary>
        ///     获得图形的矩形坐标（无旋转）
        /// </summary>
        /// <returns></returns>
        public virtual RectangleF GetExtent()
        {
            // Takes the smallest and largest X and Y over the unrotated points. Example: (2,5),
            // (8,1) and (4,9) give l=2, t=1, r=8, b=9, which is the rectangle (2, 1, 6, 8).
            RectangleF extent;
            var pts = ToPointsWidthNoRotate();
            // An empty list yields RectangleF.Empty, which makes GetCenterPoint return (0,0).
            if (pts.Count > 0)
            {
                float l = float.MaxValue; //left
                float t = float.MaxValue; //top
                float r = float.MinValue; //right
                float b = float.MinValue; //bottom
                foreach (var pt in pts)
                {
                    l = Math.Min(l, pt.X);
                    t = Math.Min(t, pt.Y);
                    r = Math.Max(r, pt.X);
                    //Y值越大越下方
                    b = Math.Max(b, pt.Y);
                }

                extent = new RectangleF(l, t, r - l, b - t);
            }
            else
            {
                extent = RectangleF.Empty;
            }

            return extent;
        }


        /// <summary>
        ///     获得矩形的中心点
        /// </summary>
        /// <param name="rect">矩形</param>
        /// <returns></returns>
        protected PointF GetRectCenter(RectangleF rect)
        {
            // For the extent (2, 1, 6, 8) this gives (5, 5).
            var center = new PointF(rect.Left + rect.Width / 2, rect.Top + rect.Height / 2);
            return center;
        }


        /// <summary>
        /// </summary>
        /// <param name="eg"></param>
        /// <param name="box"></param>
        /// <param name="pstyle"></param>
        protected void RenderBox(Graphics eg, RectangleF box, PointStyle pstyle)
        {
            // Marks the four corners of a box with vertex markers in the chosen style.
            var verPts = GetRectVertics(box);
            RenderVertics(eg, verPts, pstyle);
        }


        /// <summary>
        ///     绘制顶点
        /// </summary>
        /// <param name="eg"></param>
        /// <param name="points"></param>
        /// <param name="pstyle"></param>
        protected void RenderVertics(Graphics eg, List<PointF> points, PointStyle pstyle)
        {
            foreach (var pt in points)
            {
                // Each marker uses the selection styling when the shape is selected, otherwise the
                // shape's own fill and border.
                RenderPoint(eg, pt, pstyle, _SelectedNodeRadius);
            }
        }

        /// <summary>
        ///     绘制顶点
        /// </summary>
        /// <param name="eg"></param>
        /// <param name="points"></param>
        /// <param name="pstyle"></param>
        /// <param name="color"></param>
        protected void RenderVertics(Graphics eg, List<PointF> points, PointStyle pstyle, Color color)
        {
            // The new colour stays on SelectedNodeBrush after this call, so later selected markers
            // use it too.
            SelectedNodeBrush.Color = color;
            RenderVertics(eg, points, pstyle);
        }

        /// <summary>
        ///     绘制单个顶点
        /// </summary>
        /// <param name="eg"></param>
        /// <param name="pt"></param>
        /// <param name="pstyle"></param>
        /// <param name="radius">像素</param>
        protected void RenderPoint(Graphics eg, PointF pt, PointStyle pstyle, float radius)
        {
            // A point at exactly (0,0) equals PointF.Empty and is not drawn.
            if (pt == PointF.Empty)
            {
                return;
            }

            // Selected shapes use the selection brush and pen; other shapes use their own fill
            // brush and border pen. Styles other than these three draw nothing.
            if (pstyle == PointStyle.Rectangle)
            {
                if (IsSelected)
                {
                    eg.FillRectangle(SelectedNodeBrush, pt.X - radius, pt.Y - radius, radius * 2,
                        radius * 2);
                    eg.DrawRectangle(SelectedNodePen, pt.X - radius, pt.Y - radius, radius * 2, radius * 2);
                }
                else
                {
                    eg.FillRectangle(FillBrush, pt.X - radius, pt.Y - radius, radius * 2, radius * 2);
                    eg.DrawRectangle(BorderPen, pt.X - radius, pt.Y - radius, radius * 2, radius * 2);
                }
            }
            else if (pstyle == PointStyle.Diamand)
            {
                // Diamond corners are left, top, right and bottom, each one radius from the
                // centre.
                var pt1 = new PointF(pt.X - radius, pt.Y);
                var pt2 = new PointF(pt.X, pt.Y - radius);
                var pt3 = new PointF(pt.X + radius, pt.Y);
                var pt4 = new PointF(pt.X, pt.Y + radius);
                var pts = new List<PointF>();
                pts.Add(pt1);
                pts.Add(pt2);
                pts.Add(pt3);
                pts.Add(pt4);
                if (IsSelected)
                {
                    eg.FillPolygon(SelectedNodeBrush, pts.ToArray());
                    eg.DrawPolygon(SelectedNodePen, pts.ToArray());
                }
                else
                {
                    eg.FillPolygon(FillBrush, pts.ToArray());
                    eg.DrawPolygon(BorderPen, pts.ToArray());
                }
            }
            else if (pstyle == PointStyle.Circle)
            {
                if (IsSelected)
                {
                    eg.FillEllipse(SelectedNodeBrush, pt.X - radius, pt.Y - radius, radius * 2,
                        radius * 2);
                    eg.DrawEllipse(SelectedNodePen, pt.X - radius, pt.Y - radius, radius * 2, radius * 2);
                }
                else
                {
                    eg.FillEllipse(FillBrush, pt.X - radius, pt.Y - radius, radius * 2, radius * 2);
                    eg.DrawEllipse(BorderPen, pt.X - radius, pt.Y - radius, radius * 2, radius * 2);
                }
            }
        }

        /// <summary>
        ///     绘制单个顶点
        /// </summary>
        /// <param name="eg"></param>
        /// <param name="pt"></param>
        /// <param name="style"></param>
        /// <param name="color">绘制颜色</param>
        protected void RenderPoint(Graphics eg, PointF pt, PointStyle style, Color color)
        {
            RenderPoint(eg, pt, style, color, _SelectedNodeRadius);
        }

        /// <summary>
        ///     绘制单个顶点
        /// </summary>
        /// <param name="eg"></param>
        /// <param name="pt"></param>
        /// <param name="pstyle"></param>
        /// <param name="color">绘制颜色</param>
        /// <param name="ptSize"></param>
        protected void RenderPoint(Graphics eg, PointF pt, PointStyle pstyle, Color color, float ptSize)
        {
            // The colour is applied before the empty-point check, so BrushNode keeps it even when
            // nothing is drawn. Unhandled styles fall back to a circle outlined with the border
            // pen.
            BrushNode.Color = color;
            if (pt == PointF.Empty)
            {
                return;
            }

            if (pstyle == PointStyle.Rectangle)
            {
                eg.FillRectangle(BrushNode, pt.X - ptSize, pt.Y - ptSize, ptSize * 2, ptSize * 2);
                eg.DrawRectangle(SelectedNodePen, pt.X - ptSize, pt.Y - ptSize, ptSize * 2, ptSize * 2);
            }
            else if (pstyle == PointStyle.Diamand)
            {
                var pt1 = new PointF(pt.X - ptSize, pt.Y);
                var pt2 = new PointF(pt.X, pt.Y - ptSize);
                var pt3 = new PointF(pt.X + ptSize, pt.Y);
                var pt4 = new PointF(pt.X, pt.Y + ptSize);
                var pts = new List<PointF>();
                pts.Add(pt1);
                pts.Add(pt2);
                pts.Add(pt3);
                pts.Add(pt4);
                eg.FillPolygon(BrushNode, pts.ToArray());
                eg.DrawPolygon(SelectedNodePen, pts.ToArray());
            }
            else if (pstyle == PointStyle.Circle)
            {
                eg.FillEllipse(BrushNode, pt.X - ptSize, pt.Y - ptSize, ptSize * 2, ptSize * 2);
                eg.DrawEllipse(SelectedNodePen, pt.X - ptSize, pt.Y - ptSize, ptSize * 2, ptSize * 2);
            }
            else
            {
                eg.FillEllipse(BrushNode, pt.X - ptSize, pt.Y - ptSize, ptSize * 2, ptSize * 2);
                eg.DrawEllipse(BorderPen, pt.X - ptSize, pt.Y - ptSize, ptSize * 2, ptSize * 2);
            }
        }

        /// <summary>
        /// Shared brush, recoloured on every call of the colour-taking RenderPoint.
        /// </summary>
        private SolidBrush BrushNode = new SolidBrush(Color.Green);


        /// <summary>
        ///     根据两个点计算镜像点
        /// </summary>
        /// <param name="pt"></param>
        /// <param name="pt1"></param>
        /// <param name="pt2"></param>
        /// <returns></returns>
        protected PointF GetMirrorPoint(PointF pt, PointF pt1, PointF pt2)
        {
            // 如果直线垂直于 X 轴
            if (pt1.X == pt2.X)
            {
                // Pixel-space version of GetMirrorMapPoint. Here x1 is rounded to float before y1
                // is computed from it.
                return new PointF(pt1.X * 2 - pt.X, pt.Y);
            }

            // 如果直线是水平直线
            if (pt1.Y == pt2.Y)
            {
                return new PointF(pt.X, pt1.Y * 2 - pt.Y);
            }

            double k = (pt1.Y - pt2.Y) / (pt1.X - pt2.X);
            var b = pt1.Y - k * pt1.X;
            var x = pt1.X - pt2.X;
            var y = pt1.Y - pt2.Y;
            float x1 = Convert.ToSingle((x * pt.X - y * (b - pt.Y)) / (x + y * k));
            var y1 = Convert.ToSingle(k * x1 + b);
            return new PointF(x1 * 2 - pt.X, y1 * 2 - pt.Y);
        }

        /// <summary>
        ///     根据矩形获得矩形的顶点坐标
        /// </summary>
        /// <param name="rect">矩形</param>
        /// <returns></returns>
        public static List<PointF> GetRectVertics(RectangleF rect)
        {
            // Corners are listed top-left, top-right, bottom-right, bottom-left, which is
            // clockwise on a screen where Y grows downward.
            var vertics = new List<PointF>();
            // 按照顺时针入库
            var p1 = rect.Location;
            var p2 = new PointF(rect.Right, rect.Top);
            var p3 = new PointF(rect.Right, rect.Bottom);
            var p4 = new PointF(rect.Left, rect.Bottom);

            vertics.Add(p1);
            vertics.Add(p2);
            vertics.Add(p3);
            vertics.Add(p4);
            return vertics;
        }


        /// <summary>
        ///     绘制顶点
        /// </summary>
        /// <param name="eg"></param>
        /// <param name="points"></param>
        /// <param name="pstyle"></param>
        /// <param name="radius"></param>
        /// <param name="bordePen"></param>
        /// <param name="fillBrush"></param>
        public static void RenderVertics(Graphics eg, List<PointF> points, PointStyle pstyle, int radius,
            Pen bordePen, Brush fillBrush)
        {
            // Static variant that draws with a caller-supplied pen and brush, independent of any
            // shape's state.
            foreach (var pt in points)
            {
                RenderPoint(eg, pt, pstyle, radius, bordePen, fillBrush);
            }
        }

        /// <summary>
        ///     绘制单个顶点
        /// </summary>
        /// <param name="eg"></param>
        /// <param name="pt"></param>
        /// <param name="pstyle"></param>
        /// <param name="radius">像素</param>
        /// <param name="bordePen"></param>
        /// <param name="fillBrush"></param>
        public static void RenderPoint(Graphics eg, PointF pt, PointStyle pstyle, int radius, Pen bordePen,
            Brush fillBrush)
        {
            // Same empty-point rule as the instance version; unhandled styles draw nothing.
            if (pt == PointF.Empty)
            {
                return;
            }

            if (pstyle == PointStyle.Rectangle)
            {
                eg.FillRectangle(fillBrush, pt.X - radius, pt.Y - radius, radius * 2, radius * 2);
                eg.DrawRectangle(bordePen, pt.X - radius, pt.Y - radius, radius * 2, radius * 2);
            }
            else if (pstyle == PointStyle.Diamand)
            {
                var pt1 = new PointF(pt.X - radius, pt.Y);
                var pt2 = new PointF(pt.X, pt.Y - radius);
                var pt3 = new PointF(pt.X + radius, pt.Y);
                var pt4 = new PointF(pt.X, pt.Y + radius);
                var pts = new List<PointF>();
                pts.Add(pt1);
                pts.Add(pt2);
                pts.Add(pt3);
                pts.Add(pt4);
                eg.FillPolygon(fillBrush, pts.ToArray());
                eg.DrawPolygon(bordePen, pts.ToArray());
            }
            else if (pstyle == PointStyle.Circle)
            {
                eg.FillEllipse(fillBrush, pt.X - radius, pt.Y - radius, radius * 2, radius * 2);
                eg.DrawEllipse(bordePen, pt.X - radius, pt.Y - radius, radius * 2, radius * 2);
            }
        }


        /// <summary>
        /// Screen version of GetVerticesOnCircleMap. Y is subtracted because screen Y grows
        /// downward, so the apex of an odd polygon still points up; for example, lineNum 3 ends at
        /// (cx, cy−r).
        /// </summary>
        public static List<PointF> GetVerticesOnCircle(PointF center, float radius, int lineNum)
        {
            var vertices = new List<PointF>();
            var piece = 2 * Math.PI / lineNum;
            var startAngle = piece;
            if (lineNum % 2 == 0) //偶数边形
            {
                startAngle = piece / 2;
            }

            for (var i = 0; i < lineNum; i++)
            {
                var vertice = new PointF(
                    Convert.ToSingle(center.X - radius * Math.Sin(startAngle)),
                    Convert.ToSingle(center.Y - radius * Math.Cos(startAngle)));
                vertices.Add(vertice);
                startAngle += piece;
            }

            return vertices;
        }


        /// <summary>
        /// Source of the ToPoints text written by Serialization.
        /// </summary>
        private readonly List<MapPoint> _ToMapPoints = new List<MapPoint>();

        public virtual ShapeSerialization Serialization()
        {
            // Colour is written as "A,R,G,B", the order Deserialization reads back. The rotation
            // written is the total, not the last step.
            var item = new ShapeSerialization
            {
                Color = string.Format("{0},{1},{2},{3}", FillColor.A, FillColor.R, FillColor.G, FillColor.B),
                MaterialType = MaterialType,
                MaterialName = MaterialName,
                RotateAngle = TotalRotateAngle.ToString(),
                Type = Type.ToString(),
                OutIndex = OutIndex.ToString()
            };
            // Coordinates are joined as x,y,x,y,… and the trailing comma is trimmed; an empty list
            // gives an empty string.
            var toPoints = "";
            foreach (var p in _ToMapPoints)
            {
                toPoints += $"{p.X},{p.Y},";
            }

            item.ToPoints = toPoints.TrimEnd(',');
            return item;
        }

        public virtual void Deserialization(ShapeSerialization item)
        {
            // Any parse failure is swallowed. Fields assigned before the failure keep their new
            // values, and the rest keep their old ones.
            try
            {
                var color = item.Color.Trim();
                var arr = color.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                // Reads the parts back in A, R, G, B order, matching Serialization.
                FillColor = Color.FromArgb(Convert.ToInt32(arr[0]), Convert.ToInt32(arr[1]), Convert.ToInt32(arr[2]),
                    Convert.ToInt32(arr[3]));
                // The type is set before the name, so a stored name overrides the "Void" name the
                // type setter would force.
                MaterialType = item.MaterialType;
                MaterialName = item.MaterialName;
                OutIndex = Convert.ToInt32(item.OutIndex);
                // Written directly rather than through RotateAngle, so the loaded angle replaces
                // the current one. Irregular polygons are always loaded unrotated.
                TotalRotateAngle = Convert.ToSingle(item.RotateAngle);
                if (this is CadIrregularPolygon)
                {
                    TotalRotateAngle = 0;
                }

                // An unknown type name leaves Type as it was.
                if (String2Type.ContainsKey(item.Type))
                {
                    Type = String2Type[item.Type];
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// The keys are the enum member names, which Type.ToString() produces in Serialization, so
        /// these nine types survive a save and load.
        /// </summary>
        private Dictionary<string, ShapeType> String2Type = new Dictionary<string, ShapeType>();

        private void InitTypeStr()
        {
            // Clearing first keeps a repeated call from throwing on duplicate keys in Add.
            String2Type.Clear();
            String2Type.Add("Bar", ShapeType.Bar);
            String2Type.Add("Circle", ShapeType.Circle);
            String2Type.Add("CircularPatternBarGroup", ShapeType.CircularPatternBarGroup);
            String2Type.Add("Ellipse", ShapeType.Ellipse);
            String2Type.Add("IrregularPolygon", ShapeType.IrregularPolygon);
            String2Type.Add("Point", ShapeType.Point);
            String2Type.Add("Rectangle", ShapeType.Rectangle);
            String2Type.Add("RegularPolygon", ShapeType.RegularPolygon);
            String2Type.Add("RectangularPatternBarGroup", ShapeType.RectangularPatternBarGroup);
        }

        /// <summary>
        /// Builds the record for the analysis side. The vertices are the rotated map points in
        /// display units from GetMapPoint, or null when a subclass provides no map geometry.
        /// </summary>
        public virtual CadShapeInput OutputShapes()
        {
            var item = new CadShapeInput();
            // Passes the list itself, not a copy.
            item.includedShapes = IncludedShapes;
            item.isMain = IsMain;
            item.materialName = MaterialName;
            item.materialType = MaterialType;
            item.shapeName = Name;
            item.shapeType = Type.ToString();
            item.vertices = GetMapPoint();
            var isVoid = false;
            // Whether the shape is void is decided by the material name alone.
            if (MaterialName == "Void")
            {
                isVoid = true;
            }

            item.isVoid = isVoid;
            return item;
        }

        #endregion
    }
}
