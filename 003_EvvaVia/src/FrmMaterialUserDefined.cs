/*
 * Edits a list of user-defined materials in a form opened from a partner form (BuddyFrm). Each
 * time the form is shown, it converts stored stresses to the partner's current unit system,
 * snapshots copies of the materials and resets the view. Apply leaves the edits in place and, if
 * anything changed, sends the material names back to the partner. Cancel, or any other close,
 * refills the working list from the snapshot in OnClosing, because only Apply clears saveOnClose
 * first.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Collections.Generic;
using System.Windows.Forms;
using DalbeTec;
using DalbeTec.Material;
using ZedGraph;
using Label = System.Windows.Forms.Label;
using MC;
using Singletons;

namespace EvvaVia
{
    public partial class FrmMaterialUserDefined : FrmMaterialBase
    {
        ///单位系统.
        private Dictionary<string, UnitSystemWidthNexuiz> unitSystems = new Dictionary<string, UnitSystemWidthNexuiz>();
        /// <summary>
        /// The unit the stored stresses are currently in; each time the form is shown it is
        /// compared with BuddyFrm.Unit.
        /// </summary>
        private UnitSystemWidthNexuiz UnitSystem;

        /// <summary>
        /// Snapshot of Copym results taken each time the form is shown; SyncMaterialsOnClose uses
        /// it to undo edits.
        /// </summary>
        private readonly List<MaterialUserDefined> sourceMaterials = new List<MaterialUserDefined>();
        /// <summary>
        /// When true, closing the form replaces the working list with the snapshot; only
        /// OnApplyClicked sets it to false.
        /// </summary>
        private bool saveOnClose = true;
        private FrmTips TipsForm = new FrmTips();
        private string TrailingLabel = StringPool.ReadString(24418);

        /// <summary>
        /// Working list that the list box shows and the Materials property exposes.
        /// </summary>
        private readonly List<MaterialUserDefined> materials = new List<MaterialUserDefined>();
        private readonly string headerText = "FrmMaterialUserDefined";
        /// <summary>
        /// Set only by ApplyUnitSystem; tells OnApplyClicked to flag the partner form as changed.
        /// </summary>
        private bool ContinueAdding;
        /// <summary>
        /// 是否进行过修改，用于判定是否需要后续操作判定
        /// </summary>
        private bool isModified;

        private IContainer components;
        private SplitContainer mainSplitter;
        private SplitContainer detailSplitter;
        private GroupBox materialGroupBox;
        private Button exportButton;
        private ListBox materialListBox;
        private Button importButton;
        private Label groupLabel;
        private Button addButton;
        private GroupBox detailsGroupBox;
        private Button plotButton;
        private Label nameLabel;
        private TextBox nameTextBox;
        private Label typeLabel;
        private Label unitLabel;
        private Button editButton;
        private Button copyButton;
        private Button moveUpButton;
        private Button moveDownButton;
        private DataGridView dataGrid;
        private OpenFileDialog openFileDialog;
        private SaveFileDialog saveFileDialog;
        private ZedGraphControl chartControl;

        public FrmMaterialUserDefined()
        {
            InitializeComponent();
            InitializeUnitSystems();
            SetFormat(chartControl);
        }

        //关联单位系统添加数据.
        private void InitializeUnitSystems()
        {
            // Clearing first means a repeated call does not make Dictionary.Add throw on keys that
            // already exist.
            unitSystems.Clear();
            unitSystems.Add(StringPool.ReadString(7145), UnitSystemWidthNexuiz.Kip_Feet);
            unitSystems.Add(StringPool.ReadString(7162), UnitSystemWidthNexuiz.Kip_Inch);
            unitSystems.Add(StringPool.ReadString(7179), UnitSystemWidthNexuiz.KN_M);
            unitSystems.Add(StringPool.ReadString(7188), UnitSystemWidthNexuiz.KN_MM);
            unitSystems.Add(StringPool.ReadString(7199), UnitSystemWidthNexuiz.LB_Feet);
            unitSystems.Add(StringPool.ReadString(7214), UnitSystemWidthNexuiz.LB_Inch);
            unitSystems.Add(StringPool.ReadString(7229), UnitSystemWidthNexuiz.N_M);
            unitSystems.Add(StringPool.ReadString(7236), UnitSystemWidthNexuiz.N_MM);
            unitSystems.Add(StringPool.ReadString(7245), UnitSystemWidthNexuiz.None);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }

        /// <summary>
        /// Empties only the working list; a later close with saveOnClose still true refills it from
        /// the snapshot.
        /// </summary>
        public void ClearData()
        {
            Materials.Clear();
        }
       
        /// <summary>
        /// 初始化表格
        /// </summary>
        private void BindMaterialTable()
        {
            // The two-column table starts with one blank row, so the grid shows a row to edit.
            DataTable table = new DataTable();

            DataColumn DataColumnTemperature = table.Columns.Add("Temperature");

            DataColumn DataColumnEnthalpy = table.Columns.Add("enthalpy");

            table.Rows.Add(table.NewRow());

            dataGrid.DataSource = table;
            foreach (DataGridViewColumn item in dataGrid.Columns)
            {
                // Sorting is turned off, so the grid rows keep the order they were entered in.
                item.SortMode = DataGridViewColumnSortMode.NotSortable;
            }
        }

        private void OnApplyClicked(object sender, EventArgs e)
        {
            // Cleared before Close so that OnClosing keeps the edits instead of rolling them back.
            saveOnClose = false;
            // With no unit change or other edit, the form closes without notifying the partner
            // form.
            if (!isModified)
            {
                Close();
                return;
            }
            List<string> names = new List<string>();
            foreach (MaterialUserDefined material in materials)
            {
                names.Add(material.Name);
            }
            if (BuddyFrm != null)
            {
                // The partner receives the names in working-list order, one entry per material,
                // duplicates included.
                BuddyFrm.RefreshMaterialTypeAndNames(BuddyFrm.MaterialsTypeUD, names);
            }
            Close();
            // Checked after Close; it is true only when a unit conversion happened during this
            // showing.
            if (ContinueAdding)
            {
                BuddyFrm.IsShapesOrMaterailsChanged = true;
            }
        }

        private void OnToggleChanged(object sender, EventArgs e)
        {
            // Sets the rollback flag again before closing, so the working list returns to the
            // snapshot.
            saveOnClose = true;
            Close();
        }

        /// <summary>
        /// 关闭时还原材料
        /// </summary>
        private void SyncMaterialsOnClose()
        {
            // When true, the working list is replaced by fresh Copym results of the snapshot, so
            // the snapshot itself is never handed out.
            if (saveOnClose)
            {
                materials.Clear();
                foreach (MaterialUserDefined material in sourceMaterials)
                {
                    materials.Add(material.Copym());
                }
            }
        }

        /// <summary>
        /// 关闭窗体
        /// </summary>
        /// <param name="e"></param>
        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);
            // Runs after the base handler, on every close path, including the one started by
            // Apply.
            SyncMaterialsOnClose();
        }

        /// <summary>
        /// 窗体显示时保存数据
        /// </summary>
        /// <param name="e"></param>
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (Visible)
            {
                // Reset the flags before the unit conversion, which sets them, and arm the
                // rollback that only Apply disarms.
                isModified = false;
                ContinueAdding = false;
                saveOnClose = true;
                if (BuddyFrm != null)
                {
                    UnitSystemWidthNexuiz oldUnitSystem = UnitSystem;
                    UnitSystem = BuddyFrm.Unit;

                    // Conversion runs only when the unit differs. For example, going from Kip_Inch
                    // to N_MM converts every stress once, and reopening under N_MM leaves the
                    // values alone.
                    if (oldUnitSystem != UnitSystem)
                        ApplyUnitSystem(oldUnitSystem);
                }

                // Take the snapshot after the unit conversion, so that Cancel restores the
                // converted values and not the values in the old units.
                sourceMaterials.Clear();
                foreach (MaterialUserDefined material in materials)
                {
                    sourceMaterials.Add(material.Copym());//初始值赋值为了后续操作中点击取消还原为初始值
                }

                RefreshMaterialView();
            }
        }

        private void RefreshMaterialView()
        {
            // Detaching the old source before BindMaterialTable makes the grid start from the new
            // blank one-row table.
            dataGrid.DataSource = null;
            nameTextBox.Text = "";
            BindMaterialTable();
            ClearChartGraph(chartControl);
            // Selects the first entry, if there is one, before RefreshMaterialList runs.
            if (materialListBox.Items.Count > 0)
            {
                materialListBox.SelectedIndex = 0;
            }
            RefreshMaterialList();
        }

        /// <summary>
        /// Empties both the list box and the working list, but leaves the snapshot as it was.
        /// </summary>
        private void ReloadMaterials()
        {
            nameTextBox.Text = "";
            materialListBox.Items.Clear();
            materials.Clear();
            BindMaterialTable();
            ClearChartGraph(chartControl);
        }

        public List<MaterialUserDefined> Materials
        {
            get { return materials; }
        }

        /// <summary>
        /// The argument is the previous unit, and the caller must already have set UnitSystem to
        /// the new one, because the converter is built from both keys.
        /// </summary>
        private void ApplyUnitSystem(UnitSystemWidthNexuiz newUnitSystem)
        {
            MC.UnitConvert unitconvert = new MC.UnitConvert(UnitKey(newUnitSystem), UnitKey(UnitSystem));

            foreach (var item in materials)
            {
                List<ChartItem> chartItems = item.Items;
                int chartCount = chartItems.Count;

                for (int i = 0; i < chartCount; i++)
                {
                    chartItems[i].Strain = chartItems[i].Strain;
                    // Only Stress goes through the converter; Strain keeps its value.
                    chartItems[i].Stress = unitconvert.Stress(chartItems[i].Stress);
                }
            }
            // The list box is rebuilt from the converted materials, and its first entry is
            // selected if any exist.
            materialListBox.Items.Clear();
            foreach (var item in materials)
            {
                int n1 = materialListBox.Items.Add(item);
            }
            if (materialListBox.Items.Count > 0)
            {
                materialListBox.SelectedIndex = 0;
            }  
            // Both flags make a later Apply notify the partner form, even if the user edited
            // nothing by hand.
            isModified = true;
            ContinueAdding = true;
        }
    }
}
