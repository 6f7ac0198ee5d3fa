/*
 * Idealizes the moment-curvature result held by the owning FrmMain and shows the idealized curve
 * in the main window. OnShown prefills the ultimate curvature from the last section output when
 * the box is empty. Calculate first checks that an analysis exists and parses both inputs. It then
 * asks MC.Idealization whether the result can be idealized, and only after that computes the
 * curve, converts its points to ChartData and hands them to FrmMain's chart and results grid. Each
 * failure is reported in a message box and leaves the dialog open; ClearData resets the inputs
 * between models.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DalbeTec.WinformChar;
using MC;

namespace EvvaVia
{
    /// <summary>
    /// Idealizes the moment-curvature curve of the last analysis (MC.Idealization) and shows the
    /// idealized curve through the owner FrmMain: drawn over the section chart
    /// (LoadChartDataCSubData) and listed in the results grid (LoadIdealData).
    /// </summary>
    public class FrmIdealizedCurve : FrmBaseDialog
    {
        private TextBox txtUltCurvature;
        private TextBox txtYieldStrain;
        private ComboBox cboCriteria;
        private Button btnCalculate;
        private Button btnClose;

        public FrmIdealizedCurve()
        {
            txtUltCurvature = new TextBox();
            txtYieldStrain = new TextBox();
            cboCriteria = new ComboBox();
            // DropDownList keeps Text equal to one of the two items. That text is passed as the
            // criteria to IdealizationCalculate and as the series name to the chart, so renaming
            // an item changes both.
            cboCriteria.DropDownStyle = ComboBoxStyle.DropDownList;
            cboCriteria.Items.Add("Idealization 2012");
            cboCriteria.Items.Add("Idealization");
            cboCriteria.SelectedIndex = 0;
            AddRow("Ultimate curvature:", txtUltCurvature, 0);
            AddRow("Yield strain:", txtYieldStrain, 1);
            AddRow("Criteria:", cboCriteria, 2);
            btnCalculate = new Button();
            btnCalculate.Text = "Calculate";
            btnCalculate.Location = new Point(94, 110);
            btnCalculate.Click += new EventHandler(OnCalculateClick);
            btnClose = new Button();
            btnClose.Text = "Close";
            btnClose.Location = new Point(176, 110);
            btnClose.DialogResult = DialogResult.Cancel;
            this.Controls.Add(btnCalculate);
            this.Controls.Add(btnClose);
            this.AcceptButton = btnCalculate;
            this.CancelButton = btnClose;
            this.ClientSize = new Size(270, 145);
            this.Text = "Idealized Curve";
        }


        /// <summary>
        /// Empties the inputs; FrmMain calls it when the model is cleared.
        /// </summary>
        public void ClearData()
        {
            txtUltCurvature.Text = "";
            txtYieldStrain.Text = "";
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            FrmMain main = this.Owner as FrmMain;
            // The ultimate curvature starts at the last step of the analysis.
            if (main != null && main.McOutput != null && main.McOutput.secOutput.Count > 0 && txtUltCurvature.Text == "")
            {
                // Filled only while the box is empty, so a value typed by the user survives
                // reopening until ClearData empties it.
                txtUltCurvature.Text = main.McOutput.secOutput[main.McOutput.secOutput.Count - 1].curvature.ToString();
            }
        }

        private void OnCalculateClick(object sender, EventArgs e)
        {
            FrmMain main = this.Owner as FrmMain;
            if (main == null || main.McOutput == null)
            {
                MessageBox.Show("Run the analysis first.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            double ultCurvature, yieldStrain;
            if (!double.TryParse(txtUltCurvature.Text.Trim(), out ultCurvature) || !double.TryParse(txtYieldStrain.Text.Trim(), out yieldStrain))
            {
                MessageBox.Show("The ultimate curvature and the yield strain must be numbers.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // A nonzero Key means the result can't be idealized, and Value holds the reason shown
            // to the user.
            KeyValuePair<int, string> check = Idealization.IdealizationApplicability(main.McOutput);
            if (check.Key != 0)
            {
                MessageBox.Show(check.Value, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            try
            {
                // Exceptions from the calculation or from FrmMain's two loaders are caught below
                // and shown as an error.
                List<TPoint> curve = Idealization.IdealizationCalculate(main.McOutput, ultCurvature, yieldStrain, cboCriteria.Text);
                List<ChartData> idealData = new List<ChartData>();
                foreach (TPoint point in curve)
                {
                    idealData.Add(new ChartData(point.x, point.y));
                }
                // Calculate doesn't close the dialog, so another criteria can be tried against the
                // same analysis.
                main.LoadChartDataCSubData(idealData, cboCriteria.Text);
                main.LoadIdealData(idealData);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
