/*
 * Reads three numeric inputs from text boxes, checks them with CheckFireResistanceTime, and
 * converts the first two from the form's unit system into Kip_Inch stress, rounded. It then either
 * builds a stress-strain point list through InputGeneration.UnconfinedConc or stores the values as
 * a new MaterialUnconfinedConcrete. Generated points feed both a DataTable bound to the grid and a
 * ZedGraph chart. Each of these converts stress back to the form's unit system and leaves the
 * strain keys unchanged. Saved materials live in materials2, are exposed through Materials and are
 * mirrored in the material list box. Parse and calculation errors are shown in an error message
 * box.
 */
using DalbeTec;
using DalbeTec.Material;
using MC;
using Singletons;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ZedGraph;

namespace EvvaVia
{
    /// <summary>
    /// 非约束混凝土材料表单
    /// </summary>
    public partial class FrmMaterialUnconfinedConcrete : FrmMaterialBase
    {
        #region 窗体事件

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }

        /// <summary>
        /// 清除数据
        /// </summary>
        public void ClearData()
        {
            // Materials returns materials2 itself, so this empties the form's stored materials. It
            // does not touch the list box entries.
            this.Materials.Clear();
        }

        private void OnGridCellClick(object sender, DataGridViewCellEventArgs e)
        {
        }

        /// <summary>
        /// 加载数据列表
        /// </summary>
        public List<MaterialUnconfinedConcrete> Materials
        {
            get
            {
                // Hands out the backing list rather than a copy, so callers that add to or clear
                // it change the form's state directly.
                return this.materials2;
            }
        }

        /// <summary>
        /// 绘制 应力-应变曲线
        /// </summary>
        private void OnCalculateClick(object sender, EventArgs e)
        {
            CalculateAndPlot();
        }

        private void CalculateAndPlot()
        {
            try
            {
                double eU = Convert.ToDouble(firstValueBox.Text);
                double eL = Convert.ToDouble(densityTextBox.Text);
                double ec = Convert.ToDouble(stepTextBox.Text);
                // On a failed check nothing is redrawn, and the grid and chart keep the previous
                // curve.
                if (!CheckFireResistanceTime(eU, eL, ec))
                {
                    return;
                }

                // Converts from the form's current unit system into the storage units (Kip_Inch,
                // the ksi the curve generator works in) so the curve is always computed in base
                // units. Only the first two inputs go through it; ec is passed on as entered.
                UnitConvert UnitConvert = new UnitConvert(UnitKey(this.unitSystem), UnitKey(UnitSystemWidthNexuiz.Kip_Inch));

                // NormalizeValue keeps six decimals below 0.02 and four otherwise. For example,
                // 4.123456 becomes 4.1235, while 0.0123456789 becomes 0.012346.
                double SigmaUp = NormalizeValue(UnitConvert.Stress(eU));
                double SigmaDown = NormalizeValue(UnitConvert.Stress(eL));

                // 生成应力-应变点集
                List<KeyValuePair<double, double>> lstStress = InputGeneration.UnconfinedConc(SigmaUp, SigmaDown, ec);
                // The grid is filled before the chart. If UnconfinedConc throws, neither is
                // updated and the catch below reports the message.
                PopulateGrid(lstStress);
                PlotCurve(lstStress);
            }
            catch (Exception ex)
            {
                // Title string 420 is the same error caption used by every message box in this
                // form.
                DialogResult r = MessageBox.Show(ex.Message, 
                    StringPool.ReadString(420), 
                    MessageBoxButtons.OK, 
                    MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 将 点集 --》 曲线图表示出来
        /// </summary>
        private void PlotCurve(List<KeyValuePair<double, double>> lstStress)
        {
            try
            {
                // 绘制图形
                ClearChartGraph(chartControl);
                PointPairList Points = new PointPairList();

                // 应变与实际单位间的转化
                UnitConvert UnitConvert = new UnitConvert(UnitKey(UnitSystemWidthNexuiz.Kip_Inch), UnitKey(this.unitSystem));

                // 将 Key Value对 --》加入到 Zed图形中
                foreach (KeyValuePair<double, double> KeyValue in lstStress)
                {
                    double Key = KeyValue.Key;
                    double Value = UnitConvert.Stress(KeyValue.Value);
                    Points.Add(Key, Value);
                }

                // 绘制二维图表，并添加点和坐标轴线信息
                string strX = StringPool.ReadString(48);
                string strY = StringPool.ReadString(61);
                // String pool entries 48 and 61 also head the grid's second and third columns, so
                // the axis labels and grid headings match.
                CreateGraph(chartControl, Points, Color.Red, "", strX, strY);
            }
            catch
            {
            }
        }

        #endregion 窗体事件

        #region 数据存储

        /// <summary>
        /// 将数据显示到dgv
        /// </summary>
        /// <param name="lstStress"></param>
        private void PopulateGrid(List<KeyValuePair<double, double>> lstStress)
        {
            DataTable dtValues = new DataTable();

            DataColumn dtValueColumn1 = dtValues.Columns.Add(StringPool.ReadString(431));
            DataColumn dtValueColumn2 = dtValues.Columns.Add(StringPool.ReadString(48));
            DataColumn dtValueColumn3 = dtValues.Columns.Add(StringPool.ReadString(61));

            // Row numbers start at 1 and appear as text in the first column.
            int Lablecount = 0;

            // 将应力化为实际单位
            UnitConvert UnitConvert = new UnitConvert(UnitKey(UnitSystemWidthNexuiz.Kip_Inch), UnitKey(this.unitSystem));
            foreach (KeyValuePair<double, double> KeyValue in lstStress)
            {
                Lablecount += 1; // 每次加1
                DataRow drValue = dtValues.NewRow();
                drValue[0] = Lablecount.ToString();
                // Values are rounded to 11 decimals only for display. The chart uses the unrounded
                // values.
                drValue[1] = Math.Round(KeyValue.Key, 11);
                drValue[2] = Math.Round(UnitConvert.Stress(KeyValue.Value), 11);
                dtValues.Rows.Add(drValue);
            }

            // Binding regenerates the grid's columns from the table, so the column settings below
            // must come after this line. Index 2 is the stress column.
            dataGrid.DataSource = dtValues;

            // 使Value列丰满
            dataGrid.Columns[2].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            foreach (DataGridViewColumn dataGridViewColumn in dataGrid.Columns)
            {
                // 设置每列为不能排序（强制不能点击）
                dataGridViewColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            }
        }

        #endregion 数据存储

        #region 逻辑函数

        /// <summary>
        /// 数值修约
        /// </summary>
        private double NormalizeValue(double value)
        {
            // Negative values also take this branch and keep six decimals. Math.Round uses its
            // default midpoint handling, rounding halves to even.
            if (value < 0.02)
            {
                return Convert.ToDouble(Math.Round(value, 6));
            }

            return Math.Round(value, 4);
        }

        #endregion 逻辑函数

        #region 界面函数

        /// <summary>
        /// 增加材料
        /// </summary>
        private void OnSaveClick(object sender, EventArgs e)
        {
            try
            {
                string materialName = nameTextBox.Text.Trim();
                // Trimming means a name of only spaces is rejected, and the same trimmed text is
                // what gets stored.
                if (string.IsNullOrEmpty(materialName))
                {
                    DialogResult result = MessageBox.Show(
                        StringPool.ReadString(436),
                        StringPool.ReadString(420),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                    return;
                }

                // Checks names already added in this form first. IsNameExist below then covers
                // names known to the main window. Both show message 491.
                foreach (MaterialUnconfinedConcrete Material in this.materials2)
                {
                    // The comparison is an exact, case-sensitive string match, so names differing
                    // only in case or inner spacing are accepted.
                    if (Material.Name == materialName)
                    {
                        DialogResult result = MessageBox.Show(
                          StringPool.ReadString(491),
                          StringPool.ReadString(420),
                          MessageBoxButtons.OK,
                          MessageBoxIcon.Error);
                        return;
                    }
                }

                if (BuddyFrm.GetMaterialNames().Contains(materialName))
                {
                    DialogResult result = MessageBox.Show(
                        StringPool.ReadString(491),
                        StringPool.ReadString(420),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                    return;
                }

                // 创建新材料
                MaterialUnconfinedConcrete newMaterial = new MaterialUnconfinedConcrete();

                // These are the same three boxes, read in the same order, as in CalculateAndPlot,
                // so a saved material matches the curve computed from identical inputs.
                double strainPeak = Convert.ToDouble(firstValueBox.Text);
                double stressPeak = Convert.ToDouble(densityTextBox.Text);
                double elasticModulus = Convert.ToDouble(stepTextBox.Text);

                //必须全输入正确才能创建新材料
                if (!CheckFireResistanceTime(strainPeak, stressPeak, elasticModulus))
                {
                    return;
                }

                // 得到当前的单位体系
                UnitConvert UnitConvert = new UnitConvert(UnitKey(this.unitSystem), UnitKey(UnitSystemWidthNexuiz.Kip_Inch));

                // The first box becomes Ccs and the second becomes Cts, both in Kip_Inch after
                // NormalizeValue rounding.
                double SigmaUp = NormalizeValue(UnitConvert.Stress(strainPeak));
                double SigmaDown = NormalizeValue(UnitConvert.Stress(stressPeak));

                // Stored values are in base units after rounding. Css is stored as
                // entered, without conversion.
                newMaterial.Ccs = SigmaUp;
                newMaterial.Cts = SigmaDown;
                newMaterial.Css = elasticModulus;
                newMaterial.Name = nameTextBox.Text.Trim();

                // 添加到材料列表中
                this.materials2.Add(newMaterial);

                // 列表中添加材料
                int nIndex = materialList.Items.Add(newMaterial);
                // The new item is at the end of the list, so selecting Count - 1 highlights the
                // material just saved.
                materialList.SelectedIndex = materialList.Items.Count - 1;
                // The list has changed, so OK hands the names to the main window.
                isDirty = true;
            }
            catch (Exception ex)
            {
                // Any failure, including a non-numeric box, aborts the save before anything is
                // added to materials2.
                DialogResult r = MessageBox.Show(ex.Message, 
                    StringPool.ReadString(420), 
                    MessageBoxButtons.OK, 
                    MessageBoxIcon.Error);
            }
        }

        private void ResetGridSelection()
        {
            // Briefly clearing the selection and restoring it makes the control report a selection
            // change for the same item, so handlers tied to that change run again. If nothing was
            // selected, the index stays -1.
            int index = materialList.SelectedIndex;
            materialList.SelectedIndex = -1;
            materialList.SelectedIndex = index;
        }

        #endregion 界面函数
    }
}
