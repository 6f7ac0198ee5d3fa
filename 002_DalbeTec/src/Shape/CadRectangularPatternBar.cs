/*
 * Models a rectangular ring of bars. The Shape rectangle holds the screen bounds, and four counts
 * say how many bars sit on each side. Render rebuilds the bar list and the vertex list from these
 * every time it draws. Width, height and bar radius are also cached in kip-inch units:
 * LoadMapPoints fills them from the screen size, InitMaps clears them, and the Get and Set methods
 * convert them to and from the control's current unit system. GetMapPointWithoutRotate and
 * Serialization use these cached unit values rather than the pixel rectangle, and Deserialization
 * restores both the rectangle and the caches.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using DalbeTec.Data;

namespace DalbeTec.Shape
{
    public class CadRectangularPatternBar : CadShape
    {
        /// <summary>
        /// Copied onto every bar that Render and GetBars build, and written as the first OtherInfo
        /// field.
        /// </summary>
        private double _Prestrain = 0;
        /// <summary>
        /// Dashed pens, set up in the constructor, for outlining the edge named by Side: penCyan is
        /// used when the shape is selected and penRed otherwise.
        /// </summary>
        private Pen penRed = new Pen(Color.Red, 3);
        private Pen penCyan = new Pen(Color.Blue, 3);
        /// <summary>
        /// The top and bottom counts include the two corner bars, while the right and left counts
        /// hold only the interior bars, so the defaults give 8 + 4 + 8 + 4 = 24 bars.
        /// </summary>
        private int _TopSideBarNum = 8;
        private int _RightSideBarNum = 4;
        private int _BottomtSideBarNum = 8;
        private int _LeftSideBarNum = 4;
        /// <summary>
        /// Picks the edge that Render outlines; it is reset to None whenever the shape is
        /// deselected.
        /// </summary>
        private Side _Side = Side.None;
        /// <summary>
        /// Both lists are cleared and refilled on each Render, so they show the last drawn state
        /// and stay empty until the first draw.
        /// </summary>
        private readonly List<PointF> _Vertices = new List<PointF>();
        private readonly List<CadSingleBar> _Bars = new List<CadSingleBar>();
        //尺寸以 kip inch 单位保存
        double WidthInKipInch = -1;
        /// <summary>
        /// -1 marks a cache as not loaded. LoadMapPoints fills all three from the screen size only
        /// while at least one of them is still -1.
        /// </summary>
        double HeightInKipInch = -1;
        double BarRadiusInKipInch = -1;

        /// <summary>
        /// The dash style is set once here because the same pens are reused on every draw.
        /// </summary>
        public CadRectangularPatternBar(RectangleF shape)
        {
            Shape = shape;
            FillColor = Color.Black;
            SelectedNodeRadius = 7;
            Type = ShapeType.RectangularPatternBarGroup;

            penRed.DashStyle = DashStyle.Dash;
            penCyan.DashStyle = DashStyle.Dash;
        }

        /// <summary>
        /// Starts with an empty rectangle, which Render and GetBars treat as having nothing to draw
        /// or return.
        /// </summary>
        public CadRectangularPatternBar()
            : this(RectangleF.Empty)
        {

        }

        public double Prestrain
        {
            get { return _Prestrain; }
            set { _Prestrain = value; }
        }

        public float BarRadius
        {
            get
            {
                // Gives the radius of the bars built by the last Render, which is half the first
                // bar's width. Before any draw the list is empty, so it falls back to
                // SelectedNodeRadius.
                if (_Bars.Count > 0)
                    return (_Bars[0].Shape.Width / 2);
                return SelectedNodeRadius;
            }
            set
            {
                // Storing the value in SelectedNodeRadius makes the fallback above return it. Each
                // existing bar is then resized to a square of side 2·value centred on its
                // Location.
                SelectedNodeRadius = value;
                foreach(CadSingleBar item in _Bars)
                {
                    item.Shape = new RectangleF(item.Location.X - value, item.Location.Y - value, value * 2, value * 2);
                }
            }
        }

        public RectangleF Shape
        {
            get;
            set;
        }

        public int TopSideBarNum
        {
            get { return _TopSideBarNum; }
            set { _TopSideBarNum = value; }
        }

        public int RightSideBarNum
        {
            get { return _RightSideBarNum; }
            set { _RightSideBarNum = value; }
        }

        public int BottomtSideBarNum
        {
            get { return _BottomtSideBarNum; }
            set { _BottomtSideBarNum = value; }
        }

        public int LeftSideBarNum
        {
            get { return _LeftSideBarNum; }
            set { _LeftSideBarNum = value; }
        }

        public Side Side
        {
            get { return _Side; }
            set { _Side = value; }
        }

        public override bool IsSelected
        {
            get
            {
                return base.IsSelected;
            }
            set
            {
                base.IsSelected = value;
                // Deselecting clears Side, so no edge stays outlined once the shape loses
                // selection.
                if(!IsSelected)
                {
                    _Side = Side.None;
                }
            }
        }

        public List<PointF> Vertices
        {
            get { return _Vertices; }
        }

        public List<CadSingleBar> Bars
        {
            get { return _Bars; }
        }
        /// <summary>
        /// 初始化边界
        /// </summary>
        public override void InitMaps()
        {
            // Setting the three caches back to -1 makes the next LoadMapPoints recompute them from
            // the current rectangle and zoom.
            base.InitMaps();
            WidthInKipInch = -1;
            HeightInKipInch = -1;
            BarRadiusInKipInch = -1;
        }
        /// <summary>
        /// 加载边界
        /// </summary>
        public override void LoadMapPoints()
        {
            base.LoadMapPoints();

            // Without a control there is no zoom scale or unit system, so the caches are left as
            // they are.
            if (BuddyControl == null)
                return;
            // Once all three values are loaded, later calls keep them. Later changes to the screen
            // rectangle reach them only through InitMaps or the Set methods.
            if (WidthInKipInch != -1 && HeightInKipInch != -1 && BarRadiusInKipInch != -1)
                return;

            //加载单位
            WidthInKipInch = BuddyControl.ZoomScale * Shape.Width;
            // Multiplying the pixel size by ZoomScale gives the length in the control's unit
            // system, which is then stored as kip-inch. For example, with ZoomScale 0.5 a
            // 100-pixel width is 50 display units before conversion.
            WidthInKipInch = UnitConvertLenght(BuddyControl.PrestrainUnitSystem, UnitSystemWidthNexuiz.Kip_Inch, WidthInKipInch);

            HeightInKipInch = BuddyControl.ZoomScale * Shape.Height;
            HeightInKipInch = UnitConvertLenght(BuddyControl.PrestrainUnitSystem, UnitSystemWidthNexuiz.Kip_Inch, HeightInKipInch);

            BarRadiusInKipInch = BuddyControl.ZoomScale * BarRadius;
            BarRadiusInKipInch = UnitConvertLenght(BuddyControl.PrestrainUnitSystem, UnitSystemWidthNexuiz.Kip_Inch, BarRadiusInKipInch);
        }

        /// <summary>
        /// 获取单位编辑器中的宽
        /// </summary>
        /// <returns></returns>
        public double GetWidth()
        {
            // Loads the caches on first use. The stored kip-inch value is converted into whatever
            // unit system the control uses now, so the result follows a change of units.
            if (WidthInKipInch == -1)
            {
                LoadMapPoints();
            }
            return UnitConvertLenght(UnitSystemWidthNexuiz.Kip_Inch, BuddyControl.PrestrainUnitSystem, WidthInKipInch);
        }

        /// <summary>
        /// 获取单位编辑器中的长
        /// </summary>
        /// <returns></returns>
        public double GetHeight()
        {
            if (HeightInKipInch == -1)
            {
                LoadMapPoints();
            }
            return UnitConvertLenght(UnitSystemWidthNexuiz.Kip_Inch, BuddyControl.PrestrainUnitSystem, HeightInKipInch);
        }

        /// <summary>
        /// 获取单位编辑器中的半径
        /// </summary>
        /// <returns></returns>
        public double GetBarRadius()
        {
            if (BarRadiusInKipInch == -1)
            {
                LoadMapPoints();
            }
            return UnitConvertLenght(UnitSystemWidthNexuiz.Kip_Inch, BuddyControl.PrestrainUnitSystem, BarRadiusInKipInch);
        }

        /// <summary>
        /// 设置宽
        /// </summary>
        /// <param name="value"></param>
        public void SetWidth(double value)
        {
            // The value is read in the control's current units and only the kip-inch cache
            // changes; Shape keeps its pixel size. BuddyControl must be set before calling this.
            WidthInKipInch = UnitConvertLenght(BuddyControl.PrestrainUnitSystem, UnitSystemWidthNexuiz.Kip_Inch, value);
        }

        /// <summary>
        /// 设置长
        /// </summary>
        /// <param name="value"></param>
        public void SetHeight(double value)
        {
            HeightInKipInch = UnitConvertLenght(BuddyControl.PrestrainUnitSystem, UnitSystemWidthNexuiz.Kip_Inch, value);
        }

        /// <summary>
        /// 设置半径
        /// </summary>
        /// <param name="value"></param>
        public void SetBarRadius(double value)
        {
            BarRadiusInKipInch = UnitConvertLenght(BuddyControl.PrestrainUnitSystem, UnitSystemWidthNexuiz.Kip_Inch, value);
        }

        public override List<MapPoint> GetMapPointWithoutRotate()
        {
            // Works in display units around the stored centre. Here y grows upward, so the top
            // edge is centre.Y + height/2, unlike the screen coordinates used in Render.
            MapPoint centerPt = GetCenterPointUnit();
            double width = GetWidth();
            double height = GetHeight();
            double left = centerPt.X - width / 2;
            double top = centerPt.Y + height / 2;
            double right = centerPt.X + width / 2;
            double bottom = centerPt.Y - height / 2;

            List<MapPoint> mapList = new List<MapPoint>();


            // The top and bottom rows place their first and last bars on the corners, so n bars
            // leave n - 1 gaps. For width 70 and 8 bars the step is 10 and x runs left, left+10, …
            // right. One bar in a row makes the divisor zero, so these rows need at least two.
            double x_step = width / (_TopSideBarNum - 1);

            for (int i = 0; i < _TopSideBarNum; i++)
            {
                MapPoint pt = new MapPoint(left + i * x_step, top);
                mapList.Add(pt);
            }

            // The side columns skip the corners, so n bars split the height into n + 1 gaps. For
            // height 50 and 4 bars the step is 10, giving bars at top-10 through top-40.
            double y_step = height / (_RightSideBarNum + 1);

            for (int i = 1; i <= _RightSideBarNum; i++)
            {
                MapPoint pt = new MapPoint(right, top - i * y_step);
                mapList.Add(pt);
            }

            // The bottom row runs right to left and the left column runs bottom to top, so the
            // list goes once round the rectangle in a single direction, in the same order Render
            // produces.
            x_step = width / (_BottomtSideBarNum - 1);

            for (int i = 0; i < _BottomtSideBarNum; i++)
            {
                MapPoint pt = new MapPoint(right - i * x_step, bottom);
                mapList.Add(pt);
            }

            y_step = height / (_LeftSideBarNum + 1);

            for (int i = 1; i <= _LeftSideBarNum; i++)
            {
                MapPoint pt = new MapPoint(left, bottom + i * y_step);
                mapList.Add(pt);
            }

            return mapList;
        }

        public override void Mirror(PointF pt1, PointF pt2)
        {
            RectangleF rect;
            float angle;
            // MirrorBounds supplies the reflected bounds and angle. The bars follow on the next
            // Render because they are derived from Shape.
            MirrorBounds(pt1, pt2, out rect, out angle);

            Shape = rect;
            RotateAngle = angle;
        }

        public override CadShape Clone()
        {
            // Copies the settings, the current contents of the bar list and the unit caches, so
            // the clone reports the same display-unit sizes without reloading.
            CadRectangularPatternBar clone = new CadRectangularPatternBar();
            clone.BorderColor = BorderColor;
            clone.FillColor = FillColor;
            clone.Index = Index;
            clone.OutIndex = OutIndex;
            clone.IsSelected = IsSelected;
            clone.MaterialName = MaterialName;
            clone.MaterialType = MaterialType;
            clone.Name = Name;
            clone.SelectedNodeRadius = SelectedNodeRadius;
            clone.SelectedVetexIndex = SelectedVetexIndex;
            clone.Shape = Shape;
            clone.Type = Type;

            clone.Bars.AddRange(this.Bars.ToArray());

            clone.LeftSideBarNum = LeftSideBarNum;
            clone.RightSideBarNum = RightSideBarNum;
            clone.TopSideBarNum = TopSideBarNum;
            clone.BottomtSideBarNum = BottomtSideBarNum;
            // Setting BarRadius also updates SelectedNodeRadius and resizes the bars that were
            // just added to the clone's list.
            clone.BarRadius = BarRadius;
            clone.Prestrain = Prestrain;
            // Side is assigned after IsSelected because a false selection would reset Side to
            // None.
            clone.Side = Side;
            clone.TotalRotateAngle = TotalRotateAngle;

            //单位
            clone.WidthInKipInch = WidthInKipInch;
            clone.HeightInKipInch = HeightInKipInch;
            clone.BarRadiusInKipInch = BarRadiusInKipInch;

            // A new MapPoint is built so that the clone holds its own centre object.
            clone.CenterPointMap = new MapPoint(CenterPointMap.X, CenterPointMap.Y);

            clone.BuddyControl = this.BuddyControl;
            return clone;
        }

        public override void SetCenterPoint(PointF newCenter)
        {
            base.SetCenterPoint(newCenter);

            // Adds the offset between the requested centre and the centre reported after the base
            // call to Shape's position, leaving the size unchanged.
            PointF oldCenter = GetCenterPoint();
            float xadd = newCenter.X - oldCenter.X;
            float yadd = newCenter.Y - oldCenter.Y;
            Shape = new RectangleF(Shape.X + xadd, Shape.Y + yadd, Shape.Width, Shape.Height);
        }

        protected void Render(Graphics eg, RectangleF maxRect)
        {
            // An empty rectangle draws nothing and leaves Bars and Vertices as the previous draw
            // left them.
            if (Shape == RectangleF.Empty)
            {
                return;
            }

            //绘制选中的矩形
            PointF centerPt = new PointF(Shape.Left + Shape.Width / 2, Shape.Top + Shape.Height / 2);

            if (IsSelected)
            {
                eg.DrawRectangle(ExtentPen, Shape.Left, Shape.Top, Shape.Width, Shape.Height);
                //绘制中心十字
                eg.DrawLine(SelectedShapeCenterCrossPen,
                    centerPt.X - 5f, centerPt.Y,
                    centerPt.X + 5f, centerPt.Y);

                eg.DrawLine(SelectedShapeCenterCrossPen,
                    centerPt.X, centerPt.Y - 5f,
                    centerPt.X, centerPt.Y + 5f);
            }

            List<PointF> points = new List<PointF>();

            // Follows the same layout rule as GetMapPointWithoutRotate, but in screen coordinates
            // where y grows downward, so the right column goes from Top down and the left column
            // from Bottom up.
            float x_step = Shape.Width / (_TopSideBarNum - 1);

            for (int i = 0; i < _TopSideBarNum; i++)
            {
                PointF pt = new PointF(Shape.Left + i * x_step, Shape.Top);
                points.Add(pt);
            }

            float y_step = Shape.Height / (_RightSideBarNum + 1);

            for (int i = 1; i <= _RightSideBarNum; i++)
            {
                PointF pt = new PointF(Shape.Right, Shape.Top + i * y_step);
                points.Add(pt);
            }

            x_step = Shape.Width / (_BottomtSideBarNum - 1);

            for (int i = 0; i < _BottomtSideBarNum; i++)
            {
                PointF pt = new PointF(Shape.Right - i * x_step, Shape.Bottom);
                points.Add(pt);
            }

            y_step = Shape.Height / (_LeftSideBarNum + 1);

            for (int i = 1; i <= _LeftSideBarNum; i++)
            {
                PointF pt = new PointF(Shape.Left, Shape.Bottom - i * y_step);
                points.Add(pt);
            }

            // The radius is read before clearing, because BarRadius takes its value from the first
            // existing bar and would fall back to SelectedNodeRadius once the list is empty.
            float barR = BarRadius;
            _Bars.Clear();

            foreach(PointF item in points)
            {
                // Each bar takes the group's material, prestrain, fill colour and selection state,
                // is drawn at once, and is then kept in Bars.
                CadSingleBar bar = new CadSingleBar(item);
                bar.Radius = barR;

                bar.MaterialName = MaterialName;
                bar.MaterialType = MaterialType;
                bar.Prestrain = Prestrain;
                bar.FillColor = FillColor;

                bar.IsSelected = IsSelected;
                bar.RenderMe(eg, maxRect);

                _Bars.Add(bar);
            }

            _Vertices.Clear();
            _Vertices.AddRange(points.ToArray());

            // Only the edge named by Side is outlined, along its full length; Side.None adds
            // nothing.
            switch(Side)
            {
                case Side.Left:
                    
                    if (IsSelected)
                    {
                        eg.DrawLine(penCyan, Shape.Left, Shape.Top, Shape.Left, Shape.Bottom);
                    }
                    else
                    {
                        eg.DrawLine(penRed, Shape.Left, Shape.Top, Shape.Left, Shape.Bottom);
                    }
                    break;
                case Side.Right:
                    if (IsSelected)
                    {
                        eg.DrawLine(penCyan, Shape.Right, Shape.Top, Shape.Right, Shape.Bottom);
                    }
                    else
                    {
                        eg.DrawLine(penRed, Shape.Right, Shape.Top, Shape.Right, Shape.Bottom);
                    }
                    break;
                case Side.Top:
                    if (IsSelected)
                    {
                        eg.DrawLine(penCyan, Shape.Left, Shape.Top, Shape.Right, Shape.Top);
                    }
                    else
                    {
                        eg.DrawLine(penRed, Shape.Left, Shape.Top, Shape.Right, Shape.Top);
                    }
                    break;
                case Side.Bottom:
                    if (IsSelected)
                    {
                        eg.DrawLine(penCyan, Shape.Left, Shape.Bottom, Shape.Right, Shape.Bottom);
                    }
                    else
                    {
                        eg.DrawLine(penRed, Shape.Left, Shape.Bottom, Shape.Right, Shape.Bottom);
                    }
                    break;
            }

        }

        public List<CadSingleBar> GetBars()
        {
            // Unlike Render, this builds new bars from GetMapPoint converted to screen points and
            // leaves Bars and Vertices untouched. An empty Shape gives an empty list.
            List<CadSingleBar> cadBars = new List<CadSingleBar>();
            if (Shape == RectangleF.Empty)
                return cadBars;

            List<MapPoint> mapPoints = GetMapPoint();

            foreach(MapPoint item in mapPoints)
            {
                PointF pt = this.BuddyControl.FromMapPoint2ScreenPoint(item);
                CadSingleBar bar = new CadSingleBar(pt);
                bar.Radius = BarRadius;

                bar.MaterialName = MaterialName;
                bar.MaterialType = MaterialType;
                bar.Prestrain = Prestrain;
                bar.FillColor = FillColor;

                bar.IsSelected = IsSelected;
                cadBars.Add(bar);
            }

            return cadBars;
        }

        protected override void RenderShapeFill(Graphics eg, RectangleF maxRect)
        {
            base.RenderShapeFill(eg, maxRect);
        }

        protected override void RenderShapeBorder(Graphics eg, RectangleF maxRect)
        {
            base.RenderShapeBorder(eg, maxRect);
            // Render runs from the border pass, so the bars and the side outline are drawn after
            // the base border.
            Render(eg, maxRect);
        }

        public static List<PointF> GetVertices(PointF center, float radius, int lineNum)
        {
            // Angle a maps to (cx - r·sin a, cy - r·cos a), so angle 0 lies directly above the
            // centre on screen. An even count starts one full step in, and an odd count starts
            // half a step in. For example, with 3 points the first is at 60°, near (cx - 0.866r,
            // cy - 0.5r). A count of 0 or less returns an empty list.
            List<PointF> points = new List<PointF>();

            double angl = 2 * Math.PI / lineNum;

            double angl1 = angl;
            if ((lineNum % 2) == 1)
                angl1 = angl / 2;

            for (int i = 0; i < lineNum; i++)
            {
                PointF pt = new PointF(Convert.ToSingle(center.X - radius * Math.Sin(angl1))
                    , Convert.ToSingle(center.Y - radius * Math.Cos(angl1)));
                points.Add(pt);
                angl1 += angl;
            }

            return points;
        }

        protected override List<PointF> ToPointsWidthNoRotate()
        {
            // Returns the live list from the last Render, which is empty before the first draw.
            return _Vertices;
        }

        public override RectangleF GetExtent()
        {
            // The extent is the unrotated pixel rectangle.
            return Shape;
        }

        public override ShapeSerialization Serialization()
        {
            ShapeSerialization ss = base.Serialization();

            // Location holds left, top, width and height in display units. Top is the upper edge
            // in map coordinates, centre.Y + height/2.
            MapPoint centerPt = GetCenterPointUnit();
            double width = GetWidth();
            double height = GetHeight();
            double left = centerPt.X - width / 2;
            double top = centerPt.Y + height / 2;

            ss.Location = string.Format(CultureInfo.InvariantCulture, "{0},{1},{2},{3}", left, top , width, height);
            // The radius is written in display units, using the same conversion as the sizes.
            double barSize = GetBarRadius();
            //prestrain,barSize,_TopSideBarNum,_RightSideBarNum,_BottomtSideBarNum,_LeftSideBarNum;

            ss.OtherInfo = string.Format(CultureInfo.InvariantCulture, "{0},{1},{2},{3},{4},{5}", Prestrain, barSize, _TopSideBarNum, _RightSideBarNum,
                _BottomtSideBarNum, _LeftSideBarNum);

            return ss;
        }

        public override void Deserialization(ShapeSerialization item)
        {
            base.Deserialization(item);

            // A failed parse or missing field ends the restore at that step, and the empty catch
            // swallows the error. Assignments made before that point stay, and later ones are
            // skipped.
            try
            {
                //序列化位置和大小
                string[] words = item.Location.Trim().Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

                // The first two values are the top-left map point, which converts to the screen
                // top-left. The sizes are divided by ZoomScale to turn display units back into
                // pixels.
                PointF pt = BuddyControl.FromMapPoint2ScreenPoint(new MapPoint(Convert.ToDouble(words[0], CultureInfo.InvariantCulture), Convert.ToDouble(words[1], CultureInfo.InvariantCulture)));
                // The local named height holds words[2], which is the width, and width holds
                // words[3]. They are passed in that order, so the rectangle's width comes from
                // words[2].
                float height = Convert.ToSingle(Convert.ToDouble(words[2], CultureInfo.InvariantCulture) / BuddyControl.ZoomScale);
                float width = Convert.ToSingle(Convert.ToDouble(words[3], CultureInfo.InvariantCulture) / BuddyControl.ZoomScale);
                Shape = new RectangleF(pt.X, pt.Y, height, width);

                //序列化钢筋参数
                string[] words1 = item.OtherInfo.Trim().Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                Prestrain = Convert.ToDouble(words1[0], CultureInfo.InvariantCulture);
                BarRadius = Convert.ToSingle(Convert.ToDouble(words1[1], CultureInfo.InvariantCulture) / BuddyControl.ZoomScale);
                TopSideBarNum = Convert.ToInt32(words1[2]);
                RightSideBarNum = Convert.ToInt32(words1[3]);
                BottomtSideBarNum = Convert.ToInt32(words1[4]);
                LeftSideBarNum = Convert.ToInt32(words1[5]);

                // The centre is left + width/2 and top - height/2 because map y grows upward. For
                // example, left 0, top 10, width 4 and height 6 give the centre (2, 7).
                MapPoint cenMapPt = new MapPoint(Convert.ToDouble(words[0], CultureInfo.InvariantCulture) + Convert.ToDouble(words[2], CultureInfo.InvariantCulture) / 2, 
                    Convert.ToDouble(words[1], CultureInfo.InvariantCulture) - Convert.ToDouble(words[3], CultureInfo.InvariantCulture) / 2);
                this.SetCenterPointUnit(cenMapPt);
                // Writing the caches directly restores the saved sizes, instead of letting
                // LoadMapPoints recompute them later from the pixel rectangle.
                this.SetWidth(Convert.ToDouble(words[2], CultureInfo.InvariantCulture));
                this.SetHeight(Convert.ToDouble(words[3], CultureInfo.InvariantCulture));

                this.SetBarRadius(Convert.ToDouble(words1[1], CultureInfo.InvariantCulture));
            }
            catch
            {
            }
            
        }
    }
}
