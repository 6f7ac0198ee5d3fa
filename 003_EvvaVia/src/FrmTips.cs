using System;
using System.Drawing;
using System.Windows.Forms;

namespace EvvaVia
{
    /// <summary>
    /// The "please wait" window shown while a calculation or a save runs: modal from FrmMain while
    /// the analysis worker runs, modeless from the material dialogs while they save.
    /// </summary>
    public class FrmTips : Form
    {
        private Label lblTips;

        public FrmTips()
        {
            lblTips = new Label();
            lblTips.Dock = DockStyle.Fill;
            lblTips.TextAlign = ContentAlignment.MiddleCenter;
            lblTips.Text = "Please wait...";
            this.Controls.Add(lblTips);
            this.ClientSize = new Size(240, 80);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.ControlBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "";
        }

        /// <summary>
        /// Shows the window without blocking and paints it at once, since the caller keeps the UI
        /// thread busy until CloseHitTips.
        /// </summary>
        public void ShowHitTips()
        {
            this.Show();
            this.Refresh();
        }

        public void CloseHitTips()
        {
            this.Hide();
        }
    }
}
