/*
 * Turns unconfined-concrete materials into report data and Excel output. GetReportData selects
 * each materialList entry in turn and pairs the material's own input table with the grid's current
 * data, which BuildExcelTable reshapes into two columns under a fixed header row. ExportData
 * writes only the current selection's grid as one sheet of an .xls file. GetMaterialNames lists
 * names from materials2.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using DalbeTec;
using DalbeTec.Material;
namespace EvvaVia
{
    public partial class FrmMaterialUnconfinedConcrete : FrmMaterialBase
    {
        /// <summary>
        /// Returns one entry per list item, in list order, and leaves the last item selected
        /// afterwards.
        /// </summary>
        public List<ReportMaterialData> GetReportData()
        {
            // The selection is cleared first, so selecting index 0 refills the grid after a
            // preview too. An empty list gives an empty list.
            if (materialList.Items.Count > 0)
            {
                materialList.SelectedIndex = -1;
            }
            var mdatas = new List<ReportMaterialData>();
            for (var i = 0; i < materialList.Items.Count; i++)
            {
                materialList.SelectedIndex = i;
                // Every item must be a MaterialUnconfinedConcrete, since the as cast yields null
                // otherwise and reading Name on the next line then throws.
                var ele = materialList.SelectedItem as MaterialUnconfinedConcrete;
                var mdata = new ReportMaterialData();
                mdata.Name = ele.Name;
                mdata.Type = BuddyFrm.MaterialsTypeUC;
                mdata.InputDataTable = ele.ToDataTable();
                // The chart table is read from the grid right after the selection moves to item i,
                // so each entry captures the grid at that moment.
                mdata.ChartDataTable = BuildExcelTable(dataGrid.DataSource as DataTable);
                mdatas.Add(mdata);
            }
            return mdatas;
        }

        /// <summary>
        /// Copies the first two columns of dt under one header row, so dt must have at least two
        /// columns; a source of 3 rows gives 4 rows (the header plus one per source row).
        /// </summary>
        private DataTable BuildExcelTable(DataTable dt)
        {
            var nodt = new DataTable();
            var id = nodt.Columns.Add("坐标点ID");
            // This column keeps a default name, but its Caption is set to the first column's name,
            // so both headers display the same text.
            var id1 = nodt.Columns.Add();
            id1.Caption = "坐标点ID";
            var newrow = nodt.NewRow();
            newrow[0] = "1";
            newrow[1] = "高度(mm)";
            nodt.Rows.Add(newrow);

            foreach (DataRow dr in dt.Rows)
            {
                var rows = nodt.NewRow();
                rows[0] = dr[0];
                rows[1] = dr[1];
                nodt.Rows.Add(rows);
            }
            return nodt;
        }

        protected override void ExportData(object sender, EventArgs e)
        {
            try
            {
                // The form stays disabled while the dialog and export run; any exception
                // re-enables it and shows its message.
                Enabled = false;
                saveFileDialog1.Filter = "Excel 2003 文件(*.xls)|*.xls";
                // Cancelling the dialog skips the export and only re-enables the form.
                if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    var filePath = saveFileDialog1.FileName;
                    excelOperation = new ExcelOperation(filePath);
                    var tables = new List<DataTable>();
                    var sheetsName = new List<string>();

                    var newdt = BuildExcelTable(dataGrid.DataSource as DataTable);
                    if (newdt != null)
                    {
                        tables.Add(newdt);
                        var sname = "Sheet";
                        // With nothing selected, the sheet keeps the name Sheet.
                        if (materialList.SelectedItem != null)
                        {
                            sname = materialList.SelectedItem.ToString();
                        }
                        sheetsName.Add(sname);
                    }

                    if (tables.Count > 0)
                    {
                        excelOperation.ToExcelMultiSheets(tables, sheetsName.ToArray());
                    }
                }
                Enabled = true;
            }
            catch (Exception ex)
            {
                Enabled = true;
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Names follow the enumeration order of materials2; duplicates are kept, and an empty
        /// collection gives an empty list.
        /// </summary>
        public override List<string> GetMaterialNames()
        {
            var names = new List<string>();
            foreach (var item in materials2)
            {
                names.Add(item.Name);
            }
            return names;
        }
    }
}
