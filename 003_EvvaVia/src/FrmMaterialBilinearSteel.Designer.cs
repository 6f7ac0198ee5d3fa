using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using MC;
using Singletons;
using ZedGraph;
using Color = System.Drawing.Color;

namespace EvvaVia
{
	public partial class FrmMaterialBilinearSteel : FrmMaterialBase
	{
#region ----变量----
		private readonly List<DalbeTec.Material.MaterialBilinearSteel> selectedMaterials = new List<DalbeTec.Material.MaterialBilinearSteel>();
		bool saveChanges = EmbeddedDataReader.ReadInt(18108) != 0;
		private readonly List<DalbeTec.Material.MaterialBilinearSteel> materials = new List<DalbeTec.Material.MaterialBilinearSteel>();

		DalbeTec.UnitSystemWidthNexuiz unitSystem;
		bool isCheckEnabled;
		private readonly double poissonRatio;
		private readonly double yieldStress = EmbeddedDataReader.ReadDouble(18112);
		private readonly double density;
		private readonly double elasticModulus = EmbeddedDataReader.ReadDouble(18120);
		private readonly double thermalCoefficient;
		private readonly double hardeningModulus = EmbeddedDataReader.ReadDouble(18128);
		private readonly double ultimateStress;
		private readonly double ultimateStrain = EmbeddedDataReader.ReadDouble(18136);
		bool isDirty;
		FrmTips tipsForm = new FrmTips();
		private string heading = StringPool.ReadString(22173);
		private readonly string exportFolder = StringPool.ReadString(22180);
#endregion

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.SplitContainer mainSplit;
		private System.Windows.Forms.SplitContainer listSplit;
		private System.Windows.Forms.GroupBox materialGroup;
		private System.Windows.Forms.Button deleteButton;
		private System.Windows.Forms.ListBox materialListBox;
		private System.Windows.Forms.Button updateButton;
		private System.Windows.Forms.Label typeLabel;
		private System.Windows.Forms.Button addButton;
		private System.Windows.Forms.GroupBox parametersGroup;
		private System.Windows.Forms.TextBox hardeningTextBox;
		private System.Windows.Forms.TextBox hardeningBox;
		private System.Windows.Forms.TextBox ultimateStrengthTextBox;
		private System.Windows.Forms.Label hardeningLabel;
		private System.Windows.Forms.Label yieldStressLabel;
		private System.Windows.Forms.Label ultimateStrainLabel;
		private System.Windows.Forms.Button calculateButton;
		private System.Windows.Forms.TextBox elasticModulusBox;
		private System.Windows.Forms.Label resultLabel;
		private System.Windows.Forms.TextBox nameTextBox;
		private System.Windows.Forms.Label strainLabel;
		private System.Windows.Forms.Label stressLabel;
		private System.Windows.Forms.SplitContainer resultSplit;
		private System.Windows.Forms.DataGridView dataGrid;
		private System.Windows.Forms.Button cancelButton;
		private System.Windows.Forms.Button okButton;
		private ZedGraph.ZedGraphControl curveGraph;

		public FrmMaterialBilinearSteel()
		{
			this.InitializeComponent();
			SetFormat(curveGraph);
		}

		protected override void OnLoad(EventArgs e)
		{
		    base.OnLoad(e);
		}

		private void OnOkClick(object sender, EventArgs e)
		{
            saveChanges = EmbeddedDataReader.ReadInt(16688) != 0;
			if (!isDirty)
			{
				Close();
				return;
			}
			List<string> typeList = new List<string>();
			foreach (DalbeTec.Material.MaterialBilinearSteel materialBilinearSteel in materials)
			{
				typeList.Add(materialBilinearSteel.Name);
			}
			if (BuddyFrm != null)
			{
				BuddyFrm.RefreshMaterialTypeAndNames(BuddyFrm.MaterialsTypeBS, typeList);
			}
			Close();
			if (isCheckEnabled)
			{
				BuddyFrm.IsShapesOrMaterailsChanged = EmbeddedDataReader.ReadInt(16692) != 0;
			}
		}

		private void OnCancelClick(object sender, EventArgs e)
		{
            saveChanges = EmbeddedDataReader.ReadInt(16696) != 0;
			Close();
		}

		private void SyncMaterialsFromSource()
		{
			if (saveChanges)
			{
				materials.Clear();
				foreach (DalbeTec.Material.MaterialBilinearSteel materialBilinearSteel in selectedMaterials)
				{
					materials.Add(materialBilinearSteel.Copym());
				}
			}
		}

		protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
		{
			base.OnClosing(e);
			SyncMaterialsFromSource();
		}

		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged(e);
			if (Visible)
			{
				if (BuddyFrm != null)
				{
					unitSystem = BuddyFrm.Unit;
				}
				isDirty = EmbeddedDataReader.ReadInt(16700) != 0;
			    isCheckEnabled = EmbeddedDataReader.ReadInt(16704) != 0;
				selectedMaterials.Clear();
				foreach (DalbeTec.Material.MaterialBilinearSteel materialBilinearSteel in materials)
				{
					selectedMaterials.Add(materialBilinearSteel.Copym());
				}
				ResetView();
			}
        }

        void ClearInputBoxes()
        {
            elasticModulusBox.Text = "";
            hardeningBox.Text = "";
            hardeningTextBox.Text = "";
            ultimateStrengthTextBox.Text = "";
        }

		private void ResetView()
		{
            ClearInputBoxes();
            nameTextBox.Text = "";
            dataGrid.DataSource = null;
            ClearChartGraph(this.curveGraph);
            if (this.materialListBox.Items.Count > EmbeddedDataReader.ReadInt(16708))
			{
				this.materialListBox.SelectedIndex = EmbeddedDataReader.ReadInt(16712);
			}
			RebuildListItems();
		}

		private void HandleCellClick(object sender, DataGridViewCellEventArgs e)
		{
		}

		public List<DalbeTec.Material.MaterialBilinearSteel> Materials
		{
			get
			{
				return materials;
			}
		}

		public void ClearData()
		{
			Materials.Clear();
		}

		private void HandleCalculateClick(object sender, EventArgs e)
		{
			CalculateCurve();
		}

		private void CalculateCurve()
		{
			try
			{
				double es = Convert.ToDouble(elasticModulusBox.Text);
				double fy = Convert.ToDouble(ultimateStrengthTextBox.Text);
				double fu = Convert.ToDouble(hardeningBox.Text);
				double rdalpha = Convert.ToDouble(hardeningTextBox.Text);
                if (!ValidateCurvePoints(es, fy, fu, rdalpha))
                {
                    return;
                }
				UnitConvert uc = new UnitConvert(UnitKey((DalbeTec.UnitSystemWidthNexuiz)Enum.Parse(typeof(DalbeTec.UnitSystemWidthNexuiz), unitSystem.ToString())), UnitKey((DalbeTec.UnitSystemWidthNexuiz)Enum.Parse(typeof(DalbeTec.UnitSystemWidthNexuiz), DalbeTec.UnitSystemWidthNexuiz.Kip_Inch.ToString())));
				double FYNew = ConvertUnitValue(uc.Stress(fy));
				double FUNew = ConvertUnitValue(uc.Stress(fu));
				double ESNew = ConvertUnitValue(uc.Stress(es));
				List<KeyValuePair<double, double>> lstBEAM = InputGeneration.BiLinear(ESNew, FYNew, FUNew, rdalpha);
                FillResultTable(lstBEAM);     
				PlotCurve(lstBEAM);
			}
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, StringPool.ReadString(420), MessageBoxButtons.OK, MessageBoxIcon.Question);
            }
		}

        /// <summary>
        /// 获取钢结构精确数值
        /// </summary>
        /// <param name="value">基础数据</param>
        /// <returns>精度处理后的数据</returns>
        double ConvertUnitValue(double value)
        {
            if (value < EmbeddedDataReader.ReadDouble(16728))
            {
                return Convert.ToDouble(Math.Pow(value, EmbeddedDataReader.ReadInt(16736)));
            }
            return Math.Round(value, EmbeddedDataReader.ReadInt(16740));
        }

        /// <summary>
        /// 设置表格控件
        /// </summary>
        void FillResultTable(List<KeyValuePair<double, double>> points)
        {
            System.Data.DataTable DTb = new System.Data.DataTable();
            DataColumn dc = DTb.Columns.Add(StringPool.ReadString(431));
            DataColumn dc1 = DTb.Columns.Add(StringPool.ReadString(48));
            DataColumn dc2 = DTb.Columns.Add(StringPool.ReadString(61));
            int dw = EmbeddedDataReader.ReadInt(16744);
            UnitConvert dw1 = new UnitConvert(UnitKey((DalbeTec.UnitSystemWidthNexuiz)Enum.Parse(typeof(DalbeTec.UnitSystemWidthNexuiz), DalbeTec.UnitSystemWidthNexuiz.Kip_Inch.ToString())), UnitKey((DalbeTec.UnitSystemWidthNexuiz)Enum.Parse(typeof(DalbeTec.UnitSystemWidthNexuiz), unitSystem.ToString())));
            foreach (KeyValuePair<double, double> res in points)
            {
                dw += EmbeddedDataReader.ReadInt(16752);
                DataRow DRow = DTb.NewRow();
                DRow[EmbeddedDataReader.ReadInt(16756)] = dw.ToString();
                DRow[EmbeddedDataReader.ReadInt(16760)] = Math.Round(res.Key, EmbeddedDataReader.ReadInt(16764));
                DRow[EmbeddedDataReader.ReadInt(16768)] = Math.Round(dw1.Stress(res.Value), EmbeddedDataReader.ReadInt(16772));
                DTb.Rows.Add(DRow);
            }
            dataGrid.DataSource = DTb;
            foreach (DataGridViewColumn c in dataGrid.Columns)
            {
                c.SortMode = DataGridViewColumnSortMode.NotSortable;
            }
        }

		private void PlotCurve(List<KeyValuePair<double, double>> lstBEAM)
		{
			try
			{
				ClearChartGraph(curveGraph);
				PointPairList pointList = new PointPairList();
				UnitConvert uc = new UnitConvert(UnitKey((DalbeTec.UnitSystemWidthNexuiz)Enum.Parse(typeof(DalbeTec.UnitSystemWidthNexuiz), DalbeTec.UnitSystemWidthNexuiz.Kip_Inch.ToString())), UnitKey((DalbeTec.UnitSystemWidthNexuiz)Enum.Parse(typeof(DalbeTec.UnitSystemWidthNexuiz), unitSystem.ToString())));
				foreach (KeyValuePair<double, double> baseItem in lstBEAM)
				{
					double strain = baseItem.Key;
					double stress = uc.Stress(baseItem.Value);
					pointList.Add(strain, stress);
				}
				string xtitle = StringPool.ReadString(48);
				string ytitle = StringPool.ReadString(61);
				CreateGraph(curveGraph, pointList, Color.Blue, "", xtitle, ytitle);
			}
			catch
			{
			}
		}
	}
}
