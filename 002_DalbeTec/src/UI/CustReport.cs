/*
 * A UserControl that lays out a printable moment-curvature summary report. It paints the title,
 * project details, section headings and footer text itself with GDI+, and places three child
 * controls (a data grid, a CAD view and a ZedGraph chart) at coordinates worked out during
 * painting. Callers set DtGeneral, ProjectInfos and ReportUnit, then call PrepareData, which sizes
 * the grid and chart and forces a repaint. OnPaint then positions the children and resizes the
 * control's own height to fit everything drawn. The chart's context menu gains an export command
 * that writes ChartCTable and ChartCIdealizeTable to Excel sheets, and Print hides the footer
 * while handing its text to the printer separately.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ZedGraph;
using System.Drawing.Drawing2D;
using DalbeTec;
using System.IO;

namespace DalbeTec.UI
{
    public partial class CustReport : UserControl
    {
        #region Fields
        /// <summary>
        /// Drawn centred across the full control width at the top of every paint.
        /// </summary>
        private string _Title = "Summary Analysis Report";
        private Font _TitleFont = new Font("Times New Roman", 25, FontStyle.Bold, GraphicsUnit.Pixel);
        private Font _SubTitleFont = new Font("Times New Roman", 17, FontStyle.Bold |FontStyle.Underline, GraphicsUnit.Pixel);
        private Font _HeaderFont = new Font("Times New Roman", 12, FontStyle.Regular, GraphicsUnit.Pixel);
        private string _Project = "xx Project";
        private string _Company = "xx Company";
        private string _Engineer = "xx Engineer";
        private string _Date = DateTime.Now.ToString();
        /// <summary>
        /// Left margin as a fraction of the control width; at the designer width of 805 this gives
        /// startX = 56.35 pixels, and the same margin is subtracted on the right in PrepareData.
        /// </summary>
        private float PaddingScaleX = 0.07f;
        private string _SystemName = "SE::MC - Moment Curvature Analysis";
        private string _FileName = "Untilted";
        /// <summary>
        /// Selects the unit labels drawn under "Analysis Result"; None leaves both labels empty.
        /// </summary>
        private UnitSystemWidthNexuiz _ReportUnit;
        #endregion

        #region Controls
        /// <summary>
        /// A new instance is created for each export, bound to the file chosen in the save dialog.
        /// </summary>
        private ExcelOperation excelOperation;
        /// <summary>
        /// The three child controls are added in OnLoad, sized in PrepareData and positioned on
        /// every OnPaint.
        /// </summary>
        private ReportDgv GeneralDgv = new ReportDgv();
        public ZedGraphControl ZedChart = new ZedGraphControl();
        public CadControl cadControl1 = new CadControl();
        #endregion

        #region class
        private Printer printer = new Printer();
        /// <summary>
        /// When false, OnPaint still reserves the footer line but does not draw its text.
        /// </summary>
        private bool _IsShowBottomText = true;
        #endregion

        public CustReport()
        {
            InitializeComponent();
            // Double buffering and full-paint styles suit OnPaint, which clears and redraws the
            // whole surface; ResizeRedraw makes a width change recompute the layout.
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            // Runs once per control, so the context-menu handler inside SetFormat is attached only
            // once.
            SetFormat(this.ZedChart);
            GeneralDgv.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCellsExceptHeader;
            GeneralDgv.ScrollBars = ScrollBars.None;
            printer.IsCenter = false;
        }
        #region properties

        public string SystemName
        {
            get { return _SystemName; }
            set { _SystemName = value; }
        }

        public string FileName
        {
            get { return _FileName; }
            set { _FileName = value; }
        }

        public UnitSystemWidthNexuiz ReportUnit
        {
            get { return _ReportUnit; }
            set { _ReportUnit = value; }
        }
        #endregion

        #region DataTable properties
        public DataTable DtGeneral { get; set; }
        #endregion

        /// <summary>
        /// Disables every zoom path (buttons, step, wheel) so the chart keeps the size and scale
        /// set for the report, and makes both axes cross at zero.
        /// </summary>
        private void SetFormat(ZedGraphControl zgc)
        {
            zgc.IsShowPointValues = true;
            zgc.PointValueFormat = "G4";
            zgc.ZoomButtons = MouseButtons.None;
            zgc.ZoomButtons2 = MouseButtons.None;
            zgc.ZoomStepFraction = 0;
            zgc.IsEnableWheelZoom = false;
            GraphPane pane = zgc.GraphPane;
            pane.XAxis.Title.IsTitleAtCross = false;
            pane.YAxis.Title.IsTitleAtCross = false;

            pane.XAxis.MajorGrid.IsVisible = true;
            pane.XAxis.MajorGrid.Color = Color.LightSlateGray;
            pane.XAxis.MajorGrid.DashOn = 8;
            pane.YAxis.MajorGrid.Color = Color.LightSlateGray;
            pane.YAxis.MajorGrid.DashOn = 8;

            pane.XAxis.MinorTic.IsAllTics = false;
            pane.YAxis.MinorTic.IsAllTics = false;

            pane.YAxis.MajorGrid.IsVisible = true;
            pane.XAxis.Cross = 0;
            pane.YAxis.Cross = 0;
            pane.Legend.Border.IsVisible = false;
            zgc.ContextMenuBuilder += new ZedGraphControl.ContextMenuBuilderEventHandler(zgc_ContextMenuBuilder);
        }

        /// <summary>
        /// Strips the value-display, default, undo and unzoom entries from ZedGraph's menu, then
        /// appends an export entry wired to ExportData.
        /// </summary>
        private void zgc_ContextMenuBuilder(ZedGraphControl sender, ContextMenuStrip menuStrip, 
            Point mousePt, ZedGraphControl.ContextMenuObjectState objState)
        {
            int itemcount = menuStrip.Items.Count;
            for (int i = 0; i < itemcount; i++)
            {
                if ((string)menuStrip.Items[i].Tag == "show_val" || (string)menuStrip.Items[i].Tag == "set_default"
                    || (string)menuStrip.Items[i].Tag == "undo_all" || (string)menuStrip.Items[i].Tag == "unzoom")
                {
                    menuStrip.Items.Remove(menuStrip.Items[i]);
                    // Removing item i shifts the next item into slot i, so the index steps back
                    // and the count shrinks to recheck that slot; with tags [a, show_val, unzoom,
                    // b], both middle items are removed and b is still visited.
                    i--;
                    itemcount--;
                }
            }
            ToolStripMenuItem exportdata = new ToolStripMenuItem();
            exportdata.Name = "export_to_excel";
            exportdata.Tag = "export_to_excel";
            exportdata.Text = "Export data to Excel";
            exportdata.Click += new EventHandler(ExportData);
            menuStrip.Items.Add(exportdata);
        }
        public double? SlabThick { get; set; }
        public double? BeamWidth { get; set; }
        public DataTable ChartCTable { get; set; }
        public DataTable ChartCIdealizeTable { get; set; }
        /// <summary>
        /// Writes whichever chart tables are set, one sheet each; if both are null the dialog still
        /// runs but nothing is written. Any exception is shown in a message box and the cursor is
        /// restored on both paths.
        /// </summary>
        protected void ExportData(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                saveFileDialog1.Filter = "Excel Workbook(*.xls)|*.xls|all file(*.*)|*.*";
                if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    string filePath = saveFileDialog1.FileName;
                    excelOperation = new ExcelOperation(filePath);
                    List<DataTable> dtLst = new List<DataTable>();
                    List<string> sheets = new List<string>();
                    if (ChartCTable != null)
                    {
                        // Tables and sheet names are added in pairs so index n of each list
                        // describes the same sheet.
                        dtLst.Add(ChartCTable);
                        sheets.Add("Moment Curvature");
                    }
                    if (ChartCIdealizeTable != null)
                    {
                        dtLst.Add(ChartCIdealizeTable);
                        sheets.Add("Idealized Curve");
                    }
                    if (dtLst.Count > 0)
                    {
                        excelOperation.ToExcelMultiSheets(dtLst, sheets.ToArray());
                    }
                }
                this.Cursor = Cursors.Default;
            }
            catch (Exception ex)
            {
                this.Cursor = Cursors.Default;
                MessageBox.Show(ex.Message, "Export data to Excel", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #region PaintEvents
        /// <summary>
        /// Lays out the report top to bottom with startY as a running vertical cursor; every
        /// section advances it by its measured height plus a fixed gap, and any exception ends the
        /// paint silently.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.Clear(this.BackColor);
            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            try
            {
                float startY = 20;
                float startX = PaddingScaleX * this.Width;
                //Title
                SizeF size = e.Graphics.MeasureString(_Title, _TitleFont);
                e.Graphics.DrawString(_Title, _TitleFont, Brushes.Black, this.Width / 2 - size.Width / 2, startY);
                startY += size.Height + 30;
                //info
                //project
                string tmpStr = "Project: " + _Project;
                SizeF sizeTmp = e.Graphics.MeasureString(tmpStr, this.Font);
                // The project line is drawn one text line below startY, so the cursor then
                // advances by two line heights plus 5 to clear it.
                e.Graphics.DrawString(tmpStr, this.Font, Brushes.Black, startX, startY + sizeTmp.Height);
                //engineer
                string tmpStr21 = "Engineer: " + _Engineer;
                SizeF sizeTmp21 = e.Graphics.MeasureString(tmpStr21, this.Font);
                // Right-hand column starts at half the width plus the left margin, giving two
                // aligned info columns.
                e.Graphics.DrawString(tmpStr21, this.Font, Brushes.Black, this.Width / 2 + startX, startY + sizeTmp.Height);
                //endl
                startY += sizeTmp.Height * 2 + 5;
                //company
                string tmpStr2 = "Company: " + _Company;
                SizeF sizeTmp2 = e.Graphics.MeasureString(tmpStr2, this.Font);
                e.Graphics.DrawString(tmpStr2, this.Font, Brushes.Black, startX, startY);
                //date time
                string tmpStr3 = "Date & Time: " + DateTime.Now.ToString();
                SizeF sizeTmp3 = e.Graphics.MeasureString(tmpStr3, this.Font);
                e.Graphics.DrawString(tmpStr3, this.Font, Brushes.Black, this.Width / 2 + startX, startY);
                //endl
                startY += sizeTmp2.Height + 50;

                // Remembers the top of the General Information section so the CAD view can span
                // that section's height.
                float _tmpHeight = startY;
                //general info
                string tmpStr4 = "General Information";
                SizeF sizeTmp4 = e.Graphics.MeasureString(tmpStr4, _SubTitleFont);
                e.Graphics.DrawString(tmpStr4, _SubTitleFont, Brushes.Black, startX, startY);
                startY += sizeTmp4.Height + 10;
                //dgv for general
                if (GeneralDgv != null)
                {
                    GeneralDgv.Location = new Point((int)startX, (int)startY);
                }
                // GeneralDgv.Height comes from PutDataTable, so the grid must be filled before
                // this paint for the spacing to fit.
                startY += GeneralDgv.Height + 50;

                // Side length of the square CAD view equals the whole General Information section:
                // heading, 10 gap, grid and 50 gap; e.g. a 20-pixel heading and 115-pixel grid
                // give 20 + 10 + 115 + 50 = 195.
                int _radius = Convert.ToInt32(startY - _tmpHeight);
                cadControl1.Width = _radius;
                cadControl1.Height = _radius;
                // Right-aligned so its right edge sits one margin in from the control's right
                // edge, level with the section heading.
                cadControl1.Location = Point.Round(new PointF(this.Width - startX - cadControl1.Width, _tmpHeight));
                // Refits the drawing to the view after the resize on each paint.
                cadControl1.ZoomAll();
                cadControl1.CurrentTool = CurrentTool.None;
                string tmpStr41 = "Analysis Result";
                e.Graphics.DrawString(tmpStr41, _SubTitleFont, Brushes.Black, startX, startY);

                string tmpDUnit = string.Empty, tmpMUnit = string.Empty;
                // Maps the unit system to curvature and moment labels; None leaves both empty, and
                // any value not listed falls back to kip-inch labels.
                switch (_ReportUnit)
                {
                    case UnitSystemWidthNexuiz.Kip_Feet:
                        tmpDUnit = "[ 1/ft ]";
                        tmpMUnit = "[ Kip-ft ]";
                        break;
                    case UnitSystemWidthNexuiz.Kip_Inch:
                        tmpDUnit = "[ 1/in ]";
                        tmpMUnit = "[ Kip-in ]";
                        break;
                    case UnitSystemWidthNexuiz.KN_M:
                        tmpDUnit = "[ 1/m ]";
                        tmpMUnit = "[ KN-m ]";
                        break;
                    case UnitSystemWidthNexuiz.KN_MM:
                        tmpDUnit = "[ 1/mm ]";
                        tmpMUnit = "[ KN-mm ]";
                        break;
                    case UnitSystemWidthNexuiz.LB_Feet:
                        tmpDUnit = "[ 1/ft ]";
                        tmpMUnit = "[ lb-ft ]";
                        break;
                    case UnitSystemWidthNexuiz.LB_Inch:
                        tmpDUnit = "[ 1/in ]";
                        tmpMUnit = "[ lb-in ]";
                        break;
                    case UnitSystemWidthNexuiz.N_M:
                        tmpDUnit = "[ 1/m ]";
                        tmpMUnit = "[ N-m ]";
                        break;
                    case UnitSystemWidthNexuiz.N_MM:
                        tmpDUnit = "[ 1/mm ]";
                        tmpMUnit = "[ N-mm ]";
                        break;
                    case UnitSystemWidthNexuiz.None:
                        break;
                    default:
                        tmpDUnit = "[ 1/in ]";
                        tmpMUnit = "[ Kip-in ]";
                        break;
                }

                string tmpStr42 = "Curvature " + tmpDUnit + " Moment " + tmpMUnit;
                // Shares the "Analysis Result" baseline, starting at three times the left margin.
                e.Graphics.DrawString(tmpStr42, this.Font, Brushes.Black, startX+ startX+ startX, startY);
                // Advances by the subtitle height measured for "General Information", since
                // "Analysis Result" uses the same font.
                startY += sizeTmp4.Height + 10;
                //chart
                if (this.ZedChart != null)
                {
                    // Chart width and height are set in PrepareData; only its position is set
                    // here.
                    this.ZedChart.Left = (int)startX;
                    this.ZedChart.Top = (int)startY;
                    startY += this.ZedChart.Height + 50;
                }
                //ended
                string endStr = _SystemName;
                // Measured even when hidden so the final height still reserves the footer line.
                SizeF endSize = e.Graphics.MeasureString(endStr, _HeaderFont);
                if (_IsShowBottomText)
                {
                    e.Graphics.DrawString(endStr, _HeaderFont, Brushes.Black, startX, startY);
                }
                string endStr2 = "File: " + _FileName;
                SizeF endSize2 = e.Graphics.MeasureString(endStr2, _HeaderFont);
                if (_IsShowBottomText)
                {
                    e.Graphics.DrawString(endStr2, _HeaderFont, Brushes.Black, this.Width / 2, startY);
                }
                startY += endSize.Height;
                int height1 = (int)startY + 30;
                // The control grows or shrinks to fit what was drawn plus 30 pixels. Changing the
                // height triggers a repaint through ResizeRedraw, and that pass computes the same
                // height, so it settles.
                this.Height = height1;
            }
            catch { }
        }

        /// <summary>
        /// Total width of the grid's columns, or 0 when there is no grid or no data source.
        /// </summary>
        private float GetDgvWidth(ReportDgv dgv)
        {
            if (dgv == null || dgv.DataSource == null)
            {
                return 0;
            }
            float width = 0;
            foreach (DataGridViewColumn c in dgv.Columns)
            {
                width += c.Width;
            }
            return width;
        }
        #endregion

        /// <summary>
        /// Adds the child controls only if not already present, so a repeated load does not
        /// duplicate them, then sets the CAD view to a bordered, non-interactive display without
        /// grid, zoom or property panel.
        /// </summary>
        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);
            if (!this.Controls.Contains(cadControl1))
            {
                this.Controls.Add(this.cadControl1);
            }
            if (!this.Controls.Contains(this.GeneralDgv))
            {
                this.Controls.Add(this.GeneralDgv);
            }
            if (!this.Controls.Contains(this.ZedChart))
            {
                this.Controls.Add(this.ZedChart);
            }
            cadControl1.IsShowPropertiesGrid = false;
            cadControl1.PropertyGridControl.Visible = false;
            cadControl1.IsShowTest = false;
            cadControl1.IsEnableZoom = false;
            cadControl1.IsShowGrid = false;
            cadControl1.IsShowSnapePoint = false;
            cadControl1.CurrentTool = CurrentTool.None;
            cadControl1.IsMain = false;
            cadControl1.IsShowBorder = true;
        }

        public void PrepareData()
        {
            try
            {
                // Half the width left after both margins: at width 805, (805 − 2 × 56.35) / 2 =
                // 346.15, converted to 346. The grid gets 346, the chart 692 × 346.
                int chartWidth = Convert.ToInt32((this.Width - PaddingScaleX * this.Width * 2) / 2);
                //Table1:
                PutDataTable(DtGeneral, chartWidth);
                ZedChart.Width = chartWidth*2;
                ZedChart.Height = chartWidth;
                cadControl1.IsShowGrid = false;
                // Refresh repaints at once so OnPaint places the resized children and recomputes
                // the control height.
                this.Refresh();
            }
            catch { }
        }

        /// <summary>
        /// Empties the CAD view, grid and chart curves; DtGeneral and the chart tables keep their
        /// values.
        /// </summary>
        public void Clear()
        {
            cadControl1.Clear(false);
            GeneralDgv.DataSource = null;            
            ZedChart.GraphPane.CurveList.Clear();
            ZedChart.Refresh();
            cadControl1.IsShowGrid = false;
        }

        /// <summary>
        /// Binds the table and sizes the grid so that every row shows without scrollbars: height =
        /// row height × rows + header height, e.g. 4 rows at 23 with a 23-pixel header give 4 × 23
        /// + 23 = 115.
        /// </summary>
        private void PutDataTable(DataTable dt, float width)
        {
            try
            {
                GeneralDgv.DataSource = dt;
                GeneralDgv.Width = (int)width;
                float RowHeight = 23;
                try
                {
                    // Reads the first cell's displayed height; if this throws, or reports less
                    // than 23 (for example with no rows shown), 23 is used.
                    RowHeight = GeneralDgv.GetCellDisplayRectangle(0, 0, false).Height;
                }
                catch
                {
                    RowHeight = 23;
                }
                if (RowHeight < 23)
                {
                    RowHeight = 23;
                }
                GeneralDgv.Height = Convert.ToInt32(RowHeight * GeneralDgv.Rows.Count + GeneralDgv.ColumnHeadersHeight);
            }
            catch { }
        }

        /// <summary>
        /// The setter invalidates so the footer appears or disappears at the next paint.
        /// </summary>
        public bool IsShowBottomText
        {
            get { return _IsShowBottomText; }
            set
            {
                _IsShowBottomText = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Hides the footer text while printing and passes the system name and file line to
        /// printer.Print as a separate list, then shows the footer again.
        /// </summary>
        public void Print()
        {
            IsShowBottomText = false;
            string endStr2 = "File: " + _FileName;
            List<string> strList = new List<string>();
            strList.Add(_SystemName);
            strList.Add(endStr2);
            printer.Print(this, strList);
            IsShowBottomText = true;
        }

        #region Properties
        /// <summary>
        /// Setting ProjectInfos copies its project, company and engineer into the strings OnPaint
        /// draws; no repaint is requested, so they appear at the next paint.
        /// </summary>
        private ProjectInfo _ProjectInfos = new ProjectInfo("", "", "");
        public ProjectInfo ProjectInfos
        {
            get { return _ProjectInfos; }
            set
            {
                _ProjectInfos = value;
                _Project = _ProjectInfos.Project;
                _Company = _ProjectInfos.Company;
                _Engineer = _ProjectInfos.Engineer;
            }
        }
        #endregion
    }
}
