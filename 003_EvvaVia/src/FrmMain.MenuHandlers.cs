/*
 * Menu-item and toolbar-button handlers for the main drawing form. Most handlers only forward to a
 * form method or to a helper that takes the drawing control `cadControl1`, and many menu items
 * have a button twin that calls the same routine. Material, report, analysis and settings handlers
 * open dialogs that are fields of this form, each with `ShowDialog`, so the user must close the
 * dialog before working in the main window again. The two export handlers follow the same order:
 * set up the shared `saveFileDialog`, check its result against a configured value, wrap the export
 * in a pair of `SingletonHolder036` calls, and report success or the exception text in a message
 * box. New and Open finish by calling `RefreshViews`, which Save does not.
 */
namespace EvvaVia {
    using System;
    using System.Windows.Forms;
    using DalbeTec.UI;
    using Singletons;
    using A = Singletons;
    
    
    /// <summary>
    ///The main class that forms the UI for Section
    /// </summary>
    public partial class FrmMain : Form {
        
        /// <summary>
        /// The toolbar print button also calls `PrintReport`, so both entry points stay in step.
        /// </summary>
        private void OnPrintMenuClick(object sender, EventArgs e) {
            this.PrintReport();
        }
        
        /// <summary>
        /// Initialize the materials and the settings.
        /// </summary>
        internal void InitializeSettings(object sender, EventArgs e) {
            // Material lists are loaded before `SingletonHolder082.Run` is called. Keep this order
            // if either call comes to depend on the other.
            this.LoadMaterialLists();
            SingletonHolder082.Run();
        }
        
        private void OnZoomAllClick(object sender, EventArgs e) {
            this.ZoomExtents();
        }
        
        private void OnPanClick(object sender, EventArgs e) {
            this.PanView();
        }
        
        private void OnRotateClick(object sender, EventArgs e) {
            this.RotateSelection();
        }
        
        private void OnMirrorClick(object sender, EventArgs e) {
            this.MirrorSelection();
        }
        
        private void OnSelectToolClick(object sender, EventArgs e) {
            // The select and pan tools map to `SelectFirstTool` and `SelectSecondTool`. The
            // matching toolbar buttons call the same two methods.
            this.SelectFirstTool();
        }
        
        private void OnPanToolClick(object sender, EventArgs e) {
            this.SelectSecondTool();
        }
        
        private void OnFullViewClick(object sender, EventArgs e) {
            this.ResetView();
        }
        
        private void OnRegenerateClick(object sender, EventArgs e) {
            this.RegenerateDrawing();
        }
        
        private void OnRedrawClick(object sender, EventArgs e) {
            this.RebuildDrawing();
        }
        
        private void OnRedoClick(object sender, EventArgs e) {
            this.Redo();
        }
        
        private void OnMoveShapesClick(object sender, EventArgs e) {
            this.MoveShapes();
        }
        
        private void OnCopyShapesClick(object sender, EventArgs e) {
            this.CopyShapes();
        }
        
        private void OnGridToggleChanged(object sender, EventArgs e) {
            // The grid menu toggle and the grid button call the same routine; only the configured
            // setting read here decides the flag passed to the drawing control.
            Marker115.Invoke(this.cadControl1, A.AppSettings.ReadInt(13872) != 0);
        }
        
        private void OnRefreshClick(object sender, EventArgs e) {
            InstanceHolder085.Invoke(this.cadControl1);
        }
        
        private void OnUndoClick(object sender, EventArgs e) {
            this.Undo();
        }
        
        /// <summary>
        /// Unlike `OnFullViewClick`, which calls the form's `ResetView`, the canvas versions pass
        /// `cadControl1` straight to a helper.
        /// </summary>
        private void OnCanvasFullViewClick(object sender, EventArgs e) {
            Marker085.Invoke(this.cadControl1);
        }
        
        private void OnCanvasZoomAllClick(object sender, EventArgs e) {
            InstanceHolder030.Invoke(this.cadControl1);
        }
        
        private void OnProjectInfoClick(object sender, EventArgs e) {
            // `projectInfoForm` is a long-lived field, so values entered in it remain on the
            // instance after the dialog closes.
            this.projectInfoForm.ShowDialog();
        }
        
        /// <summary>
        /// Show Options dialog.
        /// </summary>
        private void OnGridSettingsClick(object sender, EventArgs e) {
            // `Show` is called here with two arguments, the drawing control and this form, before
            // the modal `ShowDialog`. The dialog therefore receives both references before it
            // opens.
            this.gridSettingsForm.Show(this.cadControl1, this);
            DialogResult result = this.gridSettingsForm.ShowDialog();
        }
        
        private void OnSnapSettingsClick(object sender, EventArgs e) {
            // A value read from the drawing control by `Token110` is passed into the snap settings
            // form with `SingletonHolder034` before the form is shown. The form therefore opens
            // with the control's current state.
            SingletonHolder034.Invoke(this.snapSettingsForm, Token110.Invoke(this.cadControl1));
            DialogResult result = this.snapSettingsForm.ShowDialog();
        }
        
        /// <summary>
        /// Handle clicking idealized curve menu item.
        /// </summary>
        private void OnIdealizedCurveClick(object sender, EventArgs e) {
            this.idealizedCurveForm.ShowDialog();
        }
        
        private void OnRefreshViewsClick(object sender, EventArgs e) {
            this.RefreshViews();
        }
        
        private void RefreshViews() {
            // Both calls receive this form and `null`, in this order. `OnRefreshViewsClick`, New
            // and Open all rely on this one routine, so a change here changes all three.
            SlotHolder083.Run(this, null);
            InstanceHolder132.Run(this, null, "");
        }
        
        /// <summary>
        /// Handle clicking report menu item.
        /// </summary>
        private void OnReportClick(object sender, EventArgs e) {
            this.reportForm.ShowDialog();
        }
        
        /// <summary>
        /// Export the data to a file.
        /// </summary>
        private void OnExportResultsClick(object sender, EventArgs e) {
            // The check is a strict greater-than against a configured limit. If the setting read
            // were 5, six column names would be refused and five allowed. The refusal returns
            // before the save dialog is opened.
            if ((this.columnNames.Count > A.AppSettings.ReadInt(13876))) {
                MessageBox.Show(A.ResourceText.ReadString(20429), A.ResourceText.ReadString(420), (MessageBoxButtons)A.AppSettings.ReadInt(13880), (MessageBoxIcon)A.AppSettings.ReadInt(13884));
                return;
            }
            try {
                // `saveFileDialog` is shared with `OnExportShapesClick`, and each handler passes
                // it the same resource text before showing it. One handler's setup therefore
                // cannot leak into the other.
                SlotHolder035.Invoke(this.saveFileDialog, A.ResourceText.ReadString(1567));
                // Any dialog result other than the configured one skips the export silently, and
                // no message is shown.
                if ((this.saveFileDialog.ShowDialog() == (DialogResult)A.AppSettings.ReadInt(13888))) {
                    string fileName = this.saveFileDialog.FileName;
                    // The call before the export and the one after differ only in their second
                    // argument. The call after the export runs before the success message, so the
                    // form is in its after-export state while the message box is open.
                    SingletonHolder036.Invoke(this, Token67.Run());
                    this.ExportToExcel(fileName);
                    SingletonHolder036.Invoke(this, SingletonHolder1332.Run());
                    MessageBox.Show(A.ResourceText.ReadString(20559), A.ResourceText.ReadString(18869), (MessageBoxButtons)A.AppSettings.ReadInt(13892), (MessageBoxIcon)A.AppSettings.ReadInt(13896));
                }
            }
            catch (Exception exc) {
                // The after-export call is repeated here because an exception from `ExportToExcel`
                // skips the one in the try block. The exception's message is then shown as the
                // message box text.
                SingletonHolder036.Invoke(this, SingletonHolder1332.Run());
                MessageBox.Show(exc.Message, A.ResourceText.ReadString(420), (MessageBoxButtons)A.AppSettings.ReadInt(13900), (MessageBoxIcon)A.AppSettings.ReadInt(13904));
            }
        }
        
        private void OnRunAnalysisClick(object sender, EventArgs e) {
            this.ShowAnalyzeForm();
        }
        
        private void ShowAnalyzeForm() {
            // The drawing control's current tool is switched to a configured value before the
            // analysis dialog opens. The menu item and the toolbar button both come through here,
            // so both make the switch.
            this.cadControl1.CurrentTool = (DalbeTec.CurrentTool)A.AppSettings.ReadInt(13908);
            this.analyzeForm.ShowDialog();
        }
        
        /// <summary>
        /// Handle clicking new unconfined concrete menu item.
        /// </summary>
        private void OnUnconfinedConcreteClick(object sender, EventArgs e) {
            // Each material type has its own dialog field, and the handlers below follow the same
            // pattern. Each ignores the dialog result, so the material dialog itself must apply
            // any changes.
            this.unconfinedConcreteForm.ShowDialog();
        }
        
        /// <summary>
        /// Handle clicking new confined concrete circular menu item.
        /// </summary>
        private void OnConfinedCircularClick(object sender, EventArgs e) {
            this.confinedCircularForm.ShowDialog();
        }
        
        /// <summary>
        /// Handle clicking new confined concrete rectangular menu item.
        /// </summary>
        private void OnConfinedRectangularClick(object sender, EventArgs e) {
            this.confinedRectangularForm.ShowDialog();
        }
        
        /// <summary>
        /// Handle clicking new mild steel menu item.
        /// </summary>
        private void OnMildSteelClick(object sender, EventArgs e) {
            this.mildSteelForm.ShowDialog();
        }
        
        /// <summary>
        /// Handle clicking new prestressing steel menu item.
        /// </summary>
        private void OnPrestressingSteelClick(object sender, EventArgs e) {
            this.prestressingSteelForm.ShowDialog();
        }
        
        /// <summary>
        /// Handle clicking new bilinear steel menu item.
        /// </summary>
        private void OnBilinearSteelClick(object sender, EventArgs e) {
            this.bilinearSteelForm.ShowDialog();
        }
        
        /// <summary>
        /// Handle clicking new API pipe steel menu item.
        /// </summary>
        private void OnPipeSteelClick(object sender, EventArgs e) {
            this.apiPipeSteelForm.ShowDialog();
        }
        
        /// <summary>
        /// Handle clicking new user defined menu item.
        /// </summary>
        private void OnUserDefinedClick(object sender, EventArgs e) {
            this.userDefinedForm.ShowDialog();
        }
        
        /// <summary>
        /// Each drawing-mode button has a matching menu handler further down that calls the same
        /// `Draw...Mode` method. Changing what a mode does means changing only that method.
        /// </summary>
        private void OnDrawIrregularPolygonButtonClick(object sender, EventArgs e) {
            this.DrawIrregularPolygonMode();
        }
        
        private void OnDrawRectangleButtonClick(object sender, EventArgs e) {
            this.DrawRectangleMode();
        }
        
        private void OnDrawPointButtonClick(object sender, EventArgs e) {
            this.DrawPointMode();
        }
        
        private void OnDrawCircleButtonClick(object sender, EventArgs e) {
            this.DrawCircleMode();
        }
        
        private void OnDrawRegularPolygonButtonClick(object sender, EventArgs e) {
            this.DrawRegularPolygonMode();
        }
        
        private void OnDrawEllipseButtonClick(object sender, EventArgs e) {
            this.DrawEllipseMode();
        }
        
        private void OnDrawBarButtonClick(object sender, EventArgs e) {
            this.DrawBarMode();
        }
        
        private void OnDrawCircularBarPatternButtonClick(object sender, EventArgs e) {
            this.DrawCircularBarPatternMode();
        }
        
        private void OnDrawRectangularBarPatternButtonClick(object sender, EventArgs e) {
            this.DrawRectangularBarPatternMode();
        }
        
        private void OnNewButtonClick(object sender, EventArgs e) {
            this.NewDocument();
            // `RefreshViews` runs after a new or opened document so the views match it. It runs
            // even if `NewDocument` or `OpenDocument` changes nothing, because its result is not
            // checked.
            this.RefreshViews();
        }
        
        private void OnOpenButtonClick(object sender, EventArgs e) {
            this.OpenDocument();
            this.RefreshViews();
        }
        
        private void OnSaveButtonClick(object sender, EventArgs e) {
            // Unlike New and Open, Save does not call `RefreshViews` afterwards.
            this.SaveDocument();
        }
        
        private void OnPrintButtonClick(object sender, EventArgs e) {
            this.PrintReport();
        }
        
        private void OnPanToolButtonClick(object sender, EventArgs e) {
            this.SelectSecondTool();
        }
        
        private void OnFullViewButtonClick(object sender, EventArgs e) {
            this.ResetView();
        }
        
        private void OnRedoButtonClick(object sender, EventArgs e) {
            this.Redo();
        }
        
        private void OnRegenerateButtonClick(object sender, EventArgs e) {
            this.RegenerateDrawing();
        }
        
        private void OnRedrawButtonClick(object sender, EventArgs e) {
            this.RebuildDrawing();
        }
        
        private void OnGridButtonToggleChanged(object sender, EventArgs e) {
            // The button reads a different settings key than the grid menu handler. The two can
            // therefore pass different flags to `Marker115`, and neither handler looks at the
            // sender's checked state.
            Marker115.Invoke(this.cadControl1, A.AppSettings.ReadInt(13912) != 0);
        }
        
        private void OnRefreshButtonClick(object sender, EventArgs e) {
            // This is the same call as the menu's `OnRefreshClick`, not the `RefreshViews`
            // routine.
            InstanceHolder085.Invoke(this.cadControl1);
        }
        
        private void OnRunAnalysisButtonClick(object sender, EventArgs e) {
            this.ShowAnalyzeForm();
        }
        
        private void OnZoomAllButtonClick(object sender, EventArgs e) {
            this.ZoomExtents();
        }
        
        private void OnPanButtonClick(object sender, EventArgs e) {
            this.PanView();
        }
        
        private void OnRotateButtonClick(object sender, EventArgs e) {
            this.RotateSelection();
        }
        
        private void OnMirrorButtonClick(object sender, EventArgs e) {
            this.MirrorSelection();
        }
        
        private void OnSelectToolButtonClick(object sender, EventArgs e) {
            this.SelectFirstTool();
        }
        
        private void OnDrawIrregularPolygonClick(object sender, EventArgs e) {
            this.DrawIrregularPolygonMode();
        }
        
        private void OnDrawRectangleClick(object sender, EventArgs e) {
            this.DrawRectangleMode();
        }
        
        private void OnDrawPointClick(object sender, EventArgs e) {
            this.DrawPointMode();
        }
        
        private void OnDrawCircleClick(object sender, EventArgs e) {
            this.DrawCircleMode();
        }
        
        private void OnDrawRegularPolygonClick(object sender, EventArgs e) {
            this.DrawRegularPolygonMode();
        }
        
        private void OnDrawEllipseClick(object sender, EventArgs e) {
            this.DrawEllipseMode();
        }
        
        private void OnDrawBarClick(object sender, EventArgs e) {
            this.DrawBarMode();
        }
        
        private void OnDrawCircularBarPatternClick(object sender, EventArgs e) {
            this.DrawCircularBarPatternMode();
        }
        
        private void OnDrawRectangularBarPatternClick(object sender, EventArgs e) {
            this.DrawRectangularBarPatternMode();
        }
        
        /// <summary>
        /// Save file.
        /// </summary>
        private void OnExportShapesClick(object sender, EventArgs e) {
            try {
                SlotHolder035.Invoke(this.saveFileDialog, A.ResourceText.ReadString(1567));
                // This uses the same dialog setup as the results export but no column-count check.
                // The selection is exported by `cadControl1` itself.
                if ((this.saveFileDialog.ShowDialog() == (DialogResult)A.AppSettings.ReadInt(13916))) {
                    string shapeFilesTobeSaved = this.saveFileDialog.FileName;
                    SingletonHolder036.Invoke(this, Token67.Run());
                    this.cadControl1.ExportSelectedShapes(shapeFilesTobeSaved);
                    // Here the success message is shown before the after-export call, which is the
                    // reverse of the results export. The form stays in its during-export state
                    // until the message box is closed.
                    MessageBox.Show(A.ResourceText.ReadString(20559), A.ResourceText.ReadString(18869), (MessageBoxButtons)A.AppSettings.ReadInt(13920), (MessageBoxIcon)A.AppSettings.ReadInt(13924));
                    SingletonHolder036.Invoke(this, SingletonHolder1332.Run());
                }
            }
            catch (Exception exc) {
                // Restores the cursor when ExportSelectedShapes throws, since the restore in the try
                // block is skipped in that case.
                SingletonHolder036.Invoke(this, SingletonHolder1332.Run());
                MessageBox.Show(exc.Message, A.ResourceText.ReadString(420), (MessageBoxButtons)A.AppSettings.ReadInt(13928), (MessageBoxIcon)A.AppSettings.ReadInt(13932));
            }
        }
        
        /// <summary>
        /// Handle events on material data grid being scrolled.
        /// </summary>
        private void OnGridScrolled(object sender, ScrollEventArgs e) {
            // On every scroll event the page index is re-read from `dataGridView` through
            // `ScrollPositionReader`. The event's own scroll values in `e` are not used, so the
            // grid stays the single source of the position.
            this.pageIndex = ScrollPositionReader.Invoke(this.dataGridView);
        }
    }
}
