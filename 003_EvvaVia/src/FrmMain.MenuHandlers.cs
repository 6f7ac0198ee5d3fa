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
        
        private void OnNewMenuClick(object sender, EventArgs e) {
            this.PrintReport();
        }
        
        /// <summary>
        /// Initialize the materials and the settings.
        /// </summary>
        internal void InitializeSettings(object sender, EventArgs e) {
            // Materials are refreshed against this form first, and the settings routine runs after
            // them.
            this.LoadMaterialLists();
            SingletonHolder082.Run();
        }
        
        private void OnPrintClick(object sender, EventArgs e) {
            this.ZoomExtents();
        }
        
        private void OnExportClick(object sender, EventArgs e) {
            this.PanView();
        }
        
        private void OnImportClick(object sender, EventArgs e) {
            this.RotateView();
        }
        
        private void OnUndoClick(object sender, EventArgs e) {
            this.MirrorView();
        }
        
        private void OnRedoClick(object sender, EventArgs e) {
            this.SelectFirstTool();
        }
        
        private void OnCopyClick(object sender, EventArgs e) {
            this.SelectSecondTool();
        }
        
        private void OnPasteClick(object sender, EventArgs e) {
            this.ResetView();
        }
        
        private void OnDeleteClick(object sender, EventArgs e) {
            this.RegenerateDrawing();
        }
        
        private void OnSelectAllClick(object sender, EventArgs e) {
            this.RebuildDrawing();
        }
        
        private void OnZoomInClick(object sender, EventArgs e) {
            this.Redo();
        }
        
        private void OnZoomOutClick(object sender, EventArgs e) {
            this.DisableAutoSnap();
        }
        
        private void OnFitViewClick(object sender, EventArgs e) {
            this.EnableAutoSnap();
        }
        
        private void OnGridToggleChanged(object sender, EventArgs e) {
            // The grid toggle and the wireframe toggle call the same routine; only the configured
            // setting read here decides the flag passed to the drawing control.
            Marker115.Invoke(this.cadControl1, A.AppSettings.ReadInt(13872) != 0);
        }
        
        private void OnRefreshViewClick(object sender, EventArgs e) {
            InstanceHolder085.Invoke(this.cadControl1);
        }
        
        private void OnRotateClick(object sender, EventArgs e) {
            this.Undo();
        }
        
        private void OnPanClick(object sender, EventArgs e) {
            Marker085.Invoke(this.cadControl1);
        }
        
        private void OnZoomWindowClick(object sender, EventArgs e) {
            InstanceHolder030.Invoke(this.cadControl1);
        }
        
        private void OnProjectInfoClick(object sender, EventArgs e) {
            this.projectInfoForm.ShowDialog();
        }
        
        /// <summary>
        /// Show Options dialog.
        /// </summary>
        private void OnGridSettingsClick(object sender, EventArgs e) {
            // The grid settings form is handed the main drawing control and this form as owner
            // before it is shown modally.
            this.gridSettingsForm.Show(this.cadControl1, this);
            DialogResult result = this.gridSettingsForm.ShowDialog();
        }
        
        private void OnSnapSettingsClick(object sender, EventArgs e) {
            // Snap settings are loaded from the current state of the drawing control before the
            // dialog opens, so the dialog always starts from the live values.
            SingletonHolder034.Invoke(this.snapSettingsForm, Token110.Invoke(this.cadControl1));
            DialogResult result = this.snapSettingsForm.ShowDialog();
        }
        
        /// <summary>
        /// Handle clicking idealized curve menu item.
        /// </summary>
        private void OnIdealizedCurveClick(object sender, EventArgs e) {
            this.idealizedCurveForm.ShowDialog();
        }
        
        private void OnSaveAllClick(object sender, EventArgs e) {
            this.RefreshViews();
        }
        
        private void RefreshViews() {
            // Both refresh steps receive this form with no further data; the second also receives
            // an empty text.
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
        private void OnOpenProjectClick(object sender, EventArgs e) {
            // Export is refused outright when the number of column names exceeds the configured
            // limit; the warning is shown and the handler returns before any dialog opens.
            if ((this.columnNames.Count > A.AppSettings.ReadInt(13876))) {
                MessageBox.Show(A.ResourceText.ReadString(20429), A.ResourceText.ReadString(420), (MessageBoxButtons)A.AppSettings.ReadInt(13880), (MessageBoxIcon)A.AppSettings.ReadInt(13884));
                return;
            }
            try {
                SlotHolder035.Invoke(this.saveFileDialog, A.ResourceText.ReadString(1567));
                // Only the configured dialog result continues the export; any other result leaves
                // the handler without touching the cursor or showing a message.
                if ((this.saveFileDialog.ShowDialog() == (DialogResult)A.AppSettings.ReadInt(13888))) {
                    string fileName = this.saveFileDialog.FileName;
                    // The busy cursor is set before the export and restored right after it, so the
                    // confirmation message appears with the normal cursor.
                    SingletonHolder036.Invoke(this, Token67.Run());
                    this.ExportToExcel(fileName);
                    SingletonHolder036.Invoke(this, SingletonHolder1332.Run());
                    MessageBox.Show(A.ResourceText.ReadString(20559), A.ResourceText.ReadString(18869), (MessageBoxButtons)A.AppSettings.ReadInt(13892), (MessageBoxIcon)A.AppSettings.ReadInt(13896));
                }
            }
            catch (Exception exc) {
                // The cursor is restored here as well, because an exception thrown by
                // ExportToExcel skips the restore inside the try block and would leave the busy
                // cursor showing.
                SingletonHolder036.Invoke(this, SingletonHolder1332.Run());
                // The exception text itself is shown to the user; nothing is rethrown, so a failed
                // export never reaches callers of this handler.
                MessageBox.Show(exc.Message, A.ResourceText.ReadString(420), (MessageBoxButtons)A.AppSettings.ReadInt(13900), (MessageBoxIcon)A.AppSettings.ReadInt(13904));
            }
        }
        
        private void OnToolModeClick(object sender, EventArgs e) {
            this.ApplyDefaultTool();
        }
        
        private void ApplyDefaultTool() {
            // The drawing control is switched to the configured tool before the analysis dialog
            // opens, so the dialog is shown with that tool already active.
            this.cadControl1.CurrentTool = (DalbeTec.CurrentTool)A.AppSettings.ReadInt(13908);
            this.analyzeForm.ShowDialog();
        }
        
        /// <summary>
        /// Handle clicking new unconfined concrete menu item.
        /// </summary>
        private void OnUnconfinedConcreteClick(object sender, EventArgs e) {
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
        
        private void OnAnalyzeClick(object sender, EventArgs e) {
            this.DrawPolylineMode();
        }
        
        private void OnLoadCurrentClick(object sender, EventArgs e) {
            this.DrawRectangleMode();
        }
        
        private void OnStepBackClick(object sender, EventArgs e) {
            this.DrawLineMode();
        }
        
        private void OnStepForwardClick(object sender, EventArgs e) {
            this.DrawCircleMode();
        }
        
        private void OnShowResultsClick(object sender, EventArgs e) {
            this.DrawTextMode();
        }
        
        private void OnCheckClick(object sender, EventArgs e) {
            this.DrawArcMode();
        }
        
        private void OnCalculateClick(object sender, EventArgs e) {
            this.DrawDimensionMode();
        }
        
        private void OnExportResultsClick(object sender, EventArgs e) {
            this.DrawHatchMode();
        }
        
        private void OnCloseProjectClick(object sender, EventArgs e) {
            this.DrawBlockMode();
        }
        
        private void OnResetViewClick(object sender, EventArgs e) {
            // The views are refreshed after a new document is created so that the displays match
            // the empty document.
            this.NewDocument();
            this.RefreshViews();
        }
        
        private void OnClearSelectionClick(object sender, EventArgs e) {
            // The views are refreshed after opening so that the displays show the loaded document.
            this.OpenDocument();
            this.RefreshViews();
        }
        
        private void OnHelpClick(object sender, EventArgs e) {
            this.SaveDocument();
        }
        
        private void OnPanMenuClick(object sender, EventArgs e) {
            this.PrintReport();
        }
        
        private void OnSaveViewClick(object sender, EventArgs e) {
            this.SelectSecondTool();
        }
        
        private void OnLoadViewClick(object sender, EventArgs e) {
            this.ResetView();
        }
        
        private void OnMoveToolClick(object sender, EventArgs e) {
            this.Redo();
        }
        
        private void OnZoomFitClick(object sender, EventArgs e) {
            this.RegenerateDrawing();
        }
        
        private void OnDrawToolClick(object sender, EventArgs e) {
            this.RebuildDrawing();
        }
        
        private void OnWireframeToggleChanged(object sender, EventArgs e) {
            // Same routine as the grid toggle, with its flag taken from a separate setting.
            Marker115.Invoke(this.cadControl1, A.AppSettings.ReadInt(13912) != 0);
        }
        
        private void OnSelectToolClick(object sender, EventArgs e) {
            InstanceHolder085.Invoke(this.cadControl1);
        }
        
        private void OnShowToolbarClick(object sender, EventArgs e) {
            this.ApplyDefaultTool();
        }
        
        private void OnLayerClick(object sender, EventArgs e) {
            this.ZoomExtents();
        }
        
        private void OnStyleClick(object sender, EventArgs e) {
            this.PanView();
        }
        
        private void OnLineStyleClick(object sender, EventArgs e) {
            this.RotateView();
        }
        
        private void OnPatternClick(object sender, EventArgs e) {
            this.MirrorView();
        }
        
        private void OnMaterialOptionsClick(object sender, EventArgs e) {
            this.SelectFirstTool();
        }
        
        private void OnBeamClick(object sender, EventArgs e) {
            this.DrawPolylineMode();
        }
        
        private void OnColumnClick(object sender, EventArgs e) {
            this.DrawRectangleMode();
        }
        
        private void OnWallClick(object sender, EventArgs e) {
            this.DrawLineMode();
        }
        
        private void OnSlabClick(object sender, EventArgs e) {
            this.DrawCircleMode();
        }
        
        private void OnFootingClick(object sender, EventArgs e) {
            this.DrawTextMode();
        }
        
        private void OnRebarClick(object sender, EventArgs e) {
            this.DrawArcMode();
        }
        
        private void OnSectionClick(object sender, EventArgs e) {
            this.DrawDimensionMode();
        }
        
        private void OnDetailClick(object sender, EventArgs e) {
            this.DrawHatchMode();
        }
        
        private void OnImportDataClick(object sender, EventArgs e) {
            this.DrawBlockMode();
        }
        
        /// <summary>
        /// Save file.
        /// </summary>
        private void OnSaveResultClick(object sender, EventArgs e) {
            try {
                // The same save dialog instance and filter text are shared with the export
                // handler, so the last chosen file name stays in the dialog between the two
                // commands.
                SlotHolder035.Invoke(this.saveFileDialog, A.ResourceText.ReadString(1567));
                if ((this.saveFileDialog.ShowDialog() == (DialogResult)A.AppSettings.ReadInt(13916))) {
                    string shapeFilesTobeSaved = this.saveFileDialog.FileName;
                    SingletonHolder036.Invoke(this, Token67.Run());
                    this.cadControl1.ExportSelectedShapes(shapeFilesTobeSaved);
                    // Unlike the export path, the confirmation is shown while the busy cursor is
                    // still set; the cursor is restored only after the message box is closed.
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
            // Stores the current scroll position of the material grid as the page index that later
            // paging uses.
            this.pageIndex = ScrollPositionReader.Invoke(this.dataGridView);
        }
    }
}
