/*
 * Edits, reports and exports the mild-steel material list, keeping a backup that is rebuilt each
 * time the form becomes visible. Showing the form copies materials into materialsBackup and resets
 * the inputs; closing restores that backup unless hasChanges is false. Saving clears hasChanges
 * before Close, so the edited list survives and its names are pushed to BuddyFrm. Reports step
 * through the list box so that dataGrid holds each material's stress–strain table in turn.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;
using DalbeTec.Material;
using DalbeTec;
using MC;
using ZedGraph;

namespace EvvaVia
{
    public partial class FrmMaterialMildSteel : FrmMaterialBase
    {
        private MaterialMildSteel ConvertMaterial(MaterialMildSteel material)
        {
            // Stored strengths are in the storage unit (Kip_Inch); they are converted into the
            // document's current unit system before display. The strains are copied unconverted.
            UnitConvert convert = new UnitConvert(UnitKey(UnitSystemWidthNexuiz.Kip_Inch), UnitKey(unitSystem));
            double tension = RoundValue(convert.Stress(material.YieldStress));
            double shear = RoundValue(convert.Stress(material.UltimateTensileStress));
            // The converted ultimate stress goes in seventh position, after the two strains; a new
            // object is returned and the argument is left as it was.
            MaterialMildSteel m = new MaterialMildSteel(material.Name, material.BarSize, material.Steel, tension,
                material.YieldStrain, material.UltimateTensileStrain, shear, material.StrainHardeningStrain);
            return m;
        }
        public List<ReportMaterialData> GetReportData()
        {
            // Resetting to -1 first makes selecting index 0 a real change, so SelectedIndexChanged
            // fires for every item, the first included.
            materialListBox.SelectedIndex = -1;
            List<ReportMaterialData> reportDatas = new List<ReportMaterialData>();
            int i = 0;
            while (i < materialListBox.Items.Count)
            {
                materialListBox.SelectedIndex = i;
                MaterialMildSteel mm = materialListBox.SelectedItem as MaterialMildSteel;
                ReportMaterialData rss = new ReportMaterialData();
                rss.Name = mm.Name;
                rss.Type = ResourceStrings.ReportMaterialTypeMS;
                rss.InputDataTable = mm.ToDataTable();
                // Read straight after the selection change, so the chart table is whatever
                // dataGrid holds at that moment; the last item stays selected after the loop.
                rss.ChartDataTable = BuildReportTable(dataGrid.DataSource as DataTable);
                reportDatas.Add(rss);
                i += 1;
            }
            return reportDatas;
        }
        private DataTable BuildReportTable(DataTable materialStrengthTable)
        {
            DataTable tranformTable = new DataTable();
            tranformTable.Columns.Add(ResourceStrings.CommandStressName);
            tranformTable.Columns.Add(ResourceStrings.CommandSerialNumberName);
            // The first row holds label strings rather than numbers, so the report gets a caption
            // row above the data.
            DataRow dataRow = tranformTable.NewRow();
            dataRow[ResourceStrings.CommandStressName] = ResourceStrings.CommandOuterDiameter;
            dataRow[ResourceStrings.CommandSerialNumberName] = ResourceStrings.CommandResistance;
            tranformTable.Rows.Add(dataRow);
            // Each source row maps stress to the first column and strain to the second; a row with
            // stress 50 and strain 0.002 becomes ("50", "0.002"), since columns added by name
            // alone are string-typed.
            foreach (DataRow row in materialStrengthTable.Rows)
            {
                DataRow d = tranformTable.NewRow();
                d[ResourceStrings.CommandStressName] = row[ResourceStrings.CommandStress];
                d[ResourceStrings.CommandSerialNumberName] = row[ResourceStrings.CommandStrain];
                tranformTable.Rows.Add(d);
            }
            return tranformTable;
        }
        private void SaveMaterials(object o, EventArgs e)
        {
            // Cleared so that the close keeps the applied list instead of restoring the backup.
            hasChanges = false;
            // When the form was never shown, nothing is pushed to the main window.
            if (!isLoaded)
            {
                Close();
                return;
            }
            List<string> values = new List<string>();
            // Names are collected in list order, with duplicates kept.
            foreach (MaterialMildSteel m in materials)
            {
                values.Add(m.Name);
            }
            // The material list and the dirty flag are both on the main window, so both need
            // BuddyFrm to be set.
            if (BuddyFrm != null)
            {
                BuddyFrm.RefreshMaterialTypeAndNames(BuddyFrm.MaterialsTypeMS, values);
            }
            Close();
            // The dirty flag is set only after Close, and only when auto-save was enabled by
            // showing the form.
            if (autoSaveEnabled && BuddyFrm != null)
            {
                BuddyFrm.IsShapesOrMaterailsChanged = true;
            }
        }
        private void OnCheckedChanged(object o, EventArgs e)
        {
            // Setting the flag before Close makes OnClosing put the backup back, which drops the
            // current edits.
            hasChanges = true;
            Close();
        }
        private void RestoreMaterials()
        {
            if (this.hasChanges)
            {
                // Each backup entry passes through Copym before being added, so materials is
                // rebuilt from the snapshot rather than sharing its list.
                materials.Clear();
                foreach (MaterialMildSteel m in materialsBackup)
                {
                    materials.Add(m.Copym());
                }
            }
        }
        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);
            // The restore runs after the base handler whatever e.Cancel holds, so a cancelled
            // close still rolls back when hasChanges is true.
            RestoreMaterials();
        }
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            // Only showing the form does anything; hiding it leaves the state as it is.
            if (this.Visible)
            {
                if (BuddyFrm != null)
                {
                    // Unit system is taken from the main window before the form is reset, so
                    // values shown after the reset use the current units.
                    unitSystem = BuddyFrm.Unit;
                }
                isLoaded = true;
                autoSaveEnabled = true;
                // The snapshot is rebuilt on every showing, so a later restore returns to the list
                // as it was when the form last appeared.
                materialsBackup.Clear();
                foreach (MaterialMildSteel m in materials)
                {
                    materialsBackup.Add(m.Copym());
                }
                ResetForm();
            }
        }
        private void ClearInputs()
        {
            fourthPropertyBox.Text = "";
            elasticModulusTextBox.Text = "";
            firstPropertyBox.Text = "";
            densityBox.Text = "";
            heightTextBox.Text = "";
        }
        private void ResetForm()
        {
            ClearInputs();
            materialNameBox.Text = "";
            dataGrid.DataSource = null;
            // Grid and chart are emptied before the selection is set again, so nothing from the
            // last material remains if the list is empty.
            ClearChartGraph(graphControl);
            if (materialListBox.Items.Count > 0)
            {
                materialListBox.SelectedIndex = 0;
            }
            RefreshMaterialList();
        }
        protected override void ExportData(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                saveFileDialog1.Filter = ResourceStrings.ExportFileFilter;
                if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    string fileName = saveFileDialog1.FileName;
                    excelOperation = new ExcelOperation(fileName);
                    List<DataTable> tables = new List<DataTable>();
                    List<string> sheetNames = new List<string>();
                    DataTable table = dataGrid.DataSource as DataTable;
                    // Only the grid's table is exported, as one sheet; when the grid has no
                    // DataTable, no workbook is written.
                    if (table != null)
                    {
                        tables.Add(table);
                        string sheetName = ResourceStrings.DefaultSheetName;
                        if (materialListBox.SelectedItem != null)
                        {
                            // The sheet takes the selected material's ToString text, falling back
                            // to the default sheet name.
                            sheetName = materialListBox.SelectedItem.ToString();
                        }
                        sheetNames.Add(sheetName);
                    }
                    if (tables.Count > 0)
                    {
                        excelOperation.ToExcelMultiSheets(tables, sheetNames.ToArray());
                    }
                }
                Cursor = Cursors.Default;
            }
            catch (Exception ex)
            {
                Cursor = Cursors.Default;
                MessageBox.Show(ex.Message);
            }
        }
        public override List<string> GetMaterialNames()
        {
            List<string> names = new List<string>();
            // Returns an empty list when there are no materials.
            foreach (MaterialMildSteel m in materials)
            {
                names.Add(m.Name);
            }
            return names;
        }
        protected override void Dispose(bool disposing)
        {
            // Components are released only on an explicit dispose, not from a finalizer.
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
