/*
 * Edits a list of unconfined-concrete materials held in materials2, copying it into materials when
 * the window is shown and copying that back on closing when isModified is set. Open reads the
 * material file under BuddyFrm.CadFolderPath into materials2 and the list box, and Save writes
 * materials2 back to the same path as a four-column table. The two change handlers set isModified
 * from settings, refresh the UI and close the window, so the restore in OnClosing depends on the
 * flag they leave. When isDirty holds, material names are also pushed to BuddyFrm. Unit names map
 * to unit systems, and a helper converts the two stress values into the current unit system.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using MC;
using Singletons;
using DalbeTec;
using ZedGraph;
using DalbeTec.Material;


namespace EvvaVia {
    // 受压构件混凝土材料属性设置窗口类
    public partial class FrmMaterialUnconfinedConcrete : FrmMaterialBase {

        /// <summary>
        /// 保存或更新材料。
        /// </summary>
        public void Save() {
            // The tips window stays up while the table is built and written, and is hidden only
            // after WriteTableToFile returns.
            tipsForm.Show();

            DataTable table = new DataTable();
            DataColumn nameColumn = table.Columns.Add(ResourceText.ReadString(1349));
            DataColumn firstColumn = table.Columns.Add(ResourceText.ReadString(7124));
            DataColumn secondColumn = table.Columns.Add(ResourceText.ReadString(7131));
            DataColumn thirdColumn = table.Columns.Add(ResourceText.ReadString(7138));

            // One row per material, in list order, holding its name and the Ccs, Cts and Css
            // values; an empty list still writes a header-only table.
            foreach (MaterialUnconfinedConcrete material in materials2) {
                DataRow row = table.NewRow();
                row[AppSettings.ReadInt(5396)] = material.Name;
                row[AppSettings.ReadInt(5400)] = material.Ccs;
                row[AppSettings.ReadInt(5404)] = material.Cts;
                row[AppSettings.ReadInt(5408)] = material.Css;
                table.Rows.Add(row);
            }

            WriteTableToFile(table);
            tipsForm.Hide();
        }

        // 材料类型单位修改事件触发操作
        private void LoadMaterialsIntoGrid(object sender, EventArgs e) {
            // Close below runs OnClosing, which replaces materials2 with the copies in materials
            // only if this flag is set.
            isModified = AppSettings.ReadInt(5412) != 0;

            // The names are pushed to the main window only when the dirty flag set on showing
            // or opening is on; otherwise the list is just refreshed.
            if (isDirty) {
                List<string> names = new List<string>();
                foreach (MaterialUnconfinedConcrete material in materials2)
                    names.Add(material.Name);
                if (BuddyFrm != null)
                    BuddyFrm.RefreshMaterialTypeAndNames(BuddyFrm.MaterialsTypeUC, names);

                RefreshUI();
                if (confirmedOverwrite)
                    BuddyFrm.IsShapesOrMaterailsChanged = AppSettings.ReadInt(5416) != 0;
            } else
                RefreshUI();
            Close();
        }

        // 混凝土强度等级修改事件触发操作
        private void HandleSettingChanged(object sender, EventArgs e) {
            // As in LoadMaterialsIntoGrid, the flag chosen here decides whether OnClosing discards
            // the edits.
            isModified = AppSettings.ReadInt(5420) != 0;
            RefreshUI();
            Close();
        }

        // 恢复原有材料列表
        private void RestoreOriginalMaterials() {
            // materials2 is cleared before refilling, so it ends with exactly the Copym results of
            // the entries in materials.
            if (isModified) {
                materials2.Clear();
                foreach (MaterialUnconfinedConcrete material in materials)
                    materials2.Add(material.Copym());
            }
        }

        // 窗口关闭前恢复材料列表
        protected override void OnClosing(CancelEventArgs e) {
            base.OnClosing(e);
            // The restore runs after the base handler, once the close has been requested.
            RestoreOriginalMaterials();
        }

        // 窗口可见性修改事件触发操作
        protected override void OnVisibleChanged(EventArgs e) {
            base.OnVisibleChanged(e);
            // Each showing reads the unit system from BuddyFrm, resets both flags from settings
            // and takes a fresh copy of materials2, which RestoreOriginalMaterials later copies
            // back.
            if (Visible) {
                if (BuddyFrm != null)
                    unitSystem = BuddyFrm.Unit;
                isDirty = AppSettings.ReadInt(5424) != 0;
                confirmedOverwrite = AppSettings.ReadInt(5428) != 0;

                materials.Clear();
                foreach (MaterialUnconfinedConcrete material in materials2)
                    materials.Add(material.Copym());

                // ResetControls also picks a list entry when there are enough items, so the form
                // opens with a selection.
                ResetControls();
            }
        }

        // 清除数据
        private void ClearTextBoxes() {
            firstValueBox.Text = "";
            stepTextBox.Text = "";
            densityTextBox.Text = "";
        }

        // 重置窗口
        private void ResetControls() {
            ClearTextBoxes();
            nameTextBox.Text = "";
            dataGrid.DataSource = null;
            ClearChartGraph(chartControl);
            // Both the item-count threshold and the index to select come from settings.
            if (materialList.Items.Count > AppSettings.ReadInt(5432))
                materialList.SelectedIndex = AppSettings.ReadInt(5436);
            RefreshUI();
        }

        /// <summary>
        /// 打开材料文件，并加载混凝土材料值。
        /// </summary>
        public void Open() {
            // Inputs are cleared first, so a missing or unreadable file leaves the list and
            // materials2 empty rather than showing stale entries.
            ClearInputs();

            // Built the same way as in WriteTableToFile, so Open reads the file that Save writes.
            string filePath = Path.Combine(BuddyFrm.CadFolderPath, ResourceText.ReadString(1461), fileExtension);
            FileInfo file = new FileInfo(filePath);
            if (!file.Exists)
                return;

            DataTable table = DataTable2Txt.Open(filePath);
            if (table == null)
                return;

            // Rows are turned into new material objects; a row failing the cast or conversion
            // throws and stops the load partway.
            materials2.Clear();
            foreach (DataRow row in table.Rows) {
                // Rows whose checked column is empty are skipped; any other empty value in a kept
                // row makes the cast or Convert.ToDouble fail.
                if (row[AppSettings.ReadInt(5440)] != System.DBNull.Value)
                    materials2.Add(new MaterialUnconfinedConcrete(
                        (string)row[AppSettings.ReadInt(5444)],
                        Convert.ToDouble(row[AppSettings.ReadInt(5448)]),
                        Convert.ToDouble(row[AppSettings.ReadInt(5452)]),
                        Convert.ToDouble(row[AppSettings.ReadInt(5456)])));
            }

            // The list box holds the material objects themselves, rebuilt in file order.
            materialList.Items.Clear();
            foreach (MaterialUnconfinedConcrete material in materials2)
                materialList.Items.Add(material);
            if (materialList.Items.Count > AppSettings.ReadInt(5460))
                materialList.SelectedIndex = AppSettings.ReadInt(5464);

            // After a load, both flags are set from settings and govern how LoadMaterialsIntoGrid
            // reports names to BuddyFrm.
            isDirty = AppSettings.ReadInt(5468) != 0;
            confirmedOverwrite = AppSettings.ReadInt(5472) != 0;
        }

        //初始化单位字典
        private void InitUnitSystems() {
            // Clearing first lets this run more than once, since Dictionary.Add throws on a key
            // that already exists.
            unitSystemsByName.Clear();
            unitSystemsByName.Add(ResourceText.ReadString(7145), (UnitSystemWidthNexuiz)AppSettings.ReadInt(5476));
            unitSystemsByName.Add(ResourceText.ReadString(7162), (UnitSystemWidthNexuiz)AppSettings.ReadInt(5480));
            unitSystemsByName.Add(ResourceText.ReadString(7179), (UnitSystemWidthNexuiz)AppSettings.ReadInt(5484));
            unitSystemsByName.Add(ResourceText.ReadString(7188), (UnitSystemWidthNexuiz)AppSettings.ReadInt(5488));
            unitSystemsByName.Add(ResourceText.ReadString(7199), (UnitSystemWidthNexuiz)AppSettings.ReadInt(5492));
            unitSystemsByName.Add(ResourceText.ReadString(7214), (UnitSystemWidthNexuiz)AppSettings.ReadInt(5496));
            unitSystemsByName.Add(ResourceText.ReadString(7229), (UnitSystemWidthNexuiz)AppSettings.ReadInt(5500));
            unitSystemsByName.Add(ResourceText.ReadString(7236), (UnitSystemWidthNexuiz)AppSettings.ReadInt(5504));
            unitSystemsByName.Add(ResourceText.ReadString(7245), (UnitSystemWidthNexuiz)AppSettings.ReadInt(5508));
        }

        /// <summary>
        /// 材料类型名。
        /// </summary>
        public string TableName {
            get {
                return displayTitle;
            }
            set {
                displayTitle = value;
            }
        }

        /// <summary>
        /// Unlike ResetControls, this also empties the list box and materials2 and leaves the text
        /// boxes untouched.
        /// </summary>
        private void ClearInputs() {
            nameTextBox.Text = "";
            materialList.Items.Clear();
            materials2.Clear();
            dataGrid.DataSource = null;
            ClearChartGraph(chartControl);
        }

        /// <summary>
        /// 将数据表保存入材料文件。
        /// </summary>
        /// <param name="table">数据表</param>
        private void WriteTableToFile(DataTable table) {
            string folderPath = Path.Combine(BuddyFrm.CadFolderPath, ResourceText.ReadString(1461));
            // The folder is created first so DataTable2Txt.Save has a place to write; CreateDirectory
            // does nothing if it already exists.
            if (!Directory.Exists(folderPath)) {
                DirectoryInfo directory = Directory.CreateDirectory(folderPath);
                // 如文件夹不存在则创建
            }
            string filePath = Path.Combine(BuddyFrm.CadFolderPath, ResourceText.ReadString(1461), fileExtension);

            // The table goes to the same path that Open reads.
            string targetPath = filePath;

            DataTable2Txt.Save(table, targetPath);
        }

        // 将单个混凝土材料的数值换算为当前单位。
        private MaterialUnconfinedConcrete ConvertMaterialUnits(MaterialUnconfinedConcrete source) {
            // The source unit system comes from settings and the target is unitSystem, which
            // OnVisibleChanged takes from BuddyFrm.
            UnitConvert converter = new UnitConvert(UnitKey((UnitSystemWidthNexuiz)AppSettings.ReadInt(5512)), UnitKey(unitSystem));
            // Only the two stress values pass through the converter and NormalizeValue; Css is
            // passed on unchanged.
            double firstValue = NormalizeValue(converter.Stress(source.Ccs));
            double secondValue = NormalizeValue(converter.Stress(source.Cts));
            // A new instance is returned, and source is not modified.
            MaterialUnconfinedConcrete material = new MaterialUnconfinedConcrete(source.Name,
                firstValue, secondValue, source.Css);
            return material;
        }
    }
}
