/*
 * Moves user-defined material tables between the grid, Excel files and report data. Importing
 * reads an .xls file, reshapes it through BuildExportTable and binds the result to the grid, while
 * saving and exporting write whatever table the grid is bound to into a workbook sheet.
 * GetReportData walks the material list box and relies on each selection refilling the grid before
 * it turns that grid table into a two-column title/content table with BuildReportTable. The grid's
 * DataSource is therefore the state that all of these paths share.
 */
using DalbeTec;
using DalbeTec.Material;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace EvvaVia
{
    public partial class FrmMaterialUserDefined : FrmMaterialBase
    {
        /// <summary>
        /// Reading the file and building the table both happen before the grid is bound, so a
        /// failure in either step leaves the grid's previous source in place and shows the same
        /// message box.
        /// </summary>
        private void ImportMaterials(object sender, System.EventArgs e)
        {
            try
            {
                this.openFileDialog.Filter = "Excel files(*.xls)|*.xls";
                if (this.openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    string fileName = this.openFileDialog.FileName;
                    System.Data.DataTable dataTable = DalbeTec.Data.DataHelper.FromExcel(fileName);
                    this.dataGrid.DataSource = this.BuildExportTable(dataTable);
                    // Sorting is switched off on every bound column, so the user cannot reorder
                    // rows and the grid keeps the row order of the built table.
                    foreach (System.Windows.Forms.DataGridViewColumn current in this.dataGrid.Columns)
                    {
                        current.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
                    }
                }
            }
            catch
            {
                System.Windows.Forms.MessageBox.Show("没有找到相应的Excel文件", "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
            }
        }
        /// <summary>
        /// Passes the grid's bound table to ToExcelMultiSheets as its only sheet, named by
        /// DataHelper.TableName. The success box appears only after that call returns, and any
        /// exception shows the failure box instead.
        /// </summary>
        private void SaveReportTable(object sender, System.EventArgs e)
        {
            try
            {
                this.saveFileDialog.Filter = "Excel files(*.xls)|*.xls";
                if (this.saveFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    System.Data.DataTable data = this.dataGrid.DataSource as System.Data.DataTable;
                    string fileName = this.saveFileDialog.FileName;
                    new ExcelOperation(fileName).ToExcelMultiSheets(new System.Collections.Generic.List<System.Data.DataTable> { data }, new string[] { DalbeTec.Data.DataHelper.TableName });
                    System.Windows.Forms.MessageBox.Show("存储成功", "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                }
            }
            catch
            {
                System.Windows.Forms.MessageBox.Show("无法打开Excel文件", "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
            }
        }
        /// <summary>
        /// Returns the same reference it was given, so the material is not copied or changed.
        /// </summary>
        private DalbeTec.Material.MaterialUserDefined PassThroughMaterial(DalbeTec.Material.MaterialUserDefined material)
        {
            return material;
        }
        /// <summary>
        /// The body is empty, so any event wired to this handler has no effect.
        /// </summary>
        private void HandleNoOpEvent(object sender, System.EventArgs e)
        {
        }
        public System.Collections.Generic.List<DalbeTec.ReportMaterialData> GetReportData()
        {
            // The selection is cleared first, so an empty list box gives an empty list; the loop
            // then selects each item in turn, so the selection handler loads that item's table
            // into the grid, also in place of a plotted one.
            if (this.materialListBox.Items.Count > 0)
            {
                this.materialListBox.SelectedIndex = -1;
            }
            System.Collections.Generic.List<DalbeTec.ReportMaterialData> list = new System.Collections.Generic.List<DalbeTec.ReportMaterialData>();
            for (int i = 0; i < this.materialListBox.Items.Count; i++)
            {
                this.materialListBox.SelectedIndex = i;
                DalbeTec.Material.MaterialUserDefined materialUserDefined = this.materialListBox.SelectedItem as DalbeTec.Material.MaterialUserDefined;
                // InputDataTable comes from the material itself, while ChartDataTable comes from
                // whatever the grid shows right after the selection. The two tables of one entry
                // match only because the selection happens before the grid is read.
                DalbeTec.ReportMaterialData item = new DalbeTec.ReportMaterialData
                {
                    Name = materialUserDefined.Name,
                    Type = "用户自定义材料",
                    InputDataTable = materialUserDefined.ToDataTable(),
                    ChartDataTable = this.BuildReportTable(this.dataGrid.DataSource as System.Data.DataTable)
                };
                list.Add(item);
            }
            return list;
        }
        /// <summary>
        /// Builds a two-column string table whose first row is a fixed caption pair, followed by
        /// one row per source row holding that row's first two cells. For example, a source of
        /// three rows gives four rows. The source needs at least two columns, because cells 0 and 1
        /// are read by index.
        /// </summary>
        private System.Data.DataTable BuildReportTable(System.Data.DataTable source)
        {
            System.Data.DataTable table = new System.Data.DataTable();
            System.Data.DataColumn column = table.Columns.Add("标题", System.Type.GetType("System.String"));
            System.Data.DataColumn column2 = table.Columns.Add("内容", System.Type.GetType("System.String"));
            System.Data.DataRow dataRow = table.NewRow();
            dataRow["标题"] = "名  称";
            dataRow["内容"] = "规  格";
            table.Rows.Add(dataRow);
            foreach (System.Data.DataRow dataRow2 in source.Rows)
            {
                System.Data.DataRow dataRow3 = table.NewRow();
                dataRow3["标题"] = dataRow2[0];
                dataRow3["内容"] = dataRow2[1];
                table.Rows.Add(dataRow3);
            }
            return table;
        }
        protected override void ExportData(object sender, System.EventArgs e)
        {
            try
            {
                // The wait cursor is set before the save dialog opens, so it also shows while the
                // dialog is up. The reset further down runs even when the user cancels.
                this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                this.saveFileDialog.Filter = "Excel文件|*.xls";
                if (this.saveFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    string fileName = this.saveFileDialog.FileName;
                    // The ExcelOperation is stored in the form's excelOperation field rather than
                    // in a local, so each confirmed export replaces the previous one.
                    excelOperation = new ExcelOperation(fileName);
                    System.Collections.Generic.List<System.Data.DataTable> tables = new System.Collections.Generic.List<System.Data.DataTable>();
                    System.Collections.Generic.List<string> sheetNames = new System.Collections.Generic.List<string>();
                    System.Data.DataTable table = this.dataGrid.DataSource as System.Data.DataTable;
                    // When the grid holds no table, no sheet is added and nothing is written
                    // to the chosen file.
                    if (table != null)
                    {
                        tables.Add(table);
                        // The sheet takes the selected item's ToString text and falls back to this
                        // fixed name only when no item is selected.
                        string sheetName = "自定义材料";
                        if (this.materialListBox.SelectedItem != null)
                        {
                            sheetName = this.materialListBox.SelectedItem.ToString();
                        }
                        sheetNames.Add(sheetName);
                    }
                    if (tables.Count > 0)
                    {
                        excelOperation.ToExcelMultiSheets(tables, sheetNames.ToArray());
                    }
                }
                // The cursor is reset on both the normal and the failing path; a failure also
                // shows its message.
                this.Cursor = System.Windows.Forms.Cursors.Default;
            }
            catch (System.Exception ex)
            {
                this.Cursor = System.Windows.Forms.Cursors.Default;
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// Collects names in the order this.materials yields them. An empty collection gives an
        /// empty list, and duplicate names are kept.
        /// </summary>
        public override System.Collections.Generic.List<string> GetMaterialNames()
        {
            System.Collections.Generic.List<string> names = new System.Collections.Generic.List<string>();
            foreach (DalbeTec.Material.MaterialUserDefined material in this.materials)
            {
                names.Add(material.Name);
            }
            return names;
        }
        /// <summary>
        /// Draws a 1-based number in each row header after the row is painted; for example,
        /// RowIndex 4 draws "5". The number sits 20 pixels right of and 4 pixels below the row's
        /// top-left corner, in the header text color. The brush is disposed after each row.
        /// </summary>
        private void PaintRowHeaderNumber(object sender, System.Windows.Forms.DataGridViewRowPostPaintEventArgs e)
        {
            using (System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(this.dataGrid.RowHeadersDefaultCellStyle.ForeColor))
            {
                int rowNumber = e.RowIndex + 1;
                e.Graphics.DrawString(rowNumber.ToString(), e.InheritedRowStyle.Font, brush, e.RowBounds.Location.X + 20, e.RowBounds.Location.Y + 4);
            }
        }
        /// <summary>
        /// Disposes the components container only when disposing is true and the container exists,
        /// then always calls the base form's Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
