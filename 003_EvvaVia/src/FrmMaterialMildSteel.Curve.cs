/*
 * Turns five typed mild-steel values into a strain–stress curve and can save them as a named
 * material. PlotCurve and OnAddMaterialClick both parse the same five text boxes and run them
 * through ValidateDimensions. They convert the two stress inputs from the form's unit system into
 * Kip_Inch and round them with RoundValue. PlotCurve passes the results to
 * InputGeneration.MildSteel and hands the returned pairs to FillResultTable and AddCurvePoints,
 * which convert stresses back into the form's units for display. OnAddMaterialClick instead stores
 * the Kip_Inch values on a new MaterialMildSteel in the shared materials list.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Windows.Forms;
using ZedGraph;
using Color = System.Drawing.Color;
using MC;
using DalbeTec;
using DalbeTec.Material;
using Singletons;

namespace EvvaVia
{
	/// <summary>
	/// 低碳钢设置界面
	/// </summary>
	public partial class FrmMaterialMildSteel : FrmMaterialBase
	{
		private const string lGong提示 = "提示";

		#region 事件处理
		/// <summary>
		/// 绘制点应力-点应变曲线
		/// </summary>
		private void PlotCurve()
		{
			try
			{
				double eH1 = Convert.ToDouble(firstPropertyBox.Text);
				double eH2 = Convert.ToDouble(heightTextBox.Text);

				double eP = Convert.ToDouble(densityBox.Text);
				double eH3 = Convert.ToDouble(fourthPropertyBox.Text);
				double ePS = Convert.ToDouble(elasticModulusTextBox.Text);

				// The values go here in a different order than to InputGeneration.MildSteel, so
				// keep each position tied to the same text box when editing either call.
				if (!ValidateDimensions(eH2, eP, ePS, eH1, eH3))
				{
					return;
				}
				
				// Only the two stresses are converted, so curve generation always sees Kip_Inch
				// stresses; the other three values pass through as typed.
				UnitConvert unitConvert = new UnitConvert(UnitKey(unitSystem), UnitKey(UnitSystemWidthNexuiz.Kip_Inch));
				
				double eH22 = RoundValue(unitConvert.Stress(eH2));
				double eH12 = RoundValue(unitConvert.Stress(eH1));

				// Each returned pair is shown with its key as strain and its value as a Kip_Inch
				// stress.
				List<KeyValuePair<double, double>> lines = InputGeneration.MildSteel(eH12, eH22, eP, eH3, ePS);

				FillResultTable(lines);
				
				AddCurvePoints(lines);
			}
			catch (Exception ex)
			{
				// A parse failure, such as an empty or non-numeric box, lands here and leaves the
				// table and chart as they were.
				MessageBox.Show(ex.Message, lGong提示, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		/// <summary>
		/// 统一处理数值
		/// </summary>
		private double RoundValue(double stress)
		{
			// Values below one million keep two decimals, larger ones five. For example, 250.456
			// becomes 250.46, while 1234567.123456 becomes 1234567.12346.
			if (stress < 1000000.0)
			{
				return Math.Round(stress, 2);
			}
			else
			{
				return Math.Round(stress, 5);
			}
		}

		/// <summary>
		/// 保存当前钢材信息
		/// </summary>
		private void OnAddMaterialClick(object sender, EventArgs e)
		{
			try
			{
				string name = materialNameBox.Text.Trim();
				if(string.IsNullOrEmpty(name))
				{
					MessageBox.Show(l.msgGong设置不为空, lGong提示, MessageBoxButtons.OK, MessageBoxIcon.Information);
					return;
				}

				// The name must be unique among this form's materials and among names from
				// BuddyFrm. The comparison is exact and case-sensitive on the trimmed text.
				foreach (MaterialMildSteel item in materials)
				{
					if (item.Name == name)
					{
						MessageBox.Show(l.msg材料强度名称已存在 , lGong提示, MessageBoxButtons.OK, MessageBoxIcon.Information);
						return;
					}
				}

				if (BuddyFrm.GetMaterialNames().Contains(name))
				{
					MessageBox.Show(l.msg材料强度名称已存在, lGong提示, MessageBoxButtons.OK, MessageBoxIcon.Information);
					return;
				}

				MaterialMildSteel material = new MaterialMildSteel();
				double eH1 = Convert.ToDouble(firstPropertyBox.Text);
				double eH2 = Convert.ToDouble(heightTextBox.Text);

				double eP = Convert.ToDouble(densityBox.Text);
				double eH3 = Convert.ToDouble(fourthPropertyBox.Text);
				double ePS = Convert.ToDouble(elasticModulusTextBox.Text);

                if (!ValidateDimensions(eH2, eP, ePS, eH1, eH3))
                {
                    return;
                }

				UnitConvert unitConvert = new UnitConvert(UnitKey(unitSystem), UnitKey(UnitSystemWidthNexuiz.Kip_Inch));

				double eH22 = RoundValue(unitConvert.Stress(eH2));
				double eH12 = RoundValue(unitConvert.Stress(eH1));
							
				// Stresses are stored in Kip_Inch, the same units PlotCurve feeds to the curve
				// generator, so stored data does not depend on the display unit system.
				material.UltimateTensileStress = eH12;
				material.YieldStress = eH22;

				material.YieldStrain = eP;
				material.StrainHardeningStrain = eH3;
				material.UltimateTensileStrain = ePS;


				material.Name = materialNameBox.Text.Trim();
				material.BarSize = gradeComboBox.Text;
				material.Steel = shapeComboBox.Text;

				materials.Add(material);
				
				materialListBox.Items.Add(material);
				// Selecting the newly appended last item makes it the current material in the
				// list.
				materialListBox.SelectedIndex = materialListBox.Items.Count - 1;
				isLoaded = true;
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, lGong提示, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}
		#endregion

		#region 应用函数
		/// <summary>
		/// 填充结果表格
		/// </summary>
		private void FillResultTable(List<KeyValuePair<double, double>> lines)
		{
			DataTable dt = new DataTable();

			DataColumn column = dt.Columns.Add(l.strNumber);
			DataColumn column1 = dt.Columns.Add(l.strPointStn);
			DataColumn column2 = dt.Columns.Add(l.strPointStr);


			int number = 0;
			// This is the reverse of the input conversion: stresses arrive in Kip_Inch and are
			// shown in the form's unit system. Strains are only rounded, to six places.
			UnitConvert unitConvert = new UnitConvert(UnitKey(UnitSystemWidthNexuiz.Kip_Inch), UnitKey(unitSystem));

			foreach (KeyValuePair<double, double> item in lines)
			{
				number += 1;

				DataRow row = dt.NewRow();
				row[column.ColumnName] = number.ToString();
				row[column1.ColumnName] = Math.Round(item.Key, 6).ToString();
				row[column2.ColumnName] = Math.Round(unitConvert.Stress(item.Value), 2).ToString();

				dt.Rows.Add(row);
			}

			dataGrid.DataSource = dt;

			// Sorting is disabled so rows keep the curve's point order and numbering.
			foreach (DataGridViewColumn items in dataGrid.Columns)
			{
				items.SortMode = DataGridViewColumnSortMode.NotSortable;
			}
		}

		/// <summary>
		/// 绘制 Zed图
		/// </summary>
		private void AddCurvePoints(List<KeyValuePair<double, double>> lines)
		{
			try
			{
				ClearChartGraph(graphControl);
				PointPairList point = new PointPairList();

				UnitConvert unitConvert = new UnitConvert(UnitKey(UnitSystemWidthNexuiz.Kip_Inch), UnitKey(unitSystem));

				foreach (KeyValuePair<double, double> items in lines)
				{
					double x = items.Key;
					double y = unitConvert.Stress(items.Value);
					point.Add(x, y);
				}

				string xAxisLabel = l.strPointStn;
				string yAxisLabel = l.strPointStr;
				CreateGraph(graphControl, point, Color.Blue, "", xAxisLabel, yAxisLabel);
			}
			catch
			{
			}

		}
		
		/// <summary>
		/// 切换材料时更新属性
		/// </summary>
		private void OnMaterialChanged(object sender, EventArgs e)
		{
			FillMaterialProperties();
		}

		/// <summary>
		/// 输入变化时重新绘制曲线
		/// </summary>
		private void OnInputChanged(object sender, EventArgs e)
		{
			PlotCurve();
		}

		/// <summary>
		/// 刷新列表选择
		/// </summary>
		private void RefreshMaterialList2()
		{
			int index = materialListBox.SelectedIndex;
			// Setting the same index again would raise no change event, so clearing it first
			// forces the selection handlers to rerun; an index of -1 leaves nothing selected.
			materialListBox.SelectedIndex = -1;
			materialListBox.SelectedIndex = index;
		}
		
		/// <summary>
		/// 根据钢材类型，确定是否可用
		/// </summary>
		private void OnGradeChanged(object sender, EventArgs e)
		{
			FillMaterialProperties();

			// Whether shapeComboBox can be used depends on the grade text and on one of two flags
			// read from embedded data.
			if (gradeComboBox.Text == StringPool.ReadString(321))
			{
				shapeComboBox.Enabled = EmbeddedDataReader.ReadInt(316) != 0;
				return;
			}

			shapeComboBox.Enabled = EmbeddedDataReader.ReadInt(320) != 0;
		}
		#endregion
	}
}
