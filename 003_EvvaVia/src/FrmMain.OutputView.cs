/*
 * Runs the section analysis, converts its result from kip-inch to the current unit system, and
 * shows the chosen section in a data grid and in the second CAD view. A result arrives in one of
 * two ways. TryLoadProject does everything in one call. Otherwise TryInitialize stores inputData,
 * the background worker turns it into LastOutput, and TryReloadOutput picks that up. The
 * horizontal scroll bar chooses the section that RefreshOutputView binds, and RefreshGrid then
 * styles the rows that binding reports in selectedIndices. The Try methods return true on failure,
 * after ShowError has reset the form.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Media;
using System.Text;
using System.ComponentModel;
using DalbeTec.UI;
using DalbeTec.Shape;
using DalbeTec;
using EvvaVia;
using MC;
using Singletons;

namespace EvvaVia
{
    public partial class FrmMain : Form
    {
        #region 结果输出部分---------------------------------------

        /// <summary>
        /// Holds the raw analysis result before unit conversion. Setting it enables the four result
        /// menus for a non-null value and disables them for null, so the menus track whether a
        /// result exists.
        /// </summary>
        public MCOutput Mo_Internal
        {
            get
            {
                return mainOutput;
            }
            set
            {
                mainOutput = value;
                if (mainOutput != null)
                {
                    menuIdealizedCurve.Enabled = true;
                    menuShowReport.Enabled = true;
                    menuExcel.Enabled = true;
                    menuExportShapes.Enabled = true;
                }
                else
                {
                    menuIdealizedCurve.Enabled = false;
                    menuShowReport.Enabled = false;
                    menuExcel.Enabled = false;
                    menuExportShapes.Enabled = false;
                }
            }
        }

        private void OnTabOutputSelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 needs no work; only the envelope tab reapplies the grid styling and scroll
            // position.
            if (tabOutputData.SelectedIndex == 0) return;

            if (tabOutputData.SelectedIndex == (int)TabForm.Envelope)
            {
                RefreshGrid();
            }
        }



        #region 包络图部分

        #region 转换结果数据显示形式

        /// <summary>
        /// Applies displayFont with control-text colours to the first cell of each row in
        /// selectedIndices, then scrolls so that row pageIndex is shown first. Any exception, such
        /// as an index past the row count, is discarded, and the steps already done stay in place.
        /// </summary>
        private void RefreshGrid()
        {
            try
            {
                DataGridViewCellStyle tmpDataGridViewCellStyle = new DataGridViewCellStyle();
                tmpDataGridViewCellStyle.ForeColor = SystemColors.ControlText;
                tmpDataGridViewCellStyle.SelectionForeColor = SystemColors.ControlText;
                tmpDataGridViewCellStyle.Font = displayFont;
                foreach (int i in selectedIndices)
                {
                    dataGridView.Rows[i].Cells[0].Style = tmpDataGridViewCellStyle;
                }

                dataGridView.FirstDisplayedScrollingRowIndex = pageIndex;
                dataGridView.Refresh();
            }
            catch { }
        }
        #endregion

        #region 修改滚动条值

        private void OnMainViewRefresh(object sender, EventArgs e)
        {

            RefreshOutputView();
        }

        #endregion

        #region 在控件中展示指定区间的数据

        /// <summary>
        /// Binds the section chosen by the scroll bar to the grid and places a marker point on the
        /// outline in cadControl2.
        /// </summary>
        private void RefreshOutputView()
        {
            try
            {
                if (McOutput == null || McOutput.secOutput == null) return;

                // The scroll bar value is used directly as an index into secOutput, so its range
                // has to match the section count.
                int sectionindex = horizontalScrollBar.Value;

                // The out parameter refills selectedIndices, and RefreshGrid runs after this so it
                // styles rows of the newly bound table.
                dataGridView.DataSource = MCOutputBridge.Interactive2DataTable(McOutput.secOutput[sectionindex], columnNames, out selectedIndices);

                RefreshGrid();
                // The marker is cleared first so that none remains when no outline or no point is
                // found.
                cadControl2.LineY = null;

                CadShape SR = cadControl2.GetOutSideShape();
                if (SR != null)
                {
                    List<PointF> listPntF = SR.ToPoints();
                    // Searches for the outline point with the smallest Y. The sentinel is half of
                    // double.MaxValue, so with an empty point list it stays unchanged and no
                    // marker is drawn.
                    double maxY = double.MaxValue * 0.5;
                    PointF pntCenter = PointF.Empty;
                    foreach (PointF pnt in listPntF)
                    {
                        if (pnt.Y < maxY)
                        {
                            maxY = pnt.Y;
                            pntCenter = pnt;
                        }
                    }

                    if (maxY != double.MaxValue * 0.5)
                    {
                        // The section's na value is scaled by ZoomScale into drawing units and
                        // added to the top point's Y. For example, na = 5 with ZoomScale 0.5 gives
                        // L = 10, so a top point at (3, 2) puts the marker at (3, 12).
                        double VertHeight = McOutput.secOutput[sectionindex].na;
                        float L = (float)(VertHeight / cadControl2.ZoomScale);
                        float X = pntCenter.X;
                        float Y = pntCenter.Y + L;
                        cadControl2.LineY = new CadPoint(new PointF(X, Y));
                    }
                }
            }
            catch { }
        }

        #endregion


        #region 交互模块

        /// <summary>
        /// Maps the chosen chart item to a DataEnum mode and plots it. The first two names map to
        /// None, the same as an unmatched item.
        /// </summary>
        private void OnComboDataTypeChanged(object sender, EventArgs e)
        {
            if (Equals(chartSelector.SelectedItem, dataTypeName1))
            {
                dataMode = DataEnum.None;
            }
            else if (Equals(chartSelector.SelectedItem, dataTypeName2))
            {
                dataMode = DataEnum.None;
            }
            else if (Equals(chartSelector.SelectedItem, dataTypeName3))
            {
                dataMode = DataEnum.ShapeStrainTop;
            }
            else if (Equals(chartSelector.SelectedItem, dataTypeName4))
            {
                dataMode = DataEnum.ShapeStressTop;
            }
            else if (Equals(chartSelector.SelectedItem, analysisType))
            {
                dataMode = DataEnum.ShapeStrainBottom;
            }
            else if (Equals(chartSelector.SelectedItem, dataTypeName6))
            {
                dataMode = DataEnum.ShapeStressBottom;
            }
            else if (Equals(chartSelector.SelectedItem, dataTypeName7))
            {
                dataMode = DataEnum.BarStrain;
            }
            else if (Equals(chartSelector.SelectedItem, authorName))
            {
                dataMode = DataEnum.BarStress;
            }
            else
            {
                // Any item that matches none of the names above, including a null selection, falls
                // through to None, which plots nothing.
                dataMode = DataEnum.None;
            }
            PlotSeries(dataMode, chartSelector.SelectedItem.ToString());
        }
        #endregion


        #endregion

        #region 优化结果输出
        /// <summary>
        /// Does the whole load in one call on the calling thread. It clears the form, copies
        /// cadControl1's drawing into cadControl2, builds titled input without materials, analyses
        /// it and shows the converted result.
        /// </summary>
        private bool TryLoadProject()
        {
            try
            {
                dataMode = DataEnum.None;
                ResetForm();
                InitializeCadControls();

                cadControl1.CopyTo(cadControl2);

                MCInput mi = CreateMcInput();
                mi.Title = StringPool.ReadString(18654);
                ClearMaterials(mi);

                // Assigning through Mo_Internal enables the result menus as soon as a result
                // exists, before the section check below.
                Mo_Internal = MC.Analyze.Run(mi);
                Mo_Internal.Title = StringPool.ReadString(18719);

                // Results are computed in kip-inch and converted to the current unit system before
                // display.
                McOutput = MC.Analyze.UnitConvert(FrmMaterialBase.UnitKey(UnitSystemWidthNexuiz.Kip_Inch), FrmMaterialBase.UnitKey(Unit), Mo_Internal);

                // A result without sections counts as a failure and goes through ShowError.
                if (McOutput.secOutput.Count < 1)
                {
                    Exception ex = new Exception(StringPool.ReadString(18786));
                    return ShowError(ex);
                }

                UpdateOutputView(true);

                CadShape shape = cadControl2.GetOutSideShape();
                if (shape != null)
                {
                    // After a successful analysis the outline is marked as good again before the
                    // shape names are refreshed.
                    shape.IsBadShape = false;
                    RefreshShapeNames();
                }
                cadControl2.IsShowStress = false;
                cadControl2.Enabled = true;
                // false means success here; true comes only from ShowError.
                return false;
            }
            catch (Exception ex)
            {
                return ShowError(ex);
            }
        }

        /// <summary>
        /// 在后台运行一个新线程用于计算
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnLoadWorkerDoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // Runs on the worker thread and reads the inputData that TryInitialize stored.
                LastOutput = MC.Analyze.Run(inputData);

                if (LastOutput != null)
                {
                    // The flag is set only when a result was produced; after an exception it
                    // keeps its cleared value.
                    isBackgroundRunning = true;
                }
            }
            catch (Exception ex)
            {
                // This handler runs on the background thread, so the message box and ResetForm
                // are handed to the UI thread.
                this.Invoke((MethodInvoker)delegate {
                // Invoke waits for the UI thread to close the message box and reset the form
                // before the worker ends.
                DialogResult result = MessageBox.Show(ex.ToString());
                ResetForm();
                });
            }
        }

        /// <summary>
        /// Closes the tips window whether DoWork succeeded or failed; the Created check skips a
        /// window whose handle does not exist.
        /// </summary>
        private void OnLoadWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (tipsForm != null)
            {
                if (tipsForm.Created)
                {
                    tipsForm.Close();
                }
            }
        }

        /// <summary>
        /// 从后台计算结果中取出需要的内力数据并显示
        /// </summary>
        /// <returns></returns>
        private bool TryReloadOutput()
        {
            // Second stage of the background path. It takes LastOutput, filled by
            // OnLoadWorkerDoWork, and then follows the same conversion and display steps as
            // TryLoadProject.
            try
            {
                // Assigning through Mo_Internal sets the result menus according to whether the
                // worker produced a result.
                Mo_Internal = LastOutput;
                McOutput = MC.Analyze.UnitConvert(FrmMaterialBase.UnitKey(UnitSystemWidthNexuiz.Kip_Inch), FrmMaterialBase.UnitKey(Unit), Mo_Internal);

                if (McOutput.secOutput.Count < 1)
                {
                    Exception ex = new Exception(StringPool.ReadString(18786));
                    return ShowError(ex);
                }

                UpdateOutputView(true);

                CadShape shape = cadControl2.GetOutSideShape();
                if (shape != null)
                {
                    shape.IsBadShape = false;
                    RefreshShapeNames();
                }
                cadControl2.IsShowStress = false;
                cadControl2.Enabled = true;
                return false;
            }
            catch (Exception ex)
            {
                return ShowError(ex);
            }
        }
        #endregion

        #region 内力计算

        /// <summary>
        /// 准备计算输入数据
        /// </summary>
        /// <returns></returns>
        private bool TryInitialize()
        {
            // First stage of the background path. It resets the form and CAD views and only stores
            // the analysis input for the worker, so a false return means the input is ready, not
            // that results exist.
            try
            {
                dataMode = DataEnum.None;
                ResetForm();
                InitializeCadControls();
                cadControl1.CopyTo(cadControl2);

                inputData = CreateMcInput();
                ClearMaterials(inputData);

                return false;
            }
            catch (Exception ex)
            {
                return ShowError(ex);
            }
        }

        /// <summary>
        /// Resets the form before showing the full exception text, and always returns true so that
        /// each Try method can return its result directly as the failure value.
        /// </summary>
        private bool ShowError(Exception ex)
        {
            ResetForm();
            DialogResult result = MessageBox.Show(ex.ToString(), StringPool.ReadString(18869), MessageBoxButtons.OK, MessageBoxIcon.Error);
            return true;
        }
        #endregion

        #endregion
    }
}
