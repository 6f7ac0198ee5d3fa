/*
 * Manages a list of bilinear steel materials: it loads them from a text table into the `materials`
 * list and the list box, and shows the selected one as curve points in a grid and a chart. Stress
 * values are stored in Kip_Inch and converted into the form's `unitSystem` for display, copying
 * and bounds checking. `Save` writes the list back as a `DataTable`. `Open` first calls
 * `ResetEditor` and then rebuilds `materials` and the list box from the file, so both stay in
 * step. Column positions and several return values come from `AppSettings.ReadInt`.
 */
using Singletons;
using DalbeTec;
using DalbeTec.Material;
using MC;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;

namespace EvvaVia
{
	public partial class FrmMaterialBilinearSteel : FrmMaterialBase
	{
		/// <summary>
		/// Reads and writes the `heading` field directly, with no other side effect.
		/// </summary>
		public string TableName {
			get { return heading; }
			set { heading = value; }
		}

		private void HandleLoad(object sender, System.EventArgs e) {
			if (materialListBox.SelectedItem == null)
				return;
			MaterialBilinearSteel mat = materialListBox.SelectedItem as MaterialBilinearSteel;
			// The curve is built from the stored Kip_Inch values, before any unit conversion, and
			// the same point list feeds both the result table and the chart.
			List<KeyValuePair<double, double>> pntlist = InputGeneration.BiLinear(mat.Modulus, mat.YieldStress, mat.UltimateStress, mat.UltimateStrain);//获取应力图象显示用的数据点集
			FillResultTable(pntlist);
			PlotCurve(pntlist);
			MC.UnitConvert unit_convert = new MC.UnitConvert(
				UnitKey(UnitSystemWidthNexuiz.Kip_Inch),
				UnitKey(unitSystem));	// 获取单位转换器
			nameTextBox.Text = mat.Name;
			// While `Flag` is set, the three stress boxes get values converted from Kip_Inch into
			// `unitSystem`. `UltimateStrain` is copied as it stands because strain has no unit.
			// The early return skips re-reading `Flag`.
			if (Flag) {
				elasticModulusBox.Text = Convert.ToString(unit_convert.Stress(mat.Modulus));
				ultimateStrengthTextBox.Text = Convert.ToString(unit_convert.Stress(mat.YieldStress));
				hardeningBox.Text = Convert.ToString(unit_convert.Stress(mat.UltimateStress));
				hardeningTextBox.Text = Convert.ToString(mat.UltimateStrain);
				return;
			}
			// On this path the text boxes keep their old contents, and only `Flag` is updated for
			// the next call.
			Flag = AppSettings.ReadInt(16928) != 0;
		}

		/// <summary>
		/// 获得双线性钢应力状态点
		/// </summary>
		/// <param name="Mat"></param>
		/// <returns></returns>
		private MaterialBilinearSteel BuildMaterial(MaterialBilinearSteel Mat) {
			MC.UnitConvert unit_convert = new MC.UnitConvert(
				UnitKey(UnitSystemWidthNexuiz.Kip_Inch),
				UnitKey(unitSystem));	// 获取单位转换器
			// Each stress is converted and then passed through `ConvertUnitValue`, while the name
			// and strain are copied unchanged. A new object is returned and `Mat` itself is not
			// modified.
			double realf = ConvertUnitValue(unit_convert.Stress(Mat.Modulus));
			double reals = ConvertUnitValue(unit_convert.Stress(Mat.YieldStress));
			double realm = ConvertUnitValue(unit_convert.Stress(Mat.UltimateStress));
			MaterialBilinearSteel mat = new MaterialBilinearSteel(Mat.Name, realf, reals, realm, Mat.UltimateStrain);
			return mat;
		}

		/// <summary>
		/// 检查双线性钢的应力数据及数据范围是否合法
		/// </summary>
		/// <param name="modulus"></param>
		/// <param name="fy"></param>
		/// <param name="strainHard"></param>
		/// <param name="maxStrain"></param>
		/// <returns></returns>
		private bool ValidateCurvePoints(double modulus, double fy, double strainHard, double maxStrain) {
			// Outside the four metric systems no bounds are checked, and the result comes straight
			// from a setting.
			if (!IsMaterialUnitMetric(this)) {
				return AppSettings.ReadInt(16936) != 0;
			}
			MC.UnitConvert unit_convert = new MC.UnitConvert(
				UnitKey(UnitSystemWidthNexuiz.Kip_Inch),
				UnitKey(unitSystem));	// 获取单位转换器
			// Bounds are converted from the storage unit (Kip_Inch) into the current unit system so they compare with
			// values entered in that system; the two strain bounds are unitless and are used as
			// they stand.
			double tempModulus_Min = unit_convert.Stress(poissonRatio);
			double tempModulus_Max = unit_convert.Stress(yieldStress);
			double tempFy_Min = unit_convert.Stress(density);
			double tempFy_Max = unit_convert.Stress(elasticModulus);
			double tempStrainHard_Min = unit_convert.Stress(thermalCoefficient);
			double tempStrainHard_Max = unit_convert.Stress(hardeningModulus);
			double tempStrain_Min = ultimateStress;
			double tempStrain_Max = ultimateStrain;

			// The checks run in order and stop at the first failure, so only one message is shown.
			// For modulus, fy and maxStrain the lower bound is exclusive and the upper bound
			// inclusive: with bounds 0 and 100, a value of 0 fails and 100 passes.
			if ((modulus <= tempModulus_Min) || (modulus > tempModulus_Max)) {
				MessageBox.Show(
					string.Format(ResourceText.ReadString(21747), Convert.ToString(tempModulus_Min), Convert.ToString(tempModulus_Max)),
					ResourceText.ReadString(420), MessageBoxButtons.YesNo, MessageBoxIcon.Hand);
				return AppSettings.ReadInt(16952) != 0;
			}
			if ((fy <= tempFy_Min) || (fy > tempFy_Max)) {
				MessageBox.Show(
					string.Format(ResourceText.ReadString(613), Convert.ToString(tempFy_Min), Convert.ToString(tempFy_Max)),
					ResourceText.ReadString(420), MessageBoxButtons.YesNo, MessageBoxIcon.Hand);
				return AppSettings.ReadInt(16964) != 0;
			}
			// Unlike the other ranges, both strain-hardening bounds are inclusive.
			if (strainHard < tempStrainHard_Min || strainHard > tempStrainHard_Max) {
				MessageBox.Show(
					string.Format(ResourceText.ReadString(21848), Convert.ToString(tempStrainHard_Min), Convert.ToString(tempStrainHard_Max)),
					ResourceText.ReadString(420), MessageBoxButtons.YesNo, MessageBoxIcon.Hand);
				return AppSettings.ReadInt(16976) != 0;
			}
			if ((maxStrain <= tempStrain_Min) || (maxStrain > tempStrain_Max)) {
				MessageBox.Show(
					string.Format(ResourceText.ReadString(868), Convert.ToString(tempStrain_Min), Convert.ToString(tempStrain_Max)),
					ResourceText.ReadString(420), MessageBoxButtons.YesNo, MessageBoxIcon.Hand);
				return AppSettings.ReadInt(16988) != 0;
			}
			// `maxStrain` must exceed the yield strain `fy / modulus`. For example, fy 50 and
			// modulus 29000 give about 0.001724, so a `maxStrain` of 0.0015 is rejected.
			if (maxStrain <= fy / modulus) {
				MessageBox.Show(
					string.Format(ResourceText.ReadString(1048), new object[AppSettings.ReadInt(16992)]),
					ResourceText.ReadString(420), MessageBoxButtons.YesNo, MessageBoxIcon.Hand);
				return AppSettings.ReadInt(17004) != 0;
			}
			return AppSettings.ReadInt(17008) != 0;
		}

		/// <summary>
		/// 保存文本文件中所有的数据
		/// </summary>
		public void Save() {
			tipsForm.Show();

			// Values are written in their stored Kip_Inch units, not in the display units. Each
			// cell is addressed by a column index read from settings rather than by its header
			// text.
			DataTable dtData = new DataTable(); // 创建DataTable用于存储信息
			dtData.Columns.Add(ResourceText.ReadString(1349));
			dtData.Columns.Add(ResourceText.ReadString(21937));
			dtData.Columns.Add(ResourceText.ReadString(1384));
			dtData.Columns.Add(ResourceText.ReadString(1414));
			dtData.Columns.Add(ResourceText.ReadString(1429));

			foreach (MaterialBilinearSteel mat in materials) {
				DataRow dataRow = dtData.NewRow();	//创建行
				dataRow[AppSettings.ReadInt(17012)] = mat.Name;
				dataRow[AppSettings.ReadInt(17016)] = mat.Modulus;
				dataRow[AppSettings.ReadInt(17020)] = mat.YieldStress;
				dataRow[AppSettings.ReadInt(17024)] = mat.UltimateStress.ToString();
				dataRow[AppSettings.ReadInt(17028)] = mat.UltimateStrain.ToString();
				dtData.Rows.Add(dataRow);	//添加行
			}
			SaveDataTable(dtData);	//写文件
			tipsForm.Hide();
		}

		public void Open() {
			// The editor is cleared before the file is checked, so a missing or unreadable file
			// leaves the editor empty.
			ResetEditor();

			string fileName = Path.Combine(BuddyFrm.CadFolderPath, ResourceText.ReadString(1461), exportFolder);
			FileInfo fileInfo = new FileInfo(fileName);
			if (!fileInfo.Exists) {
				return;
			}
			DataTable dt = DataTable2Txt.Open(fileName);
			if (dt == null) {
				return;
			}
			materials.Clear();						//清空数据集
			foreach (DataRow dataRow in dt.Rows) {
				if (dataRow[AppSettings.ReadInt(17032)] != DBNull.Value) {
					materials.Add(new MaterialBilinearSteel(Convert.ToString(dataRow[AppSettings.ReadInt(17036)])
		, Convert.ToDouble(dataRow[AppSettings.ReadInt(17040)])
		, Convert.ToDouble(dataRow[AppSettings.ReadInt(17044)])
		, Convert.ToDouble(dataRow[AppSettings.ReadInt(17048)])
		, Convert.ToDouble(dataRow[AppSettings.ReadInt(17052)])));
				}
			}

			materialListBox.Items.Clear();
			foreach (MaterialBilinearSteel material2 in materials) {
				materialListBox.Items.Add(material2);
			}
			// The first selection is made only when the item count exceeds a value read from
			// settings.
			if (materialListBox.Items.Count > AppSettings.ReadInt(17056)) {
				materialListBox.SelectedIndex = AppSettings.ReadInt(17060);
			}
			// After a load, `isDirty` and `isCheckEnabled` are both set from settings rather than
			// computed.
			isDirty = AppSettings.ReadInt(17064) != 0;
			isCheckEnabled = AppSettings.ReadInt(17068) != 0;
		}


		#region 私有方法

		/// <summary>
		/// 材料单位是否为公制
		/// </summary>
		private static bool IsMaterialUnitMetric(FrmMaterialBilinearSteel form) {
			// Only the four listed metric systems return true, so Kip_Inch and any other value
			// return false.
			switch (form.unitSystem) {
				case UnitSystemWidthNexuiz.KN_MM:
				case UnitSystemWidthNexuiz.KN_M:
				case UnitSystemWidthNexuiz.N_MM:
				case UnitSystemWidthNexuiz.N_M:
					return true;
				default:
					return false;
			}
		}

		/// <summary>
		/// 清除界面中所有的绘图及数据信息
		/// </summary>
		private void ResetEditor() {
			// Only the name box, list, materials, grid and chart are cleared, and the other input
			// text boxes keep their contents.
			nameTextBox.Text = "";
			materialListBox.Items.Clear();
			materials.Clear();
			dataGrid.DataSource = null;
			ClearChartGraph(curveGraph);
		}
		#endregion
	}
}
