/*
 * Runs a form for confined concrete material input. On load it restores the chart-type and shape
 * selections from AppSettings and fills the point grid with blank rows. The shape choice switches
 * which input controls and the grid are visible. CalculateSection reads the text boxes and the
 * non-empty grid cells and checks them with ValidateRanges. It then converts stresses, area and
 * lengths with a UnitConvert, passes everything to InputGeneration.ConfinedConcRect, and both
 * binds and plots the returned strain–stress pairs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using DalbeTec;
using DalbeTec.Material;

using MC;

namespace EvvaVia
{
	using Singletons;

	/// <summary>
	/// 约束混凝土材料属性，圆形和矩形截面
	/// </summary>
	public partial class FrmMaterialConfinedConcreteRect : FrmMaterialBase
	{
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			comboBoxChartType.SelectedIndex = AppSettings.ReadInt(7484);
			shapeComboBox.SelectedIndex = AppSettings.ReadInt(7488);

			// The grid is detached from any earlier source before the new table is built and bound
			// to it.
			gridDataPoints.DataSource = null;

			DataTable table = new DataTable();
			table.Columns.Clear();
			table.Columns.Add(SectionGridViewDataTable.ID);
			// Start, end and step are all AppSettings reads evaluated on every pass, and one blank
			// row is added per step. For example, start 0, end 10 and step 1 would give ten rows.
			for (int i = AppSettings.ReadInt(7492); i < AppSettings.ReadInt(7504); i += AppSettings.ReadInt(7500))
			{
				DataRow row = table.NewRow();
				// An empty string rather than DBNull is stored, and CalculateSection skips cells
				// holding either.
				row[AppSettings.ReadInt(7496)] = "";
				table.Rows.Add(row);
			}

			gridDataPoints.DataSource = table;

			// 设置了数据源之后再手动把排序模式设为无。 
			// 否则在运行时手动排序时(不点列头)，表格尾部会出现一个多出的空行。
			foreach (DataGridViewColumn dgvc in gridDataPoints.Columns)
				dgvc.SortMode = DataGridViewColumnSortMode.NotSortable;
		}

		private void OnShapeChanged(object sender, EventArgs e)
		{
			// Both branches set the same twelve controls, each from its own AppSettings flag, and
			// any nonzero flag makes the control visible. Index 0 paints the grid cells in the
			// Control colour, while every other index uses the Window colour.
			if (shapeComboBox.SelectedIndex == 0)
			{
				depthLabel.Visible = (AppSettings.ReadInt(7512) != 0);
				densityBox.Visible = (AppSettings.ReadInt(7516) != 0);
				labelUnit.Visible = (AppSettings.ReadInt(7520) != 0);
				heightLabel.Visible = (AppSettings.ReadInt(7524) != 0);
				flangeLabel.Visible = (AppSettings.ReadInt(7528) != 0);
				labelNote.Visible = (AppSettings.ReadInt(7532) != 0);
				firstValueBox.Visible = (AppSettings.ReadInt(7536) != 0);
				elasticModulusBox.Visible = (AppSettings.ReadInt(7540) != 0);
				depthBox.Visible = (AppSettings.ReadInt(7544) != 0);
				cornerRadiusTextBox.Visible = (AppSettings.ReadInt(7548) != 0);
				coverLabel.Visible = (AppSettings.ReadInt(7552) != 0);
				gridDataPoints.Visible = (AppSettings.ReadInt(7556) != 0);
				gridDataPoints.DefaultCellStyle.BackColor = SystemColors.Control;
				gridDataPoints.DefaultCellStyle.SelectionBackColor = SystemColors.Control;
			}
			else
			{
				depthLabel.Visible = (AppSettings.ReadInt(7560) != 0);
				densityBox.Visible = (AppSettings.ReadInt(7564) != 0);
				labelUnit.Visible = (AppSettings.ReadInt(7568) != 0);
				heightLabel.Visible = (AppSettings.ReadInt(7572) != 0);
				flangeLabel.Visible = (AppSettings.ReadInt(7576) != 0);
				labelNote.Visible = (AppSettings.ReadInt(7580) != 0);
				firstValueBox.Visible = (AppSettings.ReadInt(7584) != 0);
				elasticModulusBox.Visible = (AppSettings.ReadInt(7588) != 0);
				depthBox.Visible = (AppSettings.ReadInt(7592) != 0);
				cornerRadiusTextBox.Visible = (AppSettings.ReadInt(7596) != 0);
				coverLabel.Visible = (AppSettings.ReadInt(7600) != 0);
				gridDataPoints.Visible = (AppSettings.ReadInt(7604) != 0);
				gridDataPoints.DefaultCellStyle.BackColor = SystemColors.Window;
				gridDataPoints.DefaultCellStyle.SelectionBackColor = SystemColors.Window;
			}
		}

		public void ClearData()
		{
			// Clears the list exposed by Materials in place, so any caller holding that list sees
			// it emptied.
			Materials.Clear();
		}

		private void OnResultsCellClick(object sender, DataGridViewCellEventArgs e)
		{

		}

		/// <summary>
		/// Returns the backing list itself, so callers can change its contents.
		/// </summary>
		public List<MaterialConfinedConcreteRect> Materials
		{
			get { return materials; }
		}

		private void CalculateSection()
		{
			try
			{
				double Fc = Convert.ToDouble(textBoxWidth.Text);
				double Esec = Convert.ToDouble(areaBox.Text);
				double FhYield = Convert.ToDouble(barSpacingTextBox.Text);
				double Ro = Convert.ToDouble(textBoxCover.Text);
				double Ratio = Convert.ToDouble(textBoxSpacing.Text);
				double EpsilonR = Convert.ToDouble(barDiameterTextBox.Text);
				// These six values start from stored defaults, and the branch overrides only those
				// its visible inputs supply. Shape 0 keeps the stored H, B, Limit and Sh, and
				// other shapes keep the stored D.
				bool IsUseSectionData = (AppSettings.ReadInt(7608) != 0);

				double D = AppSettings.ReadDouble(7612);
				double H = AppSettings.ReadDouble(7620);
				double B = AppSettings.ReadDouble(7628);
				double Limit = AppSettings.ReadDouble(7636);
				double Sh = AppSettings.ReadDouble(7644);
				if (shapeComboBox.SelectedIndex == 0)
				{
					IsUseSectionData = (AppSettings.ReadInt(7652) != 0);
					D = Convert.ToDouble(densityBox.Text);
				}
				else
				{
					H = Convert.ToDouble(firstValueBox.Text);
					B = Convert.ToDouble(elasticModulusBox.Text);
					Limit = Convert.ToDouble(cornerRadiusTextBox.Text);
					Sh = Convert.ToDouble(depthBox.Text);
				}

				List<double> Aves = new List<double>();

				DataTable tb = gridDataPoints.DataSource as DataTable;
				foreach (DataRow row in tb.Rows)
				{
					if (row[AppSettings.ReadInt(7656)] != System.DBNull.Value)
					{
						if (row[AppSettings.ReadInt(7660)].ToString() != "")
						{
							Aves.Add(Convert.ToDouble(row[AppSettings.ReadInt(7664)].ToString()));
						}
					}
				}

				// 输入校验
				bool check = ValidateRanges(Fc, Esec, Ro, Ratio, EpsilonR, FhYield, D, Sh, Limit, H, B, Aves, shapeComboBox.SelectedIndex);
				// If validation fails, the method returns without touching the grid or the chart.
				if (!check)
					return;

				// Converts from the form's unitSystem into the unit system whose value is read
				// from AppSettings.
				UnitConvert cUnitConvert = new UnitConvert(UnitKey(unitSystem), UnitKey((DalbeTec.UnitSystemWidthNexuiz)AppSettings.ReadInt(7668)));

				// Stresses, the steel area and lengths each go through their own converter. Ro,
				// Ratio and EpsilonR are passed on unconverted, and so is D.
				double Fc2 = cUnitConvert.Stress(Fc);
				double Esec2 = cUnitConvert.Stress(Esec);
				double FhYield2 = cUnitConvert.Stress(FhYield);
				double Sh2 = cUnitConvert.Area(Sh);
				double H2 = cUnitConvert.Length(H);
				double B2 = cUnitConvert.Length(B);
				double Limit2 = cUnitConvert.Length(Limit);
				List<double> Aves2 = new List<double>();
				// The bar distances are converted with the length converter, the same one used for
				// H, B and Limit.
				foreach (double d in Aves)
					Aves2.Add(cUnitConvert.Length(d));

				List<KeyValuePair<double, double>> listEpsilonAndStress = InputGeneration.ConfinedConcRect(
					Fc2, Esec2, FhYield2, Ro, Ratio, EpsilonR, IsUseSectionData, D, H2, B2, Sh2, Limit2, Aves2);

				// The same list of strain–stress pairs feeds both the grid and the chart.
				BindPointsToGrid(listEpsilonAndStress);
				PlotCurve(listEpsilonAndStress);
			}
			catch (Exception ex)
			{
				// Any failure, including a parse error from a text box, is shown here and not
				// rethrown. The dialog result is not used.
				DialogResult dr = MessageBox.Show(ex.Message, cCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private const string cCaption = "Error";

		private void OnCalculateClick(object sender, EventArgs e)
		{
			CalculateSection();
		}

		/// <summary>
		/// Values below a stored threshold are raised to a stored integer power, and all others are
		/// rounded to a stored number of decimals. If the threshold were 1 and the power 2, an
		/// input of 0.5 would give 0.25.
		/// </summary>
		private double GetReductionFactor(double value)
		{
			if (value < AppSettings.ReadDouble(7680))
				return Convert.ToDouble(Math.Pow(value, AppSettings.ReadInt(7688)));
			return Math.Round(value, AppSettings.ReadInt(7692));
		}
	}
}
