/*
 * Builds the main window's state when it is constructed. Text comes from StringPool and flags and
 * numbers from EmbeddedDataReader. Material and helper dialogs are created once and kept in
 * fields. The two CAD canvases' events are routed to handlers on this form. Each dialog is then
 * passed with this form to helper calls, the two charts are configured, and four menu items get
 * boolean settings. Dispose releases the designer's component container.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DalbeTec;
using DalbeTec.WinformChar;
using DalbeTec.UI;
using DalbeTec.Shape;
using Singletons;

namespace EvvaVia
{
    public partial class FrmMain : Form
    {
        public FrmMain()
        {
            // Every field is assigned before SetupLayout and the event wiring, so the calls
            // further down receive constructed objects rather than nulls.
            currentFilePath = "";
            this.MaterialsTypePS = StringPool.ReadString(14874);
            this.MaterialsTypeUD = StringPool.ReadString(15093);
            this.MaterialsTypeUC = StringPool.ReadString(6744);
            this.MaterialsTypeMS = StringPool.ReadString(1484);
            this.MaterialsTypeCCR = StringPool.ReadString(9340);
            this.MaterialsTypeCCC = StringPool.ReadString(14681);
            this.MaterialsTypeBS = StringPool.ReadString(14938);
            this.MaterialsTypeAS = StringPool.ReadString(20737);
            // The collections start empty rather than null, so code that reads them needs no null
            // check before the first load.
            columnNames = new List<string>();
            cadShapes = new List<DalbeTec.Shape.CadShape>();
            // The embedded integer is cast straight to DataEnum, and C# does not check that the
            // value is a defined member.
            dataMode = (DataEnum)EmbeddedDataReader.ReadInt(13960);
            dataTypeName1 = StringPool.ReadString(17958);
            dataTypeName2 = StringPool.ReadString(20764);
            dataTypeName3 = StringPool.ReadString(20835);
            dataTypeName4 = StringPool.ReadString(20898);
            analysisType = StringPool.ReadString(20967);
            dataTypeName6 = StringPool.ReadString(21030);
            dataTypeName7 = StringPool.ReadString(21099);
            authorName = StringPool.ReadString(21144);
            // These eight material dialogs are created once and live as long as the main form.
            // Each is handed with this form to the same helper call further down, so a new
            // material dialog belongs in both places.
            unconfinedConcreteForm = new FrmMaterialUnconfinedConcrete();
            prestressingSteelForm = new FrmMateriaPrestressingSteel();
            apiPipeSteelForm = new FrmMateriaAPIPipeSteel();
            mildSteelForm = new FrmMaterialMildSteel();
            bilinearSteelForm = new FrmMaterialBilinearSteel();
            confinedCircularForm = new FrmMaterialConfinedConcreteCir();
            confinedRectangularForm = new FrmMaterialConfinedConcreteRect();
            userDefinedForm = new FrmMaterialUserDefined();
            lastOpenedFolder = "";
            // lastError starts with a pooled string, not an empty one.
            lastError = StringPool.ReadString(11208);
            analyzeForm = new FrmAnalyze();
            reportForm = new FrmReport();
            idealizedCurveForm = new FrmIdealizedCurve();
            projectInfoForm = new FrmProjectInfo();
            printer = new Printer();
            // The path is relative to the folder that holds the executable, and the constructor
            // throws if that file is missing.
            canvasBitmap = new Bitmap(System.Windows.Forms.Application.StartupPath + StringPool.ReadString(21189));
            moveShapesForm = new FrmMoveShapes();
            gridSettingsForm = new FrmGridSettings();
            snapSettingsForm = new FrmSnapSettings();
            // Embedded integers become flags by comparing with zero: any nonzero value means true.
            isAutoSaveEnabled = EmbeddedDataReader.ReadInt(13964) != 0;
            unitLabels = new Dictionary<DalbeTec.UnitSystemWidthNexuiz, string>();
            cachedChartData = new List<DalbeTec.WinformChar.ChartData>();
            chartTitle = "";
            currentShapeName = "";
            selectedIndices = new List<int>();
            // The font takes four pooled values: a family name, a float size, and a style and unit
            // cast from integers. The casts are not range-checked here.
            displayFont = new System.Drawing.Font(StringPool.ReadString(1), EmbeddedDataReader.ReadFloat(13968), ((System.Drawing.FontStyle)(EmbeddedDataReader.ReadInt(13972))), ((System.Drawing.GraphicsUnit)(EmbeddedDataReader.ReadInt(13976))));
            historyList = new List<string>();

            // The handlers below are attached to cadControl1, cadControl2 and their property
            // grids, so these must be non-null once this call returns, or the += lines throw.
            SetupLayout();

            // Newed and Opened share the OpenEvent delegate type but go to different handlers:
            // OnPrimaryCanvasChanged for a new drawing and InitializeFormState for an opened one.
            cadControl1.MouseClick += new MouseEventHandler(OnPrimaryCanvasMouse);
            cadControl1.Snaped += new DalbeTec.UI.CadControl.SnapeOn(ShowCursorPosition);
            cadControl1.Newed += new DalbeTec.UI.CadControl.OpenEvent(OnPrimaryCanvasChanged);
            cadControl1.MoveOrCopyShapesClicked += new DalbeTec.UI.CadControl.MoveOrCopyShapesClick(ApplySetting);
            cadControl1.UnitChanged += new DalbeTec.UI.CadControl.UnitChange(SetUnitValue);
            cadControl1.Opened += new DalbeTec.UI.CadControl.OpenEvent(InitializeFormState);
            cadControl1.ShapeEdited += new DalbeTec.UI.CadControl.EditShapeEvent(ApplyEditingSettings);
            cadControl1.PropertyGridControl.PropertyChanged += new DalbeTec.UI.PropertyGridControl.PropertyChangedEvent(EnableEditing);
            // cadControl2 has its own handler set. Its delete shortcut, context menu,
            // property-grid visibility and starting tool are all set from embedded integers rather
            // than left at the control's defaults.
            cadControl2.SelectedShapesChanged += new DalbeTec.UI.CadControl.SelectedShapesChange(RefreshShapeNames);
            cadControl2.MouseClick += new MouseEventHandler(OnSecondaryMouse);
            cadControl2.CadShapesLoaded += new DalbeTec.UI.CadControl.CadShapesLoad(ReloadLayout);
            cadControl2.UnitChanged += new DalbeTec.UI.CadControl.UnitChange(OnUnitChanged);
            cadControl2.IsEnableDelectShortCut = EmbeddedDataReader.ReadInt(13980) != 0;
            cadControl2.IsEnableContextMenue = EmbeddedDataReader.ReadInt(13984) != 0;
            cadControl2.PropertyGridControl.Visible = EmbeddedDataReader.ReadInt(13988) != 0;
            cadControl2.CurrentTool = (DalbeTec.CurrentTool)EmbeddedDataReader.ReadInt(13992);

            // The handlers hook the dialogs' OK buttons directly, so the settings are applied from
            // the button click on this form.
            gridSettingsForm.btnOK.Click += new EventHandler(ApplyGridSettings);
            snapSettingsForm.btnOK.Click += new EventHandler(ApplySnapSettings);

            // Menus and the drawing folder are set up only after both canvases are wired.
            ConfigureMenus();
            InitializeCadFolder();

            SingletonHolder107.c0221f4f6f96732c5b5b63655666f4b19(apiPipeSteelForm, this);
            SingletonHolder107.c0221f4f6f96732c5b5b63655666f4b19(bilinearSteelForm, this);
            SingletonHolder107.c0221f4f6f96732c5b5b63655666f4b19(mildSteelForm, this);
            SingletonHolder107.c0221f4f6f96732c5b5b63655666f4b19(unconfinedConcreteForm, this);
            SingletonHolder107.c0221f4f6f96732c5b5b63655666f4b19(prestressingSteelForm, this);
            SingletonHolder107.c0221f4f6f96732c5b5b63655666f4b19(confinedRectangularForm, this);
            SingletonHolder107.c0221f4f6f96732c5b5b63655666f4b19(confinedCircularForm, this);
            SingletonHolder107.c0221f4f6f96732c5b5b63655666f4b19(userDefinedForm, this);
            IdealizedCurveBinder.c0221f4f6f96732c5b5b63655666f4b19(idealizedCurveForm, this);
            Marker001.c0221f4f6f96732c5b5b63655666f4b19(reportForm, this);
            Marker001.c0221f4f6f96732c5b5b63655666f4b19(snapSettingsForm, this);
            // StartAnalysis is attached to the analyze dialog's OK button before that dialog is
            // passed on with this form.
            analyzeForm.btnOK.Click += new EventHandler(StartAnalysis);
            FormOwnerBinder.c0221f4f6f96732c5b5b63655666f4b19(analyzeForm, this);
            Marker001.c0221f4f6f96732c5b5b63655666f4b19(projectInfoForm, this);
            // Both charts get the same setup from ConfigureGraph.
            ConfigureGraph(chartStress);
            ConfigureGraph(chartControl);
            ApplicationInitializer.cbcbad38a8329ece676443f2ac2416c9b(this, null);
            // Each of the four menu items gets its own embedded flag, read in order from
            // consecutive offsets four apart.
            InstanceHolder073.c0221f4f6f96732c5b5b63655666f4b19(menuIdealizedCurve, EmbeddedDataReader.ReadInt(13996) != 0);
            InstanceHolder073.c0221f4f6f96732c5b5b63655666f4b19(menuShowReport, EmbeddedDataReader.ReadInt(14000) != 0);
            InstanceHolder073.c0221f4f6f96732c5b5b63655666f4b19(menuExcel, EmbeddedDataReader.ReadInt(14004) != 0);
            InstanceHolder073.c0221f4f6f96732c5b5b63655666f4b19(menuExportShapes, EmbeddedDataReader.ReadInt(14008) != 0);
        }
        /// <summary>
        /// Static, so all FrmMain instances share one value, which is read from the pool when the
        /// class is initialized.
        /// </summary>
        public static string licensedto = StringPool.ReadString(21236);

        /// <summary>
        /// Managed components are released only when disposing is true. base.Dispose runs on both
        /// paths.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }
}
