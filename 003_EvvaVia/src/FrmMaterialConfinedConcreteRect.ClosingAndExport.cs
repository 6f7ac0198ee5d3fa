/*
 * Manages the form's show/close cycle and its Excel export. Each time the form becomes visible it
 * copies every entry of materials into originalMaterials as a snapshot, reads its flags and
 * reloads the controls; closing then calls RestoreMaterials. ExportData writes the rebar grid's
 * bound DataTable to one sheet, named after the selected list item.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DalbeTec;
using DalbeTec.Material;
using Microsoft.Win32;
using ZedGraph;
using System.Data;
using Singletons;

namespace EvvaVia
{
	public partial class FrmMaterialConfinedConcreteRect : FrmMaterialBase
	{
		/// <summary>
		/// Closing restores the snapshot taken when the form was last shown, so edits made while
		/// open are undone unless OK kept them.
		/// </summary>
		protected override void OnClosing(CancelEventArgs e)
		{
			base.OnClosing(e);
			RestoreMaterials();
		}

		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged(e);
			if (this.Visible)
			{
				if (BuddyFrm != null)
				{
					unitSystem = BuddyFrm.Unit;
				}

				hasChanges = EmbeddedDataReader.ReadInt(8416) != 0;

				hasRebar = EmbeddedDataReader.ReadInt(8420) != 0;

				// Any close but OK restores the snapshot below.
				isDirty = true;

				// Clearing first means every show retakes a fresh snapshot rather than adding
				// copies to earlier ones.
				originalMaterials.Clear();

				foreach (var item in materials)
				{
					originalMaterials.Add(item.Copym());
				}

				ReloadMaterials();
				
			}
		}

		private void ClearTextBoxes()
		{
			depthBox.Text = "";
			firstValueBox.Text = "";
			elasticModulusBox.Text = "";
			textBoxCover.Text = "";
			textBoxWidth.Text = "";
			barSpacingTextBox.Text = "";
			densityBox.Text = "";
			cornerRadiusTextBox.Text = "";
			textBoxSpacing.Text = "";
			barDiameterTextBox.Text = "";
			areaBox.Text = "";
		}

		//刷新控件显示
		private void ReloadMaterials()
		{
			ClearTextBoxes();
			materialNameBox.Text = "";

			// Unbinding here means a stale table from the previous material cannot be exported
			// until a refresh binds the grid again.
			this.gridRebarTable.DataSource = null;

			// The selection index and the item-count threshold both come from embedded values, so
			// the selection is only set when the list holds more items than that threshold.
			if (materialListBox.Items.Count > EmbeddedDataReader.ReadInt(8424))
			{
				materialListBox.SelectedIndex = EmbeddedDataReader.ReadInt(8428);
			}

			RefreshMaterialList();
		}


		private const string ExcelFilter = "Excel(*.xls)|*.xls";

		/// <summary>
		/// 导出到Excel表格中
		/// </summary>
		protected override void ExportData(object sender, EventArgs e)
		{
			try
			{
				this.Cursor = Cursors.WaitCursor;

				saveFileDialog1.Filter = ExcelFilter;
				if ((int)saveFileDialog1.ShowDialog() == EmbeddedDataReader.ReadInt(8432))
				{
					string path = saveFileDialog1.FileName;
					excelOperation = new ExcelOperation(path);
					//保存数据
					List<DataTable> dataTableList = new List<DataTable>();

					List<string> expandNameList = new List<string>();

					// Only a grid bound to a DataTable yields a sheet; after ReloadMaterials sets
					// it to null, the list stays empty and no workbook is written.
					DataTable curveTable = this.gridRebarTable.DataSource as DataTable;
					if (curveTable != null)
					{
						dataTableList.Add(curveTable);
						// The sheet name stays empty when no list item is selected.
						string name = "";
						if (materialListBox.SelectedItem != null)
						{
							name = materialListBox.SelectedItem.ToString();
						}

						expandNameList.Add(name);
					}

					//保存excel数据
					if (dataTableList.Count > EmbeddedDataReader.ReadInt(8436))
					{
						excelOperation.ToExcelMultiSheets(dataTableList, expandNameList.ToArray());
					}
				}
				// The cursor is also reset when the dialog returns any other result.
				this.Cursor = Cursors.Default;
			}
			catch (Exception ex)
			{
				this.Cursor = Cursors.Default;
				// Failures from the dialog or the Excel write are shown as a message instead of
				// propagating.
				MessageBox.Show(this, ex.Message);
			}
		}

		//以下是报表
		public override List<string> GetMaterialNames()
		{
			List<string> tempList = new List<string>();

			// Names come back in list order, and duplicates are kept.
			foreach (var item in materials)
			{
				tempList.Add(item.Name);
			}

			return tempList;
		}
	}
}
