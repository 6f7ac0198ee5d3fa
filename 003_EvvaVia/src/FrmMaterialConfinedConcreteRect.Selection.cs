/*
 * Moves rectangular confined-concrete materials between the shared materials list and the form.
 * Save writes one DataTable row per material, with its list of Wi values joined into one text
 * cell, and passes the table to SaveDataTable. ResetControls clears the list box, the materials
 * list, the grid and the chart together. OnMaterialSelected2 converts the selected material's
 * values from a fixed unit system into the current unitSystem. It fills the input boxes only when
 * Flag is set, then loads the converted Wi values into the data-points grid and calls
 * CalculateSection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DalbeTec;
using DalbeTec.Material;
using Singletons;

namespace EvvaVia
{
    public partial class FrmMaterialConfinedConcreteRect : FrmMaterialBase
    {
        /// <summary>
        /// 保存数据
        /// </summary>
        public void Save()
        {
            // The columns are added without a type, so every cell holds text; row values are
            // placed by position, and the positions come from embedded integers.
            DataTable table = new DataTable();
            table.Columns.Add(StringPool.ReadString(1349));
            table.Columns.Add(StringPool.ReadString(10888));
            table.Columns.Add(StringPool.ReadString(10893));
            table.Columns.Add(StringPool.ReadString(10898));
            table.Columns.Add(StringPool.ReadString(10905));
            table.Columns.Add(StringPool.ReadString(10912));
            table.Columns.Add(StringPool.ReadString(10925));
            table.Columns.Add(StringPool.ReadString(8513));
            table.Columns.Add(StringPool.ReadString(10938));
            table.Columns.Add(StringPool.ReadString(10953));
            table.Columns.Add(StringPool.ReadString(10958));
            table.Columns.Add(StringPool.ReadString(10963));
            table.Columns.Add(StringPool.ReadString(10968));
            table.Columns.Add(StringPool.ReadString(9415));
            // Rows follow the order of the materials list; an empty list still saves a table with
            // only its headers.
            foreach (MaterialConfinedConcreteRect material in materials)
            {
                DataRow row = table.NewRow();
                row[EmbeddedDataReader.ReadInt(8188)] = material.Name;
                row[EmbeddedDataReader.ReadInt(8192)] = material.Fc;
                row[EmbeddedDataReader.ReadInt(8196)] = material.Ft;
                // From here on each value is formatted with ToString, which uses the current
                // culture's number format.
                row[EmbeddedDataReader.ReadInt(8200)] = material.Fyh.ToString();
                row[EmbeddedDataReader.ReadInt(8204)] = material.Esu.ToString();
                row[EmbeddedDataReader.ReadInt(8208)] = material.Xratio.ToString();
                row[EmbeddedDataReader.ReadInt(8212)] = material.Yratio.ToString();
                row[EmbeddedDataReader.ReadInt(8216)] = material.Simple.ToString();
                row[EmbeddedDataReader.ReadInt(8220)] = material.InputKe.ToString();
                row[EmbeddedDataReader.ReadInt(8224)] = material.Bc.ToString();
                row[EmbeddedDataReader.ReadInt(8228)] = material.Dc.ToString();
                row[EmbeddedDataReader.ReadInt(8232)] = material.As.ToString();
                row[EmbeddedDataReader.ReadInt(8236)] = material.Sclear.ToString();
                // Each Wi value is followed by a separator string, so the result always ends with
                // one; for example, two values give value, separator, value, separator.
                string strs = "";
                foreach (double s in material.Wi)
                {
                    strs += s.ToString() + StringPool.ReadString(10981);
                }
                // TrimEnd removes trailing characters found in this array; its size and contents
                // come from embedded values, and any slot left unset holds '\0'.
                char[] separators = new char[EmbeddedDataReader.ReadInt(8240)];
                separators[EmbeddedDataReader.ReadInt(8244)] = (char)EmbeddedDataReader.ReadInt(8248);
                // An empty Wi list leaves strs empty, so the cell is written as an empty string.
                string trimmed = strs.TrimEnd(separators);
                row[EmbeddedDataReader.ReadInt(8252)] = trimmed;
                table.Rows.Add(row);
            }
            SaveDataTable(table);
        }

        public string TableName
        {
            get { return tableName; }
            set { tableName = value; }
        }

        /// <summary>
        /// The list box and the materials list are cleared together so that Save afterwards writes
        /// no stale rows.
        /// </summary>
        private void ResetControls()
        {
            materialNameBox.Text = "";
            comboBoxChartType.SelectedIndex = EmbeddedDataReader.ReadInt(8256);
            shapeComboBox.SelectedIndex = EmbeddedDataReader.ReadInt(8260);
            materialListBox.Items.Clear();
            materials.Clear();
            gridRebarTable.DataSource = null;
            ClearChartGraph(chartControl);
        }

        #region 设置事件

        private void OnMaterialSelected2(object sender, EventArgs e)
        {
            // Returns early when nothing is selected, as happens after ResetControls empties the
            // list.
            if (materialListBox.SelectedItem == null) return;
            MaterialConfinedConcreteRect material_confined_concrete = materialListBox.SelectedItem as MaterialConfinedConcreteRect;

            // The converter treats the stored values as being in the unit system given by the
            // embedded value, and outputs them in the form's current unitSystem.
            MC.UnitConvert unit_convert = new MC.UnitConvert(UnitKey((UnitSystemWidthNexuiz)EmbeddedDataReader.ReadInt(8164)), UnitKey(unitSystem));
            double width = unit_convert.Stress(material_confined_concrete.Fc);
            double area = unit_convert.Stress(material_confined_concrete.Ft);
            double barSpacing = unit_convert.Stress(material_confined_concrete.Fyh);
            double depth = unit_convert.Area(material_confined_concrete.As);
            double firstValue = unit_convert.Length(material_confined_concrete.Bc);
            double elasticModulus = unit_convert.Length(material_confined_concrete.Dc);
            double cornerRadius = unit_convert.Length(material_confined_concrete.Sclear);

            // The Wi values are converted as lengths before the grid is refilled, so the grid
            // shows the current units.
            List<double> 箍筋参数表 = new List<double>();
            foreach (double d in material_confined_concrete.Wi)
            {
                箍筋参数表.Add(unit_convert.Length(d));
            }
            // When Flag is false the input boxes are left unchanged and only Flag is reset from an
            // embedded value. The name box and the grid are updated in both cases.
            if (Flag)
            {
                textBoxWidth.Text = Convert.ToString(width);
                areaBox.Text = Convert.ToString(area);
                barSpacingTextBox.Text = Convert.ToString(barSpacing);
                // Simple decides which boxes are filled: auto materials show only density, others
                // show the section values and leave density blank.
                if (material_confined_concrete.Simple)
                {
                    depthBox.Text = "";
                    firstValueBox.Text = "";
                    elasticModulusBox.Text = "";
                    cornerRadiusTextBox.Text = "";
                    densityBox.Text = Convert.ToString(material_confined_concrete.InputKe);
                }
                else
                {
                    depthBox.Text = Convert.ToString(depth);
                    firstValueBox.Text = Convert.ToString(firstValue);
                    elasticModulusBox.Text = Convert.ToString(elasticModulus);
                    cornerRadiusTextBox.Text = Convert.ToString(cornerRadius);
                    densityBox.Text = "";
                }
                // These three values are shown as stored, with no unit conversion.
                textBoxCover.Text = Convert.ToString(material_confined_concrete.Esu);
                textBoxSpacing.Text = Convert.ToString(material_confined_concrete.Xratio);
                barDiameterTextBox.Text = Convert.ToString(material_confined_concrete.Yratio);
                // The shape choice follows Simple, so it stays consistent with the boxes just
                // filled.
                if (material_confined_concrete.Simple)
                {
                    shapeComboBox.SelectedIndex = EmbeddedDataReader.ReadInt(8168);
                }
                else
                {
                    shapeComboBox.SelectedIndex = EmbeddedDataReader.ReadInt(8172);
                }
            }
            else
            {
                Flag = EmbeddedDataReader.ReadInt(8176) != 0;
            }

            materialNameBox.Text = material_confined_concrete.Name;

            // The grid must already be bound to a DataTable. Clearing its rows makes it show only
            // the selected material's values.
            DataTable table = gridDataPoints.DataSource as DataTable;
            table.Rows.Clear();
            foreach (double d in 箍筋参数表)
            {
                // Each row array gets its length from an embedded value, and only one slot is set;
                // the others stay null.
                object[] values = new object[EmbeddedDataReader.ReadInt(8180)];
                values[EmbeddedDataReader.ReadInt(8184)] = Convert.ToString(d);
                table.Rows.Add(values);
            }

            // Runs last, so the calculation sees the newly filled boxes and grid.
            CalculateSection();
        }

        #endregion
    }
}
