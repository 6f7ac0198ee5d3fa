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
            // Columns are added in a fixed order and each row below is filled by position, so the
            // column order and the indexes read for each row must stay in step.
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
            // Every material in the list is written, not just the selected one; an empty list
            // saves a table with headers and no rows.
            foreach (MaterialConfinedConcreteRect material in materials)
            {
                DataRow row = table.NewRow();
                row[EmbeddedDataReader.ReadInt(8188)] = material.Name;
                row[EmbeddedDataReader.ReadInt(8192)] = material.Width;
                row[EmbeddedDataReader.ReadInt(8196)] = material.Area;
                row[EmbeddedDataReader.ReadInt(8200)] = material.BarSpacing.ToString();
                row[EmbeddedDataReader.ReadInt(8204)] = material.Cover.ToString();
                row[EmbeddedDataReader.ReadInt(8208)] = material.Spacing.ToString();
                row[EmbeddedDataReader.ReadInt(8212)] = material.BarDiameter.ToString();
                row[EmbeddedDataReader.ReadInt(8216)] = material.IsAuto.ToString();
                row[EmbeddedDataReader.ReadInt(8220)] = material.Density.ToString();
                row[EmbeddedDataReader.ReadInt(8224)] = material.FirstValue.ToString();
                row[EmbeddedDataReader.ReadInt(8228)] = material.ElasticModulus.ToString();
                row[EmbeddedDataReader.ReadInt(8232)] = material.Depth.ToString();
                row[EmbeddedDataReader.ReadInt(8236)] = material.CornerRadius.ToString();
                // The stirrup values are joined into one cell, each followed by a separator.
                string strs = "";
                foreach (double s in material.箍筋直径与编号表)
                {
                    strs += s.ToString() + StringPool.ReadString(10981);
                }
                char[] separators = new char[EmbeddedDataReader.ReadInt(8240)];
                separators[EmbeddedDataReader.ReadInt(8244)] = (char)EmbeddedDataReader.ReadInt(8248);
                // The trailing separator is removed so the cell ends with the last value; an empty
                // stirrup list leaves an empty string.
                string trimmed = strs.TrimEnd(separators);
                row[EmbeddedDataReader.ReadInt(8252)] = trimmed;
                table.Rows.Add(row);
            }
            // The table is handed over only after all rows are built, so a failure partway through
            // saves nothing.
            SaveDataTable(table);
        }

        public string TableName
        {
            get { return tableName; }
            set { tableName = value; }
        }

        /// <summary>
        /// Clears both the list box and the backing list together so they stay in step, then
        /// unbinds the rebar grid and resets the chart.
        /// </summary>
        private void ResetControls()
        {
            materialNameBox.Text = "";
            comboBoxChartType.SelectedIndex = EmbeddedDataReader.ReadInt(8256);
            shapeComboBox.SelectedIndex = EmbeddedDataReader.ReadInt(8260);
            materialListBox.Items.Clear();
            materials.Clear();
            gridRebarTable.DataSource = null;
            ResetChart(chartControl);
        }

        #region 设置事件

        private void OnMaterialSelected2(object sender, EventArgs e)
        {
            // With no selection there is nothing to show, and the form is left untouched.
            if (materialListBox.SelectedItem == null) return;
            MaterialConfinedConcreteRect material_confined_concrete = materialListBox.SelectedItem as MaterialConfinedConcreteRect;

            // Stored values are converted from a fixed unit system into the form's current unit
            // system before they are shown.
            Calculation.UnitConvert unit_convert = new Calculation.UnitConvert(((UnitSystemWidthNexuiz)EmbeddedDataReader.ReadInt(8164)).ToString().ToLower(), unitSystem.ToString().ToLower());
            double width = unit_convert.convert(material_confined_concrete.Width);
            double area = unit_convert.convert(material_confined_concrete.Area);
            double barSpacing = unit_convert.convert(material_confined_concrete.BarSpacing);
            double depth = unit_convert.convertLength(material_confined_concrete.Depth);
            double firstValue = unit_convert.convertArea(material_confined_concrete.FirstValue);
            double elasticModulus = unit_convert.convertArea(material_confined_concrete.ElasticModulus);
            double cornerRadius = unit_convert.convertArea(material_confined_concrete.CornerRadius);

            // The stirrup list is converted into a new list, so the stored material keeps its
            // original units.
            List<double> 箍筋参数表 = new List<double>();
            foreach (double d in material_confined_concrete.箍筋直径与编号表)
            {
                箍筋参数表.Add(unit_convert.convertArea(d));
            }
            // When Flag is false the property boxes are not refilled for this selection; only Flag
            // is reset, so a later selection fills them.
            if (Flag)
            {
                textBoxWidth.Text = Convert.ToString(width);
                areaBox.Text = Convert.ToString(area);
                barSpacingTextBox.Text = Convert.ToString(barSpacing);
                // IsAuto decides which boxes are filled: auto materials show only density, others
                // show the section values and leave density blank.
                if (material_confined_concrete.IsAuto)
                {
                    depthBox.Text = "";
                    firstValueBox.Text = "";
                    elasticModulusBox.Text = "";
                    cornerRadiusTextBox.Text = "";
                    densityBox.Text = Convert.ToString(material_confined_concrete.Density);
                }
                else
                {
                    depthBox.Text = Convert.ToString(depth);
                    firstValueBox.Text = Convert.ToString(firstValue);
                    elasticModulusBox.Text = Convert.ToString(elasticModulus);
                    cornerRadiusTextBox.Text = Convert.ToString(cornerRadius);
                    densityBox.Text = "";
                }
                textBoxCover.Text = Convert.ToString(material_confined_concrete.Cover);
                textBoxSpacing.Text = Convert.ToString(material_confined_concrete.Spacing);
                barDiameterTextBox.Text = Convert.ToString(material_confined_concrete.BarDiameter);
                // The shape choice follows IsAuto, so it stays consistent with the boxes just
                // filled.
                if (material_confined_concrete.IsAuto)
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

            // The name and the stirrup grid are refreshed on every selection, whatever Flag is.
            materialNameBox.Text = material_confined_concrete.Name;

            // The grid must already be bound to a DataTable; its rows are replaced, not appended.
            DataTable table = gridDataPoints.DataSource as DataTable;
            table.Rows.Clear();
            foreach (double d in 箍筋参数表)
            {
                object[] values = new object[EmbeddedDataReader.ReadInt(8180)];
                values[EmbeddedDataReader.ReadInt(8184)] = Convert.ToString(d);
                table.Rows.Add(values);
            }

            // Runs last so the section is calculated from the fields and grid filled above.
            CalculateSection();
        }

        #endregion
    }
}
