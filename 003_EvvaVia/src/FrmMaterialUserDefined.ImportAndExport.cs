/*
 * Handles confirming edits to a user-defined material, rebuilding the material list box, saving
 * every material to spreadsheets, and moving the two-column data grid to and from Excel. Confirm
 * checks the edited name, then writes the name and grid rows back into the selected entry of the
 * shared materials list and marks the form modified. Save exports one sheet per material plus a
 * last index sheet. Import fills the grid from a spreadsheet, and export writes the grid to a
 * single sheet.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DalbeTec.Material;
using System.Windows.Forms;
using DalbeTec;
using Singletons;

namespace EvvaVia
{
    /// <summary>
    /// 自定义材料设置窗口.
    /// </summary>
    public partial class FrmMaterialUserDefined : FrmMaterialBase
    {
        /// <summary>
        /// Each rejected case shows a warning and returns before the selected material is touched.
        /// The cases are an empty name, renaming a material that BuddyFrm reports as in use, a name
        /// held by another entry in materials, and a new name already in
        /// BuddyFrm.GetMaterialNames().
        /// </summary>
        private void OnConfirmClick(object sender, EventArgs e)
        {
            try
            {
                if (materialListBox.SelectedItem == null)
                    return;
                string name = nameTextBox.Text.Trim();
                if (string.IsNullOrEmpty(name))
                {
                    MessageBox.Show(StringPool.ReadString(436), "system info", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    RefreshMaterialList2();
                    return;
                }
                MaterialUserDefined selected = materialListBox.SelectedItem as MaterialUserDefined;
                // Read under the old name, before the rename below. It both blocks renaming a
                // material in use and later decides whether ContinueAdding is set.
                bool isReferenced = BuddyFrm.IsMaterialBeUsed(selected.Name);
                if (name != selected.Name && isReferenced)
                {
                    MessageBox.Show(StringPool.ReadString(548), "system info", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    RefreshMaterialList2();
                    return;
                }
                // Compares by reference, so keeping the selected material's own name is not
                // counted as a duplicate.
                foreach (MaterialUserDefined md in materials)
                {
                    if (md != selected && md.Name == name)
                    {
                        MessageBox.Show(StringPool.ReadString(491), "system info", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        RefreshMaterialList2();
                        return;
                    }
                }
                // Checked only when the name changed, so confirming an unchanged name passes here.
                if (name != selected.Name && BuddyFrm.GetMaterialNames().Contains(name))
                {
                    MessageBox.Show(StringPool.ReadString(491), "system info", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                System.Data.DataTable t = dataGrid.DataSource as System.Data.DataTable;
                selected.Name = name;
                // Rows come from the DataTable bound to the grid, which OnImportClick replaces on
                // import.
                selected.Items = ReadChartItems(t);
                // Rebuilding the list box makes it show the new name.
                RefreshMaterialList();
                isModified = true;
                if (isReferenced)
                    ContinueAdding = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "system info", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Restores the previous selection index, clamped to the new item count. With index 5 and 3
        /// materials, item 2 is selected. With no selection (-1) and items present, item 0 is
        /// selected. With an empty list, the index stays -1.
        /// </summary>
        private void RefreshMaterialList()
        {
            int index = materialListBox.SelectedIndex;
            materialListBox.Items.Clear();
            foreach (MaterialUserDefined md in materials)
            {
                materialListBox.Items.Add(md);
            }
            if (index < 0 && materialListBox.Items.Count > 0)
                index = 0;
            if (index > materialListBox.Items.Count - 1)
                index = materialListBox.Items.Count - 1;
            materialListBox.SelectedIndex = index;
        }

        private void OnGridCellClick(object sender, DataGridViewCellEventArgs e)
        {
        }

        /// <summary>
        /// Table and sheet name lists are filled in step, so sheet i is named after material i. The
        /// last table lists every material name, then one extra row holding UnitSystem.ToString(),
        /// and is exported under TrailingLabel.
        /// </summary>
        public void Save()
        {
            TipsForm.Show();
            System.Data.DataTable t = new System.Data.DataTable();
            System.Data.DataColumn col = t.Columns.Add("材料名称");
            List<System.Data.DataTable> tabList = new List<System.Data.DataTable>();
            List<string> sheetNameList = new List<string>();
            foreach (MaterialUserDefined md in materials)
            {
                tabList.Add(md.ToDataTable());
                sheetNameList.Add(md.Name);
                System.Data.DataRow dr = t.NewRow();
                dr["材料名称"] = md.Name;
                t.Rows.Add(dr);
            }
            System.Data.DataRow drS = t.NewRow();
            drS["材料名称"] = UnitSystem.ToString();
            t.Rows.Add(drS);
            tabList.Add(t);
            sheetNameList.Add(TrailingLabel);

            ExportTables(tabList, sheetNameList);

            TipsForm.Hide();
        }

        /// <summary>
        /// Only the grid is replaced; the selected material changes only when the edit is
        /// confirmed. Any failure in the dialog, reading or conversion shows one error message.
        /// </summary>
        private void OnImportClick(object sender, EventArgs e)
        {
            try
            {   //1.打开文件.
                openFileDialog.Title = FileOperationResources.INFO_11;
                if (openFileDialog.ShowDialog() != DialogResult.OK)
                    return;
                string filename = openFileDialog.FileName;

                //2.读取文件.
                System.Data.DataTable t = DalbeTec.Data.DataHelper.FromExcel(filename);
                dataGrid.DataSource = BuildExportTable(t);
                // Turns off column sorting so header clicks cannot reorder the rows shown in the
                // grid.
                foreach (DataGridViewColumn col in dataGrid.Columns)
                {
                    col.SortMode = DataGridViewColumnSortMode.NotSortable;
                }
            }
            catch
            {
                MessageBox.Show(StringPool.ReadString(23804), "system info", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The output has two columns: the first is taken from source column 4 and "数据" from source
        /// column 5. If the source is null or has fewer than two rows, the empty two-column table
        /// is returned.
        /// </summary>
        private System.Data.DataTable BuildExportTable(System.Data.DataTable t)
        {
            System.Data.DataTable output = new System.Data.DataTable();
            System.Data.DataColumn col0 = output.Columns.Add("");
            System.Data.DataColumn col1 = output.Columns.Add("数据");
            try
            {   //1.逆序删除多余的列.
                if (t == null || t.Rows == null || t.Rows.Count < 2)
                    return output;
                // Walks backwards so a removal never shifts a column still to be visited, and
                // removes only indices above 6. With 10 columns, indices 9, 8 and 7 go and 7
                // remain.
                for (int rn = t.Columns.Count - 1; rn >= 4; rn--)
                {
                    if (rn > 6)
                        t.Columns.RemoveAt(rn);
                }

                //2.查询行中的数据.
                foreach (System.Data.DataRow row in t.Rows)
                {
                    try
                    {
                        // Rows missing either value are skipped. A row whose cells are not numeric
                        // throws in Convert and is dropped by the empty catch. Values are rounded
                        // to 6 places, so 1.23456789 becomes 1.234568.
                        if (row[4] == DBNull.Value || row[5] == DBNull.Value)
                            continue;
                        System.Data.DataRow dr = output.NewRow();
                        dr[0] = Math.Round(Convert.ToDouble(row[4]), 6);
                        dr[1] = Math.Round(Convert.ToDouble(row[5]), 6);
                        output.Rows.Add(dr);
                    }
                    catch
                    {
                    }
                }

                return output;
            }
            catch
            {
                return output;
            }
        }

        /// <summary>
        /// Writes the grid's current bound table as a single sheet named
        /// FormulaSystemReplaceNameTable. Any failure in the dialog or the write shows one error
        /// message.
        /// </summary>
        private void OnExportClick(object sender, EventArgs e)
        {
            try
            {   //1.选择文件.
                saveFileDialog.Title = FileOperationResources.INFO_11;
                if (saveFileDialog.ShowDialog() != DialogResult.OK)
                    return;
                System.Data.DataTable t = dataGrid.DataSource as System.Data.DataTable;
                string filename = saveFileDialog.FileName;

                List<System.Data.DataTable> tabList = new List<System.Data.DataTable>();
                List<string> sheetNameList = new List<string>();
                tabList.Add(t);
                sheetNameList.Add(FormulaResources.FormulaSystemReplaceNameTable);
                ExcelOperation excel = new ExcelOperation(filename);
                excel.ToExcelMultiSheets(tabList, sheetNameList.ToArray());

                DialogResult result = MessageBox.Show(FormulaResources.FormulaSystemReplaceNameTable + FormulaResources.InfoSaveComplete + FormulaResources.InfoOpenThisExcelFileOrNot, MessageBoxResources.INFO_INFORMATION, MessageBoxButtons.OKCancel, MessageBoxIcon.Information);
            }
            catch
            {
                MessageBox.Show(StringPool.ReadString(23933), "system info", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
