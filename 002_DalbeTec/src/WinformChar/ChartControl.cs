/*
 * Draws a line chart directly with GDI+ in OnPaint: a main series and an optional sub series from
 * the ChartData lists, a dashed grid with tick labels, arrowed axes through the data origin, axis
 * titles, a legend built from the two ChartTitle entries, and a marker and tooltip for the
 * selected point. Every paint recomputes the value ranges from MainData alone and pads them by one
 * step on each side. It then places the origin inside the plot area and derives the tick spacing
 * and grid frame from the control size; the sub series is mapped with that same scale. Callers
 * change MainData and SubData in place and must invalidate the control, since of the properties
 * here only SelectNodeIndex repaints on its own. TitleLinePen is shared state that the legend
 * swatches and both curves recolour in turn.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using Function = DalbeTec.WinformChar;

namespace DalbeTec.WinformChar
{
    /// <summary>
    /// 采用Graphics自绘实现曲线图绘制，非Zedgraph方式，适用于实时刷新的数据曲线可视化
    /// </summary>
    public partial class ChartControl : UserControl
    {
        /// <summary> 
        /// 绘图区距左边距离
        /// </summary>
        private int _ChartRegionLeft = 100;
        /// <summary> 
        /// 绘图区距右边距离
        /// </summary>
        private int _ChartRegionRight = 45;
        /// <summary> 
        /// 绘图区距顶部距离
        /// </summary>
        private int _ChartRegionTop = 55;
        /// <summary> 
        /// 绘图区距底部距离
        /// </summary>
        private int _ChartRegionBottom = 80;
        /// <summary>
        /// 纵坐标分隔个数
        /// </summary>
        private int _RowNum = 10;
        /// <summary>
        /// 横坐标分隔个数
        /// </summary>
        private int _ColNum = 10;

        private String _AxisXTitle = "x axis title";
        private String _AxisYTitle = "y axis title";
        
        /// <summary>
        /// readonly, so these two list instances live as long as the control and are handed out as
        /// they are through MainData and SubData.
        /// </summary>
        private readonly List<ChartData> _MainData = new List<ChartData>();
        private readonly List<ChartData> _SubData = new List<ChartData>();
        /// <summary>
        /// A null main title means no legend entry and no recolouring of the main curve.
        /// </summary>
        private ChartTitle _MainChartTitle;
        private ChartTitle _SubChartTitle;
        /// <summary>
        /// Besides hiding the legend, this decides the grid frame's top limit: 35 px with titles,
        /// 10 px without.
        /// </summary>
        private bool _IsShowTitle = true;
        private bool _IsShowTooltip = true;
        private bool _IsShowCurrentNode = true;
        private bool _IsSpatial = false;
        
        /// <summary>
        /// Two pixels wide; whenever a title with a colour is present, that colour replaces this
        /// one during the paint.
        /// </summary>
        private Pen TitleLinePen = new Pen(Color.Blue, 2);
        private Pen DashPen = new Pen(Color.Gray);

        private Font _AxisTitleFontX = new Font("Arial", 15, FontStyle.Bold, GraphicsUnit.Pixel);
        private Font _AxisTitleFontY = new Font("Arial", 16, FontStyle.Bold, GraphicsUnit.Pixel);
        private Font _ChartTitleFont = new Font("Arial",15,FontStyle.Bold,GraphicsUnit.Pixel);
        /// <summary>
        /// Vertical text layout used only for the Y axis title, which BeforeRotate then turns by
        /// 180 degrees.
        /// </summary>
        private StringFormat sf = new StringFormat(StringFormatFlags.DirectionVertical);

        /// <summary>
        /// -1 selects no point unless some ChartData has Index -1; OnPaint compares this against
        /// ChartData.Index.
        /// </summary>
        private int _SelectNodeIndex = -1;


        public ChartControl()
        {
            InitializeComponent();

            // All drawing happens in OnPaint into a double buffer, which keeps frequent refreshes
            // from flickering. ResizeRedraw repaints the whole control on every size change
            // because the layout depends on Width and Height.
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);

            // Dashes 10 on and 3 off in pen widths, which is 10 px and 3 px for this 1-wide grid
            // pen.
            DashPen.DashStyle = DashStyle.Dash;
            DashPen.DashPattern = new[] { 10F, 3F };
        }
        /// <summary>
        /// The margin setters only store the value; the new layout appears at the next paint.
        /// </summary>
        public int ChartRegionLeft
        {
            get
            {
                return _ChartRegionLeft;
            }
            set
            {
                _ChartRegionLeft = value;
            }
        }
        public int ChartRegionRight
        {
            get
            {
                return _ChartRegionRight;
            }
            set
            {
                _ChartRegionRight = value;
            }
        }
        public int ChartRegionTop
        {
            get
            {
                return _ChartRegionTop;
            }
            set
            {
                _ChartRegionTop = value;
            }
        }
        public int ChartRegionBottom
        {
            get
            {
                return _ChartRegionBottom;
            }
            set
            {
                _ChartRegionBottom = value;
            }
        }
        /// <summary>
        /// RowNum - 1 divides the Y data range into the first data step, and RowNum divides the
        /// plot height into the first pixel step; ColNum plays the same role for X.
        /// </summary>
        public int RowNum
        {
            get
            {
                return _RowNum;
            }
            set
            {
                _RowNum = value;
            }
        }
        public int ColNum
        {
            get
            {
                return _ColNum;
            }
            set
            {
                _ColNum = value;
            }
        }
        public string AxisXTitle
        {
            get
            {
                return _AxisXTitle;
            }
            set
            {
                _AxisXTitle = value;
            }
        }
        public string AxisYTitle
        {
            get
            {
                return _AxisYTitle;
            }
            set
            {
                _AxisYTitle = value;
            }
        }
        public ChartTitle MainChartTitle
        {
            get
            {
                return _MainChartTitle;
            }
            set
            {
                _MainChartTitle = value;
            }
        }
        public ChartTitle SubChartTitle
        {
            get
            {
                return _SubChartTitle;
            }
            set
            {
                _SubChartTitle = value;
            }
        }
        /// <summary>
        /// Returns the live list: callers add or clear points in place, then invalidate the control
        /// to see them. Only this list sets the axis ranges.
        /// </summary>
        public List<ChartData> MainData
        {
            get
            {
                return _MainData;
            }
        }
        public List<ChartData> SubData
        {
            get
            {
                return _SubData;
            }
        }
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }

        public bool IsShowTitle
        {
            get
            {
                return _IsShowTitle;
            }
            set
            {
                _IsShowTitle = value;
            }
        }

        /// <summary>
        /// Read only when fitting the left edge of the grid frame in OnPaint.
        /// </summary>
        public bool IsSpatial
        {
            get
            {
                return _IsSpatial;
            }
            set
            {
                _IsSpatial = value;
            }
        }
       /// <summary>
       /// Rounds down to a whole leading digit at the same power of ten. The string from KXJSF is
       /// split at 'E', its mantissa floored and the exponent part appended again. A mantissa of
       /// 2.13 with exponent part 2 gives 2E2 = 200, and GetCeiling gives 300. A string without 'E'
       /// leaves arrys with one entry, and arrys[1] throws.
       /// </summary>
       private double GetFloor(double value)
        {
            string strScreen = Function.ScienceCount.KXJSF(value, 3);
            string[] arrys = strScreen.Split(new char[] { 'E' }, StringSplitOptions.RemoveEmptyEntries);
            double dX = Convert.ToDouble(arrys[0]);
            int iX = Convert.ToInt32(Math.Floor(dX));
            string strX = iX + "E" +arrys[1];
            double indexB = Convert.ToDouble(strX);
            return indexB;
        }

       private double GetCeiling(double value)
       {
           string strScreen = Function.ScienceCount.KXJSF(value,3);
           string[] arrys = strScreen.Split(new char[] { 'E' }, StringSplitOptions.RemoveEmptyEntries);
           double dX = Convert.ToDouble(arrys[0]);
           int iX = Convert.ToInt32(Math.Ceiling(dX));
           string strX = iX + "E" + arrys[1];
           double indexB = Convert.ToDouble(strX);
           return indexB;
       }
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // Any exception in the drawing below is swallowed, leaving whatever was drawn up to
            // that point.
            try
            {
                e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;

                // With no main points there is no range, so nothing is drawn at all, not even
                // titles or sub data.
                if (_MainData.Count < 1)
                {
                    return;
                }

                // Plot area inside the four margins; if the control is smaller than the margins
                // the width or height goes negative. Nothing is drawn without a positive width and
                // height.
                Rectangle regionRect = new Rectangle(_ChartRegionLeft, _ChartRegionTop, (this.Width - _ChartRegionLeft - _ChartRegionRight), (this.Height - _ChartRegionTop - _ChartRegionBottom));
                if (regionRect.Width <= 0 || regionRect.Height <= 0)
                {
                    return;
                }

                #region 一、边框矩形等位置计算
                //1. 原点坐标计算
                double maxX = double.MinValue, maxY = double.MinValue;
                // Ranges come from MainData only, then are stretched to include 0 so the origin
                // always lies in range: X values 3..9 give minX 0 and maxX 9.
                double minX = double.MaxValue, minY = double.MaxValue;
                foreach (ChartData cd in MainData)
                {
                    maxX = Math.Max(maxX, cd.X);
                    maxY = Math.Max(maxY, cd.Y);
                    minX = Math.Min(minX, cd.X);
                    minY = Math.Min(minY, cd.Y);
                }
                if (minX > 0)
                {
                    minX = 0; //负坐标方向肯显示原点 0
                }

                if (minY > 0) { minY = 0; } //负坐标方向肯显示原点 0

                if (maxX < 0) maxX = 0;         //正坐标方向肯显示原点 0
                if (maxY < 0) maxY = 0;         //正坐标方向肯显示原点 0





                //2. 坐标刻度标题位置矩形计算
                float AsideHead = 0;
                // AsideHead is the leftmost x the grid frame may use; it stays 0 without a Y title
                // and is raised past the rotated title below.
                float AsideRongYu = this.Height - 10;

                #region 坐标刻度标题位置
                //横坐标标题
                if (!string.IsNullOrEmpty(_AxisXTitle))
                { 
                    //底部文本位置
                    SizeF szAxisXTitle = e.Graphics.MeasureString(_AxisXTitle, _AxisTitleFontX);
                    e.Graphics.DrawString(_AxisXTitle, _AxisTitleFontX, Brushes.Black, regionRect.Left + regionRect.Width / 2 - szAxisXTitle.Width / 2, this.Height - szAxisXTitle.Height - 5);
                    // Lowest allowed bottom edge of the grid frame, kept above the X title; stays
                    // 10 px above the control bottom when there is no X title.
                    AsideRongYu = this.Height - szAxisXTitle.Height-10;
                }

                //纵坐标标题
                if (!string.IsNullOrEmpty(_AxisYTitle))
                {
                    //y轴 纵坐标单位标题
                    SizeF szAxisYTitle = e.Graphics.MeasureString(_AxisYTitle, _AxisTitleFontY);

                    // Rotation pivot at the centre of the vertical text block. The block starts at
                    // x = 10, is one line height wide and is centred on the plot's vertical
                    // middle, so turning it 180 degrees keeps it in place but makes it read bottom
                    // to top.
                    PointF point = new PointF(10 + szAxisYTitle.Height / 2, regionRect.Top + regionRect.Height / 2);
                    BeforeRotate(point, 180, e.Graphics);
                    e.Graphics.DrawString(_AxisYTitle, _AxisTitleFontY, Brushes.Black, 10, regionRect.Top + regionRect.Height / 2 - szAxisYTitle.Width / 2, sf);
                    // AfterRotate calls ResetTransform, which clears the whole transform, so
                    // nothing below may rely on an earlier transform.
                    AfterRotate(180, e.Graphics);
                    // The frame's left limit is a 10 px margin, then the title's line height, then
                    // 15 px of space.
                    AsideHead = 10 + szAxisYTitle.Height + 15;
                }
                #endregion

    #region 横纵坐标绝对刻度间距
                //开始刻度数据值
                double fStepX = (maxX - minX) / (_ColNum - 1);
                // First data step: the range split into ColNum - 1 intervals (RowNum - 1 for Y),
                // so X 0..9 with ColNum 10 gives 1.
                double fStepY = (maxY - minY) / (_RowNum - 1);



                //结束刻度数据值 IndexB
                double indexB = maxX + fStepX;
                // Pads one step past each end: X 0..9 with step 1 becomes -1..10 (indexB = 10,
                // minX = -1). Every curve point is later scaled against these padded bounds.
                double indexA = maxY + fStepY;

                //真实起始刻度数据值
                minX -= fStepX;
                minY -= fStepY;


                // A zero span happens only when every value on an axis is 0, because the range
                // always includes 0. The scaling below would then divide by zero, so painting
                // stops after the axis titles.
                if (indexA - minY == 0 || indexB - minX == 0)
                {
                    return;
                }
                #endregion

                #region 以坐标轴刻度为屏幕坐标位置
                // The first pixel step divides the plot by ColNum and RowNum, not by the count
                // minus one used for the data step.
                float fX = (regionRect.Width * 1.0f) / ColNum;
                float fY = (regionRect.Height * 1.0f) / RowNum;
                int iStepX = 20;
                int iStepY = 20;
                Size arrow = new Size(10, 7);

                float xOrigin = regionRect.Left;//区域位置
                float yOrigin = regionRect.Bottom;

                // Fraction of the padded span left of zero: with -1..10, rX = 1/11, so xOrigin
                // lies width/11 from the plot's left edge. That is the same place a value of 0
                // maps to in the curve formula.
                double dX = -minX;
                double dXmax = indexB;
                double rX = dX / (dX + dXmax);
                xOrigin = Convert.ToSingle(regionRect.Left + regionRect.Width * rX);// 屏幕坐标系原点横坐标

                // Same for Y, measured up from the bottom, since screen y grows downward.
                double dY = -minY;
                double dYmax = indexA;
                double rY = dY / (dY + dYmax);
                yOrigin = Convert.ToSingle(regionRect.Bottom - regionRect.Height * rY); //屏幕坐标系原点纵坐标

                //2. 求以fStepX fStepY为分数坐标刻度间距 归一规整化  21E-1->2.1
                float stepScrX = fX;//屏幕坐标系原点
                double stepRealX = fStepX;//绝对坐标



    #region X
                try
                {
                    //b. 比重为2.1E-1->C, 则HorScale即为页面横坐标单列屏幕坐标低位规整化刻度
                    string scX = Function.ScienceCount.KXJSF(indexB, 3);
                    string[] arrysX = scX.Split(new char[] { 'E' }, StringSplitOptions.RemoveEmptyEntries);
                    // Replaces the data step with a power of ten built from the exponent part of
                    // indexB's formatted value. The pixel step is scaled by the same ratio, so
                    // pixels per unit stay fixed. Example: an exponent part of 1 gives a 10-unit
                    // step, and with fStepX 1 and fX 45 px the pixel step becomes 450.
                    string expX = "1E" + arrysX[1];
                    double dStepReanlX = Convert.ToDouble(expX); //比重为1E-1
                    stepScrX = stepScrX * Convert.ToSingle(dStepReanlX / stepRealX);
                    stepRealX = dStepReanlX;


                    // Counts how many steps fit across the plot. When fewer than ColNum fit, the
                    // step is divided once by the rounded ratio, since the while exits through
                    // break. With a 450 px plot and a 450 px step, n1 is 1 and jishu 10, giving 45
                    // px and 1 unit per tick. If n1 is 0, converting the infinite ratio throws
                    // OverflowException, and the empty catch keeps the step scaled so far.
                    int n1 = Convert.ToInt32(regionRect.Width * 1.0 / stepScrX);
                    while (n1 < ColNum)
                    {
                        int jishu = Convert.ToInt32(ColNum * 1.0 / n1);
                        stepScrX = stepScrX / jishu;
                        stepRealX = stepRealX / jishu;
                        break;
                    }



                    // Widens ticks by 1.5x until they are at least 40 px apart, keeping the data
                    // step in proportion: 18 px becomes 27, then 40.5.
                    while (true)
                    {
                        if (stepScrX < 40)//刻度间距过小，放大间距
                        {
                            stepScrX *= (float)1.5;
                            stepRealX *= 1.5;
                            continue;
                        }
                        break;
                    }
                }
                catch { }

                //3. 数据刻度n倍屏幕位移
                int iInterValueX = Convert.ToInt32((regionRect.Right - xOrigin) * 1.0 / stepScrX) + 1; //向右n倍刻度即右区域最远刻度
                // Tick counts on each side of the origin are one more than fit, so the grid can
                // reach the frame edges before it is trimmed. Convert.ToInt32 rounds to the
                // nearest integer.
                int nInterValueX = Convert.ToInt32((-regionRect.Left + xOrigin) * 1.0 / stepScrX) + 1;//向左n倍刻度即左区域最远刻度

                #endregion

    #region Y
                // The Y ticks follow the same steps as X, with a 20 px minimum spacing instead of
                // 40.
                float stepScrY = fY;
                double stepRealY = fStepY;

                try
                {

                    string scY = Function.ScienceCount.KXJSF(indexA, 3);
                    string[] arrysY = scY.Split(new char[] { 'E' }, StringSplitOptions.RemoveEmptyEntries);
                    string expY = "1E" + arrysY[1];
                    double dStepReanlY = Convert.ToDouble(expY); //比重为1E-1
                    stepScrY = stepScrY * Convert.ToSingle(dStepReanlY / stepRealY);
                    stepRealY = dStepReanlY;

                    int n1 = Convert.ToInt32(regionRect.Height * 1.0 / stepScrY);
                    while (n1 < RowNum)
                    {
                        int jishu = Convert.ToInt32(RowNum * 1.0 / n1);
                        stepScrY = stepScrY / jishu;
                        stepRealY = stepRealY / jishu;
                        break;
                    }

                    while (true)
                    {
                        if (stepScrY < 20)//刻度间距过小，放大间距
                        {
                            stepScrY *= (float)1.5;
                            stepRealY *= 1.5;
                            continue;
                        }
                        break;
                    }

                }
                catch { }

                // iInterValueY counts ticks above the origin and nInterValueY those below it.
                int iInterValueY = Convert.ToInt32((-regionRect.Top + yOrigin) * 1.0 / stepScrY) + 1;
                int nInterValueY = Convert.ToInt32((regionRect.Bottom - yOrigin) * 1.0 / stepScrY) + 1;
                #endregion


                #endregion

                #region 底部刻度和背景框大小适应大数据
                //一、原始数据选定
                float cellRegionRight = xOrigin + iInterValueX * stepScrX;//右下角坐标
                // The first frame lies whole tick steps out from the origin, so every edge sits on
                // a grid line. The loops below shift each edge by whole steps, which keeps that
                // alignment.
                float cellRegionLeft = xOrigin - nInterValueX * stepScrX;//左上角坐标
                float cellRegionBottom = yOrigin + nInterValueY * stepScrY;
                float cellRegionTop = yOrigin - iInterValueY * stepScrY;

                //二、针对大数据量扩大原始数据框尺寸
                //1.右边框尺寸
                while (cellRegionRight > this.Width - 20)
                {
                    // Pulls the right edge in until it is at least 20 px inside the control.
                    cellRegionRight -= stepScrX;
                }


                //顶部框尺寸
                float realTop = 10;
                // The top edge stays below 10 px, or below 35 px to leave room for the legend row.
                if (IsShowTitle)
                {
                    realTop = 35;
                }
                while (cellRegionTop < realTop)
                {
                    cellRegionTop += stepScrY;
                }


                //左边框尺寸
                while (cellRegionLeft < AsideHead)
                {
                    // Moves the left edge right past the Y title area held in AsideHead.
                    cellRegionLeft += stepScrX;
                }

                //底部框尺寸
                while (cellRegionBottom < AsideRongYu)
                {
                    // Together these two loops leave the bottom edge on the lowest grid line at or
                    // above AsideRongYu, whichever side it started on.
                    cellRegionBottom += stepScrY;
                }
                while (cellRegionBottom > AsideRongYu)
                {
                    cellRegionBottom -= stepScrY;
                }
                if (_IsSpatial && cellRegionLeft < AsideHead)
                {
                    cellRegionLeft += stepScrX;
                }
                //最终边界
                RectangleF cellRegionRect = new RectangleF(cellRegionLeft, cellRegionTop, cellRegionRight - cellRegionLeft, cellRegionBottom - cellRegionTop);
                // The frame is fitted to the control and the title space, so it can extend past
                // regionRect; the curves below still use regionRect.
                e.Graphics.DrawRectangle(Pens.Gray, cellRegionRect.Left, cellRegionRect.Top, cellRegionRect.Width, cellRegionRect.Height);

                #endregion


    #region 绘制刻度值
                //绘制刻度值
                for (int j = 0; j < iInterValueX + 1; j++)
                {
                    // Positive X ticks run rightward from the origin. The right check allows 10 px
                    // of overshoot, so a tick just past a trimmed edge still shows.
                    float xEnd = xOrigin + j * stepScrX;
                    if (xEnd >= cellRegionLeft && xEnd <= cellRegionRight + 10)
                    {
                        e.Graphics.DrawLine(DashPen, xEnd, cellRegionTop, xEnd, cellRegionBottom);
                        string scr = Function.ScienceCount.KXJSF(j * stepRealX, 3);
                        // GetXStr splits each label into two stacked lines to keep it narrow. They
                        // sit 3 px below the X axis, and each next line overlaps the one above by
                        // 3 px.
                        List<string> arrys = GetXStr(scr);

                        float fTemp = yOrigin + 3;
                        foreach (string ar in arrys)
                        {
                            SizeF yNumber = e.Graphics.MeasureString(ar, this.Font);
                            e.Graphics.DrawString(ar, this.Font, Brushes.Black, xEnd - yNumber.Width / 2, fTemp);
                            fTemp += yNumber.Height - 3; ;
                        }
                    }
                }
                // Negative X ticks run leftward, with labels built from -k times the data step.
                for (int k = 0; k < nInterValueX + 1; k++)
                {
                    float xEnd = xOrigin - k * stepScrX;
                    if (xEnd >= cellRegionLeft && xEnd <= cellRegionRight)
                    {
                        e.Graphics.DrawLine(DashPen, xEnd, cellRegionTop, xEnd, cellRegionBottom);
                        string scr = Function.ScienceCount.KXJSF(-k * stepRealX, 3);
                        List<string> arrys = GetXStr(scr);

                        float fTemp = yOrigin + 3;
                        foreach (string ar in arrys)
                        {
                            SizeF neg = e.Graphics.MeasureString(ar, this.Font);
                            e.Graphics.DrawString(ar, this.Font, Brushes.Black, xEnd - neg.Width / 2, fTemp);
                            fTemp += neg.Height - 3;
                        }
                    }
                }
                // Upward Y ticks; labels are right-aligned 2 px left of the Y axis. Two extra
                // iterations are allowed, and the frame check drops any past the top edge.
                for (int j = 0; j < iInterValueY + 3; j++)
                {
                    float yEnd = yOrigin - j * stepScrY;
                    if (yEnd >= cellRegionTop && yEnd <= cellRegionBottom)
                    {
                        e.Graphics.DrawLine(DashPen, cellRegionLeft, yEnd, cellRegionRight, yEnd);
                        double dcr = j * stepRealY;
                        string scr = Function.ScienceCount.KXJSF(dcr, 3);
                        SizeF fYuliang = e.Graphics.MeasureString(scr, this.Font);
                        // The 0 label sits above its line to clear the X axis labels. At 20 px
                        // spacing or less, only even lines get a label so neighbours do not
                        // overlap.
                        if (j == 0)
                            e.Graphics.DrawString(scr, this.Font, Brushes.Black, xOrigin - fYuliang.Width - 2, yEnd - fYuliang.Height);
                        else if (stepScrY > 20)
                            e.Graphics.DrawString(scr, this.Font, Brushes.Black, xOrigin - fYuliang.Width - 2, yEnd - fYuliang.Height / 2);
                        else
                        {
                            if (j % 2 == 0)
                                e.Graphics.DrawString(scr, this.Font, Brushes.Black, xOrigin - fYuliang.Width - 2, yEnd - fYuliang.Height / 2);
                        }
                    }
                }
                // Downward Y ticks carry negative values and may run 10 px past the frame bottom.
                for (int j = 0; j < nInterValueY + 5; j++)
                {
                    float yEnd = yOrigin + j * stepScrY;
                    if (yEnd >= cellRegionTop && yEnd <= cellRegionBottom + 10)
                    {
                        e.Graphics.DrawLine(DashPen, cellRegionLeft, yEnd, cellRegionRight, yEnd);
                        double dcr = -j * stepRealY;
                        string scr = Function.ScienceCount.KXJSF(dcr, 3);
                        SizeF fYuliang = e.Graphics.MeasureString(scr, this.Font);
                        if (j == 0)
                            e.Graphics.DrawString(scr, this.Font, Brushes.Black, xOrigin - fYuliang.Width - 2, yEnd - fYuliang.Height);
                        else if (stepScrY > 20)
                            e.Graphics.DrawString(scr, this.Font, Brushes.Black, xOrigin - fYuliang.Width - 2, yEnd - fYuliang.Height / 2);
                        else
                        {
                            if (j % 2 == 0)
                                e.Graphics.DrawString(scr, this.Font, Brushes.Black, xOrigin - fYuliang.Width - 2, yEnd - fYuliang.Height / 2);
                        }
                    }
                }
                #endregion



    #region 线条

                float fXt = xOrigin;
                float fYt = yOrigin;
                e.Graphics.DrawLine(Pens.Black, cellRegionLeft, fYt, cellRegionRight, fYt);

                // The X axis arrow has its tip on the frame's right edge and its base iStepX -
                // arrow.Width = 10 px back. arrow.Height / 2 is integer division, so the base
                // spans 3 px each side.
                e.Graphics.FillPolygon(Brushes.Black, new PointF[] { new PointF(cellRegionRight, fYt) 
                , new PointF(cellRegionRight - iStepX + arrow.Width, fYt + arrow.Height / 2)
                , new PointF(cellRegionRight - iStepX + arrow.Width , fYt - arrow.Height / 2) });

                // The Y axis runs through xOrigin, with the same arrow shape pointing up at the
                // frame top.
                e.Graphics.DrawLine(Pens.Black, fXt, cellRegionTop, fXt, cellRegionBottom);
                e.Graphics.FillPolygon(Brushes.Black, new PointF[] { new PointF(fXt , cellRegionTop)
                ,new PointF(fXt - arrow.Height / 2, cellRegionTop + iStepY - arrow.Width)
                ,new PointF(fXt + arrow.Height / 2, cellRegionTop + iStepY - arrow.Width) });
                #endregion
                #endregion

                #region 二、绘制曲线及标题
                #region 章标题矩形计算和绘制
                if (IsShowTitle)
                {
                    //顶部主体文本矩形：
                    float titleWidth = 0;
                    float titleHeight = 0;
                    List<ChartTitle> lstTitle = new List<ChartTitle>();
                    // Up to two legend entries, main then sub; a null title is skipped.
                    if (_MainChartTitle != null)
                    {
                        lstTitle.Add(_MainChartTitle);
                    }
                    if (_SubChartTitle != null)
                    {
                        lstTitle.Add(_SubChartTitle);
                    }
                    foreach (ChartTitle lt in lstTitle)
                    {
                        if (!string.IsNullOrEmpty(lt.Title))
                        {
                            SizeF sszt = e.Graphics.MeasureString(lt.Title, _ChartTitleFont);
                            titleWidth += sszt.Width;
                            // titleHeight, the y of the colour swatches, is half the top margin
                            // (55 / 2 = 27 in integer math); it stays 0 if no entry has text.
                            titleHeight = regionRect.Top / 2;

                        }
                    }


                    //绘制文本
                    float eachTitleShape = 33;
                    // The start x is half the control width minus half of the text widths plus two
                    // 33 px swatches. With a single entry, the start moves right by one swatch
                    // width.
                    float titleLeft = this.Width / 2 - (titleWidth + 2 * eachTitleShape) / 2;
                    if (lstTitle.Count < 2)
                    {
                        titleLeft += eachTitleShape;
                    }


                    foreach (ChartTitle lt in lstTitle)
                    {
                        // Color.Empty means no swatch: the entry is drawn as text only, and no
                        // space is reserved for a swatch.
                        Color currentColor = lt.Color;
                        if (currentColor != Color.Empty)
                        {
                            TitleLinePen.Color = currentColor;
                            e.Graphics.DrawLine(TitleLinePen, titleLeft, titleHeight, titleLeft + eachTitleShape, titleHeight);
                            titleLeft += eachTitleShape;
                        }
                        if (!string.IsNullOrEmpty(lt.Title))
                        {
                            // The text is centred vertically on half the top margin and followed
                            // by 5 px of space.
                            SizeF sszt = e.Graphics.MeasureString(lt.Title, _ChartTitleFont);
                            e.Graphics.DrawString(lt.Title, _ChartTitleFont, Brushes.Black, titleLeft, regionRect.Top / 2 - sszt.Height / 2);
                            titleLeft += sszt.Width + 5;

                        }
                    }
                }
                #endregion

                #region 绘制曲线
                    // Point mapping: x = left + (X - minX) * width / (indexB - minX), using the
                    // padded bounds. With -1..10 and a 450 px plot, X = 0 lands 40.9 px from the
                    // left. Y is mirrored from the bottom.
                    List<PointF> line = new List<PointF>();
                    //绘制曲线
                    foreach (ChartData cd in MainData)
                    {
                        float x = Convert.ToSingle(regionRect.Left + (cd.X - minX) * regionRect.Width / (indexB - minX));
                        float y = Convert.ToSingle(regionRect.Bottom - (cd.Y - minY) * regionRect.Height / (indexA - minY));
                        line.Add(new PointF(x, y));
                    }
                    // TitleLinePen is shared with the legend; with no main title or no title colour
                    // the curve takes whatever colour the legend last set.
                    if (_MainChartTitle != null && _MainChartTitle.Color != Color.Empty)
                    {
                        TitleLinePen.Color = _MainChartTitle.Color;
                    }
                    // DrawLines needs at least two points, so a single point draws no line.
                    if (line.Count > 1)
                    {
                        e.Graphics.DrawLines(TitleLinePen, line.ToArray());
                    }

                    //绘制所选择节点
                    foreach (ChartData cd in _MainData)
                    {
                        // Every point whose Index equals the selection gets the marker; with
                        // several matches, the tooltip ends on the last one.
                        if (cd.Index == _SelectNodeIndex)
                        {
                            float x = Convert.ToSingle(regionRect.Left + (cd.X - minX) * regionRect.Width / (indexB - minX));
                            float y = Convert.ToSingle(regionRect.Bottom - (cd.Y - minY) * regionRect.Height / (indexA - minY));
                            // Marker radius: a 7 px red dot with a gray outline.
                            float l = 3.5f;

                            //绘制实心点
                            if (_IsShowCurrentNode)
                            {
                                e.Graphics.FillEllipse(Brushes.Red, x - l, y - l, l * 2, l * 2);
                                e.Graphics.DrawEllipse(Pens.Gray, x - l, y - l, l * 2, l * 2);
                            }
                            //绘制提示Tooltip
                            if (_IsShowTooltip)
                            {
                                labTooltip.Text = string.Format("( {0}, {1} )", Function.ScienceCount.KXJSF(cd.X, 3), Function.ScienceCount.KXJSF(cd.Y, 3));
                                // The label's bottom-left corner goes to the point's upper right.
                                // OnPaint only ever sets Visible to true, so the label keeps its
                                // last place when no point matches.
                                labTooltip.Location = Point.Round(new PointF(x + l, y - labTooltip.Height));
                                labTooltip.Visible = true;
                            }
                        }
                    }

                    //绘制副数据
                    line.Clear();
                    // The sub series uses the main series' padded bounds, so its values outside
                    // the main range land outside the plot area.
                    foreach (ChartData cd in _SubData)
                    {
                        float x = Convert.ToSingle(regionRect.Left + (cd.X - minX) * regionRect.Width / (indexB - minX));
                        float y = Convert.ToSingle(regionRect.Bottom - (cd.Y - minY) * regionRect.Height / (indexA - minY));

                        line.Add(new PointF(x, y));
                    }
                    // Only a non-null sub title recolours the pen; otherwise the sub curve takes
                    // whatever colour was last used.
                    if (_SubChartTitle != null)
                        TitleLinePen.Color = _SubChartTitle.Color;
                    if (line.Count > 1)
                        e.Graphics.DrawLines(TitleLinePen, line.ToArray());
                #endregion
                #endregion
            }
            catch { }
        }

       /// <summary>
       /// Keeps at most six characters before and after the decimal point combined. The value is
       /// printed with 50 decimals and split at '.', then the fraction is cut to 6 minus the
       /// integer part's length. So 12.3456789 gives "12.3456" and 1234567.5 gives "1234567"; a
       /// minus sign counts toward the six.
       /// </summary>
       private string GetYStr(double y)
       {
           // ToString uses the current culture; where the decimal separator is not '.', the split
           // finds one part and the full 50-decimal text is returned.
           string str = y.ToString("f50");
           string[] str1 = str.Split(new char[] { '.' }, StringSplitOptions.RemoveEmptyEntries);
           if (str1.Length < 2)
           {
               return str;
           }
           int left = str1[0].Length;
           int length = 6;
           if (left >= length)
               return str1[0];
           int temp = length - left;
           string qj = str1[1].Substring(0, temp);
            return string.Format("{0}.{1}",str1[0], qj);
       }
      
        /// <summary>
        /// 是否显示当前选中节点
        /// </summary>
        public bool IsShowCurrentNode
        {
            get
            {
                return _IsShowCurrentNode;
            }
            set
            {
                _IsShowCurrentNode = value;
            }
        }
        /// <summary>
        /// 是否显示当前选中节点的提示
        /// </summary>
        public bool IsShowTooltip
        {
            get
            {
                return _IsShowTooltip;
            }
            set
            {
                _IsShowTooltip = value;
            }
        }

        /// <summary>
        /// 横轴标题字体
        /// </summary>
        public Font AxisTitleFontX
        {
            get
            {
                return _AxisTitleFontX;
            }
            set
            {
                _AxisTitleFontX = value;
            }
        }
        /// <summary>
        /// 纵轴标题字体
        /// </summary>
        public Font AxisTitleFontY
        {
            get
            {
                return _AxisTitleFontY;
            }
            set
            {
                _AxisTitleFontY = value;
            }
        }
        /// <summary>
        /// 标题字体
        /// </summary>
        public Font ChartTitleFont
        {
            get
            {
                return _ChartTitleFont;
            }
            set
            {
                _ChartTitleFont = value;
            }
        }

        ///<summary>
        /// 判断是否为旋转角度 
        ///</summary> 
        /// <param name="angle">等待旋转的角度</param> 
        /// <returns>是否需要旋转</returns> 
        private bool Is2Rotate(Double angle) 
        { 
            //没有旋转标记 
            if (angle % 360 == 0) 
            { 
                // Multiples of 360, including 0 and negatives such as -720, leave the drawing
                // unrotated; 180 rotates.
                return false; 
            } 
            else 
            { 
                return true; 
            } 
        } 
  
        ///<summary>  
        ///旋转前的操作
        ///</summary>
        private void BeforeRotate(PointF basePoint, float angle, Graphics eg)
        {
            if (Is2Rotate(angle))
            {
                // Translate to the pivot, rotate, then translate back, so the rotation turns about
                // basePoint rather than the surface origin. The transform stays active until
                // AfterRotate.
                eg.TranslateTransform(basePoint.X, basePoint.Y);
                eg.RotateTransform(angle);
                eg.TranslateTransform(-basePoint.X, -basePoint.Y);
            }
        }


        ///<summary> 
        ///旋转后的操作 
        ///</summary> 
        private void AfterRotate(float angle, Graphics eg)
        {
            if (Is2Rotate(angle))
            {
                // Clears the whole transform, not just the rotation, so it must pair with
                // BeforeRotate called with the same angle.
                eg.ResetTransform();
            }
        }
 
        /// <summary>
        /// 分割X轴底部文本
        /// </summary>
        /// <param name="strSience"></param>
        /// <returns></returns>
        private List<string> GetXStr(string strSience)
        {
            string[] result = strSience.Split(new char[] { 'E' }, StringSplitOptions.RemoveEmptyEntries);


            // The first line is the mantissa plus 'E' and the first exponent character, and the
            // second line is the rest, so "1.5E+03" becomes "1.5E+" and "03". Input without 'E'
            // throws at result[1], and the catch in OnPaint then ends the paint early.
            string nf = string.Format("{0}E{1}", result[0], result[1][0]);
            string jm = result[1].Substring(1,result[1].Length-1);
            List<string> lstResult = new List<string>();
            lstResult.Add(nf);
            lstResult.Add(jm);
            return lstResult;
        }
        /// <summary>
        /// 所选择主节点的索引
        /// </summary>
        public int SelectNodeIndex
        {
            get
            {
                return _SelectNodeIndex;
            }
            set
            {
                // Invalidating here repaints at once with the new marker and tooltip; the other
                // setters wait for the next paint.
                _SelectNodeIndex = value;
                this.Invalidate();
            }
        }
    }
}
