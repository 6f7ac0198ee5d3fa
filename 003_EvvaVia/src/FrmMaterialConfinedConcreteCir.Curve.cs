/*
 * Shows and records the stress-strain behaviour of a circular confined concrete material in this
 * form. FillGrid and PlotCurve take strain-stress pairs held in kip-inch units. They convert only
 * the stress into the form's current unit system, then show the pairs as numbered table rows and
 * as a curve. OnConfirmClick goes the other way: it checks the name, reads the typed parameters,
 * converts them from the current units to kip-inch and adds a new material to the shared materials
 * list and list box, marking the form modified.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using DalbeTec;
using DalbeTec.Material;

using MC;
using ZedGraph;

namespace EvvaVia
{

    /// <summary>
    /// 创建-自定义-材料-约束混凝土-圆形截面
    /// </summary>
    public partial class FrmMaterialConfinedConcreteCir : FrmMaterialBase
    {
        /// <summary>
        /// 更新材料库表格
        /// </summary>
        ///<param name="strainStress">应力应变对</param>
        private void FillGrid(List<KeyValuePair<double, double>> strainStress)
        {
            //创建表格
            DataTable datatable = new DataTable();
            DataColumn dataColumnFactor = datatable.Columns.Add(Matcon.Factor);
            DataColumn dataColumnStrain = datatable.Columns.Add(Matcon.Strain);
            DataColumn dataColumnStress = datatable.Columns.Add(Matcon.Stress);

            //创建应力应变关系
            int i = Matcon.Zero;
            //单位转换
            UnitConvert unit = new UnitConvert(UnitKey(UnitSystemWidthNexuiz.Kip_Inch), UnitKey(unitSystem));
            foreach (KeyValuePair<double, double> keyValue in strainStress)
            {
                // Rows are numbered from one: i starts at zero and is incremented before each row
                // is written, so the first pair becomes row 1.
                i = i + Matcon.One;
                DataRow dataRow = datatable.NewRow();
                dataRow[Matcon.Factor] = i.ToString();
                // Strain is only rounded, not converted; stress is converted from kip-inch to the
                // display units first and then rounded to four decimals, so 3.14159 becomes
                // 3.1416.
                dataRow[Matcon.Strain] = Math.Round(keyValue.Key, 4);
                dataRow[Matcon.Stress] = Math.Round(unit.Stress(keyValue.Value), 4);
                datatable.Rows.Add(dataRow);
            }

            //绑定数据列
            DataGrid.DataSource = datatable;
            // The first column holds the row number, so it gets a fixed narrow width.
            DataGrid.Columns[Matcon.Zero].Width = Matcon.Sixty;
            foreach (DataGridViewColumn dataGridView in DataGrid.Columns)
            {
                // Sorting is turned off so the rows stay in the order of the strain-stress pairs.
                dataGridView.SortMode = DataGridViewColumnSortMode.NotSortable;
            }
        }

        /// <summary>
        /// 更新应力应变图表
        /// </summary>
        ///<param name="strainStress">应力应变对</param>
        private void PlotCurve(List<KeyValuePair<double, double>> strainStress)
        {
            try
            {
                // The previous curve is cleared first, so each call shows only the pairs it is
                // given.
                ClearChartGraph(GraphControl);
                PointPairList stressStrainPointPairList = new PointPairList();

                //单位转换
                UnitConvert unit = new UnitConvert(UnitKey(UnitSystemWidthNexuiz.Kip_Inch), UnitKey(unitSystem));
                foreach (KeyValuePair<double, double> keyValue in strainStress)
                {
                    double strain = keyValue.Key;
                    // Stress goes through the same kip-inch to display-unit conversion as in
                    // FillGrid, so the plot matches the table, but here it is not rounded.
                    double stress = unit.Stress(keyValue.Value);
                    stressStrainPointPairList.Add(strain, stress);
                }

                string strNameX = Matcon.Strain;
                string strNameY = Matcon.Stress;
                CreateGraph(GraphControl, stressStrainPointPairList, Color.Blue, "", strNameX, strNameY);
            }
            catch
            {
            }
        }

        private void OnConfirmClick(object sender, EventArgs e)
        {
            try
            {
                // The trimmed name must be non-empty and must not match any material added in this
                // form or any name from BuddyFrm; each failure shows a message and returns with
                // nothing added.
                string matName = NameBox.Text.Trim();
                if (string.IsNullOrEmpty(matName))
                {
                    DialogResult resultCircular = MessageBox.Show(Matcon.CircularEnterName, Matcon.ArchCAD, MessageBoxButtons.OK,
                        MessageBoxIcon.Information);
                    return;
                }

                foreach (var item in materials)
                {
                    if (item.Name == matName.ToString())
                    {
                        DialogResult resultCircular = MessageBox.Show(Matcon.CircularNameExist, Matcon.ArchCAD, MessageBoxButtons.OK,
                            MessageBoxIcon.Information);
                        return;
                    }
                }

                //材料名称合法性检查
                if (BuddyFrm.GetMaterialNames().Contains(matName))
                {
                    DialogResult resultCircular = MessageBox.Show(Matcon.CircularNameExist, Matcon.ArchCAD, MessageBoxButtons.OK,
                        MessageBoxIcon.Information);
                    return;
                }

                double paramG = Convert.ToDouble(ParamGBox.Text);
                double paramH = Convert.ToDouble(ParamHBox.Text);
                double paramI = Convert.ToDouble(ParamIBox.Text);
                double paramJ = Convert.ToDouble(ParamJBox.Text);
                double paramK = Convert.ToDouble(ParamKBox.Text);
                double paramL = Convert.ToDouble(ParamLBox.Text);
                double paramM = Convert.ToDouble(ParamMBox.Text);
                string materialType = MaterialTypeBox.Text.ToString();
                bool isCircularStirrup = typeComboBox.SelectedIndex == Matcon.Zero;
                // Only the fields for the selected stirrup layout are read: index zero reads P,
                // any other index reads Q and R, and the unread ones stay 0.0.
                double paramP = 0.0;
                double paramQ = 0.0;
                double paramR = 0.0;
                if (typeComboBox.SelectedIndex == Matcon.Zero)
                {
                    paramP = Convert.ToDouble(ParamPBox.Text);
                }
                else
                {
                    paramQ = Convert.ToDouble(ParamQBox.Text);
                    paramR = Convert.ToDouble(ParamRBox.Text);
                }

                //判断参数合理性
                if (!ValidateInputs(paramG, paramH, paramL, paramI, paramK, paramM, paramJ,
                    paramP, paramR, paramQ, typeComboBox.SelectedIndex))
                {
                    return;
                }

                //单位转换
                UnitConvert unitRevert = new UnitConvert(UnitKey(unitSystem), UnitKey(UnitSystemWidthNexuiz.Kip_Inch));
                // Values go from the current units to kip-inch before the material is built; L and
                // P are passed on as typed.
                double convertedG = unitRevert.Stress(paramG);
                double convertedH = unitRevert.Stress(paramH);
                double convertedI = unitRevert.Area(paramI);
                double convertedJ = unitRevert.Length(paramJ);
                double convertedK = unitRevert.Stress(paramK);
                double convertedM = unitRevert.Length(paramM);
                double convertedQ = unitRevert.Length(paramQ);
                double convertedR = unitRevert.Area(paramR);

                MaterialConfinedConcreteCir material =
                    new MaterialConfinedConcreteCir(matName, convertedG, convertedH,
                    convertedI, convertedJ, convertedK, paramL, convertedM,
                    materialType, isCircularStirrup, paramP, convertedQ, convertedR);

                //保存材料数据
                materials.Add(material);
                // The material is appended to both the list and the list box, keeping them in the
                // same order, and the new last item is selected.
                int num = materialListBox.Items.Add(material);
                materialListBox.SelectedIndex = materialListBox.Items.Count - Matcon.One;
                IsModified = true;
            }
            catch (Exception ex)
            {
                DialogResult resultCircular = MessageBox.Show(ex.Message, Matcon.ArchCAD, MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
            }
        }

        private void RestoreSelection()
        {
            // Setting the same SelectedIndex again raises no change event, so it is set to -1 and
            // then back to make the selection handlers run again for the current item; with no
            // selection, both assignments are -1.
            int indexMatUser = materialListBox.SelectedIndex;
            materialListBox.SelectedIndex = -1;
            materialListBox.SelectedIndex = indexMatUser;
        }
    }
}
