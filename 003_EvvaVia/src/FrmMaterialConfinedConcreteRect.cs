/*
 * A Windows Forms editor for confined concrete rectangle materials, built on FrmMaterialBase with
 * a material list, detail fields, a rebar grid, a data-point grid and a ZedGraph chart. The
 * constructor creates the working and original material lists and reads the upper limits from
 * EmbeddedDataReader. It also reads the table and file names from StringPool and the initial dirty
 * flag, and only then calls InitializeLayout and SetFormat. Dispose releases the component
 * container before handing off to the base form.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DalbeTec;
using Singletons;
using ZedGraph;
using Label = System.Windows.Forms.Label;

namespace EvvaVia
{
    public partial class FrmMaterialConfinedConcreteRect : FrmMaterialBase
    {
        /// <summary>
        /// Container released in Dispose; it may be null, which Dispose checks before using it.
        /// </summary>
        private IContainer components;
        private SplitContainer splitOuter;
        private SplitContainer splitInner;
        private GroupBox groupBoxList;
        private Button buttonAddItem;
        private ListBox materialListBox;
        private Button buttonRemoveItem;
        private Label labelListTitle;
        private Button buttonClearItems;
        private GroupBox groupBoxDetails;
        private Button buttonEditDetails;
        private TextBox elasticModulusBox;
        private Label heightLabel;
        private TextBox firstValueBox;
        private Label labelUnit;
        private TextBox densityBox;
        private Label depthLabel;
        private Panel panelSelector;
        private ComboBox shapeComboBox;
        private Label labelSelector;
        private Panel panelChart;
        private ComboBox comboBoxChartType;
        private TextBox textBoxWidth;
        private TextBox depthBox;
        private TextBox textBoxCover;
        private Label flangeLabel;
        private Label labelHeight;
        private Label labelCover;
        private TextBox barSpacingTextBox;
        private Label labelStrength;
        private TextBox barDiameterTextBox;
        private TextBox textBoxSpacing;
        private TextBox areaBox;
        private Label labelRebarArea;
        private Label labelSpacing;
        private Label labelRatio;
        private Label labelSteel;
        private TextBox materialNameBox;
        private Label labelSteelGrade;
        private Label labelSteelNote;
        private SplitContainer splitDetails;
        private DataGridView gridRebarTable;
        private Button buttonOk;
        private Button buttonCancel;
        private Button buttonApply;
        private Label coverLabel;
        private Label labelNote;
        private TextBox cornerRadiusTextBox;
        private DataGridView gridDataPoints;
        private ZedGraphControl chartControl;

        /// <summary>
        /// The list reference is readonly and created once in the constructor, but its contents can
        /// still be added to or removed.
        /// </summary>
        private readonly List<DalbeTec.Material.MaterialConfinedConcreteRect> materials;
        private DalbeTec.UnitSystemWidthNexuiz unitSystem;

        /// <summary>
        /// Readonly bounds can only be set in a constructor. The shown constructor assigns only the
        /// upper bounds, so each lower bound keeps the double default of zero.
        /// </summary>
        private readonly double minWidth;
        private readonly double maxWidth;
        private readonly double minHeight;
        private readonly double maxHeight;
        private readonly double minCover;
        private readonly double maxCover;
        private readonly double minStirrupSpacing;
        private readonly double maxStirrupSpacing;
        private readonly double minBarDiameter;
        private readonly double maxBarDiameter;
        private readonly double minLongitudinalSpacing;
        private readonly double maxLongitudinalSpacing;
        private readonly double minTieSpacing;
        private readonly double maxTieSpacing;
        private readonly double minCoreRatio;
        private readonly double maxCoreRatio;
        private readonly double minStrength;
        private readonly double maxStrength;
        private readonly double minAxialLoad;
        private readonly double maxAxialLoad;
        private readonly double minMomentLimit;
        private readonly double maxMomentLimit;
        private readonly double minShearLimit;
        private readonly double maxShearLimit;

        private bool hasRebar;
        private bool hasChanges;
        private string tableName;
        /// <summary>
        /// Readonly, so the name read from StringPool in the constructor stays fixed for the form's
        /// lifetime.
        /// </summary>
        private readonly string dataFileName;
        /// <summary>
        /// A second list that is separate from materials and likewise created once in the
        /// constructor.
        /// </summary>
        private readonly List<DalbeTec.Material.MaterialConfinedConcreteRect> originalMaterials;
        private bool isDirty;

        /// <summary>
        /// Every field is filled before InitializeLayout and SetFormat run. chartControl is not
        /// assigned in this constructor itself, so SetFormat gets whatever InitializeLayout has
        /// left in it.
        /// </summary>
        public FrmMaterialConfinedConcreteRect()
        {
            materials = new List<DalbeTec.Material.MaterialConfinedConcreteRect>();
            maxWidth = EmbeddedDataReader.ReadDouble(8440);
            maxHeight = EmbeddedDataReader.ReadDouble(8448);
            maxCover = EmbeddedDataReader.ReadDouble(8456);
            maxStirrupSpacing = EmbeddedDataReader.ReadDouble(8464);
            maxBarDiameter = EmbeddedDataReader.ReadDouble(8472);
            maxLongitudinalSpacing = EmbeddedDataReader.ReadDouble(8480);
            maxTieSpacing = EmbeddedDataReader.ReadDouble(8488);
            maxCoreRatio = EmbeddedDataReader.ReadDouble(8496);
            maxStrength = EmbeddedDataReader.ReadDouble(8504);
            maxAxialLoad = EmbeddedDataReader.ReadDouble(8512);
            maxMomentLimit = EmbeddedDataReader.ReadDouble(8520);
            maxShearLimit = EmbeddedDataReader.ReadDouble(8528);
            tableName = StringPool.ReadString(10984);
            dataFileName = StringPool.ReadString(10993);
            originalMaterials = new List<DalbeTec.Material.MaterialConfinedConcreteRect>();
            // Any nonzero stored integer gives true and zero gives false; for example, 1 sets
            // isDirty and 0 clears it.
            isDirty = EmbeddedDataReader.ReadInt(8536) != 0;
            InitializeLayout();
            SetFormat(chartControl);
        }

        /// <summary>
        /// Managed components are released only when disposing is true, which is the explicit
        /// Dispose path rather than finalization.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            // Runs on both paths, so the base form always gets the chance to release its own
            // resources.
            base.Dispose(disposing);
        }
    }
}
