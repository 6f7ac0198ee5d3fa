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
        /// This is the standard Windows Forms container for components that must be disposed with
        /// the form. It stays null until something creates it.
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
        private System.Windows.Forms.ToolStripMenuItem menuModify;
        private System.Windows.Forms.ToolStripMenuItem menuDimension;
        private System.Windows.Forms.ToolStripMenuItem menuTools;
        private System.Windows.Forms.ToolStripMenuItem menuWindow;
        private System.Windows.Forms.ToolStripMenuItem menuHelp;
        private System.Windows.Forms.ToolStripMenuItem menuSettings;
        private System.Windows.Forms.ToolStripMenuItem menuExport;
        private System.Windows.Forms.ToolStripMenuItem menuImport;
        private System.Windows.Forms.ToolStripMenuItem menuRecent;
        private System.Windows.Forms.ToolStripSeparator separatorFileTop;
        private System.Windows.Forms.ToolStripSeparator separatorFileBottom;
        private System.Windows.Forms.ToolStripSeparator separatorEdit;
        private System.Windows.Forms.ToolStripMenuItem menuNewProject;
        private System.Windows.Forms.ToolStripMenuItem menuOpenProject;
        private System.Windows.Forms.ToolStripMenuItem menuSaveProject;
        private System.Windows.Forms.ToolStripMenuItem menuSaveAs;
        private System.Windows.Forms.ToolStripMenuItem menuPrint;
        private System.Windows.Forms.ToolStripSeparator separatorPrint;
        private System.Windows.Forms.ToolStripMenuItem menuPrintPreview;
        private System.Windows.Forms.ToolStripSeparator separatorPreview;
        private System.Windows.Forms.ToolStripMenuItem menuUndo;
        private System.Windows.Forms.ToolStripMenuItem menuRedo;
        private System.Windows.Forms.ToolStripSeparator separatorRedo;
        private System.Windows.Forms.ToolStripMenuItem menuCopy;
        private System.Windows.Forms.ToolStripMenuItem menuPaste;
        private System.Windows.Forms.ToolStripMenuItem menuCut;
        private System.Windows.Forms.ToolStripMenuItem menuDelete;
        private System.Windows.Forms.ToolStripMenuItem menuSelectAll;
        private System.Windows.Forms.ToolStripMenuItem menuZoomIn;
        private System.Windows.Forms.ToolStripMenuItem menuZoomOut;
        private System.Windows.Forms.ToolStripMenuItem menuZoomFit;
        private System.Windows.Forms.ToolStripMenuItem menuGrid;
        private System.Windows.Forms.ToolStripMenuItem menuSnap;
        private System.Windows.Forms.ToolStripMenuItem menuLayers;
        private System.Windows.Forms.ToolStripMenuItem menuProperties;
        private System.Windows.Forms.ToolStripMenuItem menuUnits;
        private System.Windows.Forms.ToolStripMenuItem menuScale;
        private System.Windows.Forms.ToolStripMenuItem menuRotate;
        private System.Windows.Forms.ToolStripMenuItem menuMirror;
        private System.Windows.Forms.ToolStripMenuItem menuAlign;
        private System.Windows.Forms.ToolStripMenuItem menuGroup;
        private System.Windows.Forms.ToolStripMenuItem menuUngroup;
        private System.Windows.Forms.ToolStripMenuItem menuText;
        private System.Windows.Forms.ToolStripMenuItem menuLabel;
        private System.Windows.Forms.ToolStripMenuItem menuHatch;
        private System.Windows.Forms.ToolStripMenuItem menuBlock;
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
        private System.Windows.Forms.ToolStripMenuItem menuRun;
        private System.Windows.Forms.ToolStripMenuItem menuStop;
        private System.Windows.Forms.ToolStripMenuItem menuCalculate;
        private System.Windows.Forms.ToolStripMenuItem menuCompare;
        private System.Windows.Forms.ToolStripMenuItem menuOptimize;
        private System.Windows.Forms.ToolStripMenuItem menuGraph;
        private System.Windows.Forms.ToolStripMenuItem menuTable;
        private System.Windows.Forms.ToolStripMenuItem menuItemEdit;
        private System.Windows.Forms.ToolStripMenuItem menuExcel;
        private System.Windows.Forms.ToolStripMenuItem menuHelpTopics;
        private System.Windows.Forms.ToolStripMenuItem menuAbout;
        private System.Windows.Forms.ToolStripMenuItem menuCheckUpdates;
        private System.Windows.Forms.ToolStripMenuItem menuLicense;
        private System.Windows.Forms.ToolStripMenuItem menuSupport;
        private System.Windows.Forms.ToolStripMenuItem menuTutorial;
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
        private System.Windows.Forms.ToolStripButton buttonCopy;
        private System.Windows.Forms.ToolStripButton buttonPaste;
        private System.Windows.Forms.ToolStripButton buttonZoomIn;
        private System.Windows.Forms.ToolStripButton buttonZoomOut;
        private System.Windows.Forms.ToolStripButton buttonZoomFit;
        private System.Windows.Forms.ToolStripButton buttonSelect;
        private System.Windows.Forms.ToolStrip toolStripDraw;
        private System.Windows.Forms.ToolStripButton buttonLine;
        private System.Windows.Forms.ToolStripButton buttonRectangle;
        private System.Windows.Forms.ToolStripButton buttonCircle;
        private System.Windows.Forms.ToolStripButton buttonPolyline;
        private System.Windows.Forms.ToolStripButton buttonText;
        private System.Windows.Forms.ToolStripButton buttonDimension;
        private System.Windows.Forms.ToolStripButton buttonHatch;
        private System.Windows.Forms.ToolStripButton buttonMove;
        private System.Windows.Forms.ToolStripButton buttonRotate;
        private System.Windows.Forms.ToolStripButton buttonMirror;
        private System.Windows.Forms.ToolStripButton buttonTrim;
        private System.Windows.Forms.ToolStripButton buttonExtend;
        private System.Windows.Forms.ToolStripButton buttonErase;
        private System.Windows.Forms.Panel panelToolbar;
        private System.Windows.Forms.TabControl documentTabs;
        private System.Windows.Forms.TabPage tabPageModel;
        private System.Windows.Forms.TabPage secondTabPage;
        private System.Windows.Forms.SplitContainer splitContainerLeft;
        private System.Windows.Forms.SplitContainer splitContainerRight;
        private System.Windows.Forms.Label hintLabel;
        /// <summary>
        /// This field is public so that other forms can reach the drawing canvas directly.
        /// </summary>
        public DalbeTec.UI.CadControl cadControl2;
        private System.Windows.Forms.SplitContainer splitContainerBottom;
        private System.Windows.Forms.Panel panelCanvas;
        private System.Windows.Forms.HScrollBar horizontalScrollBar;
        private System.Windows.Forms.Label labelScale;
        private System.Windows.Forms.Label labelZoom;
        private System.Windows.Forms.Label labelPosition;
        private System.Windows.Forms.Label captionLabel;
        public System.Windows.Forms.TabControl tabOutputData;
        private System.Windows.Forms.TabPage tabPageGeneral;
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
        private ZedGraph.ZedGraphControl chartStress;
        private ZedGraph.ZedGraphControl chartControl;
        private System.Windows.Forms.SplitContainer splitContainerMain;
        private System.Windows.Forms.ToolStripMenuItem menuAdvanced;
        private System.Windows.Forms.ToolStripMenuItem menuProject;
        private System.Windows.Forms.ToolStripSeparator separatorAdvancedOne;
        private System.Windows.Forms.ToolStripSeparator separatorAdvancedTwo;
        private System.Windows.Forms.ToolStripSeparator separatorAdvancedThree;
        private System.Windows.Forms.ToolStripMenuItem menuExportPdf;
        private System.Windows.Forms.ToolStripMenuItem menuExportImage;
        private System.Windows.Forms.ToolStripSeparator separatorExport;
        /// <summary>
        /// This second canvas control is public as well. Keep it distinct from cadControl2 when
        /// wiring events or drawing.
        /// </summary>
        public DalbeTec.UI.CadControl cadControl1;
        private ZedGraph.ZedGraphControl activeGraph;

        private DalbeTec.ExcelOperation excelOperation;
        private FrmTips tipsForm;
        private UnitSystemWidthNexuiz unitSystem;
        private string currentFilePath;

        /// <summary>
        /// These are the default material type names, one per material kind, and they start out
        /// before any project is loaded. Several kinds share the same default string. The fields
        /// are public, so other forms can read and change them.
        /// </summary>
        public string MaterialsTypePS = "KP";//预应力钢筋材料类型
        public string MaterialsTypeUD = "KP";//用户自定义材料类型
        public string MaterialsTypeUC = "FCKC";//混凝土材料类型
        public string MaterialsTypeMS = "FCKS";//钢筋材料类型
        public string MaterialsTypeCCR = "KP";//约束矩形混凝土
        public string MaterialsTypeCCC = "KP";//约束圆形混凝土
        public string MaterialsTypeBS = "FCKS";//双线性钢筋材料类型
        public string MaterialsTypeAS = "API 5L X52";//无缝钢管材料类型
        private List<string> columnNames = new List<string>();
        /// <summary>
        /// Unlike columnNames, this list is not created here and stays null until it is assigned.
        /// Check it for null before use.
        /// </summary>
        private List<CadShape> cadShapes; //存储选中的图形
        /// <summary>
        /// This is an enum field, so before any assignment it holds the enum's zero value, not
        /// null.
        /// </summary>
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
        /// There is one dialog field per material kind. Each stays null until its form is created,
        /// so check it before reuse.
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

        /// <summary>
        /// A new window starts with no unsaved changes.
        /// </summary>
        private bool isDirty = false;

        /// <summary>
        /// Page numbering starts at zero.
        /// </summary>
        private int pageIndex = 0;

        private bool confirmChanges = false;

        private string lastError;

        private FrmAnalyze analyzeForm;//分析进度页面
        private FrmReport reportForm; //分析结果页面
        private FrmIdealizedCurve idealizedCurveForm; //理想化曲线
        private FrmProjectInfo projectInfoForm;

        /// <summary>
        /// The printer is null until it is assigned.
        /// </summary>
        Printer printer;
        #region
        /// <summary>
        /// The bitmap is null until it is created. It holds GDI resources, so dispose it when it is
        /// replaced.
        /// </summary>
        private Bitmap canvasBitmap;
        #endregion


        private FrmMoveShapes moveShapesForm; //平移图形
        private FrmGridSettings gridSettingsForm; //网格设置
        private FrmSnapSettings snapSettingsForm; //捕获设置

        bool isAutoSaveEnabled = false;
        /// <summary>
        /// The field is set to null explicitly. Copy and paste on the grid cannot work until an
        /// instance is assigned.
        /// </summary>
        private DalbeTec.DataGridViewCopyPaster gridCopyPaster = null; //声明DataGridView复制粘贴的控制对象

        #region 设置
        /// <summary>
        /// The dictionary starts empty. Indexing it with a unit system that has not been added
        /// throws KeyNotFoundException, so fill it before reading, or use TryGetValue.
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
        /// The tables are created here, so they are never null when the form is constructed. They
        /// start with no columns or rows. They are internal, so other classes in this assembly can
        /// read and fill them.
        /// </summary>
        internal DataTable primaryTable = new DataTable();
        internal DataTable secondaryTable = new DataTable();
        internal DataTable SummaryTable = new DataTable();
        private string currentShapeName;

        #endregion

        #region MC
        /// <summary>
        /// The three output fields are null until an analysis result is assigned. McOutput and
        /// LastOutput are public, so other forms may read them and can see null.
        /// </summary>
        public MCOutput McOutput;
        private MCOutput mainOutput;
        public MCOutput LastOutput;
        /// <summary>
        /// This list is null until assigned.
        /// </summary>
        private List<int> selectedIndices;
        Font displayFont;
        /// <summary>
        /// The flag starts false, so no background run is considered active when the form opens.
        /// </summary>
        bool isBackgroundRunning = false;
        private MCInput inputData;
        /// <summary>
        /// This list is not created here and is null until assigned.
        /// </summary>
        private List<string> historyList;

        #endregion

        /// <summary>
        /// Creates and places the window's controls and wires each menu item, button and control
        /// event to the handler whose body does the job its text names.
        /// </summary>
        private void SetupLayout()
        {
            this.components = new System.ComponentModel.Container();
            this.SuspendLayout();

            // Menus: every declared item is created; those with a job are placed and wired.
            this.mainMenuStrip = new System.Windows.Forms.MenuStrip();
            foreach (System.Reflection.FieldInfo field in typeof(FrmMain).GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic))
            {
                if (field.FieldType == typeof(ToolStripMenuItem))
                {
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

            SetupItem(menuFile, "&File", null);
            menuFile.DropDownItems.AddRange(new ToolStripItem[] {
                SetupItem(menuNewProject, "&New", OnNewClicked),
                SetupItem(menuOpenProject, "&Open...", OnOpenClicked),
                SetupItem(menuSaveProject, "&Save", OnSaveClicked),
                SetupItem(menuSaveAs, "Save &As...", OnImportClicked),
                separatorFileTop,
                SetupItem(menuProject, "Project &Information...", OnProjectInfoClick),
                SetupItem(menuExport, "&Export", null),
                separatorPrint,
                SetupItem(menuPrint, "&Print", OnNewMenuClick) });
            menuExport.DropDownItems.AddRange(new ToolStripItem[] {
                SetupItem(menuExcel, "Results to &Excel...", OnOpenProjectClick),
                SetupItem(menuAbout, "Selected &Shapes...", OnSaveResultClick) });

            SetupItem(menuEdit, "&Edit", null);
            menuEdit.DropDownItems.AddRange(new ToolStripItem[] {
                SetupItem(menuUndo, "&Undo", OnRotateClick),
                SetupItem(menuRedo, "&Redo", OnZoomInClick),
                separatorRedo,
                SetupItem(menuCut, "&Move Shapes...", OnZoomOutClick),
                SetupItem(menuCopy, "&Copy Shapes...", OnFitViewClick),
                separatorEdit,
                SetupItem(menuRotate, "R&otate 90°", OnImportClick),
                SetupItem(menuMirror, "M&irror", OnUndoClick) });

            SetupItem(menuView, "&View", null);
            menuView.DropDownItems.AddRange(new ToolStripItem[] {
                SetupItem(menuZoomFit, "Zoom &All", OnPrintClick),
                SetupItem(menuZoomOut, "&Full View", OnPasteClick),
                SetupItem(menuZoomIn, "&Pan", OnExportClick),
                SetupItem(menuPrintPreview, "Full View (Canvas)", OnPanClick),
                SetupItem(menuScale, "Zoom All (Canvas)", OnZoomWindowClick),
                separatorPreview,
                SetupItem(menuLayers, "Re&fresh", OnRefreshViewClick),
                SetupItem(menuSettings, "Refresh &Views", OnSaveAllClick),
                SetupItem(menuDelete, "Re&generate", OnDeleteClick),
                SetupItem(menuSelectAll, "Re&draw", OnSelectAllClick),
                separatorAdvancedOne,
                SetupItem(menuGrid, "Show &Grid", OnGridToggleChanged),
                SetupItem(menuAdvanced, "Result &Hints", null),
                SetupItem(menuProperties, "&Keep Colors", OnCadFlagToggled) });
            menuAdvanced.CheckOnClick = true;
            menuAdvanced.CheckedChanged += new EventHandler(OnHintToggleChanged);

            SetupItem(menuDraw, "&Draw", null);
            menuDraw.DropDownItems.AddRange(new ToolStripItem[] {
                SetupItem(menuText, "&Point", OnWallClick),
                SetupItem(menuLabel, "&Circle", OnSlabClick),
                SetupItem(menuHatch, "&Rectangle", OnColumnClick),
                SetupItem(menuBlock, "&Ellipse", OnRebarClick),
                SetupItem(menuAlign, "Re&gular Polygon", OnFootingClick),
                SetupItem(menuGroup, "&Irregular Polygon", OnBeamClick),
                separatorBlockFirst,
                SetupItem(menuUngroup, "&Bar", OnSectionClick),
                SetupItem(menuImport, "Circular Bar &Pattern", OnDetailClick),
                SetupItem(menuRecent, "Rectangular Bar P&attern", OnImportDataClick) });

            SetupItem(menuDimension, "&Materials", null);
            menuDimension.DropDownItems.AddRange(new ToolStripItem[] {
                SetupItem(menuRun, "&Unconfined Concrete...", OnUnconfinedConcreteClick),
                SetupItem(menuStop, "Confined Concrete (&Circular)...", OnConfinedCircularClick),
                SetupItem(menuCalculate, "Confined Concrete (&Rectangular)...", OnConfinedRectangularClick),
                separatorBlockSecond,
                SetupItem(menuCompare, "&Mild Steel...", OnMildSteelClick),
                SetupItem(menuOptimize, "&Prestressing Steel...", OnPrestressingSteelClick),
                SetupItem(menuGraph, "&Bilinear Steel...", OnBilinearSteelClick),
                SetupItem(menuTable, "&API Pipe Steel...", OnPipeSteelClick),
                separatorBlockThird,
                SetupItem(menuExportPdf, "User &Defined...", OnUserDefinedClick) });

            SetupItem(menuModify, "&Analysis", null);
            menuModify.DropDownItems.AddRange(new ToolStripItem[] {
                SetupItem(menuExportImage, "&Run Analysis...", OnToolModeClick),
                separatorExport,
                SetupItem(menuHelpTopics, "&Idealized Curve...", OnIdealizedCurveClick),
                SetupItem(menuItemEdit, "Re&port...", OnReportClick) });

            SetupItem(menuTools, "&Tools", null);
            menuTools.DropDownItems.AddRange(new ToolStripItem[] {
                SetupItem(menuPaste, "&Select", OnRedoClick),
                SetupItem(menuWindow, "&Pan", OnCopyClick),
                separatorAdvancedTwo,
                SetupItem(menuUnits, "&Grid Settings...", OnGridSettingsClick),
                SetupItem(menuSnap, "S&nap Settings...", OnSnapSettingsClick) });

            SetupItem(menuHelp, "&Help", null);
            menuHelp.DropDownItems.AddRange(new ToolStripItem[] {
                SetupItem(menuTutorial, "&User Guide", OpenUserGuide),
                SetupItem(menuSupport, "&Contact", OpenDocumentFile),
                separatorHelpOne,
                SetupItem(menuCheckUpdates, "&About", ShowAboutDialog) });

            this.mainMenuStrip.Items.AddRange(new ToolStripItem[] { menuFile, menuEdit, menuView, menuDraw, menuDimension, menuModify, menuTools, menuHelp });

            // Toolbars.
            this.toolStripMain = new System.Windows.Forms.ToolStrip();
            this.toolStripMain.Items.AddRange(new ToolStripItem[] {
                SetupItem(buttonNew, "New", OnResetViewClick),
                SetupItem(buttonOpen, "Open", OnClearSelectionClick),
                SetupItem(buttonSave, "Save", OnHelpClick),
                SetupItem(buttonPrint, "Print", OnPanMenuClick),
                separatorChartOne,
                SetupItem(buttonUndo, "Undo", OnRotateClick),
                SetupItem(buttonRedo, "Redo", OnMoveToolClick),
                separatorChartTwo,
                SetupItem(buttonSelect, "Select", OnMaterialOptionsClick),
                SetupItem(buttonZoomIn, "Pan", OnStyleClick),
                SetupItem(buttonCopy, "Pan", OnSaveViewClick),
                SetupItem(buttonZoomFit, "Zoom All", OnLayerClick),
                SetupItem(buttonPaste, "Full View", OnLoadViewClick),
                SetupItem(buttonZoomOut, "Refresh", OnSelectToolClick),
                separatorChartThree,
                SetupItem(buttonErase, "Regenerate", OnZoomFitClick),
                SetupItem(buttonExtend, "Redraw", OnDrawToolClick),
                SetupItem(buttonTrim, "Grid", OnWireframeToggleChanged),
                separatorChartFour,
                SetupItem(buttonMove, "Analyze", OnShowToolbarClick) });
            this.toolStripDraw = new System.Windows.Forms.ToolStrip();
            this.toolStripDraw.Items.AddRange(new ToolStripItem[] {
                SetupItem(buttonLine, "Point", OnStepBackClick),
                SetupItem(buttonCircle, "Circle", OnStepForwardClick),
                SetupItem(buttonRectangle, "Rectangle", OnLoadCurrentClick),
                SetupItem(buttonText, "Regular Polygon", OnShowResultsClick),
                SetupItem(buttonPolyline, "Irregular Polygon", OnAnalyzeClick),
                SetupItem(buttonHatch, "Ellipse", OnCheckClick),
                separatorChartFive,
                SetupItem(buttonDimension, "Bar", OnCalculateClick),
                SetupItem(new ToolStripButton(), "Circular Bar Pattern", OnExportResultsClick),
                SetupItem(new ToolStripButton(), "Rectangular Bar Pattern", OnCloseProjectClick),
                separatorChartSix,
                SetupItem(buttonRotate, "Rotate 90°", OnLineStyleClick),
                SetupItem(buttonMirror, "Mirror", OnPatternClick) });
            this.panelToolbar = new System.Windows.Forms.Panel();
            this.panelToolbar.Dock = DockStyle.Top;
            this.panelToolbar.Height = this.toolStripMain.Height + this.toolStripDraw.Height;
            this.toolStripDraw.Dock = DockStyle.Top;
            this.toolStripMain.Dock = DockStyle.Top;
            this.panelToolbar.Controls.Add(this.toolStripDraw);
            this.panelToolbar.Controls.Add(this.toolStripMain);

            // Status bar, with the unit switch: each unit item sets its unit on both canvases and
            // carries the name of the unit its handler sets.
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.statusLabelLeft = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusLabelExtraOne = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusLabelExtraTwo = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusLabelExtraOne.Spring = true;
            this.dropDownUnits = new System.Windows.Forms.ToolStripDropDownButton();
            this.dropDownUnits.DropDownItems.AddRange(new ToolStripItem[] {
                SetupItem(menuReport, ((UnitSystemWidthNexuiz)EmbeddedDataReader.ReadInt(12712)).ToString(), OnMenuReportClick),
                SetupItem(menuCheck, ((UnitSystemWidthNexuiz)EmbeddedDataReader.ReadInt(12720)).ToString(), OnMenuCheckClick),
                SetupItem(menuLoads, ((UnitSystemWidthNexuiz)EmbeddedDataReader.ReadInt(12696)).ToString(), OnMenuLoadsClick),
                SetupItem(menuResults, ((UnitSystemWidthNexuiz)EmbeddedDataReader.ReadInt(12704)).ToString(), OnMenuResultsClick),
                SetupItem(menuMaterials, ((UnitSystemWidthNexuiz)EmbeddedDataReader.ReadInt(12680)).ToString(), OnMenuMaterialsClick),
                SetupItem(menuSection, ((UnitSystemWidthNexuiz)EmbeddedDataReader.ReadInt(12688)).ToString(), OnMenuSectionClick),
                SetupItem(menuAnalysis, ((UnitSystemWidthNexuiz)EmbeddedDataReader.ReadInt(12664)).ToString(), OnMenuAnalysisClick),
                SetupItem(menuDesign, ((UnitSystemWidthNexuiz)EmbeddedDataReader.ReadInt(12672)).ToString(), OnMenuDesignClick) });
            this.statusStrip.Items.AddRange(new ToolStripItem[] { statusLabelLeft, statusLabel, statusLabelExtraOne, statusLabelExtraTwo, dropDownUnits });

            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.openDialog = new System.Windows.Forms.OpenFileDialog();

            // Model tab: the drawing canvas.
            this.cadControl1 = new DalbeTec.UI.CadControl();
            this.cadControl1.Dock = DockStyle.Fill;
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
            this.hintLabel.Visible = false;
            this.horizontalScrollBar = new System.Windows.Forms.HScrollBar();
            this.horizontalScrollBar.Dock = DockStyle.Bottom;
            this.horizontalScrollBar.Scroll += new ScrollEventHandler(OnPositionScroll);
            this.horizontalScrollBar.ValueChanged += new EventHandler(OnMainViewRefresh);
            this.panelCanvas = new System.Windows.Forms.Panel();
            this.panelCanvas.Dock = DockStyle.Fill;
            this.panelCanvas.Controls.Add(this.hintLabel);
            this.panelCanvas.Controls.Add(this.cadControl2);
            this.panelCanvas.Controls.Add(this.horizontalScrollBar);

            this.dgvGenaral = new System.Windows.Forms.DataGridView();
            this.dataGridView = new System.Windows.Forms.DataGridView();
            this.gridResults = new System.Windows.Forms.DataGridView();
            foreach (DataGridView grid in new DataGridView[] { dgvGenaral, dataGridView, gridResults })
            {
                grid.Dock = DockStyle.Fill;
                grid.AllowUserToAddRows = false;
                grid.ReadOnly = true;
            }
            this.dataGridView.Scroll += new ScrollEventHandler(OnGridScrolled);
            this.tabOutputData = new System.Windows.Forms.TabControl();
            this.tabOutputData.Dock = DockStyle.Fill;
            this.tabPageGeneral = new System.Windows.Forms.TabPage("General");
            this.tabPageGeneral.Controls.Add(this.dgvGenaral);
            this.tabPageTable = new System.Windows.Forms.TabPage("Step");
            this.tabPageTable.Controls.Add(this.dataGridView);
            this.tabPageChart = new System.Windows.Forms.TabPage("Idealized Curve");
            this.tabPageChart.Controls.Add(this.gridResults);
            this.tabOutputData.TabPages.AddRange(new TabPage[] { tabPageGeneral, tabPageTable, tabPageChart });
            this.tabOutputData.SelectedIndexChanged += new EventHandler(OnTabOutputSelectedIndexChanged);

            this.captionLabel = new System.Windows.Forms.Label();
            this.labelScale = new System.Windows.Forms.Label();
            this.labelZoom = new System.Windows.Forms.Label();
            this.labelPosition = new System.Windows.Forms.Label();
            this.labelZoom.Text = "/";
            foreach (Label label in new Label[] { labelPosition, labelScale, labelZoom, captionLabel })
            {
                label.AutoSize = true;
                label.Dock = DockStyle.Left;
            }
            this.chartSelector = new System.Windows.Forms.ComboBox();
            this.chartSelector.DropDownStyle = ComboBoxStyle.DropDownList;
            this.chartSelector.Dock = DockStyle.Right;
            this.chartSelector.Width = 200;
            this.chartSelector.SelectedIndexChanged += new EventHandler(OnComboDataTypeChanged);
            this.panelChartSide = new System.Windows.Forms.Panel();
            this.panelChartSide.Dock = DockStyle.Fill;
            this.panelChartSide.Controls.AddRange(new Control[] { labelPosition, labelScale, labelZoom, captionLabel, chartSelector });

            this.chartStress = new ZedGraph.ZedGraphControl();
            this.chartStress.Dock = DockStyle.Fill;
            this.chartControl = new ZedGraph.ZedGraphControl();
            this.chartControl.Dock = DockStyle.Fill;

            this.splitContainerBottom = NewSplit(Orientation.Horizontal, this.panelCanvas, this.tabOutputData);
            this.splitContainerLeft = NewSplit(Orientation.Horizontal, this.splitContainerBottom, null);
            this.splitContainerChart = NewSplit(Orientation.Horizontal, this.panelChartSide, this.chartControl);
            this.splitContainerChart.FixedPanel = FixedPanel.Panel1;
            this.splitContainerRight = NewSplit(Orientation.Horizontal, this.chartStress, this.splitContainerChart);
            this.splitContainerMain = NewSplit(Orientation.Vertical, this.splitContainerLeft, this.splitContainerRight);
            this.splitContainerLeft.Panel2Collapsed = true;
            this.secondTabPage = new System.Windows.Forms.TabPage("Results");
            this.secondTabPage.Controls.Add(this.splitContainerMain);

            this.documentTabs = new System.Windows.Forms.TabControl();
            this.documentTabs.Dock = DockStyle.Fill;
            this.documentTabs.TabPages.AddRange(new TabPage[] { tabPageModel, secondTabPage });
            this.documentTabs.SelectedIndexChanged += new EventHandler(OnTabSelectedIndexChanged);

            this.Controls.Add(this.documentTabs);
            this.Controls.Add(this.panelToolbar);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.mainMenuStrip);
            this.MainMenuStrip = this.mainMenuStrip;
            this.ClientSize = new Size(1200, 800);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private static ToolStripItem SetupItem(ToolStripItem item, string text, EventHandler click)
        {
            item.Text = text;
            if (click != null)
            {
                item.Click += click;
            }
            return item;
        }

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
