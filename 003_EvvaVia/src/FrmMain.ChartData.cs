/*
 * Fills the main form's grids and curvature–moment charts from the current analysis output
 * (McOutput) and from externally supplied reference curves. UpdateOutputView drives a refresh: it
 * binds the summary and per-section tables for the section picked by the scroll bar, then
 * LoadSectionChart redraws the blue computed curve into chartStress and keeps its points in
 * primaryTable. LoadChartDataCSubData adds a red reference curve on top, keeps its points in
 * secondaryTable, and caches them so LoadReportChartData can draw both curves on another chart.
 * ResetChart and ResetForm clear the charts and the tables and state behind them.
 */
using System;
using System.Collections.Generic;

using System.Data;
using System.Drawing;
using System.Windows.Forms;

using MC;



namespace EvvaVia
{
    public partial class FrmMain : Form
    {
        /// <summary>
        /// Returns true straight away when confirmChanges is off. Otherwise Yes returns true, No
        /// saves the document and returns false, and Cancel returns false without saving.
        /// </summary>
        private Boolean ConfirmProceed() {
            if (confirmChanges){
            DialogResult ret = System.Windows.Forms.MessageBox.Show("要有理論彎矩, 目前資料不完全相符，要調整節點力嗎？", "確認視窗", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (ret == DialogResult.Yes){
                    return true;
                }else if(ret == DialogResult.No){
                    SaveDocument();
                }
                return false;
            }
            return true;
        }

        private void UpdateOutputView(Boolean viewUpdate) {
            try{
            if(McOutput==null){
                return;
            }
            // A full reload (viewUpdate false) rewinds the scroll bar to the first section. A
            // plain view update keeps the section the user has picked.
            if(!viewUpdate){
                horizontalScrollBar.Minimum = 0;
                horizontalScrollBar.Value = 0;
                // The largest value a user can scroll to is Maximum - LargeChange + 1, so this
                // makes Count - 1 the last reachable index. For example, 10 sections with
                // LargeChange 5 give Maximum 13, and the value can reach 13 - 5 + 1 = 9.
                horizontalScrollBar.Maximum = McOutput.secOutput.Count - 1 + horizontalScrollBar.LargeChange - 1;
                horizontalScrollBar.SmallChange = 1;
            }
            labelScale.Text = "" + McOutput.secOutput.Count;
            dgvGenaral.DataSource = MCOutputBridge.MCOutput2DataTable(McOutput);
            int treeIndex = horizontalScrollBar.Value;
            // The scroll bar value is used directly as the index into secOutput. selectedIndices
            // is filled as an out parameter for use elsewhere.
            dataGridView.DataSource = MCOutputBridge.Interactive2DataTable(McOutput.secOutput[treeIndex], columnNames, out selectedIndices);
            RefreshGrid();
            LoadSectionChart();
            RefreshOutputView();
            // The section's centre of gravity is converted from map to view coordinates; the
            // canvas has no centre-on-point view, so the drawing is zoomed to fit.
            DalbeTec.MapPoint duanCenter = new DalbeTec.MapPoint(McOutput.cgx, McOutput.cgy);
            PointF center_Map = this.cadControl2.FromMapPoint2ScreenPoint(duanCenter);
            cadControl2.ZoomAll();
            }catch{
            }
        }

        /// <summary>
        /// chartStress owns primaryTable and secondaryTable, and any other chart owns SummaryTable.
        /// Clearing a chart drops only the tables tied to it.
        /// </summary>
        private void ResetChart(ZedGraph.ZedGraphControl zgc){
            zgc.GraphPane.CurveList.Clear();
                     zgc.Refresh();
                     if(zgc == chartStress){
                        primaryTable=null;
                        secondaryTable=null;
                        return;
                     }
                     SummaryTable=null;
        }

        /// <summary>
        /// Setting McOutput to null makes any later UpdateOutputView return early until new output
        /// is loaded.
        /// </summary>
        private void ResetForm() {
            dataMode = DataEnum.None;
            cadControl2.Clear(false);
            cadControl2.Enabled = false;
            dgvGenaral.DataSource = null;
            dataGridView.DataSource = null;
            chartSelector.Items.Clear();
            ResetChart(chartStress);
            ResetChart(chartControl);
            gridResults.DataSource = null;
            captionLabel.Text = "";
            labelScale.Text = "";
            horizontalScrollBar.Minimum = 0;
            LastOutput = null;
            mainOutput = null;
            McOutput = null;
        }

        /// <summary>
        /// A null list clears the results grid. Values are stored as strings, and sorting is turned
        /// off so rows keep the order of the input list.
        /// </summary>
        public void LoadIdealData(List<DalbeTec.WinformChar.ChartData> idealData){
                                if(idealData==null){
                    gridResults.DataSource = null;
                    return;
                }
                            DataTable idealTable = new DataTable();
            DataColumn column1 = idealTable.Columns.Add("曲率");
            DataColumn column2 = idealTable.Columns.Add("彎矩MX-DL");
            foreach (DalbeTec.WinformChar.ChartData chartData in idealData) {
                DataRow row = idealTable.NewRow();
                row[column1] = chartData.X.ToString();
                row[column2] = chartData.Y.ToString();

                idealTable.Rows.Add(row);
            }
            
            gridResults.DataSource = idealTable;
            foreach (DataGridViewColumn column in gridResults.Columns){
                column.SortMode = DataGridViewColumnSortMode.NotSortable;
            }
        }

        /// <summary>
        /// The blue computed curve is always drawn. The red reference curve is added only when the
        /// cache holds at least three points.
        /// </summary>
        public void LoadReportChartData(ZedGraph.ZedGraphControl zgc)
        {
            try
            {
            ResetChart(zgc);
            ZedGraph.PointPairList list = new ZedGraph.PointPairList();
            foreach (SectionOutput so in McOutput.secOutput)
            {
                double curv = so.curvature;
                double moment = so.moment;

                list.Add(curv, moment);
            }
            String szCurv = "曲率";
            String szMoment = "彎矩MX-DL";
            AddCurve(zgc, list, Color.Blue, "主動彎矩", szCurv,szMoment);
            // A cache with fewer than three points ends the method here, after the blue curve has
            // been drawn.
            if(cachedChartData== null ||cachedChartData.Count<3){
            return ;
            }
            ZedGraph.PointPairList list2 = new ZedGraph.PointPairList();
            foreach (DalbeTec.WinformChar.ChartData chartData in cachedChartData)
            {
                double curv = chartData.X;
                double moment = chartData.Y;

                list2.Add(curv, moment);
            }


                AddCurve(zgc, list2, Color.Red, chartTitle, szCurv,szMoment);
											zgc.Refresh();
            }catch{}
        }

        /// <summary>
        /// The cache is filled only when there are more than three points. The red curve is still
        /// drawn for any non-null list.
        /// </summary>
        public void LoadChartDataCSubData(List<DalbeTec.WinformChar.ChartData> idealData, String title) {
            try{
            cachedChartData.Clear();
            if (idealData != null && idealData.Count > 3) {
                cachedChartData.AddRange(idealData.ToArray());
            }
            chartTitle = title;
            ResetChart(chartStress);
            // LoadSectionChart resets chartStress again, which also sets secondaryTable to null,
            // so it must run before the red curve is added and before secondaryTable is rebuilt.
            LoadSectionChart();
            // With a null list, the chart shows only the computed curve and secondaryTable stays
            // null.
            if (idealData == null)
            {
                return;
            }
            ZedGraph.PointPairList list = new ZedGraph.PointPairList();
            foreach (DalbeTec.WinformChar.ChartData chartData in idealData)
            {
                double curv = chartData.X;
                double moment = chartData.Y;

                list.Add(curv, moment);
            }
            
            String szCurv = "曲率";
            String szMoment = "彎矩MX-DL";

            AddCurve(chartStress, list, Color.Red, title, szCurv,szMoment);

            // secondaryTable holds the same points as the red curve, as doubles rather than
            // strings.
            secondaryTable = new DataTable();
            DataColumn column1 = secondaryTable.Columns.Add(szCurv);
            DataColumn column2 = secondaryTable.Columns.Add(szMoment);
            foreach(ZedGraph.PointPair pointPair in list.ToArray()){
                 DataRow row = secondaryTable.NewRow();
                 row[column1] = pointPair.X;
                 row[column2] = pointPair.Y;
                 secondaryTable.Rows.Add(row);
            }
            }catch{}
        }

        /// <summary>
        /// Any exception, including a null McOutput, is swallowed. When that happens, the chart is
        /// left cleared and primaryTable stays null.
        /// </summary>
        private void LoadSectionChart()
        {
            try{
           ResetChart( chartStress);
            ZedGraph.PointPairList list = new ZedGraph.PointPairList();
            foreach (SectionOutput so in McOutput.secOutput)
            {
                double curv = so.curvature;
                double moment = so.moment;

                list.Add(curv, moment);
            }
            String szCurv = "曲率";
            String szMoment = "彎矩MX-DL";
            AddCurve(chartStress, list, Color.Blue, "主動彎矩", szCurv,szMoment );

             // primaryTable is rebuilt so that it matches the blue curve point for point, in
             // section order.
             primaryTable = new DataTable();
            DataColumn column1 = primaryTable.Columns.Add(szCurv);
            DataColumn column2 = primaryTable.Columns.Add(szMoment);
            foreach (ZedGraph.PointPair pointPair in list.ToArray())
            {
                DataRow row = primaryTable.NewRow();
                row[column1] = pointPair.X;
                row[column2] = pointPair.Y;
                primaryTable.Rows.Add(row);
            }
            }catch{}
        }
    }
}
