/*
 * Defines a Windows Forms editor for a list of mild-steel materials, built on FrmMaterialBase. The
 * constructor creates empty material and backup lists, reads upper bounds, strings and a flag from
 * embedded data, builds the controls, and then formats the graph control. On load, the base form's
 * handling runs first, and then the grade and shape combo boxes are set up from embedded integers.
 * The Materials property hands callers the live material list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DalbeTec;
using DalbeTec.Material;
using Singletons;
using ZedGraph;
using Label = System.Windows.Forms.Label;

namespace EvvaVia
{
    public partial class FrmMaterialMildSteel : FrmMaterialBase
    {
        /// <summary>
        /// This is the working list of materials. It is created empty in the constructor, and
        /// Materials returns this same instance, so any changes a caller makes there land here.
        /// </summary>
        private readonly List<MaterialMildSteel> materials;
        private UnitSystemWidthNexuiz unitSystem;
        private readonly double minFirst;
        private readonly double maxFirst;
        private readonly double minThird;
        private readonly double maxThird;
        private readonly double minSecond;
        private readonly double maxSecond;
        private readonly double minFourth;
        private readonly double maxFourth;
        private readonly double minFifth;
        private readonly double maxFifth;
        /// <summary>
        /// Both flags keep their default value of false, because the constructor does not set them.
        /// </summary>
        private bool autoSaveEnabled, isLoaded;
        private FrmTips tipsForm;
        private string resourceString1;

        /// <summary>
        /// The file name is taken from the string pool once, in the constructor, and cannot change
        /// afterward.
        /// </summary>
        private readonly string dataFileName;

        /// <summary>
        /// This list is created empty next to materials, but the code here never fills it.
        /// </summary>
        private readonly List<MaterialMildSteel> materialsBackup;

        private bool hasChanges;

        private IContainer components;
        private SplitContainer mainSplitContainer;
        private SplitContainer detailSplitContainer;
        private GroupBox listGroupBox;
        private Button upButton;
        private ListBox materialListBox;
        private Button removeButton;
        private Label listLabel;
        private Button addButton;
        private GroupBox propertiesGroupBox;
        private Button applyButton;
        private TextBox heightTextBox;
        private Label thicknessLabel;
        private TextBox materialNameBox;
        private Label widthLabel;
        private Label heightLabel;
        private Label densityLabel;
        private Label weightLabel;
        private SplitContainer gridSplitContainer;
        private DataGridView dataGrid;
        private Button saveButton;
        private Button cancelButton;
        private TextBox fourthPropertyBox;
        private Label nameLabel;
        private TextBox firstPropertyBox;
        private TextBox elasticModulusTextBox;
        private TextBox densityBox;
        private Label yieldLabel;
        private Label tensileLabel;
        private Label elasticLabel;
        private Panel unitPanel;
        private ComboBox shapeComboBox;
        private Panel gradePanel;
        private ComboBox gradeComboBox;
        private ZedGraphControl graphControl;

        public FrmMaterialMildSteel()
        {
            materials = new List<MaterialMildSteel>();

            // Each upper bound is read from embedded data at its own offset.
            maxFirst = EmbeddedDataReader.ReadDouble(2116);
            maxThird = EmbeddedDataReader.ReadDouble(2124);
            maxSecond = EmbeddedDataReader.ReadDouble(2132);
            maxFourth = EmbeddedDataReader.ReadDouble(2140);
            maxFifth = EmbeddedDataReader.ReadDouble(2148);
            tipsForm = new FrmTips();
            resourceString1 = StringPool.ReadString(2795);
            dataFileName = StringPool.ReadString(2802);
            materialsBackup = new List<MaterialMildSteel>();
            // The flag becomes true when the integer at that offset is nonzero.
            hasChanges = EmbeddedDataReader.ReadInt(2156) != 0;
            InitializeComponent();
            // This call comes after InitializeComponent, which in Windows Forms creates the
            // designer controls, so graphControl already exists when it is formatted.
            SetFormat(graphControl);
        }

        /// <summary>
        /// Base load handling runs first, so the combo boxes are set only
        /// after the base form has loaded.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The grade box and the shape box are each passed, with their own embedded integer, to
            // the same helper.
            SharedHolder69.Execute(gradeComboBox, EmbeddedDataReader.ReadInt(200));
            SharedHolder69.Execute(shapeComboBox, EmbeddedDataReader.ReadInt(204));
        }

        public void ClearData()
        {
            // The form itself goes through InstanceHolder059.Invoke, and the result is passed to
            // SingletonHolder110.Execute; nothing else happens here.
            SingletonHolder110.Execute(InstanceHolder059.Invoke(this));
        }

        private void MaterialGridCellClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// The property returns the list itself, not a copy, so adding or removing items through it
        /// edits the form's data directly.
        /// </summary>
        public List<MaterialMildSteel> Materials
        {
            get { return materials; }
        }
    }
}
