/*
 * Implements the main form's document, print, view and drawing commands as private methods that
 * forward to two CAD controls, choosing cadControl1 when the first tab is selected and cadControl2
 * otherwise. New and Open first switch to the first tab, ask ConfirmProceed, then load into
 * cadControl1. New, Open, Save and Save As update OpenedFilePath and confirmChanges, and New and
 * Open also refresh the units drop-down. Printing fills the shared historyList with header lines
 * before handing it to the printer. Undo, redo, move/copy, refresh and the draw-mode methods act
 * on cadControl1 regardless of the tab, and the click handlers at the end only route to the
 * document methods.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.IO;
using DalbeTec.Shape;
using DalbeTec;
using DalbeTec.UI;

namespace EvvaVia
{
    public partial class FrmMain : Form
    {
        /// <summary>
        /// Switching to tab 0 first makes the confirmation and the reset apply to the visible
        /// first-tab drawing; any exception here is swallowed, so a failed New shows no message.
        /// </summary>
        private void NewDocument()
        {
            try
            {
                if (documentTabs.SelectedIndex != 0)
                {
                    documentTabs.SelectedIndex = 0;
                }
                if (!ConfirmProceed())
                {
                    return;
                }
                // ClearModel runs only after confirmation; a cancel leaves the current drawing
                // untouched.
                ClearModel();
                cadControl1.New();
                OpenedFilePath = Res.Strings.NewFile;
                // The drop-down text changes only when unitLabels has an entry for the control's
                // unit system; otherwise it keeps its previous text.
                if (unitLabels.ContainsKey(cadControl1.PrestrainUnitSystem))
                {
                    dropDownUnits.Text = unitLabels[cadControl1.PrestrainUnitSystem];
                }
                // confirmChanges is set to true after each successful new, open or save in this
                // file.
                confirmChanges = true;
            }
            catch { }

        }
        private void OpenDocument()
        {
            try
            {
                if (documentTabs.SelectedIndex != 0)
                {
                    documentTabs.SelectedIndex = 0;
                }
                if (!ConfirmProceed())
                {
                    return;
                }
                openDialog.InitialDirectory = Res.Strings.GeneralString;
                // ClearModel sits inside the OK branch, so cancelling the dialog leaves the
                // current drawing as it was.
                if (openDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    ClearModel();
                    string path = openDialog.FileName;
                    cadControl1.Open(path);
                    if (unitLabels.ContainsKey(cadControl1.PrestrainUnitSystem))
                    {
                        dropDownUnits.Text = unitLabels[cadControl1.PrestrainUnitSystem];
                    }

                    confirmChanges = true;
                    OpenedFilePath = path;
                }
            }
            catch (System.Exception ex)
            {
                // After a failed open the window title reverts to the new-file name, because
                // ClearModel may already have cleared the old drawing.
                OpenedFilePath = Res.Strings.NewFile;
                DialogResult result = MessageBox.Show(ex.Message, Res.Strings.Remind, MessageBoxButtons.OK, MessageBoxIcon.Warning);


            }
        }
        /// <summary>
        /// The stored path is reused only when it is non-empty and names an existing file;
        /// otherwise the user is asked. After NewDocument the path is Res.Strings.NewFile, so the
        /// dialog appears unless a file by that name exists.
        /// </summary>
        private void SaveDocument()
        {
            try
            {
                bool flag = true;
                if (string.IsNullOrEmpty(OpenedFilePath))
                {
                    flag = false;
                }
                else if (!File.Exists(OpenedFilePath))
                {
                    flag = false;
                }
                string filrpath = "";
                if (flag)
                {
                    filrpath = OpenedFilePath;
                }
                else
                {
                    saveFileDialog.InitialDirectory = Res.Strings.GeneralString;
                    if (saveFileDialog.ShowDialog() == DialogResult.OK)
                    {
                        filrpath = saveFileDialog.FileName;
                    }
                }
                // An empty path here means the dialog was cancelled: nothing is saved and
                // OpenedFilePath and confirmChanges stay unchanged.
                if (!string.IsNullOrEmpty(filrpath))
                {
                    // UpdateMaterialForms runs before every Save call in this form, both here and when
                    // saving a copy.
                    UpdateMaterialForms();
                    cadControl1.Save(filrpath);
                    OpenedFilePath = filrpath;
                    confirmChanges = true;
                }
            }
            catch (System.Exception ex)
            {
                DialogResult result = MessageBox.Show(ex.Message, Res.Strings.Remind, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        /// <summary>
        /// Unlike SaveDocument, this always shows the dialog, even when the current path already
        /// exists.
        /// </summary>
        private void SaveDocumentAs()
        {
            try
            {
                saveFileDialog.InitialDirectory = Res.Strings.GeneralString;
                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    string path = saveFileDialog.FileName;
                    UpdateMaterialForms();
                    cadControl1.Save(path);
                    OpenedFilePath = path;
                    confirmChanges = true;
                }
            }
            catch (System.Exception ex)
            {
                DialogResult result = MessageBox.Show(ex.Message, Res.Strings.Remind, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        /// <summary>
        /// Rebuilds historyList from scratch as four header lines: title, unit text, current date
        /// and time, and file name without extension. For example, a path ending in beam.cad gives
        /// beam.
        /// </summary>
        private void PrintReport()
        {
            try
            {
                historyList.Clear();
                string path = OpenedFilePath;
                string fileName = Res.Strings.NewFile;
                // When the path is not an existing file, such as the new-file name, the header
                // keeps Res.Strings.NewFile.
                if (File.Exists(path))
                {
                    FileInfo info = new FileInfo(path);
                    fileName = info.Name.Substring(0, info.Name.Length - info.Extension.Length);
                }
                historyList.Add(Res.Strings.PrintTitle);
                historyList.Add(Res.Strings.PrintUnit + dropDownUnits.Text);
                historyList.Add(Res.Strings.PrintDate + DateTime.Now.ToString());
                historyList.Add(Res.Strings.PrintFile + fileName);
                if (documentTabs.SelectedIndex == 0)
                {
                    // Print mode is entered only for the first tab's control and must be paired
                    // with the AfterPrint call that follows.
                    cadControl1.BeforePrint();
                    printer.Print(cadControl1, historyList);
                    cadControl1.AfterPrint();
                }
                else
                {
                    // The second tab's page is printed directly, with no BeforePrint/AfterPrint
                    // pair around it.
                    printer.Print(secondTabPage, historyList);
                }
            }
            catch
            {
                // Any failure while printing ends with AfterPrint on cadControl1, even when the
                // second tab was being printed; the exception itself is not reported.
                cadControl1.AfterPrint();
            }
        }
        /// <summary>
        /// Index 0 targets cadControl1; any other index targets cadControl2. The view methods below
        /// follow the same rule.
        /// </summary>
        private void ZoomExtents()
        {
            if (documentTabs.SelectedIndex == 0)
            {
                cadControl1.ZoomAll();
                return;
            }
            cadControl2.ZoomAll();
        }
        /// <summary>
        /// Sets the same FreedomTool as SelectSecondTool, so the two commands behave identically.
        /// </summary>
        private void PanView()
        {
            if (documentTabs.SelectedIndex == 0)
            {
                cadControl1.CurrentTool = CurrentTool.FreedomTool;
                return;
            }
            cadControl2.CurrentTool = CurrentTool.FreedomTool;
        }
        /// <summary>
        /// The selection centre is given in screen coordinates and converted to map coordinates
        /// before rotating by 90 about it.
        /// </summary>
        private void RotateSelection()
        {
            if (documentTabs.SelectedIndex == 0)
            {
                cadControl1.MoveRotation(cadControl1.FromScreenPoint2MapPoint(cadControl1.GetSelectedShapesCenter()), 90);
                return;
            }
            cadControl2.MoveRotation(cadControl2.FromScreenPoint2MapPoint(cadControl2.GetSelectedShapesCenter()), 90);
        }
        /// <summary>
        /// The mirror axis runs through two map points: the selection centre and the point one unit
        /// lower on screen (SizeF(0, 1)), so the axis is vertical in screen space.
        /// </summary>
        private void MirrorSelection()
        {
            if (documentTabs.SelectedIndex == 0)
            {
                cadControl1.MoveMirror(cadControl1.FromScreenPoint2MapPoint(cadControl1.GetSelectedShapesCenter()), cadControl1.FromScreenPoint2MapPoint(cadControl1.GetSelectedShapesCenter() + new SizeF(0, 1)));
                return;
            }
            cadControl2.MoveMirror(cadControl2.FromScreenPoint2MapPoint(cadControl2.GetSelectedShapesCenter()), cadControl2.FromScreenPoint2MapPoint(cadControl2.GetSelectedShapesCenter() + new SizeF(0, 1)));
        }
        /// <summary>
        /// Switches the active control to the selection tool.
        /// </summary>
        private void SelectFirstTool()
        {
            if (documentTabs.SelectedIndex == 0)
            {
                cadControl1.CurrentTool = CurrentTool.SelectTool;
                return;
            }
            cadControl2.CurrentTool = CurrentTool.SelectTool;
        }
        private void SelectSecondTool()
        {
            if (documentTabs.SelectedIndex == 0)
            {
                cadControl1.CurrentTool = CurrentTool.FreedomTool;
                return;
            }
            cadControl2.CurrentTool = CurrentTool.FreedomTool;
        }
        /// <summary>
        /// FullView is called on the control chosen by the tab index, as in ZoomExtents.
        /// </summary>
        private void ResetView()
        {
            if (documentTabs.SelectedIndex == 0)
            {
                cadControl1.FullView();
                return;
            }
            cadControl2.FullView();
        }
        /// <summary>
        /// Undo and Redo ignore the selected tab and always act on cadControl1.
        /// </summary>
        private void Undo()
        {
            cadControl1.Undo();
        }
        private void Redo()
        {
            cadControl1.Redo();
        }
        private void CopyShapes()
        {
            ShowMoveShapes(true);
        }
        private void MoveShapes()
        {
            ShowMoveShapes(false);
        }
        /// <summary>
        /// The selection is read from cadControl1 only. With no shapes selected a warning is shown
        /// instead of the dialog. IsCopy is set before the modal dialog opens, so one form serves
        /// both copy and move.
        /// </summary>
        private void ShowMoveShapes(bool isCopy)
        {
            List<CadShape> shapes = cadControl1.GetSelectedShapes();
            if (shapes.Count > 0)
            {
                moveShapesForm.IsCopy = isCopy;
                moveShapesForm.ShowDialog();
                return;
            }
            MessageBox.Show(Res.Strings.NoShapeSelected, Res.Strings.Remind, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
        /// <summary>
        /// Calls Refresh on cadControl1; RegenerateDrawing below calls RefreshEdit instead.
        /// </summary>
        private void RebuildDrawing()
        {
            cadControl1.Refresh();
        }
        private void RegenerateDrawing()
        {
            cadControl1.RefreshEdit();
        }
        /// <summary>
        /// Each draw mode sets DrawTool and then the shape type on cadControl1, whatever tab is
        /// selected.
        /// </summary>
        private void DrawPointMode()
        {
            cadControl1.CurrentTool = CurrentTool.DrawTool;
            cadControl1.DrawType = ShapeType.Point;
        }
        private void DrawEllipseMode()
        {
            cadControl1.CurrentTool = CurrentTool.DrawTool;
            cadControl1.DrawType = ShapeType.Ellipse;
        }
        private void DrawCircleMode()
        {
            cadControl1.CurrentTool = CurrentTool.DrawTool;
            cadControl1.DrawType = ShapeType.Circle;
        }
        private void DrawRectangleMode()
        {
            cadControl1.CurrentTool = CurrentTool.DrawTool;
            cadControl1.DrawType = ShapeType.Rectangle;
        }
        private void DrawIrregularPolygonMode()
        {
            cadControl1.CurrentTool = CurrentTool.DrawTool;
            cadControl1.DrawType = ShapeType.IrregularPolygon;
        }
        private void DrawRegularPolygonMode()
        {
            cadControl1.CurrentTool = CurrentTool.DrawTool;
            cadControl1.DrawType = ShapeType.RegularPolygon;
        }
        private void DrawBarMode()
        {
            cadControl1.CurrentTool = CurrentTool.DrawTool;
            cadControl1.DrawType = ShapeType.Bar;
        }
        /// <summary>
        /// Selects the circular bar-pattern shape type for drawing.
        /// </summary>
        private void DrawCircularBarPatternMode()
        {
            cadControl1.CurrentTool = CurrentTool.DrawTool;
            cadControl1.DrawType = ShapeType.CircularPatternBarGroup;
        }
        /// <summary>
        /// Selects the rectangular bar-pattern shape type for drawing.
        /// </summary>
        private void DrawRectangularBarPatternMode()
        {
            cadControl1.CurrentTool = CurrentTool.DrawTool;
            cadControl1.DrawType = ShapeType.RectangularPatternBarGroup;
        }
        /// <summary>
        /// The click handlers carry no logic and only call the matching document method.
        /// </summary>
        private void OnNewClicked(object sender, EventArgs e)
        {
            NewDocument();
        }
        private void OnOpenClicked(object sender, EventArgs e)
        {
            OpenDocument();
        }
        private void OnSaveClicked(object sender, EventArgs e)
        {
            SaveDocument();
        }
        private void OnSaveAsClicked(object sender, EventArgs e)
        {
            SaveDocumentAs();
        }
    }

}
