/*
 * Handles housekeeping for this material form: clearing its controls, exporting the grid's table
 * to an Excel workbook, listing material names and disposing components. InitializeControls
 * empties the inputs, grid and chart, selects the first list entry and then calls RebuildList.
 * ExportData writes at most one sheet, built from the DataTable the grid is bound to.
 */
using DalbeTec;
using DalbeTec.Material;
using System;
using System.Collections.Generic;
using System.Data;
using System.Resources;
using System.Windows.Forms;
using ZedGraph;

namespace EvvaVia
{
    public partial class FrmMaterialConfinedConcreteCir : FrmMaterialBase
    {
        /// <summary>
        /// Clears the ten parameter boxes only; InitializeControls clears NameBox separately.
        /// </summary>
        private void ClearInputBoxes()
        {
            this.ParamRBox.Text = "";
            this.ParamIBox.Text = "";
            this.ParamMBox.Text = "";
            this.ParamLBox.Text = "";
            this.ParamGBox.Text = "";
            this.ParamKBox.Text = "";
            this.ParamPBox.Text = "";
            this.ParamQBox.Text = "";
            this.ParamJBox.Text = "";
            this.ParamHBox.Text = "";
        }

        private void InitializeControls()
        {
            this.ClearInputBoxes();
            this.NameBox.Text = "";
            this.DataGrid.DataSource = null;
            this.ClearChartGraph(this.GraphControl);
            // Index 0 is set only when the list has items, so an empty list raises no out-of-range
            // error.
            if (this.materialListBox.Items.Count > 0)
            {
                this.materialListBox.SelectedIndex = 0;
            }
            this.RebuildList();
        }

        protected override void ExportData(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;

                this.saveFileDialog1.Filter = "Excel 工作簿(*.xlsx)|*.xlsx";
                DialogResult dr = this.saveFileDialog1.ShowDialog();
                if (dr == DialogResult.OK)
                {
                    string filePath = this.saveFileDialog1.FileName;
                    this.excelOperation = new ExcelOperation(filePath);
                    List<DataTable> tableList = new List<DataTable>();
                    List<string> sheetList = new List<string>();
                    // When the grid is not bound to a DataTable, as after InitializeControls, no
                    // sheet is added and ToExcelMultiSheets is skipped.
                    DataTable sectionDt = this.DataGrid.DataSource as DataTable;
                    if (sectionDt != null)
                    {
                        tableList.Add(sectionDt);
                        string sheetName = "圆形约束混凝土";
                        // The sheet takes the selected item's ToString text, or keeps the fixed
                        // default name when nothing is selected.
                        if (this.materialListBox.SelectedItem != null)
                        {
                            sheetName = this.materialListBox.SelectedItem.ToString();
                        }
                        sheetList.Add(sheetName);
                    }
                    if (tableList.Count > 0)
                    {
                        this.excelOperation.ToExcelMultiSheets(tableList, sheetList.ToArray());
                    }
                }
                // Reached both after saving and when the dialog is cancelled; the catch below also
                // restores the cursor.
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
            // Each element is cast to MaterialConfinedConcreteCir; names come back in collection
            // order, duplicates included.
            foreach (MaterialConfinedConcreteCir mat in this.materials)
            {
                list.Add(mat.Name);
            }
            return list;
        }

        protected override void Dispose(bool disposing)
        {
            // Owned components are released only on explicit disposal, while base.Dispose runs in
            // every case.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
