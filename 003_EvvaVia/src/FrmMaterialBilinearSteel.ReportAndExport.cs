/*
 * Builds the tables used to report and export this form's bilinear steel materials. GetReportData
 * selects each list item in turn so that the grid shows that material's data, then pairs the
 * material's own table with a report table made from the grid. BuildReportTable puts a fixed
 * strength row ahead of the grid's rows, and ExportData sends that table for the current selection
 * to one Excel sheet. SaveDataTable writes a table as text under the CAD folder.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Windows.Forms;
using DalbeTec.Material;
using DalbeTec;
using System.Linq;
using Singletons;

namespace EvvaVia
{
    public partial class FrmMaterialBilinearSteel : FrmMaterialBase
    {
        private void SaveDataTable(DataTable new_table)
        {
            // The target folder is a resource-named subfolder of the CAD folder, and it is created
            // before the save so that the write has a directory to go into.
            string prefix = Path.Combine(BuddyFrm.CadFolderPath, ResourceText.ReadString(1461));
            if (!String.IsNullOrEmpty(prefix))
            {
                DirectoryInfo di_prefix = Directory.CreateDirectory(prefix);
            }
            // The file name comes from the exportFolder field, so each save goes to the same path.
            string filePath = Path.Combine(prefix, exportFolder);
            string path = filePath;
            DataTable2Txt.Save(new_table, path);
        }

        public List<DalbeTec.ReportMaterialData> GetReportData()
        {
            // Each material's table is read from dataGrid only after changing SelectedIndex, so
            // the grid must be refilled by the selection change before it is read. The selection is
            // cleared first, so selecting index 0 refills the grid after a preview too.
            if (materialListBox.Items.Count > 0)
            {
                materialListBox.SelectedIndex = -1;
            }
            List<DalbeTec.ReportMaterialData> list = new List<DalbeTec.ReportMaterialData>();
            for (int i = 0; i < materialListBox.Items.Count; i++)
            {
                materialListBox.SelectedIndex = i;
                // Every list item must be a MaterialBilinearSteel, or m is null and the next line
                // throws.
                var m = materialListBox.SelectedItem as DalbeTec.Material.MaterialBilinearSteel;
                var data = new ReportMaterialData();
                data.Name = m.Name;
                // Type is the fixed literal, not a value read from the material.
                data.Type = "MaterialType";
                data.InputDataTable = m.ToDataTable();
                // The grid here already holds the data for item i, because of the selection made
                // at the top of this iteration.
                data.ChartDataTable = this.BuildReportTable(dataGrid.DataSource as DataTable);
                list.Add(data);
            }
            return list;
        }

        private DataTable BuildReportTable(DataTable source_table)
        {
            // The table has a property column and a value column, and its first row is always the
            // fixed strength entry of 200. For example, a grid with 3 rows gives a report table
            // with 4 rows.
            DataTable table = new DataTable();
            DataColumn columnProperty = table.Columns.Add("属性");
            DataColumn columnValue = table.Columns.Add("设置值");
            DataRow row = table.NewRow();
            row[0] = "0.最大抗压强度MPa";
            row[1] = "200";
            table.Rows.Add(row);
            foreach (DataRow dr in source_table.Rows)
            {
                row = table.NewRow();
                // Only the first two columns of each grid row are copied.
                row[0] = dr[0];
                row[1] = dr[1];
                table.Rows.Add(row);
            }
            return table;
        }

        /// <summary>
        /// Any failure, including a dialog or Excel error, is caught so that the wait cursor is
        /// always reset, and its message is shown to the user.
        /// </summary>
        protected override void ExportData(Object sender, System.EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                saveFileDialog1.Filter = "文本文件|*.txt|Excel文件|*.xls|所有文件|*.*";
                if (saveFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    string name = saveFileDialog1.FileName;
                    // The Excel helper is built with whatever file name was chosen, whichever
                    // filter was picked.
                    this.excelOperation = new ExcelOperation(name);//设置Excel的路径
                    List<DataTable> sourceTables = new List<DataTable>();
                    List<string> sheetNames = new List<string>();
                    var dt = this.BuildReportTable(dataGrid.DataSource as DataTable);
                    if (dt != null)
                    {
                        sourceTables.Add(dt);
                        var templateName = "材料属性表格";
                        // The sheet is named after the selected material, or after the default
                        // label when nothing is selected.
                        if (materialListBox.SelectedItem != null)
                        {
                            templateName = materialListBox.SelectedItem.ToString();
                        }
                        sheetNames.Add(templateName);
                    }

                    if (sourceTables.Count > 0)
                    {
                        this.excelOperation.ToExcelMultiSheets(sourceTables, sheetNames.ToArray());
                    }
                }
                // The cursor is also reset when the dialog is cancelled.
                this.Cursor = Cursors.Default;
            }
            catch (Exception ex)
            {
                this.Cursor = Cursors.Default;
                MessageBox.Show(ex.Message);
            }
        }

        public override List<string> GetMaterialNames()
        {
            List<string> list = new List<string>();
            // The foreach casts each entry, so an entry of another type throws an
            // InvalidCastException.
            foreach (DalbeTec.Material.MaterialBilinearSteel m in this.materials)
            {
                list.Add(m.Name);
            }
            return list;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null) components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
