/*
 * Builds the main window of a drawing and analysis program in code. It sets up a menu bar, two
 * toolbars, a status strip with a unit drop-down, and a two-tab document area. The Model tab holds
 * a drawing canvas. The Results tab holds a canvas with a step scroll bar, three result grids and
 * two charts. SetupLayout first fills every private menu item, separator and toolbar button field
 * by reflection. It then names and wires each of them through SetupItem, which returns the item so
 * it can sit inline in the AddRange arrays. NewSplit nests the results controls into split
 * containers, and the fields keep the state the form's handlers share: material type codes, dialog
 * instances, result tables, chart data and analysis output.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DalbeTec.Shape;
using DalbeTec.UI;
using DalbeTec.WinformChar;
using DalbeTec;
using System.Xml.Serialization;
using MC;
using Singletons;

namespace EvvaVia
{
    public partial class FrmMain : Form
    {
        /// <summary>
        /// Starts null and is replaced by a new Container at the top of SetupLayout. Nothing in
        /// that method adds a component to it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolStripStatusLabel statusLabelLeft;
        private System.Windows.Forms.ToolStripStatusLabel statusLabel;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        private System.Windows.Forms.OpenFileDialog openDialog;
        private System.Windows.Forms.MenuStrip mainMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem menuFile;
        private System.Windows.Forms.ToolStripMenuItem menuEdit;
        private System.Windows.Forms.ToolStripMenuItem menuView;
        private System.Windows.Forms.ToolStripMenuItem menuDraw;
        private System.Windows.Forms.ToolStripMenuItem menuAnalyze;
        private System.Windows.Forms.ToolStripMenuItem menuMaterialDialogs;
        private System.Windows.Forms.ToolStripMenuItem menuTools;
        private System.Windows.Forms.ToolStripMenuItem menuPanTool;
        private System.Windows.Forms.ToolStripMenuItem menuHelp;
        private System.Windows.Forms.ToolStripMenuItem menuRefreshViews;
        private System.Windows.Forms.ToolStripMenuItem menuExport;
        private System.Windows.Forms.ToolStripMenuItem menuCircularBarPattern;
        private System.Windows.Forms.ToolStripMenuItem menuRectangularBarPattern;
        private System.Windows.Forms.ToolStripSeparator separatorFileTop;
        private System.Windows.Forms.ToolStripSeparator separatorFileBottom;
        private System.Windows.Forms.ToolStripSeparator separatorEdit;
        private System.Windows.Forms.ToolStripMenuItem menuNewProject;
        private System.Windows.Forms.ToolStripMenuItem menuOpenProject;
        private System.Windows.Forms.ToolStripMenuItem menuSaveProject;
        private System.Windows.Forms.ToolStripMenuItem menuSaveAs;
        private System.Windows.Forms.ToolStripMenuItem menuPrint;
        private System.Windows.Forms.ToolStripSeparator separatorPrint;
        private System.Windows.Forms.ToolStripMenuItem menuCanvasFullView;
        private System.Windows.Forms.ToolStripSeparator separatorPreview;
        private System.Windows.Forms.ToolStripMenuItem menuUndo;
        private System.Windows.Forms.ToolStripMenuItem menuRedo;
        private System.Windows.Forms.ToolStripSeparator separatorRedo;
        private System.Windows.Forms.ToolStripMenuItem menuCopyShapes;
        private System.Windows.Forms.ToolStripMenuItem menuSelectTool;
        private System.Windows.Forms.ToolStripMenuItem menuMoveShapes;
        private System.Windows.Forms.ToolStripMenuItem menuRegenerate;
        private System.Windows.Forms.ToolStripMenuItem menuRedraw;
        private System.Windows.Forms.ToolStripMenuItem menuPan;
        private System.Windows.Forms.ToolStripMenuItem menuFullView;
        private System.Windows.Forms.ToolStripMenuItem menuZoomAll;
        private System.Windows.Forms.ToolStripMenuItem menuGrid;
        private System.Windows.Forms.ToolStripMenuItem menuSnapSettings;
        private System.Windows.Forms.ToolStripMenuItem menuRefresh;
        private System.Windows.Forms.ToolStripMenuItem menuKeepColors;
        private System.Windows.Forms.ToolStripMenuItem menuGridSettings;
        private System.Windows.Forms.ToolStripMenuItem menuCanvasZoomAll;
        private System.Windows.Forms.ToolStripMenuItem menuRotate;
        private System.Windows.Forms.ToolStripMenuItem menuMirror;
        private System.Windows.Forms.ToolStripMenuItem menuRegularPolygon;
        private System.Windows.Forms.ToolStripMenuItem menuIrregularPolygon;
        private System.Windows.Forms.ToolStripMenuItem menuBar;
        private System.Windows.Forms.ToolStripMenuItem menuPoint;
        private System.Windows.Forms.ToolStripMenuItem menuCircle;
        private System.Windows.Forms.ToolStripMenuItem menuRectangle;
        private System.Windows.Forms.ToolStripMenuItem menuEllipse;
        private System.Windows.Forms.ToolStripSeparator separatorBlockFirst;
        private System.Windows.Forms.ToolStripSeparator separatorBlockSecond;
        private System.Windows.Forms.ToolStripSeparator separatorBlockThird;
        private System.Windows.Forms.ToolStripStatusLabel statusLabelExtraOne;
        private System.Windows.Forms.ToolStripStatusLabel statusLabelExtraTwo;
        private System.Windows.Forms.ToolStripDropDownButton dropDownUnits;
        private System.Windows.Forms.ToolStripMenuItem menuAnalysis;
        private System.Windows.Forms.ToolStripMenuItem menuDesign;
        private System.Windows.Forms.ToolStripMenuItem menuMaterials;
        private System.Windows.Forms.ToolStripMenuItem menuSection;
        private System.Windows.Forms.ToolStripMenuItem menuLoads;
        private System.Windows.Forms.ToolStripMenuItem menuResults;
        private System.Windows.Forms.ToolStripMenuItem menuReport;
        private System.Windows.Forms.ToolStripMenuItem menuCheck;
        private System.Windows.Forms.ToolStripMenuItem menuUnconfinedConcrete;
        private System.Windows.Forms.ToolStripMenuItem menuConfinedCircular;
        private System.Windows.Forms.ToolStripMenuItem menuConfinedRectangular;
        private System.Windows.Forms.ToolStripMenuItem menuMildSteel;
        private System.Windows.Forms.ToolStripMenuItem menuPrestressingSteel;
        private System.Windows.Forms.ToolStripMenuItem menuBilinearSteel;
        private System.Windows.Forms.ToolStripMenuItem menuPipeSteel;
        private System.Windows.Forms.ToolStripMenuItem menuShowReport;
        private System.Windows.Forms.ToolStripMenuItem menuExcel;
        private System.Windows.Forms.ToolStripMenuItem menuIdealizedCurve;
        private System.Windows.Forms.ToolStripMenuItem menuExportShapes;
        private System.Windows.Forms.ToolStripMenuItem menuAbout;
        private System.Windows.Forms.ToolStripMenuItem menuLicense;
        private System.Windows.Forms.ToolStripMenuItem menuContact;
        private System.Windows.Forms.ToolStripMenuItem menuUserGuide;
        private System.Windows.Forms.ToolStripSeparator separatorHelpOne;
        private System.Windows.Forms.ToolStripSeparator separatorHelpTwo;
        private System.Windows.Forms.ToolStripSeparator separatorHelpThree;
        private System.Windows.Forms.ToolStripSeparator separatorHelpFour;
        private System.Windows.Forms.ToolStripSeparator separatorHelpFive;
        private System.Windows.Forms.ToolStripSeparator separatorHelpSix;
        private System.Windows.Forms.ToolStripSeparator separatorHelpSeven;
        private System.Windows.Forms.ToolStripSeparator separatorHelpEight;
        private System.Windows.Forms.ToolStripSeparator separatorHelpNine;
        private System.Windows.Forms.ToolStripSeparator separatorHelpTen;
        private System.Windows.Forms.ToolStripSeparator separatorHelpEleven;
        private System.Windows.Forms.ToolStrip toolStripMain;
        private System.Windows.Forms.ToolStripButton buttonNew;
        private System.Windows.Forms.ToolStripButton buttonOpen;
        private System.Windows.Forms.ToolStripButton buttonSave;
        private System.Windows.Forms.ToolStripButton buttonPrint;
        private System.Windows.Forms.ToolStripButton buttonUndo;
        private System.Windows.Forms.ToolStripButton buttonRedo;
        private System.Windows.Forms.ToolStripButton buttonPanTool;
        private System.Windows.Forms.ToolStripButton buttonFullView;
        private System.Windows.Forms.ToolStripButton buttonPan;
        private System.Windows.Forms.ToolStripButton buttonRefresh;
        private System.Windows.Forms.ToolStripButton buttonZoomAll;
        private System.Windows.Forms.ToolStripButton buttonSelect;
        private System.Windows.Forms.ToolStrip toolStripDraw;
        private System.Windows.Forms.ToolStripButton buttonPoint;
        private System.Windows.Forms.ToolStripButton buttonRectangle;
        private System.Windows.Forms.ToolStripButton buttonCircle;
        private System.Windows.Forms.ToolStripButton buttonIrregularPolygon;
        private System.Windows.Forms.ToolStripButton buttonRegularPolygon;
        private System.Windows.Forms.ToolStripButton buttonBar;
        private System.Windows.Forms.ToolStripButton buttonEllipse;
        private System.Windows.Forms.ToolStripButton buttonAnalyze;
        private System.Windows.Forms.ToolStripButton buttonRotate;
        private System.Windows.Forms.ToolStripButton buttonMirror;
        private System.Windows.Forms.ToolStripButton buttonGrid;
        private System.Windows.Forms.ToolStripButton buttonRedraw;
        private System.Windows.Forms.ToolStripButton buttonRegenerate;
        private System.Windows.Forms.Panel panelToolbar;
        private System.Windows.Forms.TabControl documentTabs;
        private System.Windows.Forms.TabPage tabPageModel;
        private System.Windows.Forms.TabPage secondTabPage;
        private System.Windows.Forms.SplitContainer splitContainerLeft;
        private System.Windows.Forms.SplitContainer splitContainerRight;
        private System.Windows.Forms.Label hintLabel;
        /// <summary>
        /// Public, unlike most controls here. SetupLayout docks it to fill panelCanvas on the
        /// Results tab, between the hint label and the step scroll bar.
        /// </summary>
        public DalbeTec.UI.CadControl cadControl2;
        private System.Windows.Forms.SplitContainer splitContainerBottom;
        private System.Windows.Forms.Panel panelCanvas;
        private System.Windows.Forms.HScrollBar horizontalScrollBar;
        private System.Windows.Forms.Label labelScale;
        private System.Windows.Forms.Label labelZoom;
        private System.Windows.Forms.Label labelPosition;
        private System.Windows.Forms.Label captionLabel;
        /// <summary>
        /// Public. Holds the General, Step and Idealized Curve pages, in that tab order, under the
        /// results canvas.
        /// </summary>
        public System.Windows.Forms.TabControl tabOutputData;
        private System.Windows.Forms.TabPage tabPageGeneral;
        /// <summary>
        /// Public grid on the General page. Like the other two result grids, it is read-only and
        /// shows no blank new-row line.
        /// </summary>
        public System.Windows.Forms.DataGridView dgvGenaral;
        private System.Windows.Forms.TabPage tabPageTable;
        private System.Windows.Forms.DataGridView dataGridView;
        private System.Windows.Forms.TabPage tabPageChart;
        private System.Windows.Forms.DataGridView gridResults;
        private System.Windows.Forms.SplitContainer splitContainerChart;
        private System.Windows.Forms.Panel panelChartSide;
        private System.Windows.Forms.ComboBox chartSelector;
        private System.Windows.Forms.ToolStripSeparator separatorChartOne;
        private System.Windows.Forms.ToolStripSeparator separatorChartTwo;
        private System.Windows.Forms.ToolStripSeparator separatorChartThree;
        private System.Windows.Forms.ToolStripSeparator separatorChartFour;
        private System.Windows.Forms.ToolStripSeparator separatorChartFive;
        private System.Windows.Forms.ToolStripSeparator separatorChartSix;
        private System.Windows.Forms.ToolStripSeparator separatorChartSeven;
        /// <summary>
        /// Fills the top pane of the right half of the Results tab.
        /// </summary>
        private ZedGraph.ZedGraphControl chartStress;
        /// <summary>
        /// Fills the lower pane of the chart split, under the strip holding the labels and the
        /// chart selector.
        /// </summary>
        private ZedGraph.ZedGraphControl chartControl;
        private System.Windows.Forms.SplitContainer splitContainerMain;
        private System.Windows.Forms.ToolStripMenuItem menuResultHints;
        private System.Windows.Forms.ToolStripMenuItem menuProject;
        private System.Windows.Forms.ToolStripSeparator separatorAdvancedOne;
        private System.Windows.Forms.ToolStripSeparator separatorAdvancedTwo;
        private System.Windows.Forms.ToolStripSeparator separatorAdvancedThree;
        private System.Windows.Forms.ToolStripMenuItem menuUserDefined;
        private System.Windows.Forms.ToolStripMenuItem menuRunAnalysis;
        private System.Windows.Forms.ToolStripSeparator separatorExport;
        /// <summary>
        /// Public canvas that fills the Model tab. It is the only canvas whose key presses are
        /// handled, through OnPrimaryCanvasKeyDown.
        /// </summary>
        public DalbeTec.UI.CadControl cadControl1;
        private ZedGraph.ZedGraphControl activeGraph;

        private DalbeTec.ExcelOperation excelOperation;
        private FrmTips tipsForm;
        private UnitSystemWidthNexuiz unitSystem;
        private string currentFilePath;

        /// <summary>
        /// Each of the eight material kinds keeps its own public type string with a starting code.
        /// Several kinds share the same starting value.
        /// </summary>
        public string MaterialsTypePS = "KP";//预应力钢筋材料类型
        public string MaterialsTypeUD = "KP";//用户自定义材料类型
        public string MaterialsTypeUC = "FCKC";//混凝土材料类型
        public string MaterialsTypeMS = "FCKS";//钢筋材料类型
        public string MaterialsTypeCCR = "KP";//约束矩形混凝土
        public string MaterialsTypeCCC = "KP";//约束圆形混凝土
        public string MaterialsTypeBS = "FCKS";//双线性钢筋材料类型
        public string MaterialsTypeAS = "API 5L X52";//无缝钢管材料类型
        /// <summary>
        /// Created empty with the form, so it can be read or appended to before anything else
        /// assigns it.
        /// </summary>
        private List<string> columnNames = new List<string>();
        private List<CadShape> cadShapes; //存储选中的图形
        private DataEnum dataMode; //选中图形的材料类型

        private string dataTypeName1;
        private string dataTypeName2;
        private string dataTypeName3;
        private string dataTypeName4;
        private string analysisType;
        private string dataTypeName6;
        private string dataTypeName7;
        private string authorName;

        /// <summary>
        /// One dialog field for each of the eight entries in the Materials menu. Each starts null
        /// until it is assigned.
        /// </summary>
        private FrmMaterialUnconfinedConcrete unconfinedConcreteForm;
        private FrmMateriaPrestressingSteel prestressingSteelForm;
        private FrmMateriaAPIPipeSteel apiPipeSteelForm;
        private FrmMaterialMildSteel mildSteelForm;
        private FrmMaterialBilinearSteel bilinearSteelForm;
        private FrmMaterialConfinedConcreteCir confinedCircularForm;
        private FrmMaterialConfinedConcreteRect confinedRectangularForm;
        private FrmMaterialUserDefined userDefinedForm;

        private string lastOpenedFolder;

        public string selectedFile; //记录选中的文件路径

        private bool isDirty = false;

        private int pageIndex = 0;

        private bool confirmChanges = false;

        private string lastError;

        private FrmAnalyze analyzeForm;//分析进度页面
        private FrmReport reportForm; //分析结果页面
        private FrmIdealizedCurve idealizedCurveForm; //理想化曲线
        private FrmProjectInfo projectInfoForm;

        Printer printer;
        #region
        private Bitmap canvasBitmap;
        #endregion


        private FrmMoveShapes moveShapesForm; //平移图形
        private FrmGridSettings gridSettingsForm; //网格设置
        private FrmSnapSettings snapSettingsForm; //捕获设置

        bool isAutoSaveEnabled = false;
        private DalbeTec.DataGridViewCopyPaster gridCopyPaster = null; //声明DataGridView复制粘贴的控制对象

        #region 设置
        /// <summary>
        /// Starts empty. Each unit can be a key only once, so calling Add again for a unit already
        /// present throws ArgumentException.
        /// </summary>
        private Dictionary<UnitSystemWidthNexuiz, string> unitLabels = new Dictionary<UnitSystemWidthNexuiz, string>();
        #endregion

        #region 图形数据

        /// <summary>
        /// The list is created holding one empty entry, so it is never empty when the form
        /// starts. Code that reads the first chart entry before any analysis has run depends on
        /// that entry being there.
        /// </summary>
        private List<DalbeTec.WinformChar.ChartData> cachedChartData = new List<DalbeTec.WinformChar.ChartData>(1)
        {
            new DalbeTec.WinformChar.ChartData()
        };
        private string chartTitle;
        /// <summary>
        /// The three tables are created empty with the form. They are internal, so any class in the
        /// same assembly can read or fill them directly.
        /// </summary>
        internal DataTable primaryTable = new DataTable();
        internal DataTable secondaryTable = new DataTable();
        internal DataTable SummaryTable = new DataTable();
        private string currentShapeName;

        #endregion

        #region MC
        /// <summary>
        /// All three output fields start null. Two are public and one is private.
        /// </summary>
        public MCOutput McOutput;
        private MCOutput mainOutput;
        public MCOutput LastOutput;
        /// <summary>
        /// Unlike columnNames, this list and historyList are not created with the form and stay
        /// null until assigned.
        /// </summary>
        private List<int> selectedIndices;
        Font displayFont;
        bool isBackgroundRunning = false;
        private MCInput inputData;
        private List<string> historyList;

        #endregion

        /// <summary>
        /// Creates and places the window's controls and wires each menu item, button and control
        /// event to the handler whose body does the job its text names.
        /// </summary>
        private void SetupLayout()
        {
            // Assigned first. No control built in this method is added to it.
            this.components = new System.ComponentModel.Container();
            // Layout is held off while controls are created, docked and added. It is then run once
            // by the ResumeLayout(false) and PerformLayout pair at the end, instead of a layout
            // pass on each Add or Dock change.
            this.SuspendLayout();

            // Menus: every declared item is created; those with a job are placed and wired.
            this.mainMenuStrip = new System.Windows.Forms.MenuStrip();
            // Fills every private instance field of FrmMain whose declared type is exactly
            // ToolStripMenuItem, ToolStripSeparator or ToolStripButton with a fresh instance. This
            // must run before the first SetupItem call, because SetupItem sets Text on its
            // argument and a null field would throw NullReferenceException. Public fields and
            // fields typed as a subclass are not matched, and any item already in a matched field
            // is replaced.
            foreach (System.Reflection.FieldInfo field in typeof(FrmMain).GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic))
            {
                if (field.FieldType == typeof(ToolStripMenuItem))
                {
                    // Each field gets its own instance. A ToolStripItem can belong to only one
                    // strip at a time, so a shared instance would be moved out of the first strip
                    // when added to the second.
                    field.SetValue(this, new ToolStripMenuItem());
                }
                else if (field.FieldType == typeof(ToolStripSeparator))
                {
                    field.SetValue(this, new ToolStripSeparator());
                }
                else if (field.FieldType == typeof(ToolStripButton))
                {
                    field.SetValue(this, new ToolStripButton());
                }
            }

            // Top-level menus get text but no click handler, since clicking them only opens their
            // drop-down. The ampersand marks the Alt-key mnemonic, so "&File" underlines F.
            SetupItem(menuFile, "&File", null);
            // Items appear in array order. Each separator field is placed once only, because
            // adding the same item to a second collection would take it out of the first.
            menuFile.DropDownItems.AddRange(new ToolStripItem[] {
                SetupItem(menuNewProject, "&New", OnNewClicked),
                SetupItem(menuOpenProject, "&Open...", OnOpenClicked),
                SetupItem(menuSaveProject, "&Save", OnSaveClicked),
                SetupItem(menuSaveAs, "Save &As...", OnSaveAsClicked),
                separatorFileTop,
                SetupItem(menuProject, "Project &Information...", OnProjectInfoClick),
                SetupItem(menuExport, "&Export", null),
                separatorPrint,
                SetupItem(menuPrint, "&Print", OnPrintMenuClick) });
            // Export is itself a submenu, so its own SetupItem call above passes null and only its
            // two children carry handlers.
            menuExport.DropDownItems.AddRange(new ToolStripItem[] {
                SetupItem(menuExcel, "Results to &Excel...", OnExportResultsClick),
                SetupItem(menuExportShapes, "Selected &Shapes...", OnExportShapesClick) });

            SetupItem(menuEdit, "&Edit", null);
            // menuUndo and buttonUndo both call OnUndoClick. Redo uses separate handlers for the
            // menu item and the toolbar button.
            menuEdit.DropDownItems.AddRange(new ToolStripItem[] {
                SetupItem(menuUndo, "&Undo", OnUndoClick),
                SetupItem(menuRedo, "&Redo", OnRedoClick),
                separatorRedo,
                SetupItem(menuMoveShapes, "&Move Shapes...", OnMoveShapesClick),
                SetupItem(menuCopyShapes, "&Copy Shapes...", OnCopyShapesClick),
                separatorEdit,
                SetupItem(menuRotate, "R&otate 90°", OnRotateClick),
                SetupItem(menuMirror, "M&irror", OnMirrorClick) });

            SetupItem(menuView, "&View", null);
            // Show Grid and Keep Colors react through Click. Result Hints passes null here and is
            // wired to CheckedChanged just below.
            menuView.DropDownItems.AddRange(new ToolStripItem[] {
                SetupItem(menuZoomAll, "Zoom &All", OnZoomAllClick),
                SetupItem(menuFullView, "&Full View", OnFullViewClick),
                SetupItem(menuPan, "&Pan", OnPanClick),
                SetupItem(menuCanvasFullView, "Full View (Canvas)", OnCanvasFullViewClick),
                SetupItem(menuCanvasZoomAll, "Zoom All (Canvas)", OnCanvasZoomAllClick),
                separatorPreview,
                SetupItem(menuRefresh, "Re&fresh", OnRefreshClick),
                SetupItem(menuRefreshViews, "Refresh &Views", OnRefreshViewsClick),
                SetupItem(menuRegenerate, "Re&generate", OnRegenerateClick),
                SetupItem(menuRedraw, "Re&draw", OnRedrawClick),
                separatorAdvancedOne,
                SetupItem(menuGrid, "Show &Grid", OnGridToggleChanged),
                SetupItem(menuResultHints, "Result &Hints", null),
                SetupItem(menuKeepColors, "&Keep Colors", OnCadFlagToggled) });
            // CheckOnClick makes each click flip Checked, and the CheckedChanged handler added
            // next reacts to that flip. Unlike a Click handler, it also runs when code sets
            // Checked.
            menuResultHints.CheckOnClick = true;
            menuResultHints.CheckedChanged += new EventHandler(OnHintToggleChanged);

            SetupItem(menuDraw, "&Draw", null);
            // The same drawing commands also appear on toolStripDraw, where each button has its
            // own handler.
            menuDraw.DropDownItems.AddRange(new ToolStripItem[] {
                SetupItem(menuPoint, "&Point", OnDrawPointClick),
                SetupItem(menuCircle, "&Circle", OnDrawCircleClick),
                SetupItem(menuRectangle, "&Rectangle", OnDrawRectangleClick),
                SetupItem(menuEllipse, "&Ellipse", OnDrawEllipseClick),
                SetupItem(menuRegularPolygon, "Re&gular Polygon", OnDrawRegularPolygonClick),
                SetupItem(menuIrregularPolygon, "&Irregular Polygon", OnDrawIrregularPolygonClick),
                separatorBlockFirst,
                SetupItem(menuBar, "&Bar", OnDrawBarClick),
                SetupItem(menuCircularBarPattern, "Circular Bar &Pattern", OnDrawCircularBarPatternClick),
                SetupItem(menuRectangularBarPattern, "Rectangular Bar P&attern", OnDrawRectangularBarPatternClick) });

            SetupItem(menuMaterialDialogs, "&Materials", null);
            // Separators split the entries into concrete kinds, steel kinds and the user-defined
            // entry.
            menuMaterialDialogs.DropDownItems.AddRange(new ToolStripItem[] {
                SetupItem(menuUnconfinedConcrete, "&Unconfined Concrete...", OnUnconfinedConcreteClick),
                SetupItem(menuConfinedCircular, "Confined Concrete (&Circular)...", OnConfinedCircularClick),
                SetupItem(menuConfinedRectangular, "Confined Concrete (&Rectangular)...", OnConfinedRectangularClick),
                separatorBlockSecond,
                SetupItem(menuMildSteel, "&Mild Steel...", OnMildSteelClick),
                SetupItem(menuPrestressingSteel, "&Prestressing Steel...", OnPrestressingSteelClick),
                SetupItem(menuBilinearSteel, "&Bilinear Steel...", OnBilinearSteelClick),
                SetupItem(menuPipeSteel, "&API Pipe Steel...", OnPipeSteelClick),
                separatorBlockThird,
                SetupItem(menuUserDefined, "User &Defined...", OnUserDefinedClick) });

            SetupItem(menuAnalyze, "&Analysis", null);
            menuAnalyze.DropDownItems.AddRange(new ToolStripItem[] {
                SetupItem(menuRunAnalysis, "&Run Analysis...", OnRunAnalysisClick),
                separatorExport,
                SetupItem(menuIdealizedCurve, "&Idealized Curve...", OnIdealizedCurveClick),
                SetupItem(menuShowReport, "Re&port...", OnReportClick) });

            SetupItem(menuTools, "&Tools", null);
            menuTools.DropDownItems.AddRange(new ToolStripItem[] {
                SetupItem(menuSelectTool, "&Select", OnSelectToolClick),
                SetupItem(menuPanTool, "&Pan", OnPanToolClick),
                separatorAdvancedTwo,
                SetupItem(menuGridSettings, "&Grid Settings...", OnGridSettingsClick),
                SetupItem(menuSnapSettings, "S&nap Settings...", OnSnapSettingsClick) });

            SetupItem(menuHelp, "&Help", null);
            menuHelp.DropDownItems.AddRange(new ToolStripItem[] {
                SetupItem(menuUserGuide, "&User Guide", OpenUserGuide),
                SetupItem(menuContact, "&Contact", OpenDocumentFile),
                separatorHelpOne,
                SetupItem(menuAbout, "&About", ShowAboutDialog) });

            // Sets the left-to-right order of the menu bar. A menu built above but left out of
            // this array would never be shown.
            this.mainMenuStrip.Items.AddRange(new ToolStripItem[] { menuFile, menuEdit, menuView, menuDraw, menuMaterialDialogs, menuAnalyze, menuTools, menuHelp });

            // Toolbars.
            this.toolStripMain = new System.Windows.Forms.ToolStrip();
            // Button texts carry no mnemonics. buttonPan and buttonPanTool both read "Pan" but
            // call different handlers, as menuPan and menuPanTool do in the menus.
            this.toolStripMain.Items.AddRange(new ToolStripItem[] {
                SetupItem(buttonNew, "New", OnNewButtonClick),
                SetupItem(buttonOpen, "Open", OnOpenButtonClick),
                SetupItem(buttonSave, "Save", OnSaveButtonClick),
                SetupItem(buttonPrint, "Print", OnPrintButtonClick),
                separatorChartOne,
                SetupItem(buttonUndo, "Undo", OnUndoClick),
                SetupItem(buttonRedo, "Redo", OnRedoButtonClick),
                separatorChartTwo,
                SetupItem(buttonSelect, "Select", OnSelectToolButtonClick),
                SetupItem(buttonPan, "Pan", OnPanButtonClick),
                SetupItem(buttonPanTool, "Pan", OnPanToolButtonClick),
                SetupItem(buttonZoomAll, "Zoom All", OnZoomAllButtonClick),
                SetupItem(buttonFullView, "Full View", OnFullViewButtonClick),
                SetupItem(buttonRefresh, "Refresh", OnRefreshButtonClick),
                separatorChartThree,
                SetupItem(buttonRegenerate, "Regenerate", OnRegenerateButtonClick),
                SetupItem(buttonRedraw, "Redraw", OnRedrawButtonClick),
                SetupItem(buttonGrid, "Grid", OnGridButtonToggleChanged),
                separatorChartFour,
                SetupItem(buttonAnalyze, "Analyze", OnRunAnalysisButtonClick) });
            this.toolStripDraw = new System.Windows.Forms.ToolStrip();
            // The two bar-pattern buttons are created inline and kept in no field, so after this
            // call they are reached only through the strip's Items collection or their handlers'
            // sender.
            this.toolStripDraw.Items.AddRange(new ToolStripItem[] {
                SetupItem(buttonPoint, "Point", OnDrawPointButtonClick),
                SetupItem(buttonCircle, "Circle", OnDrawCircleButtonClick),
                SetupItem(buttonRectangle, "Rectangle", OnDrawRectangleButtonClick),
                SetupItem(buttonRegularPolygon, "Regular Polygon", OnDrawRegularPolygonButtonClick),
                SetupItem(buttonIrregularPolygon, "Irregular Polygon", OnDrawIrregularPolygonButtonClick),
                SetupItem(buttonEllipse, "Ellipse", OnDrawEllipseButtonClick),
                separatorChartFive,
                SetupItem(buttonBar, "Bar", OnDrawBarButtonClick),
                SetupItem(new ToolStripButton(), "Circular Bar Pattern", OnDrawCircularBarPatternButtonClick),
                SetupItem(new ToolStripButton(), "Rectangular Bar Pattern", OnDrawRectangularBarPatternButtonClick),
                separatorChartSix,
                SetupItem(buttonRotate, "Rotate 90°", OnRotateButtonClick),
                SetupItem(buttonMirror, "Mirror", OnMirrorButtonClick) });
            this.panelToolbar = new System.Windows.Forms.Panel();
            this.panelToolbar.Dock = DockStyle.Top;
            // The height is the sum of the two strips' heights as read now, before either is
            // docked or added. It sizes the panel to fit both Top-docked strips but will not
            // follow later changes in strip height.
            this.panelToolbar.Height = this.toolStripMain.Height + this.toolStripDraw.Height;
            this.toolStripDraw.Dock = DockStyle.Top;
            this.toolStripMain.Dock = DockStyle.Top;
            // Docking lays out controls from the last added backward. So toolStripMain, added
            // second, takes the top edge and toolStripDraw sits directly below it.
            this.panelToolbar.Controls.Add(this.toolStripDraw);
            this.panelToolbar.Controls.Add(this.toolStripMain);

            // Status bar, with the unit switch: each unit item sets its unit on both canvases and
            // carries the name of the unit its handler sets.
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.statusLabelLeft = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusLabelExtraOne = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusLabelExtraTwo = new System.Windows.Forms.ToolStripStatusLabel();
            // Spring makes this label take up the free width of the strip. That pushes
            // statusLabelExtraTwo and the unit drop-down to the right end.
            this.statusLabelExtraOne.Spring = true;
            this.dropDownUnits = new System.Windows.Forms.ToolStripDropDownButton();
            // Each item's text comes from an integer read from embedded data, cast to
            // UnitSystemWidthNexuiz and turned into text. An integer that is not a defined member
            // prints as the bare number. The items reuse the menu fields created by the reflection
            // loop, each with its own click handler.
            this.dropDownUnits.DropDownItems.AddRange(new ToolStripItem[] {
                SetupItem(menuReport, ((UnitSystemWidthNexuiz)EmbeddedDataReader.ReadInt(12712)).ToString(), OnMenuReportClick),
                SetupItem(menuCheck, ((UnitSystemWidthNexuiz)EmbeddedDataReader.ReadInt(12720)).ToString(), OnMenuCheckClick),
                SetupItem(menuLoads, ((UnitSystemWidthNexuiz)EmbeddedDataReader.ReadInt(12696)).ToString(), OnMenuLoadsClick),
                SetupItem(menuResults, ((UnitSystemWidthNexuiz)EmbeddedDataReader.ReadInt(12704)).ToString(), OnMenuResultsClick),
                SetupItem(menuMaterials, ((UnitSystemWidthNexuiz)EmbeddedDataReader.ReadInt(12680)).ToString(), OnMenuMaterialsClick),
                SetupItem(menuSection, ((UnitSystemWidthNexuiz)EmbeddedDataReader.ReadInt(12688)).ToString(), OnMenuSectionClick),
                SetupItem(menuAnalysis, ((UnitSystemWidthNexuiz)EmbeddedDataReader.ReadInt(12664)).ToString(), OnMenuAnalysisClick),
                SetupItem(menuDesign, ((UnitSystemWidthNexuiz)EmbeddedDataReader.ReadInt(12672)).ToString(), OnMenuDesignClick) });
            // Order in this array is order on the status strip, from left to right.
            this.statusStrip.Items.AddRange(new ToolStripItem[] { statusLabelLeft, statusLabel, statusLabelExtraOne, statusLabelExtraTwo, dropDownUnits });

            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.openDialog = new System.Windows.Forms.OpenFileDialog();

            // Model tab: the drawing canvas.
            this.cadControl1 = new DalbeTec.UI.CadControl();
            this.cadControl1.Dock = DockStyle.Fill;
            // Only the model canvas gets a key handler here. cadControl2 below is given none.
            this.cadControl1.KeyDown += new KeyEventHandler(OnPrimaryCanvasKeyDown);
            this.tabPageModel = new System.Windows.Forms.TabPage("Model");
            this.tabPageModel.Controls.Add(this.cadControl1);

            // Results tab: the result canvas with its step scroll bar, the result tables, the
            // moment-curvature chart with the idealized curve grid, and the per-shape chart.
            this.cadControl2 = new DalbeTec.UI.CadControl();
            this.cadControl2.Dock = DockStyle.Fill;
            this.hintLabel = new System.Windows.Forms.Label();
            this.hintLabel.AutoSize = true;
            this.hintLabel.BackColor = SystemColors.Info;
            // Hidden at start and not docked, so when shown it keeps its own position. Being added
            // to panelCanvas before the canvas puts it in front of the canvas in z-order, so it
            // draws over it.
            this.hintLabel.Visible = false;
            this.horizontalScrollBar = new System.Windows.Forms.HScrollBar();
            this.horizontalScrollBar.Dock = DockStyle.Bottom;
            // Scroll fires only when the user moves the bar, while ValueChanged also fires when
            // code sets Value. A step change made in code therefore runs OnMainViewRefresh but not
            // OnPositionScroll.
            this.horizontalScrollBar.Scroll += new ScrollEventHandler(OnPositionScroll);
            this.horizontalScrollBar.ValueChanged += new EventHandler(OnMainViewRefresh);
            this.panelCanvas = new System.Windows.Forms.Panel();
            this.panelCanvas.Dock = DockStyle.Fill;
            this.panelCanvas.Controls.Add(this.hintLabel);
            this.panelCanvas.Controls.Add(this.cadControl2);
            // The scroll bar is added last, so it is laid out first and takes the bottom edge. The
            // Fill-docked canvas, added earlier, then takes the space that remains.
            this.panelCanvas.Controls.Add(this.horizontalScrollBar);

            this.dgvGenaral = new System.Windows.Forms.DataGridView();
            this.dataGridView = new System.Windows.Forms.DataGridView();
            this.gridResults = new System.Windows.Forms.DataGridView();
            // All three result grids get the same setup. Each fills its tab page, shows no
            // trailing blank row for new entries, and cannot be edited in place.
            foreach (DataGridView grid in new DataGridView[] { dgvGenaral, dataGridView, gridResults })
            {
                grid.Dock = DockStyle.Fill;
                grid.AllowUserToAddRows = false;
                grid.ReadOnly = true;
            }
            // Only the Step grid has a scroll handler.
            this.dataGridView.Scroll += new ScrollEventHandler(OnGridScrolled);
            this.tabOutputData = new System.Windows.Forms.TabControl();
            this.tabOutputData.Dock = DockStyle.Fill;
            this.tabPageGeneral = new System.Windows.Forms.TabPage("General");
            this.tabPageGeneral.Controls.Add(this.dgvGenaral);
            this.tabPageTable = new System.Windows.Forms.TabPage("Step");
            this.tabPageTable.Controls.Add(this.dataGridView);
            this.tabPageChart = new System.Windows.Forms.TabPage("Idealized Curve");
            this.tabPageChart.Controls.Add(this.gridResults);
            // General gets index 0, Step 1 and Idealized Curve 2. These are the SelectedIndex
            // values OnTabOutputSelectedIndexChanged sees.
            this.tabOutputData.TabPages.AddRange(new TabPage[] { tabPageGeneral, tabPageTable, tabPageChart });
            this.tabOutputData.SelectedIndexChanged += new EventHandler(OnTabOutputSelectedIndexChanged);

            this.captionLabel = new System.Windows.Forms.Label();
            this.labelScale = new System.Windows.Forms.Label();
            this.labelZoom = new System.Windows.Forms.Label();
            this.labelPosition = new System.Windows.Forms.Label();
            // The only one of the four labels given text here; the others start empty.
            this.labelZoom.Text = "/";
            foreach (Label label in new Label[] { labelPosition, labelScale, labelZoom, captionLabel })
            {
                label.AutoSize = true;
                label.Dock = DockStyle.Left;
            }
            this.chartSelector = new System.Windows.Forms.ComboBox();
            // DropDownList blocks typing in the box, so SelectedIndexChanged fires only when an
            // item from the list is chosen or the index is set in code.
            this.chartSelector.DropDownStyle = ComboBoxStyle.DropDownList;
            this.chartSelector.Dock = DockStyle.Right;
            this.chartSelector.Width = 200;
            this.chartSelector.SelectedIndexChanged += new EventHandler(OnComboDataTypeChanged);
            this.panelChartSide = new System.Windows.Forms.Panel();
            this.panelChartSide.Dock = DockStyle.Fill;
            // All four labels dock Left and the selector docks Right. Docking works from the last
            // control in the collection backward, so chartSelector takes the right edge. From the
            // left, the labels then run captionLabel, labelZoom, labelScale and labelPosition.
            this.panelChartSide.Controls.AddRange(new Control[] { labelPosition, labelScale, labelZoom, captionLabel, chartSelector });

            this.chartStress = new ZedGraph.ZedGraphControl();
            // Both charts fill their panes, so their size follows the splitters around them.
            this.chartStress.Dock = DockStyle.Fill;
            this.chartControl = new ZedGraph.ZedGraphControl();
            this.chartControl.Dock = DockStyle.Fill;

            // Builds the Results layout from the inside out: canvas over output tabs on the left;
            // on the right, chartStress above a split of the label strip over chartControl. The
            // two halves are then joined side by side. Horizontal orientation stacks Panel1 above
            // Panel2, and Vertical places them side by side.
            this.splitContainerBottom = NewSplit(Orientation.Horizontal, this.panelCanvas, this.tabOutputData);
            // No second control is given, and Panel2 is collapsed below, so splitContainerBottom
            // takes the whole left half.
            this.splitContainerLeft = NewSplit(Orientation.Horizontal, this.splitContainerBottom, null);
            this.splitContainerChart = NewSplit(Orientation.Horizontal, this.panelChartSide, this.chartControl);
            // Keeps the label and selector strip at its size when the split is resized, so only
            // chartControl grows or shrinks.
            this.splitContainerChart.FixedPanel = FixedPanel.Panel1;
            this.splitContainerRight = NewSplit(Orientation.Horizontal, this.chartStress, this.splitContainerChart);
            this.splitContainerMain = NewSplit(Orientation.Vertical, this.splitContainerLeft, this.splitContainerRight);
            this.splitContainerLeft.Panel2Collapsed = true;
            this.secondTabPage = new System.Windows.Forms.TabPage("Results");
            this.secondTabPage.Controls.Add(this.splitContainerMain);

            this.documentTabs = new System.Windows.Forms.TabControl();
            this.documentTabs.Dock = DockStyle.Fill;
            // Model is tab 0 and Results is tab 1, which is what OnTabSelectedIndexChanged sees
            // through SelectedIndex.
            this.documentTabs.TabPages.AddRange(new TabPage[] { tabPageModel, secondTabPage });
            this.documentTabs.SelectedIndexChanged += new EventHandler(OnTabSelectedIndexChanged);

            // Add order decides docking. documentTabs is added first, so it is laid out last and
            // fills the space left after the others. The menu strip is added last and takes the
            // top edge, the toolbar panel sits below it, and the status strip keeps its default
            // Bottom dock.
            this.Controls.Add(this.documentTabs);
            this.Controls.Add(this.panelToolbar);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.mainMenuStrip);
            // Names mainMenuStrip as the form's main menu, which WinForms uses for keyboard
            // activation of the menu and for menu merging.
            this.MainMenuStrip = this.mainMenuStrip;
            // A client area of 1200 by 800 pixels, centred on the screen when first shown.
            this.ClientSize = new Size(1200, 800);
            this.StartPosition = FormStartPosition.CenterScreen;
            // ResumeLayout(false) lifts the suspension without laying out. PerformLayout then runs
            // one pass over everything added above.
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Sets the item's text, attaches the click handler when one is given, and returns the same
        /// item so it can be built and wired inside an array. With null, no Click handler is added,
        /// as for top-level menus and Result Hints. Calling it twice with a handler on one item
        /// adds that handler twice, so it would run twice per click.
        /// </summary>
        private static ToolStripItem SetupItem(ToolStripItem item, string text, EventHandler click)
        {
            item.Text = text;
            if (click != null)
            {
                item.Click += click;
            }
            return item;
        }

        /// <summary>
        /// Returns a Fill-docked SplitContainer with the given orientation, with first in Panel1
        /// and second in Panel2. Either argument may be null, which leaves that panel empty, as
        /// splitContainerLeft's Panel2 is.
        /// </summary>
        private static SplitContainer NewSplit(Orientation orientation, Control first, Control second)
        {
            SplitContainer split = new SplitContainer();
            split.Dock = DockStyle.Fill;
            split.Orientation = orientation;
            if (first != null)
            {
                split.Panel1.Controls.Add(first);
            }
            if (second != null)
            {
                split.Panel2.Controls.Add(second);
            }
            return split;
        }
    }
}
