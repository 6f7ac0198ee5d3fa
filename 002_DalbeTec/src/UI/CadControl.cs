/*
 * A Windows Forms drawing surface for section shapes and reinforcing bars. It builds two context
 * menus, holds the view state (zoom, grid, snapping, selection, units) and keeps nine per-type
 * shape lists that all share one combined CadShapeListAll. Export works in three steps:
 * containment between shapes is recomputed, each shape's properties are read through the shared
 * PropertyGridControl, and the results become DataTables. Those tables go either to Excel sheets
 * (ExportSelectedShapes) or to an MCShapesInput object (GetOutputData). Each property-reading step
 * assigns PropertyGridControl.Shape, so after an export the grid is left pointing at the last
 * shape it read.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DalbeTec.DataOutput;
using System.Data;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using DalbeTec.Shape;
using System.Drawing.Drawing2D;
using Application = System.Windows.Forms.Application;
using DalbeTec.Shapes;

namespace DalbeTec.UI
{
    public partial class CadControl : UserControl
    {
        #region 界面

        /// <summary>
        /// Designer container that owns both context menus, because they are created with it as
        /// their container; Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Edit menu; its item order is fixed by the AddRange call in InitializeComponent, not by
        /// the order of these fields.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem tsbRemove;
        private System.Windows.Forms.ToolStripMenuItem tsbUnselect;
        private System.Windows.Forms.ToolStripMenuItem tsbAntiSelect;
        /// <summary>
        /// Second menu, holding only the "Finish" item that calls tsbCompleteDraw_Click.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip2;
        private System.Windows.Forms.ToolStripMenuItem tsbCompleteDraw;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem tsbExplode;
        private System.Windows.Forms.ToolStripSeparator ggToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tsbOpenMove;
        private System.Windows.Forms.ToolStripMenuItem tsbOpenCopy;
        private System.Windows.Forms.ToolStripSeparator ggToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem tsbBring2Front;
        private System.Windows.Forms.ToolStripMenuItem tsbSend2Back;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;

        /// <summary>
        /// Disposes the designer container, and with it both context menus, before letting the base
        /// control release its own handle and resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-built layout. The AddRange array sets the menu order: Move, Copy, separator,
        /// Bring to front, Send to back, separator, AntiSelect, Unselect, separator, Explode,
        /// separator, Delete. Suspend/ResumeLayout wrap the setup so that layout runs once, not
        /// after every property change.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsbOpenMove = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbOpenCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.ggToolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbAntiSelect = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbUnselect = new System.Windows.Forms.ToolStripMenuItem();
            this.ggToolStripMenuItem = new System.Windows.Forms.ToolStripSeparator();
            this.tsbExplode = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbRemove = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip2 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsbCompleteDraw = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbBring2Front = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbSend2Back = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.contextMenuStrip1.SuspendLayout();
            this.contextMenuStrip2.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbOpenMove,
            this.tsbOpenCopy,
            this.ggToolStripMenuItem1,
            this.tsbBring2Front,
            this.tsbSend2Back,
            this.toolStripMenuItem3,
            this.tsbAntiSelect,
            this.tsbUnselect,
            this.ggToolStripMenuItem,
            this.tsbExplode,
            this.toolStripSeparator1,
            this.tsbRemove});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(156, 226);
            // 
            // tsbOpenMove
            // 
            this.tsbOpenMove.Name = "tsbOpenMove";
            this.tsbOpenMove.Size = new System.Drawing.Size(155, 22);
            this.tsbOpenMove.Text = "Move";
            this.tsbOpenMove.Click += new System.EventHandler(this.tsbMove_Click);
            // 
            // tsbOpenCopy
            // 
            this.tsbOpenCopy.Name = "tsbOpenCopy";
            this.tsbOpenCopy.Size = new System.Drawing.Size(155, 22);
            this.tsbOpenCopy.Text = "Copy";
            this.tsbOpenCopy.Click += new System.EventHandler(this.tsbOpenCopy_Click);
            // 
            // ggToolStripMenuItem1
            // 
            this.ggToolStripMenuItem1.Name = "ggToolStripMenuItem1";
            this.ggToolStripMenuItem1.Size = new System.Drawing.Size(152, 6);
            // 
            // tsbAntiSelect
            // 
            this.tsbAntiSelect.Name = "tsbAntiSelect";
            this.tsbAntiSelect.Size = new System.Drawing.Size(155, 22);
            this.tsbAntiSelect.Text = "AntiSelect";
            this.tsbAntiSelect.Click += new System.EventHandler(this.tsbAntiSelect_Click);
            // 
            // tsbUnselect
            // 
            this.tsbUnselect.Name = "tsbUnselect";
            this.tsbUnselect.Size = new System.Drawing.Size(155, 22);
            this.tsbUnselect.Text = "Unselect";
            this.tsbUnselect.Click += new System.EventHandler(this.tsbUnselect_Click);
            // 
            // ggToolStripMenuItem
            // 
            this.ggToolStripMenuItem.Name = "ggToolStripMenuItem";
            this.ggToolStripMenuItem.Size = new System.Drawing.Size(152, 6);
            // 
            // tsbExplode
            // 
            this.tsbExplode.Name = "tsbExplode";
            this.tsbExplode.Size = new System.Drawing.Size(155, 22);
            this.tsbExplode.Text = "Explode";
            this.tsbExplode.Click += new System.EventHandler(this.tsbExplode_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(152, 6);
            // 
            // tsbRemove
            // 
            this.tsbRemove.Name = "tsbRemove";
            this.tsbRemove.Size = new System.Drawing.Size(155, 22);
            this.tsbRemove.Text = "Delete";
            this.tsbRemove.Click += new System.EventHandler(this.tsbRemove_Click);
            // 
            // contextMenuStrip2
            // 
            this.contextMenuStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbCompleteDraw});
            this.contextMenuStrip2.Name = "contextMenuStrip2";
            this.contextMenuStrip2.Size = new System.Drawing.Size(109, 26);
            // 
            // tsbCompleteDraw
            // 
            this.tsbCompleteDraw.Name = "tsbCompleteDraw";
            this.tsbCompleteDraw.Size = new System.Drawing.Size(108, 22);
            this.tsbCompleteDraw.Text = "Finish";
            this.tsbCompleteDraw.Click += new System.EventHandler(this.tsbCompleteDraw_Click);
            // 
            // tsbBring2Front
            // 
            this.tsbBring2Front.Name = "tsbBring2Front";
            this.tsbBring2Front.Size = new System.Drawing.Size(155, 22);
            this.tsbBring2Front.Text = "Bring to front";
            this.tsbBring2Front.Click += new System.EventHandler(this.tsbBring2Front_Click);
            // 
            // tsbSend2Back
            // 
            this.tsbSend2Back.Name = "tsbSend2Back";
            this.tsbSend2Back.Size = new System.Drawing.Size(155, 22);
            this.tsbSend2Back.Text = "Send to back";
            this.tsbSend2Back.Click += new System.EventHandler(this.tsbSend2Back_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(152, 6);
            // 
            // CadControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "CadControl";
            this.Size = new System.Drawing.Size(714, 524);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.CadControl_KeyDown);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.CadControl_KeyUp);
            this.contextMenuStrip1.ResumeLayout(false);
            this.contextMenuStrip2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        #region

        #region 变量

        /// <summary>
        ///     复制造性之后的删除
        /// </summary>
        private readonly List<ShapesCopy> ShapesCopys = new List<ShapesCopy>();
        /// <summary>
        /// Default snapping covers both shapes and grid; assigning a grid mode through SnapObject
        /// also turns grid display on.
        /// </summary>
        private ESnapObject _SnapObject = ESnapObject.ShapesAndGrid;

        private bool IsLoaded;
        private CurrentTool _CurrentTool;
        private bool IsOnDragging;
        private int PointCount;
        private ExcelOperation ExcelOperator;
        private bool IsDateLoaded;
        private int UndoIndex;
        private bool IsUndoFirst;
        private bool IsFromRedo;
        private bool IsFromUndo;
        private UnitSystem _UnitSystem;
        private UnitSystemWidthNexuiz _PrestrainUnitSystem;
        private float delX;
        private float delY;
        private bool _IsShowGrid;
        private double LastZoom;
        private CadRectangularPatternBar TempRegularBar;
        private CadPoint _LineY;
        private CadPoint _OutputCenterPoint;
        /// <summary>
        /// Internal flag that other classes in the assembly can read or set.
        /// </summary>
        internal bool IsShowBorder;
        private bool IsPressControlKey;
        private bool IsMoveSelectedShapes;

        #endregion

        /// <summary>
        /// Bar management window, hidden at construction; its visibility is exposed through
        /// BarManageFrmVisible.
        /// </summary>
        internal FrmBarManage FrmBarManage = new FrmBarManage();
        /// <summary>
        /// 绘图原点
        /// </summary>
        internal CadPoint OriginPoint = new CadPoint();

        /// <summary>
        /// Starts as PointF.Empty, the (0,0) location.
        /// </summary>
        private PointF OriginPointLocation = PointF.Empty;

        /// <summary>
        ///     属性命令窗口
        /// </summary>
        public PropertyGridControl PropertyGridControl = new PropertyGridControl();

        /// <summary>
        /// Yellow at alpha 100 of 255, so shapes drawn beneath it stay visible.
        /// </summary>
        private SolidBrush TmpBrush = new SolidBrush(Color.FromArgb(100, Color.Yellow));
        /// <summary>
        ///     辅助线画笔，使用小红线框线框
        /// </summary>
        private Pen ExtentPen = new Pen(Color.Red);

        /// <summary>
        ///     测试专用字体
        /// </summary>
        private System.Drawing.Font _fonttest = new System.Drawing.Font("Arial", 20, FontStyle.Bold | FontStyle.Italic);

        //绘制原点画笔
        private Pen CoordinateAxisDashPen = new Pen(Color.Black, 1f);

        /// <summary>
        ///     绘图辅助线框框
        /// </summary>
        private RectangleF Extent = RectangleF.Empty;

        /// <summary>
        /// 绘点时绘点的大小
        /// </summary>
        private int _PointRadius = 3;

        /// <summary>
        /// 绘图类型
        /// </summary>
        private ShapeType _DrawType = ShapeType.Rectangle;

        /// <summary>
        /// 出鼠标按下位置
        /// </summary>
        private Point PtDowm = Point.Empty;

        /// <summary>
        /// 绘制过程中临时图形的矩形大小
        /// </summary>
        private RectangleF RectTmp = RectangleF.Empty;

        /// <summary>
        /// 绘制过程中临时图形点的位置
        /// </summary>
        private List<PointF> ShapeTmp = new List<PointF>();

        /// <summary>
        /// 文件信息
        /// </summary>
        private ProjectInfo _ProjectInfo = new ProjectInfo("", "", "");

        /// <summary>
        /// 单位名称对比字典
        /// </summary>
        private Dictionary<string, UnitSystemWidthNexuiz> UnitNames = new Dictionary<string, UnitSystemWidthNexuiz>();

        /// <summary>
        /// 相关单位名称
        /// </summary>
        private string keyUnit = "Unit";

        /// <summary>
        /// X grid spacing key, the counterpart of keyGridSpacingY below.
        /// </summary>
        private string keyGridSpacingX = "GridSpacingX";
        /// <summary>
        /// Y方向网格间距
        /// </summary>
        private string keyGridSpacingY = "GridSpacingY";

        /// <summary>
        /// X方向网格个数
        /// </summary>
        private string keyGridNumInXDirection = "GridNumInXDirection";

        /// <summary>
        /// Y方向网格个数
        /// </summary>
        private string keyGridNumInYDirection = "GridNumInYDirection";

        /// <summary>
        ///     选择性的旋转
        /// </summary>
        private Arc ArcRotate = new Arc();

        /// <summary>
        ///     缩放尺度
        /// </summary>
        private double LastScale = 1;

        /// <summary>
        /// Starts at 1 like LastScale, meaning no zoom applied.
        /// </summary>
        private double oldScale = 1;

        /// <summary>
        ///     缩放尺度
        /// </summary>
        private float scale = 1;

        /// <summary>
        /// 由于转化的时候用到当前窗体的大小，所以没有起作用
        /// </summary>
        private double ZoomScaleOrigion = 1;

        /// <summary>
        /// 矩形区域集合类
        /// </summary>
        private readonly CadRectangularPatternBarList _CadRectangularPatternBarList = new CadRectangularPatternBarList();
        
        /// <summary>
        /// 矩形列出类
        /// </summary>
        private readonly CadRectangleList _CadRectangleList = new CadRectangleList();

        /// <summary>
        /// 多边形类集合类
        /// </summary>
        private readonly CadIrregularPolygonList _CadIrregularPolygonList = new CadIrregularPolygonList();

        /// <summary>
        /// 正多边形集合类
        /// </summary>
        private readonly CadRegularPolygonList _CadRegularPolygonList = new CadRegularPolygonList();

        /// <summary>
        /// 环向集合类
        /// </summary>
        private readonly CadCircularPatternBarList _CadCircularPatternBarList = new CadCircularPatternBarList();
        
        /// <summary>
        /// 圆形集合类
        /// </summary>
        private readonly CadCircleList _CadCircleList = new CadCircleList();

        /// <summary>
        /// 椭圆集合类
        /// </summary>
        private readonly CadEllipseList _CadEllipseList = new CadEllipseList();

        /// <summary>
        /// 点集合类
        /// </summary>
        private readonly CadPointList _CadPointList = new CadPointList();

        /// <summary>
        /// 单个钢筋集合类
        /// </summary>
        private readonly CadSingleBarList _CadSingleBarList = new CadSingleBarList();

        /// <summary>
        /// 画图网格设置集合
        /// </summary>
        private GridSettings _GridSettings = new GridSettings();
        /// <summary>
        /// 下参考点
        /// </summary>
        private List<CadPoint> GridPoints = new List<CadPoint>();

        /// <summary>
        /// 绘制坐标原点偏移量
        /// </summary>
        private Point CoordinateAxisOffset = new Point(25, 25);

        //坐标偏移量
        /// <summary>
        /// 坐标系的长度
        /// </summary>
        private int CoordinateAxisLength = 50;

        /// <summary>
        /// 轴辅助线长度
        /// </summary>
        private Size AxisArrowSize = new Size(8, 4);

        /// <summary>
        /// 绘制坐标原点画笔
        /// </summary>
        private Pen CoordinateAxisPen = new Pen(Color.Gray, 2f);

        /// <summary>
        /// 绘图吸附点
        /// </summary>
        private PointF _SnapPoint = PointF.Empty;

        /// <summary>
        /// 绘图支持吸附的像素范围
        /// </summary>
        private float _SnapThreshold = 5f;

        /// <summary>
        /// 查框
        /// </summary>
        private Rectangle SelectBox = Rectangle.Empty;

        /// <summary>
        /// 元素缩放的总尺度
        /// </summary>
        private double SumScalingFactor = 1;

        /// <summary>
        /// 元素缩放的尺度
        /// </summary>
        private float ScalingFactor = -0.1f;

        /// <summary>
        /// 选定所有图形的名字集合
        /// </summary>
        private List<string> SelectedFeatureNames = new List<string>();

        private int minLength = 1;

        /// <summary>
        /// Combined shape collection; the constructor hands this same instance to every per-type
        /// list, so all of them add to and read from one shared store.
        /// </summary>
        private CadShapeList CadShapeListAll = new CadShapeList();

        /// <summary>
        /// Internal switch that other classes in the assembly can toggle.
        /// </summary>
        internal bool IsShowTest = true;

        /// <summary>
        /// 绘制轴线框
        /// </summary>
        private bool _IsShowAxisLine = true;

        /// <summary>
        /// 辅助测试区域颜色
        /// </summary>
        private SolidBrush TestBrush = new SolidBrush(Color.FromArgb(150, Color.Red));

        /// <summary>
        /// 鼠标是否离开控件
        /// </summary>
        private bool IsMouseLeave = true;

        /// <summary>
        /// 是否显示磁性吸附点
        /// </summary>
        internal bool IsShowSnapePoint = true;

        /// <summary>
        /// 主控件
        /// </summary>
        internal bool IsMain = true;

        /// <summary>
        /// 是否支持缩放
        /// </summary>
        internal bool IsEnableZoom = true;
        /// <summary>
        /// 是否支持右键菜单
        /// </summary>
        private bool _IsEnableContextMenue = true;

        /// <summary>
        /// 是否支持删除快捷键
        /// </summary>
        private bool _IsEnableDelectShortCut = true;

        /// <summary>
        /// Sets up painting styles, the hidden property grid and bar window, the control's own
        /// event handlers, the unit name table, and the links from each shape list to the shared
        /// collection and back to this control.
        /// </summary>
        public CadControl()
        {
            InitializeComponent();
            // All painting in WM_PAINT plus optimized double buffering draws each frame off-screen
            // first, which avoids flicker; ResizeRedraw repaints the whole control on every
            // resize.
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            PropertyGridControl.BuddyControl = this;
            // Anchoring top and right keeps the grid pinned to the top-right corner as the control
            // resizes.
            PropertyGridControl.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
            PropertyGridControl.Visible = false;
            PropertyGridControl.VisibleChanged += PropertyGridControl_VisibleChanged;

            FrmBarManage.Visible = false;
            FrmBarManage.BuddyControl = this;
            PropertyGridControl.Visible = false;
            // Each event gets a handler from this control before outside code can subscribe, so
            // the raising code always finds at least one handler.
            ZoomSacleChanged += CadControl_ZoomSacleChanged;
            Snaped += CadControl_Snaped;
            MoveOrCopyShapesClicked += CadControl_MoveOrCopyShapesClicked;
            SelectedShapesChanged += CadControl_SelectedShapesChanged;
            PanEvent += CadControl_PanEvent;
            CadShapesLoaded += CadControl_CadShapesLoaded;
            UnitChanged += CadControl_UnitChanged;
            InitUnitNames();

            // All nine typed lists receive the same CadShapeListAll instance. A new shape type
            // list needs this assignment and a BuddyControl assignment below, or it would not
            // share the combined collection.
            _CadCircleList.CadShapeList = CadShapeListAll;
            _CadCircularPatternBarList.CadShapeList = CadShapeListAll;
            _CadEllipseList.CadShapeList = CadShapeListAll;
            _CadIrregularPolygonList.CadShapeList = CadShapeListAll;
            _CadPointList.CadShapeList = CadShapeListAll;
            _CadRectangleList.CadShapeList = CadShapeListAll;
            _CadRectangularPatternBarList.CadShapeList = CadShapeListAll;
            _CadRegularPolygonList.CadShapeList = CadShapeListAll;
            _CadSingleBarList.CadShapeList = CadShapeListAll;

            // Back-reference from each list, and from the combined list, to this control.
            _CadCircleList.BuddyControl = this;
            _CadCircularPatternBarList.BuddyControl = this;
            _CadEllipseList.BuddyControl = this;
            _CadIrregularPolygonList.BuddyControl = this;
            _CadPointList.BuddyControl = this;
            _CadRectangleList.BuddyControl = this;
            _CadRectangularPatternBarList.BuddyControl = this;
            _CadRegularPolygonList.BuddyControl = this;
            _CadSingleBarList.BuddyControl = this;
            CadShapeListAll.BuddyControl = this;
            
            Opened += CadControl_Opened;
            ShapeEdited += CadControl_ShapeEdited;
            Newed += CadControl_Newed;
        }

        void CadControl_Newed()
        {
        }

        void CadControl_Opened()
        {
        }

        void CadControl_ShapeEdited()
        {
        }

        void CadControl_CadShapesLoaded()
        {
            
        }

        void CadControl_UnitChanged(UnitSystemWidthNexuiz oldUnit, UnitSystemWidthNexuiz newUnit)
        {
        }

        void CadControl_PanEvent()
        {
        }

        void CadControl_SelectedShapesChanged()
        {
            
            
        }

        void CadControl_MoveOrCopyShapesClicked(bool isCopy)
        {
            
        }

        void CadControl_Snaped(PointF location)
        {
            
        }

        void CadControl_ZoomSacleChanged()
        {
            
        }

        /// <summary>
        /// Rebuilds the shapes through Undo followed by Redo, then restores the selection. Because
        /// the shapes are matched by Name and not by reference, a selection still carries over if
        /// the step returns different objects. Example: A and B selected with B in the grid gives A
        /// and B selected and the shape named B shown again; every other shape ends deselected.
        /// </summary>
        public void RefreshEdit()
        {
            // Captured before Undo so that the grid's shape name survives the rebuild.
            CadShape temp = PropertyGridControl.Shape;
            string tempstring = "";
            if (temp != null)
                tempstring = temp.Name;
            List<CadShape> ls = GetSelectedShapes();
            List<string> lsName = new List<string>();
            foreach (CadShape cs in ls)
            {
                lsName.Add(cs.Name);
            }
            // Undo first, then Redo, returns the same history step while reloading the shapes;
            // reversing the order would step forward first.
            Undo();
            Redo();
            List<CadShape> lls = GetAllShapes();
            // Every shape is visited, so shapes that were not selected are explicitly set to
            // unselected.
            foreach (CadShape p in lls)
            {
                if (lsName.Contains(p.Name))
                {
                    p.IsSelected = true;
                    if (p.Name == tempstring)
                    {
                        // The grid is pointed at the shape only when a selected shape's name
                        // matches the captured one.
                        PropertyGridControl.Title = "Properties";
                        PropertyGridControl.Shape = p;
                    }
                }
                else
                    p.IsSelected = false;
            }
        }

        /// <summary>
        ///     平移操作
        /// </summary>
        public event PanMethod PanEvent;

        #endregion

        #region 对外部使用的函数

        /// <summary>
        ///     返回目标材料
        /// </summary>
        /// <returns></returns>
        public List<CadShape> GetPureSelectedShape()
        {
            // Walks backwards so that RemoveAt does not shift items that have not been checked
            // yet. Example: [Rect, Bar, Circle] keeps index 2, removes index 1, keeps index 0,
            // giving [Rect, Circle]. Points are kept; only CadSingleBar instances are dropped.
            List<CadShape> cads = GetSelectedShapes();
            for (int i = cads.Count - 1; i >= 0; i--)
            {
                if (cads[i] is CadSingleBar)
                    cads.RemoveAt(i);
            }
            return cads;
        }

        /// <summary>
        ///     返回钢筋
        /// </summary>
        /// <returns></returns>
        public List<CadShape> GetSelectedBars()
        {
            // Mirror of GetPureSelectedShape: walks backwards and keeps only CadSingleBar
            // instances.
            List<CadShape> cads = GetSelectedShapes();
            for (int i = cads.Count - 1; i >= 0; i--)
            {
                if (!(cads[i] is CadSingleBar))
                    cads.RemoveAt(i);
            }
            return cads;
        }

        /// <summary>
        ///     导出选定图形
        /// </summary>
        /// <param name="filePath"></param>
        public void ExportSelectedShapes(string filePath)
        {
            ExportSelectedFeatures(filePath);
        }

        /// <summary>
        ///     导出选定要素
        /// </summary>
        private void ExportSelectedFeatures(string filePath)
        {
            // 获取要素对应的数据
            List<CadShape> barShapes = GetSelectedBars();
            // If neither bars nor other shapes are selected, an error box is shown and no file is
            // touched.
            List<CadShape> shapes = GetPureSelectedShape();
            if (barShapes.Count < 1 && shapes.Count < 1)
            {
                MessageBox.Show("Nothing has been selected!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            #region 处理内部图形有两个矩型的第一个由crosspoint组成，所以导出是需要删除该crosspoint导出
            // Selected point shapes are split from the other shapes; they end up in one shared
            // "Points" sheet instead of one sheet per shape.
            List<CadShape> pointShapes = new List<CadShape>();
            List<CadShape> OtherShapes = new List<CadShape>();
            foreach (CadShape cs in shapes)
            {
                if(cs.Type==ShapeType.Point)
                    pointShapes.Add(cs);
                else
                    OtherShapes.Add(cs);
            }
            // One table for all points, with one row per point.
            System.Data.DataTable dtCross = ExportSelectedPointFeatures(filePath, pointShapes);
            #endregion

            // Bars likewise share one table, written to the "Bars" sheet.
            System.Data.DataTable dt = ExportSelectedPointFeatures(filePath,barShapes);
            List<string> tableNames = new List<string>();
            // Non-point shapes yield one single-row table each; tableNames is filled in step with
            // datas, so list index i names sheet i.
            List<System.Data.DataTable> datas = ExportSelectedShapeFeatures(filePath, OtherShapes, out tableNames);
            // Bars are added before points, so after the per-shape sheets the order is "Bars" then
            // "Points".
            if(dt!=null)
            {
                datas.Add(dt);
                tableNames.Add("Bars");
            }
            if (dtCross != null)
            {
                datas.Add(dtCross);
                tableNames.Add("Points");
            }
            // Strips every column except X and Y, so all sheets carry coordinates only.
            CutColoumns(datas);
            OutPutShape(filePath, datas, tableNames.ToArray());
        }

        /// <summary>
        /// Removes columns from last to first so that RemoveAt does not skip the next column. Names
        /// are compared exactly, so "x" would be removed. Example: [Name, X, Y, Area] becomes [X,
        /// Y].
        /// </summary>
        private void CutColoumns(List<System.Data.DataTable> dts)
        {
            int i;
            foreach(System.Data.DataTable dt in dts)
            {
                for(i = dt.Columns.Count - 1; i >= 0; i--)
                {
                    if (dt.Columns[i].ColumnName != "X" && dt.Columns[i].ColumnName != "Y")
                        dt.Columns.RemoveAt(i);
                }
            }
        }
        /// <summary>
        ///     导出选定的点集
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="shapes"></param>
        /// <returns></returns>
        private System.Data.DataTable ExportSelectedPointFeatures(string filePath, List<CadShape> shapes)
        {
            if (shapes.Count < 0)
                return null;
            // Containment is recomputed before any properties are read, so that property data
            // built from IncludedShapes reflects the current drawing. One export call repeats this
            // three times.
            GetOutSideShape();
            // 将图形的包含关系保存在包含些图形对象的字段中
            InitShapesIncludedProperties();

            var Ls = new List<DataContent>();
            var i = 0;
            // 获得对应的CadShape对应的属性和数值
            foreach (var shape in shapes)
            {
                i++;
                // The property grid acts as the converter: assigning Shape and calling Load fills
                // ShapeProperties, and OutputData yields the key/value pairs.
                PropertyGridControl.Shape = shape;
                PropertyGridControl.ShapeProperties.Load();
                var dic = new Dictionary<string, string>();
                // Dictionary.Add throws if OutputData yields the same key twice.
                foreach (var d in PropertyGridControl.ShapeProperties.OutputData())
                    dic.Add(d.Key, d.Value);
                var k = new DataContent(dic);
                Ls.Add(k);
            }
            // All shapes' dictionaries are merged into one table through OutputDataBridge.
            System.Data.DataTable dt = OutputDataBridge.ToDataTable(Ls);
            return dt;
        }


        /// <summary>
        ///     导出前的准备工作
        /// </summary>
        public void  BeforeOutputData()
        {
            // Runs the same containment refresh used by the Excel export, for callers that read
            // shape data some other way.
            GetOutSideShape();
            // 将图形的包含关系保存在包含些图形对象的字段中
            InitShapesIncludedProperties();
        }
        /// <summary>
        /// Builds the input object from every shape and bar in the drawing, not only the selection.
        /// It switches PrestrainUnitSystem to Kip_Inch for the duration and restores the previous
        /// unit at the end. Any exception from one shape or bar is swallowed, and that item is
        /// simply left out.
        /// </summary>
        public MCShapesInput GetOutputData()
        {
           
            UnitSystemWidthNexuiz OldUnit = this.PrestrainUnitSystem;
            this.PrestrainUnitSystem = UnitSystemWidthNexuiz.Kip_Inch;
            BeforeOutputData();
            MCShapesInput result = new MCShapesInput();
            List<CadShapeInput> shapeInputs = new List<CadShapeInput>();
            List<CadBarInput> barInputs = new List<CadBarInput>();
            List<CadShape> Shapes = GetAllPureShapes();
            List<CadShape> Bars = GetAllBars();
            foreach (CadShape cs in Shapes)
            {
                try
                {
                    // Point shapes are skipped here; only area-type shapes become CadShapeInput
                    // entries.
                    if (cs.Type == ShapeType.Point) continue;
                    CadShapeInput csi = cs.OutputShapes();
                    if (csi != null)
                        shapeInputs.Add(csi);
                }
                catch
                {
                }
            }
            foreach (CadShape cs in Bars)
            {
                try
                {
                    CadSingleBar csb = cs as CadSingleBar;
                    if (csb == null) continue;
                    // Bar area is π·(ZoomScale·Radius)². Example: Radius 10 at ZoomScale 0.05
                    // gives 0.5, so area 0.785398…, which RoundNumber turns into 0.7854.
                    double tempArea = RoundNumber(Math.Pow(ZoomScale * csb.Radius, 2) * Math.PI);
                    // The bar centre is converted from screen to map coordinates before it is
                    // stored.
                    MapPoint pt = FromScreenPoint2MapPoint(csb.GetCenterPoint());
                    CadBarInput csbi = csb.OutputBars(tempArea, pt.X, pt.Y);
                    if (csbi != null)
                        barInputs.Add(csbi);
                }
                catch
                {
                }
            }

            result.shapes = shapeInputs;
            result.bars = barInputs;

            
            // Restores the caller's unit. This assignment follows the loops, which cannot throw
            // because each item is wrapped in try/catch.
            this.PrestrainUnitSystem = OldUnit;
            return result;
        }
        



        /// <summary>
        ///     修正OutPut误差
        /// </summary>
        /// <param name="x"></param>
        /// <returns></returns>
        public string RoundNumberStr(double x)
        {
            // Values with magnitude 10 or more are rounded to 3 decimals, e.g. 123.45678 becomes
            // "123.457". Smaller values keep 5 significant digits, e.g. 3.14159265 becomes
            // "3.1416" and 0.000123456 becomes "0.00012346".
            if (Math.Abs(x) >= 10)
                return Math.Round(x, 3).ToString();
            else
                return x.ToString("G5");
        }

        /// <summary>
        /// Round-trips through RoundNumberStr. The string is formatted and parsed with the current
        /// culture, so the decimal separator matches in both steps.
        /// </summary>
        public double RoundNumber(double x)
        {
            string tx = RoundNumberStr(x);
            return Convert.ToDouble(tx);
        }
        /// <summary>
        ///     导出选定的图形
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="shapes"></param>
        /// <param name="tableNames"></param>
        private List<System.Data.DataTable> ExportSelectedShapeFeatures(string filePath, List<CadShape> shapes, out List<string> tableNames)
        {
            // Produces one single-row table per shape, and adds each shape's Name to tableNames at
            // the same index, for use as the sheet name.
            List<System.Data.DataTable> datas = new List<System.Data.DataTable>();
            tableNames = new List<string>();

            if (shapes.Count < 0)
                return null;

            // Containment is refreshed here too, because property output depends on
            // IncludedShapes.
            GetOutSideShape();
            InitShapesIncludedProperties();

            var Ls = new List<DataContent>();
            var i = 0;
            // 获得对应的CadShape对应的属性和数值
            foreach (var shape in shapes)
            {
                i++;
                PropertyGridControl.Shape = shape;
                PropertyGridControl.ShapeProperties.Load();
                var dic = new Dictionary<string, string>();
                foreach (var d in PropertyGridControl.ShapeProperties.OutputData())
                    dic.Add(d.Key, d.Value);
                // Ls is cleared on each pass, so it holds only the current shape's row; the table
                // comes from k directly.
                Ls.Clear();
                var k = new DataContent(dic);
                Ls.Add(k);
                // Turns a single DataContent into a table with one row.
                System.Data.DataTable dt = k.ToDataTable();
                datas.Add(dt);
                tableNames.Add(shape.Name);
            }

            return datas;

        }


        /// <summary>
        ///     导出到excel表中  
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="datas"></param>
        /// <param name="TableNames"></param>
        public void OutPutShape(string filePath, List<System.Data.DataTable> datas, string[] TableNames)
        {
            // Any existing file at the path is deleted first, so the workbook is always written
            // fresh rather than added to.
            if (File.Exists(filePath))
                File.Delete(filePath);
            // The new ExcelOperation is kept in the field, replacing any earlier one;
            // ToExcelMultiSheets pairs datas[i] with TableNames[i].
            ExcelOperator = new ExcelOperation(filePath);
            ExcelOperator.ToExcelMultiSheets(datas, TableNames);
        }

        /// <summary>
        /// 获得图形的包含关系
        /// </summary>
        private void InitShapesIncludedProperties()
        {
            // Clears every shape's IncludedShapes, then tests each unordered pair once. The first
            // direction is "i contains j"; only if that fails is "j contains i" tried, so each
            // pair records at most one direction. For n shapes this is n(n−1)/2 pairs; 4 shapes
            // give 6 pairs.
            List<CadShape> shapesTmp = GetAllShapes();
            foreach (var s in shapesTmp)
                s.IncludedShapes.Clear();
            for (var i = 0; i < shapesTmp.Count - 1; i++)
                for (var j = i + 1; j < shapesTmp.Count; j++)
                {
                    if (ShapesIncluded(shapesTmp[i], shapesTmp[j]))
                        shapesTmp[i].IncludedShapes.Add(shapesTmp[j].Name);
                    else if (ShapesIncluded(shapesTmp[j], shapesTmp[i]))
                        shapesTmp[j].IncludedShapes.Add(shapesTmp[i].Name);
                }
        }

        /// <summary>
        /// Returns true when every relevant point of shape2 lies inside shape1's outline, as tested
        /// by IsPointWithin. Only vertices are tested, not edges. Points and bars never count as
        /// containers, and when they are the inner shape only their centre is checked.
        /// </summary>
        private bool ShapesIncluded(CadShape shape1, CadShape shape2)
        {
            List<PointF> pFs1 = shape1.ToPoints();
            List<PointF> pFs2 = shape2.ToPoints();

            // 钢筋不能当做形状
            if (shape1.Type == ShapeType.Point|| shape1.Type == ShapeType.Bar)
                return false;

            // 当shap2为单个钢筋的时候，只需要判断圆心位置就可以判断是否包含
            if (shape2.Type == ShapeType.Point || shape2.Type == ShapeType.Bar)
            {
                // A point or bar is reduced to its centre, so a bar counts as inside when its
                // centre is, even if its radius reaches past the outline.
                pFs2.Clear();
                pFs2.Add(shape2.GetCenterPoint());
            }

            foreach (var p in pFs2)
            {
                if (!IsPointWithin(p, pFs1))
                    return false;
            }

            return true;
        }

        #region 吸附模式

        /// <summary>
        ///     吸附模式
        /// </summary>
        public ESnapObject SnapObject
        {
            // Choosing Grid or ShapesAndGrid turns grid display on, but no mode turns it off.
            // ShapeEdited is raised only when it has subscribers, which the constructor always
            // adds.
            get { return _SnapObject; }
            set
            {
                _SnapObject = value;
                if (_SnapObject == ESnapObject.Grid || _SnapObject == ESnapObject.ShapesAndGrid)
                    _IsShowGrid = true;

                if (ShapeEdited != null)
                    ShapeEdited();
            }
        }

        #endregion
        /// <summary>
        /// Pass-through to the bar management window's Visible property.
        /// </summary>
        public bool BarManageFrmVisible
        {
            get { return FrmBarManage.Visible; }
            set { FrmBarManage.Visible = value; }
        }
        #region 属性窗口


        /// <summary>
        ///     属性命令界面关闭时激发
        /// </summary>
        public event PropertiesGridVisibleChange PropertiesGridVisibleChanged;

        /// <summary>
        /// 是否显示属性窗体
        /// </summary>
        public bool IsShowPropertiesGrid
        {
            // Pass-through to the property grid's visibility; a change raises that control's
            // VisibleChanged, which is wired to PropertyGridControl_VisibleChanged in the
            // constructor.
            get { return PropertyGridControl.Visible; }
            set
            {
                PropertyGridControl.Visible = value;
            }
        }



        #endregion

        #region 测试
        /// <summary>
        ///     测试专用字体
        /// </summary>
        public System.Drawing.Font Fonttest
        {
            // Plain accessor for the Arial 20 bold italic font created in the field initializer.
            get { return _fonttest; }
            set { _fonttest = value; }
        }

        #endregion
        #endregion
    }
}
