/*
 * Manages the form's list of mild-steel materials: it deletes the selected entry, shows an entry's
 * stress-strain curve and properties, and writes or reads the whole list as a table file.
 * Materials are held both in the materials collection and in the list box, and each path that
 * changes one also changes the other. Open clears the form, rebuilds both from the file under the
 * CAD folder and selects the first entry. Save writes every material back to the same path through
 * SaveTableToFile, so the column order in Save and the cell order in Open must agree.
 */
namespace EvvaVia
{
    using DalbeTec;
    using DalbeTec.Material;
    using MC;
    using Singletons;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.IO;
    using System.Windows.Forms;
    using ZedGraph;

    public partial class FrmMaterialMildSteel : FrmMaterialBase
    {
        /// <summary>
        /// Despite the handler name, this deletes the selected material. If BuddyFrm reports the
        /// name as in use, it shows a warning and changes nothing.
        /// </summary>
        private void OnMaterialSelected(object sender, EventArgs e)
        {
            if (this.materialListBox.SelectedItem == null)
            {
                return;
            }
            MaterialMildSteel selectedItem = this.materialListBox.SelectedItem as MaterialMildSteel;
            string materialName = selectedItem.Name;
            if (BuddyFrm.IsMaterialBeUsed(materialName))
            {
                MessageBox.Show(ResCore.Resources.Table0081, ResCore.Resources.MsgWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            bool removed = this.materials.Remove(selectedItem);
            this.materialListBox.Items.Remove(selectedItem);
            // Selects the last remaining item: with 3 items and one removed, index 1 is chosen. An
            // emptied list gets -1, which clears the selection.
            this.materialListBox.SelectedIndex = this.materialListBox.Items.Count - 1;
            this.isLoaded = true;
        }

        private void ShowMaterialDetails(object sender, EventArgs e)
        {
            if (this.materialListBox.SelectedItem == null)
            {
                return;
            }
            MaterialMildSteel selectedItem = this.materialListBox.SelectedItem as MaterialMildSteel;
            // The curve points are generated from the stored values, and the same list feeds both
            // the result table and the chart.
            List<KeyValuePair<double, double>> values = InputGeneration.MildSteel(selectedItem.UltimateTensileStress, selectedItem.YieldStress, selectedItem.YieldStrain, selectedItem.StrainHardeningStrain, selectedItem.UltimateTensileStrain);
            this.FillResultTable(values);
            this.AddCurvePoints(values);
            // Converts from the storage unit (Kip_Inch) to the form's unit system. Only the two
            // stresses below pass through it; the other properties are shown as stored.
            UnitConvert convert = new UnitConvert(UnitKey(UnitSystemWidthNexuiz.Kip_Inch), UnitKey(this.unitSystem));
            this.materialNameBox.Text = selectedItem.Name;
            // While Flag is false, only the name, table and chart are refreshed. That first call
            // then sets Flag, so later selections also fill the property boxes.
            if (this.Flag)
            {
                this.gradeComboBox.Text = selectedItem.BarSize.ToString();
                this.shapeComboBox.Text = selectedItem.Steel.ToString();
                this.firstPropertyBox.Text = Convert.ToString(convert.Stress(selectedItem.UltimateTensileStress));
                this.heightTextBox.Text = Convert.ToString(convert.Stress(selectedItem.YieldStress));
                this.densityBox.Text = Convert.ToString(selectedItem.YieldStrain);
                this.fourthPropertyBox.Text = Convert.ToString(selectedItem.StrainHardeningStrain);
                this.elasticModulusTextBox.Text = Convert.ToString(selectedItem.UltimateTensileStrain);
                return;
            }
            this.Flag = true;
        }

        /// <summary>
        /// Column positions are the file format. Open reads cells 3 to 7 by index as YieldStress,
        /// YieldStrain, UltimateTensileStrain, UltimateTensileStress and StrainHardeningStrain,
        /// so reordering columns here breaks loading.
        /// </summary>
        public void Save()
        {
            // The hint window stays open for the whole table build and file write.
            this.tipsForm.ShowHitTips();
            DataTable saveTable = new DataTable();
            DataColumn matName = saveTable.Columns.Add(ResCore.Resources.MatProp00);
            DataColumn yXS = saveTable.Columns.Add(ResCore.Resources.SteelSafeName);
            DataColumn yXSDiYa = saveTable.Columns.Add(ResCore.Resources.SteelYKName);
            DataColumn sBC = saveTable.Columns.Add(ResCore.Resources.SteelCatGD);
            DataColumn MatUnit = saveTable.Columns.Add(ResCore.Resources.MatGD);
            DataColumn yBJZ = saveTable.Columns.Add(ResCore.Resources.YBJZ);
            DataColumn yFTBY = saveTable.Columns.Add(ResCore.Resources.YFTBY);
            DataColumn qXS = saveTable.Columns.Add(ResCore.Resources.SteelCatQD);
            foreach (MaterialMildSteel mat in this.materials)
            {
                DataRow newRow = saveTable.NewRow();
                newRow[0] = mat.Name;
                newRow[1] = mat.BarSize;
                newRow[2] = mat.Steel;
                newRow[3] = mat.YieldStress.ToString();
                newRow[4] = mat.YieldStrain.ToString();
                newRow[5] = mat.UltimateTensileStrain.ToString();
                newRow[6] = mat.UltimateTensileStress.ToString();
                newRow[7] = mat.StrainHardeningStrain.ToString();
                saveTable.Rows.Add(newRow);
            }
            this.SaveTableToFile(saveTable);
            this.tipsForm.CloseHitTips();
        }

        public string TableName
        {
            get
            {
                return this.resourceString1;
            }
            set
            {
                this.resourceString1 = value;
            }
        }

        private void ResetControls()
        {
            this.materialNameBox.Text = "";
            // Index 0 requires each combo box to hold at least one item; an empty one throws
            // ArgumentOutOfRangeException.
            this.gradeComboBox.SelectedIndex = 0;
            this.shapeComboBox.SelectedIndex = 0;
            this.materialListBox.Items.Clear();
            this.materials.Clear();
            this.dataGrid.DataSource = null;
            this.ClearChartGraph(this.graphControl);
        }

        public void Open()
        {
            this.ResetControls();
            // This is the same path SaveTableToFile writes to. A missing file leaves the form
            // empty after the reset above.
            string file = Path.Combine(BuddyFrm.CadFolderPath, StringPool.ReadString(1461), this.dataFileName);
            FileInfo info = new FileInfo(file);
            if (!info.Exists)
            {
                return;
            }
            DataTable xmlTable = DataTable2Txt.Open(file);
            if (xmlTable == null)
            {
                return;
            }
            this.materials.Clear();
            foreach (DataRow row in xmlTable.Rows)
            {
                if (row[0] != DBNull.Value)
                {
                    this.materials.Add(new MaterialMildSteel(Convert.ToString(row[0]), Convert.ToString(row[1]), Convert.ToString(row[2]), Convert.ToDouble(row[3]), Convert.ToDouble(row[4]), Convert.ToDouble(row[5]), Convert.ToDouble(row[6]), Convert.ToDouble(row[7])));
                }
            }
            this.materialListBox.Items.Clear();
            foreach (MaterialMildSteel mat in this.materials)
            {
                this.materialListBox.Items.Add(mat);
            }
            if (this.materialListBox.Items.Count > 0)
            {
                this.materialListBox.SelectedIndex = 0;
            }
            this.isLoaded = true;
            this.autoSaveEnabled = false;
        }

        private void SaveTableToFile(DataTable table)
        {
            string path = Path.Combine(BuddyFrm.CadFolderPath, StringPool.ReadString(1461));
            // CreateDirectory also builds any missing parent folders, so the first save works even
            // before the subfolder exists.
            if (!Directory.Exists(path))
            {
                DirectoryInfo info = Directory.CreateDirectory(path);
            }
            string file = Path.Combine(BuddyFrm.CadFolderPath, StringPool.ReadString(1461), this.dataFileName);
            string filename = file;
            DataTable2Txt.Save(table, filename);
        }
    }
}
