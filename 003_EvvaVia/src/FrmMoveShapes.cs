/*
 * Moves or copies the shapes selected on FrmMain's canvas by a typed distance. The caller sets
 * IsCopy before showing the dialog. OnShown then picks the title and shows the copy count only in
 * copy mode. OK parses both distances and calls MoveTranslation or ReplicateTranslation on the
 * owner's cadControl1.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace EvvaVia
{
    /// <summary>
    /// Moves the shapes selected on FrmMain's drawing canvas by a distance, or, when IsCopy is
    /// set, places a number of copies of them at multiples of that distance.
    /// </summary>
    public class FrmMoveShapes : FrmBaseDialog
    {
        private TextBox txtDeltaX;
        private TextBox txtDeltaY;
        private NumericUpDown numCopies;
        private Label lblCopies;
        private Button btnOK;
        private Button btnCancel;

        /// <summary>
        /// Read in OnShown and in OnOKClick, so it must be set before the dialog is shown.
        /// </summary>
        public bool IsCopy = false;

        public FrmMoveShapes()
        {
            txtDeltaX = new TextBox();
            txtDeltaX.Text = "0";
            txtDeltaY = new TextBox();
            txtDeltaY.Text = "0";
            numCopies = new NumericUpDown();
            numCopies.Minimum = 1;
            numCopies.Maximum = 1000;
            AddRow("Distance X:", txtDeltaX, 0);
            AddRow("Distance Y:", txtDeltaY, 1);
            // AddRow returns the caption so it can be hidden together with numCopies in move mode.
            lblCopies = AddRow("Copies:", numCopies, 2);
            btnOK = new Button();
            btnOK.Text = "OK";
            btnOK.Location = new Point(64, 110);
            btnOK.Click += new EventHandler(OnOKClick);
            btnCancel = new Button();
            btnCancel.Text = "Cancel";
            btnCancel.Location = new Point(146, 110);
            btnCancel.DialogResult = DialogResult.Cancel;
            this.Controls.Add(btnOK);
            this.Controls.Add(btnCancel);
            this.AcceptButton = btnOK;
            this.CancelButton = btnCancel;
            this.ClientSize = new Size(240, 145);
        }


        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            this.Text = IsCopy ? "Copy Shapes" : "Move Shapes";
            lblCopies.Visible = IsCopy;
            numCopies.Visible = IsCopy;
        }

        private void OnOKClick(object sender, EventArgs e)
        {
            double deltaX, deltaY;
            if (!double.TryParse(txtDeltaX.Text.Trim(), out deltaX) || !double.TryParse(txtDeltaY.Text.Trim(), out deltaY))
            {
                MessageBox.Show("The distance must be a number.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            FrmMain main = this.Owner as FrmMain;
            // Without a FrmMain owner nothing is moved, yet the dialog still closes with OK.
            if (main != null)
            {
                if (IsCopy)
                {
                    // The count comes from numCopies, so it is between 1 and 1000; in move mode
                    // the hidden box is ignored.
                    main.cadControl1.ReplicateTranslation(deltaX, deltaY, (int)numCopies.Value);
                }
                else
                {
                    main.cadControl1.MoveTranslation(deltaX, deltaY);
                }
            }
            this.DialogResult = DialogResult.OK;
        }
    }
}
