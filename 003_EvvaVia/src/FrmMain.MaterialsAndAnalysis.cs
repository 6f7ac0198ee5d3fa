/*
 * Collects material names from the material forms, checks whether any shape in the first CAD
 * control uses a given material, trims the chart context menu to a few items plus an export entry,
 * and writes chart tables to a spreadsheet file. It also runs the section analysis on a background
 * worker while a modal tips dialog blocks this method. When the window closes it asks for
 * confirmation, disposes both CAD controls and deletes the working folder. BuildGraphContextMenu
 * stores activeGraph, which ExportData later reads to pick its tables. StartAnalysis clears
 * isBackgroundRunning before the worker starts and reads it again after the dialog closes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using System.ComponentModel; 

using DalbeTec;
using DalbeTec.Shape;
using DalbeTec.UI;
using ZedGraph;

namespace EvvaVia
{
	/// <summary>
	/// 主窗体
	/// </summary>
	public partial class FrmMain : Form
	{
		/// <summary>
		/// 返回一个集合，该集合中包含程序初始截面模块中的所有材料名称
		/// </summary>
		public List<string> GetMaterialNames()
		{
			// Names are appended in the order the eight forms are queried below, and duplicate
			// names across forms are not removed.
			List<string> rst = new List<string>();
			List<string> list = this.apiPipeSteelForm.GetMaterialNames();
			List<string> list2 = this.bilinearSteelForm.GetMaterialNames();
			List<string> list3 = this.confinedCircularForm.GetMaterialNames();
			List<string> list4 = this.confinedRectangularForm.GetMaterialNames();
			List<string> list5 = this.mildSteelForm.GetMaterialNames();
			List<string> list6 = this.unconfinedConcreteForm.GetMaterialNames();
			List<string> list7 = this.userDefinedForm.GetMaterialNames();
			List<string> list8 = this.prestressingSteelForm.GetMaterialNames();
			if (list.Count > 0)
			{
				rst.AddRange(list);
			}
			if (list2.Count > 0)
			{
				rst.AddRange(list2);
			}
			if (list3.Count > 0)
			{
				rst.AddRange(list3);
			}
			if (list4.Count > 0)
			{
				rst.AddRange(list4);
			}
			if (list5.Count > 0)
			{
				rst.AddRange(list5);
			}
			if (list6.Count > 0)
			{
				rst.AddRange(list6);
			}
			if (list7.Count > 0)
			{
				rst.AddRange(list7);
			}
			if (list8.Count > 0)
			{
				rst.AddRange(list8);
			}
			return rst;
		}
		/// <summary>
		/// 为截面视图区的右键菜单添加“导出数据”菜单项
		/// </summary>
		private void BuildGraphContextMenu(ZedGraphControl parent, ContextMenuStrip menu, Point position, ZedGraphControl.ContextMenuObjectState state)
		{
			// The graph that opened the menu is remembered so that ExportData can choose which
			// tables to write.
			activeGraph = parent;
			int index;
			// The loop walks backward so that RemoveAt does not shift items it has not visited
			// yet; only the zoom out, zoom in, unzoom and save items survive.
			for (index = menu.Items.Count - 1; index >= 0; index--)
			{
				if ((string)menu.Items[index].Tag == DalbeTec.UI.CurveRef.ZoomOut.Val 
				  || (string)menu.Items[index].Tag == DalbeTec.UI.CurveRef.ZoomIn.Val 
				  || (string)menu.Items[index].Tag == DalbeTec.UI.CurveRef.UnZoom.Val 
				  || (string)menu.Items[index].Tag == DalbeTec.UI.CurveRef.Save.Val)
				{
					continue;
				}
				menu.Items.RemoveAt(index);
			}
			// This export item's tag is not one of the four kept tags, so the loop above removes
			// any earlier copy still in the menu before this one is added.
			ToolStripMenuItem item = new ToolStripMenuItem();
			item.Name = DalbeTec.UI.CurveRef.CadPrint.Val;
			item.Tag = DalbeTec.UI.CurveRef.CadPrint.Val;
			item.Text = DalbeTec.UI.CurveRef.exportData.Val;
			item.Click += new EventHandler(this.ExportData);
			int num2 = menu.Items.Add(item);
		}
		/// <summary>
		/// 导出数据
		/// </summary>
		protected void ExportData(object sender, EventArgs e)
		{
			try
			{
				this.Cursor = Cursors.WaitCursor;
                saveFileDialog.Title = DalbeTec.UI.CurveRef.tipExportResults.Val;
				if (this.saveFileDialog.ShowDialog() == DialogResult.OK)
				{
					string fileName = this.saveFileDialog.FileName;
					// A new ExcelOperation is created against the chosen file for each export.
					this.excelOperation = new DalbeTec.ExcelOperation(fileName);
					List<DataTable> sheetData = new List<DataTable>();
					List<string> sheetName = new List<string>();
					// For the stress chart, up to two sheets are written; for example, with
					// primaryTable set and secondaryTable null, only the section-analysis sheet is
					// written. Any other graph exports only SummaryTable.
					if (activeGraph == chartStress)
					{
						if (primaryTable != null)
						{
							sheetData.Add(primaryTable);
							sheetName.Add("截面分析.csv");
						}
						if (secondaryTable != null)
						{
							sheetData.Add(secondaryTable);
							sheetName.Add("截面收敛性分析.csv");
						}
					}
					else if (SummaryTable != null)
					{
						sheetData.Add(SummaryTable);
						if (string.IsNullOrEmpty(currentShapeName))
						{
							// The fallback name is stored in currentShapeName, so it persists
							// after this export.
							currentShapeName = DalbeTec.UI.CurveRef.ResultCheck.Val;
						}
						sheetName.Add(currentShapeName);
					}
					// When no table is available, nothing is written, even though a file name was
					// chosen.
					if (sheetData.Count > 0)
					{
						this.excelOperation.ToExcelMultiSheets(sheetData, sheetName.ToArray());
					}
				}
				// The cursor is also reset when the save dialog is cancelled.
				this.Cursor = Cursors.Default;
			}
			catch (Exception ex)
			{
				this.Cursor = Cursors.Default;
				MessageBox.Show(ex.Message, DalbeTec.UI.CurveRef.Tip.Val, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}
        /// <summary>
        /// 判断当前是否正在使用某种材料
        /// </summary>
        public bool IsMaterialBeUsed(string materialName)
        {
            // Only shapes in cadControl1 are scanned, using exact string equality, and the scan
            // stops at the first match; an empty shape list gives false.
            bool result = false;
            List<CadShape> list = (this.cadControl1).GetAllShapes();
            foreach (CadShape current in list)
            {
                if (current.MaterialName == materialName)
                {
                    result = true;
                    break;
                }
            }
            return result;
        }
        private void EnableEditing()
        {
            this.Enabled = true;
        }
        private void ApplyEditingSettings()
        {
            this.Enabled = true;
            confirmChanges = true;
        }
        private void InitializeFormState()
        {
            LoadMaterialLists();
        }
        /// <summary>
        /// 窗体关闭前的处理
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);
            try
            {
                // base.OnClosing has already raised the Closing event; ConfirmProceed can still
                // cancel the close here, before anything is disposed or deleted.
                if (!ConfirmProceed())
                {
                    e.Cancel = true;
                    return;
                }
                cadControl1.Dispose();
                cadControl2.Dispose();
                // An empty path skips deletion. Otherwise the working folder and all its contents
                // are removed recursively; only this window's own folder, not the parent shared by all.
                if (currentFilePath != "")
                {
                    if (Directory.Exists(CadFolderPath))
                    {
                        // The delete is recursive and removes all files and subfolders under
                        // CadFolderPath.
                        Directory.Delete(CadFolderPath, true);
                    }
                }
            }
            catch
            {
            }
        }
		/// <summary>
		/// 开始截面分析
		/// </summary>
		private void StartAnalysis(object sender, EventArgs e)
		{
			try
			{
				// The first tab and the analysis form are shown before the checks, so they stay
				// visible even when the method stops early.
				documentTabs.SelectedIndex = 0;
				analyzeForm.BringToFront();
				// With no shapes, the method returns without any message.
				if ((cadControl1).GetAllShapes().Count == 0)
				{
					return;
				}
				if (!this.HasSelectedShape())
				{
					MessageBox.Show(DalbeTec.UI.CurveRef.CheckMaterial.Val, DalbeTec.UI.CurveRef.Tip.Val, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					return;
				}

				this.Enabled = true;
				if (!analyzeForm.CheckData())
				{
					return;
				}
				bool isTest = false;
				// A true result from TryInitialize ends the run before any worker is created.
				isTest = TryInitialize();
				if (isTest)
				{
					return;
				}
				// The flag is cleared before the worker starts, so a value left from an earlier
				// run cannot count; if it is still false after the dialog closes, the results are
				// not reloaded.
				isBackgroundRunning = false;
				var worker = new System.ComponentModel.BackgroundWorker();
				worker.WorkerReportsProgress = true;
				worker.WorkerSupportsCancellation = true;
				worker.DoWork += new DoWorkEventHandler(this.OnLoadWorkerDoWork);
				worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.OnLoadWorkerCompleted);
				if (!worker.IsBusy)
				{
					worker.RunWorkerAsync();
				}
				tipsForm = new FrmTips();
				// ShowDialog blocks here until the tips form closes, while the worker runs on a
				// pool thread.
				DialogResult dialog = tipsForm.ShowDialog();
				
				if (!isBackgroundRunning)
				{
					return;
				}
				// If the output reloads, the results tab is shown; otherwise the model tab.
				isTest = TryReloadOutput();
				if (!isTest)
				{
					documentTabs.SelectedIndex = 1;
					return;
				}
				documentTabs.SelectedIndex = 0;
			}
			catch (Exception ex)
			{
				// On any failure, the message is shown and ResetForm restores the form.
				DialogResult dialogResult2 = MessageBox.Show(ex.Message);
				ResetForm();
			}
		}
	}
}
