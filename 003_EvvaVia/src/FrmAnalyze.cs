using System;
using System.Drawing;
using System.Windows.Forms;

namespace EvvaVia
{
    /// <summary>
    /// The analysis dialog: takes the axial load (in the current display unit). FrmMain hooks
    /// btnOK to start the analysis and reads txtAforce when it builds the input.
    /// </summary>
    public class FrmAnalyze : FrmBaseDialog
    {
        private Label lblAforce;
        public TextBox txtAforce;
        public Button btnOK;
        private Button btnCancel;

        public FrmAnalyze()
        {
            lblAforce = new Label();
            lblAforce.Text = "Axial load:";
            lblAforce.Location = new Point(12, 18);
            lblAforce.AutoSize = true;
            txtAforce = new TextBox();
            txtAforce.Text = "0";
            txtAforce.Location = new Point(100, 15);
            txtAforce.Width = 120;
            btnOK = new Button();
            btnOK.Text = "Analyze";
            btnOK.Location = new Point(64, 52);
            btnOK.DialogResult = DialogResult.OK;
            btnCancel = new Button();
            btnCancel.Text = "Cancel";
            btnCancel.Location = new Point(146, 52);
            btnCancel.DialogResult = DialogResult.Cancel;
            this.Controls.Add(lblAforce);
            this.Controls.Add(txtAforce);
            this.Controls.Add(btnOK);
            this.Controls.Add(btnCancel);
            this.AcceptButton = btnOK;
            this.CancelButton = btnCancel;
            this.ClientSize = new Size(240, 90);
            this.Text = "Analysis";
        }

        /// <summary>
        /// The axial load must be a number; otherwise the user is told and the analysis does not
        /// start.
        /// </summary>
        public bool CheckData()
        {
            double value;
            if (double.TryParse(txtAforce.Text.Trim(), out value))
            {
                return true;
            }
            MessageBox.Show("The axial load must be a number.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            txtAforce.Focus();
            return false;
        }
    }
}
