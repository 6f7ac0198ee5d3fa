/*
 * Runs the circular confined-concrete material form. Picking a material in the list converts its
 * stored values from a unit system read from embedded data into the current unitSystem, fills the
 * parameter boxes and redraws the curve. Save writes each entry of the materials collection,
 * unconverted, into a thirteen-column table and passes it to SaveTableToFile. ResetControls clears
 * both the list box that the selection handler reads and the materials collection that Save reads.
 */
namespace EvvaVia
{
	using System;
	using System.Data;
	using System.Windows.Forms;
	using MC;
	using DalbeTec;
	using DalbeTec.Material;
	using Singletons;
	
	public partial class FrmMaterialConfinedConcreteCir : EvvaVia.FrmMaterialBase
	{
		
		#region // 增加之后重新定义参数
		
		/// <summary>
		/// 列表更改选择之后，选定的材料变为新的定义参数
		/// </summary>
		private void MaterialListBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (materialListBox.SelectedItem == null) return;
			MaterialConfinedConcreteCir materialitem = materialListBox.SelectedItem as MaterialConfinedConcreteCir;
			// Values are converted from the source unit system read from embedded data into the
			// form's current unitSystem.
			UnitConvert uni = new UnitConvert(UnitKey((UnitSystemWidthNexuiz)EmbeddedDataReader.ReadInt(18644)), UnitKey(unitSystem));

			// Each value is converted by the quantity kind the code assigns it. Fc, Ft and Fyh are
			// treated as stress, Asp and As as area, and Ss, CreDia and Sclear as length.
			double f1_R = uni.Stress(materialitem.Fc);
			double f1_rebar = uni.Stress(materialitem.Ft);
			double Area_concrete = uni.Area(materialitem.Asp);
			double Area_rebar = uni.Length(materialitem.Ss);
			double f_cu = uni.Stress(materialitem.Fyh);
			double f_ft = uni.Length(materialitem.CreDia);
			double f_fc = uni.Length(materialitem.Sclear);
			double Ld = uni.Area(materialitem.As);

			// When Flag is false, the boxes are left untouched for this selection and Flag is
			// reset from embedded data. The name and the plot below still update.
			if (Flag)
			{
				// 设置文本框的值
				ParamGBox.Text = Convert.ToString(f1_R);
				ParamHBox.Text = Convert.ToString(f1_rebar);
				ParamIBox.Text = Convert.ToString(Area_concrete);
				ParamJBox.Text = Convert.ToString(Area_rebar);
				ParamKBox.Text = Convert.ToString(f_cu);
				// The ultimate strain is shown as stored, without any unit conversion.
				ParamLBox.Text = Convert.ToString(materialitem.Esu);
				ParamMBox.Text = Convert.ToString(f_ft);
				// Simple items put the single InputKe value in box P and blank Q and R. Other
				// items blank P and show the converted Sclear and As in Q and R, so no box keeps a
				// value from the previously selected item.
				if (materialitem.Simple)
				{
					ParamPBox.Text = Convert.ToString(materialitem.InputKe);
					ParamQBox.Text = "";
					ParamRBox.Text = "";
				}
				else
				{
					ParamPBox.Text = "";
					ParamQBox.Text = Convert.ToString(f_fc);
					ParamRBox.Text = Convert.ToString(Ld);
				}
				MaterialTypeBox.Text = materialitem.TransType;
				// The type combo index follows the same Simple split as the boxes above.
				if (materialitem.Simple)
				{
					typeComboBox.SelectedIndex = EmbeddedDataReader.ReadInt(18648);
				}
				else
				{
					typeComboBox.SelectedIndex = EmbeddedDataReader.ReadInt(18652);
				}
			}
			else
			{
				Flag = EmbeddedDataReader.ReadInt(18656) != 0;
			}
			NameBox.Text = materialitem.Name;
			// Runs on every non-null selection, whether or not the boxes were refilled.
			CalculateAndPlot();
		}
		
		/// <summary>
		/// 保存桥墩构件截面类型对应的材料到数据表中
		/// </summary>
		public void Save()
		{
			// The tips form stays visible while the table is built and written, and is hidden
			// after SaveTableToFile returns.
			tipsForm.Show();
			// 设置库输出的表结构
			System.Data.DataTable dtCir = new System.Data.DataTable();
			// There is one column per field written in the loop below. Row cells are addressed by
			// indices read from embedded data, so those indices must fall within these thirteen
			// columns.
			DataColumn dataColumn1 = dtCir.Columns.Add(StringPool.ReadString(1349));
			DataColumn dataColumn2 = dtCir.Columns.Add(StringPool.ReadString(10888));
			DataColumn dataColumn3 = dtCir.Columns.Add(StringPool.ReadString(10893));
			DataColumn dataColumn4 = dtCir.Columns.Add(StringPool.ReadString(22430));
			DataColumn dataColumn5 = dtCir.Columns.Add(StringPool.ReadString(22437));
			DataColumn dataColumn6 = dtCir.Columns.Add(StringPool.ReadString(10898));
			DataColumn dataColumn7 = dtCir.Columns.Add(StringPool.ReadString(10905));
			DataColumn dataColumn8 = dtCir.Columns.Add(StringPool.ReadString(22442));
			DataColumn dataColumn9 = dtCir.Columns.Add(StringPool.ReadString(22455));
			DataColumn dataColumn10 = dtCir.Columns.Add(StringPool.ReadString(8513));
			DataColumn dataColumn11 = dtCir.Columns.Add(StringPool.ReadString(10938));
			DataColumn dataColumn12 = dtCir.Columns.Add(StringPool.ReadString(10968));
			DataColumn dataColumn13 = dtCir.Columns.Add(StringPool.ReadString(10963));
			
			// 添加一条记录
			foreach (MaterialConfinedConcreteCir materialitem in materials)
			{
				// One row is added per entry in materials; with none, a table holding only the
				// columns is still saved. Values are written as stored, without the unit
				// conversion used for display.
				DataRow dataRow = dtCir.NewRow();
				dataRow[EmbeddedDataReader.ReadInt(18660)] = materialitem.Name;
				dataRow[EmbeddedDataReader.ReadInt(18664)] = (object)materialitem.Fc;
				dataRow[EmbeddedDataReader.ReadInt(18668)] = (object)materialitem.Ft;
				dataRow[EmbeddedDataReader.ReadInt(18672)] = materialitem.Asp.ToString();
				dataRow[EmbeddedDataReader.ReadInt(18676)] = materialitem.Ss.ToString();
				dataRow[EmbeddedDataReader.ReadInt(18680)] = materialitem.Fyh.ToString();
				dataRow[EmbeddedDataReader.ReadInt(18684)] = materialitem.Esu.ToString();
				dataRow[EmbeddedDataReader.ReadInt(18688)] = materialitem.CreDia.ToString();
				dataRow[EmbeddedDataReader.ReadInt(18692)] = materialitem.TransType.ToString();
				bool isGroupRebar = materialitem.Simple;
				// Simple is stored as its Boolean text, True or False.
				dataRow[EmbeddedDataReader.ReadInt(18696)] = isGroupRebar.ToString();
				dataRow[EmbeddedDataReader.ReadInt(18700)] = materialitem.InputKe.ToString();
				dataRow[EmbeddedDataReader.ReadInt(18704)] = materialitem.Sclear.ToString();
				dataRow[EmbeddedDataReader.ReadInt(18708)] = materialitem.As.ToString();
				dtCir.Rows.Add(dataRow);
			}
			SaveTableToFile(dtCir);
			tipsForm.Hide();
		}
		

		#endregion
		
		#region // 方法
		
		/// <summary>
		/// 数据库表名
		/// </summary>
		public string TableName
		{
			// TableName reads and writes captionText, so changing either one changes both.
			get
			{ 
				return captionText;
			}
			set
			{ 
				captionText=value;
			}
		}
		
		#endregion
		
		#region // 初始化
		
		/// <summary>
		/// 初始化
		/// </summary>
		private void ResetControls()
		{
			NameBox.Text = "";
			MaterialTypeBox.SelectedIndex = EmbeddedDataReader.ReadInt(18712);
			typeComboBox.SelectedIndex = EmbeddedDataReader.ReadInt(18716);
			// If clearing the items leaves nothing selected, the selection handler returns at its
			// null check.
			materialListBox.Items.Clear();
			// The backing collection is cleared along with the list, so a later Save writes no old
			// materials.
			materials.Clear();
			DataGrid.DataSource = null;
			ClearChartGraph(GraphControl);
		}
		#endregion
	}

}
