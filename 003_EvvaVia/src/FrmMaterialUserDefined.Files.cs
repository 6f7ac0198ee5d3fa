/*
 * Moves user-defined stress-strain materials between this form, files in a per-user folder and a
 * compressed archive, converting stress values between unit systems on the way. Open unpacks the
 * archive if there is one, reads each table file in the folder, takes the stored unit system from
 * one settings file, converts every material's stresses into the form's UnitSystem and refills
 * materialListBox. ExportTables clears that folder, writes one table file per entry, packs the
 * folder into the archive and clears it again. GetMaterialUserDefinedInKipsInch converts the
 * loaded materials into a unit system read from embedded data. PlotEditedTable turns the grid
 * being edited into chart points.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using DalbeTec;
using DalbeTec.Material;
using MC;
using Singletons;
using System.Windows.Forms;

namespace EvvaVia
{
    public partial class FrmMaterialUserDefined : FrmMaterialBase
    {
        #region 公有方法

        // 把材料转换成kips,inch的单位
        public List<MaterialUserDefined> GetMaterialUserDefinedInKipsInch()
        {
            // Builds new material objects, so this.materials and its points are left unchanged.
            List<MaterialUserDefined> list = new List<MaterialUserDefined>();
            // The target unit system is an embedded integer cast to UnitSystemWidthNexuiz. Only
            // stress is converted; strain is copied as it is.
            UnitConvert convertByUnitSystemInfo = new UnitConvert(UnitKey(this.UnitSystem), UnitKey((UnitSystemWidthNexuiz)EmbeddedDataReader.ReadInt(20848)));
            foreach (MaterialUserDefined material in this.materials)
            {
                List<ChartItem> chartItemList = material.Items.ConvertAll(c => new ChartItem(c.Strain, c.Stress));
                int num = chartItemList.Count - 1;
                List<ChartItem> outputList = new List<ChartItem>();
                // The bound is inclusive: with three points num is 2, so i runs 0, 1, 2. An empty
                // point list gives num = -1, and that material is added with no points.
                for (int i = 0; i <= num; i += 1)
                {
                    double doubleFromText = Convert.ToDouble(chartItemList[i].Strain);
                    double num3 = convertByUnitSystemInfo.Stress(Convert.ToDouble(chartItemList[i].Stress));
                    outputList.Add(new ChartItem(doubleFromText, num3));
                }
                list.Add(new MaterialUserDefined(material.Name, outputList));
            }
            return list;
        }
        #endregion

        // 打开
        public void Open()
        {
            try
            {
                this.ReloadMaterials();
                // This stays the source unit system when no settings file is found or its
                // unit-system name is not in unitSystems.
                UnitSystemWidthNexuiz defaultUnitSystemInfoForDB = UnitSystemWidthNexuiz.Kip_Inch;
                

                // 从用户目录下读取所有用户定义材料文件
                string src = Path.Combine(BuddyFrm.CadFolderPath, StringPool.ReadString(1461), this.headerText);

                // The archive lives inside the same folder that holds the table files.
                string dst = Path.Combine(src, StringPool.ReadString(23446));
                // The archive is extracted before the folder check, so the folder can exist even
                // when only the archive was present. Without an archive the folder check decides.
                if (File.Exists(dst))
                {
                    FileCompression.UnCompression(dst, src);
                }

                if (Directory.Exists(src) == false)
                {
                    // When the folder is missing, the materials and the list box keep whatever
                    // they held before.
                    return;
                }
                DirectoryInfo di = new DirectoryInfo(src);
                FileInfo[] fsIfs = di.GetFiles();

                // The list is cleared only after the folder is known to exist.
                this.materials.Clear();

                foreach (FileInfo fileInfo in fsIfs)
                {
                    // This extension is the one ExportTableAs appends, so the tables written by
                    // ExportTables are the ones read back here.
                    if (fileInfo.Extension.Equals(StringPool.ReadString(23455)))
                    {
                        // Strips the extension, so a file named Steel1 plus that extension gives
                        // Steel1.
                        string name = fileInfo.Name.Substring(0, fileInfo.Name.Length - fileInfo.Extension.Length);
                        // The file named after TrailingLabel holds settings rather than a
                        // material, so it never becomes a list entry.
                        if (name.Equals(this.TrailingLabel))
                        {
                            DataTable dataTable = DataTable2Txt.Open(fileInfo.FullName);

                            List<string> propertyList = new List<string>();
                            foreach (DataRow dataRow in dataTable.Rows)
                            {
                                // Null cells are skipped, so the index below counts only non-null
                                // values.
                                if (dataRow[0] != DBNull.Value)
                                {
                                    propertyList.Add(dataRow[0].ToString());
                                }
                            }
                            // The unit-system name is read as the fifteenth non-null value from
                            // the end of the first column, so that file must hold at least fifteen
                            // such values or the index is negative and the catch below ends
                            // loading with an error.
                            string text5 = propertyList[propertyList.Count - 15];
                            if (this.unitSystems.ContainsKey(text5))
                            {
                                defaultUnitSystemInfoForDB = this.unitSystems[text5];
                            }
                        }
                        else
                        {
                            // Every other file with the table extension becomes a material named
                            // after the file.
                            DataTable dataTable = DataTable2Txt.Open(fileInfo.FullName);
                            string text6 = name;
                            MaterialUserDefined materialUserDefined = new MaterialUserDefined();
                            materialUserDefined.Name = text6;
                            materialUserDefined.Items = this.ReadChartItems(dataTable);
                            this.materials.Add(materialUserDefined);
                        }
                    }
                }
                // The converter is built after the file loop, so the settings file is applied
                // whether it comes before or after the material files in the listing.
                UnitConvert convertByUnitSystemInfo = new UnitConvert(UnitKey(defaultUnitSystemInfoForDB), UnitKey(this.UnitSystem));
                foreach (MaterialUserDefined material in this.materials)
                {
                    // This works on a clone, and the converted strain and stress values then
                    // replace the material's points.
                    List<ChartItem> chartItemList = material.Items.ConvertAll(c => new ChartItem(c.Strain, c.Stress));
                    int num2 = chartItemList.Count - 1;
                    for (int j = 0; j <= num2; j += 1)
                    {
                        chartItemList[j].Strain = Convert.ToDouble(chartItemList[j].Strain);
                        chartItemList[j].Stress = convertByUnitSystemInfo.Stress(Convert.ToDouble(chartItemList[j].Stress));
                    }
                    material.Items = chartItemList;
                }

                // The list box is rebuilt from this.materials, so the two match in content and
                // order.
                this.materialListBox.Items.Clear();
                foreach (MaterialUserDefined material in this.materials)
                {
                    this.materialListBox.Items.Add(material);
                }
                if (this.materialListBox.Items.Count > 0)
                {
                    this.materialListBox.SelectedIndex = 0;
                }
            }
            catch (Exception ex)
            {
                // A bad file drops the materials read before it too, so the list and the emptied
                // list box agree, and the error is shown.
                this.materials.Clear();
                MessageBox.Show(ex.Message, StringPool.ReadString(420), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // These flags are set even when loading failed or the folder was missing, because the
            // catch falls through to them.
            this.isModified = true;
            this.ContinueAdding = true;
        }

        /// <summary>
        /// Writes each table as a file named by the matching entry of listVersionNumber. That list
        /// must have at least as many entries as there are tables.
        /// </summary>
        private void ExportTables(List<DataTable> allSteelMstblDataTable, List<string> listVersionNumber)
        {
            string steelTableFolder = Path.Combine(BuddyFrm.CadFolderPath, StringPool.ReadString(1461), this.headerText);
            if (Directory.Exists(steelTableFolder))
            {
                HelperClass.ClearFolder(steelTableFolder, false);
            }
            DirectoryInfo di = Directory.CreateDirectory(steelTableFolder);

            // Starting at -1 and incrementing before use pairs the first table with
            // listVersionNumber[0].
            int i = -1;
            foreach (DataTable dataTable in allSteelMstblDataTable)
            {
                i += 1;
                this.ExportTableAs(dataTable, listVersionNumber[i]);
            }
            string src = Path.Combine(steelTableFolder, StringPool.ReadString(23446));
            // Any earlier archive is deleted first, so Compression starts with only the freshly
            // written tables in the folder.
            if (File.Exists(src))
            {
                File.Delete(src);
            }
            FileCompression.Compression(steelTableFolder, src);
            HelperClass.ClearFolder(steelTableFolder, false);
        }

        /// <summary>
        /// Saves the table straight to the path built from the user folder and headerText, after
        /// creating only the parent user folder.
        /// </summary>
        private void ExportTable(DataTable mstblDataTable)
        {
            string userFolder = Path.Combine(BuddyFrm.CadFolderPath, StringPool.ReadString(1461)); 
            if (!Directory.Exists(userFolder))
            {
                DirectoryInfo directoryInfo2 = Directory.CreateDirectory(userFolder);
            }
            string destFilePath = Path.Combine(BuddyFrm.CadFolderPath, StringPool.ReadString(1461), this.headerText);
            string src = destFilePath;
            DataTable2Txt.Save(mstblDataTable, src);
        }

        private void ExportTableAs(DataTable dataTable, string destFilePath)
        {
            string userFolder = Path.Combine(BuddyFrm.CadFolderPath, StringPool.ReadString(1461), this.headerText);
            if (!Directory.Exists(userFolder))
            {
                DirectoryInfo directoryInfo = Directory.CreateDirectory(userFolder);
            }
            // Joins the folder, a pooled string, the name and the extension Open filters on by
            // plain concatenation rather than Path.Combine.
            string filePath = string.Concat(userFolder, StringPool.ReadString(18325), destFilePath, StringPool.ReadString(23455));
            string src = filePath;
            DataTable2Txt.Save(dataTable, src);
        }

        private void OnPlotClick(object sender, EventArgs e)
        {
            this.PlotEditedTable();
        }

        private void PlotEditedTable()
        {
            try
            {
                MaterialUserDefined materialUserDefined = new MaterialUserDefined();
                materialUserDefined.Name = this.nameTextBox.Text.Trim();
                // The grid's data source is used only if it is a DataTable; otherwise xrTable is
                // null when it reaches ValidateTable.
                DataTable xrTable = this.dataGrid.DataSource as DataTable;
                // A table that fails validation leaves the chart and chart grid as they were, and
                // this method shows no message of its own.
                if (!this.ValidateTable(xrTable))
                {
                    return;
                }
                materialUserDefined.Items = this.ReadChartItems(xrTable);
                // The items are cloned before ConvertToPoints, so the material's own points are
                // not touched. The same point list then feeds both the chart grid and the curve,
                // so the two show the same data.
                List<KeyValuePair<double, double>> linearPointValue = this.ConvertToPoints(materialUserDefined.Items.ConvertAll(c => new ChartItem(c.Strain, c.Stress)));
                this.FillChartGrid(linearPointValue);
                this.PlotCurve(linearPointValue);
            }
            catch (Exception ex)
            {
                // Plot errors are shown with an information icon, while Open reports its load
                // errors with an error icon.
                DialogResult result = MessageBox.Show(ex.Message, StringPool.ReadString(420), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
    }
}
