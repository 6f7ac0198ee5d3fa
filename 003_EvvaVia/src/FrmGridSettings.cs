/*
 * Lets the user edit the canvas grid's spacing and line count on each axis. Show copies the
 * canvas's current GridSettings into GridSetting and into the four inputs. OK validates both
 * spacings, builds a new GridSettings from the inputs, stores it in GridSetting and closes with
 * DialogResult.OK. Cancel closes without rebuilding, so GridSetting then still holds what Show
 * loaded.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DalbeTec;
using DalbeTec.UI;

namespace EvvaVia
{
    /// <summary>
    /// Edits the canvas grid: spacing and line count per axis. Show(cad, owner) loads the canvas's
    /// current settings; OK builds GridSetting, which FrmMain then hands to the canvas.
    /// </summary>
    public class FrmGridSettings : FrmBaseDialog
    {
        private TextBox txtSpacingX;
        private TextBox txtSpacingY;
        private NumericUpDown numX;
        private NumericUpDown numY;
        public Button btnOK;
        private Button btnCancel;

        public GridSettings GridSetting = new GridSettings();

        public FrmGridSettings()
        {
            txtSpacingX = new TextBox();
            txtSpacingY = new TextBox();
            numX = new NumericUpDown();
            numY = new NumericUpDown();
            // NumericUpDown's Minimum stays at its default of 0, so the line counts range from 0
            // to 1000; Show clamps loaded values into this range.
            numX.Maximum = 1000;
            numY.Maximum = 1000;
            AddRow("Spacing X:", txtSpacingX, 0);
            AddRow("Spacing Y:", txtSpacingY, 1);
            AddRow("Lines X:", numX, 2);
            AddRow("Lines Y:", numY, 3);
            btnOK = new Button();
            btnOK.Text = "OK";
            btnOK.Location = new Point(64, 140);
            // OK has no DialogResult of its own, so the dialog closes only after OnOKClick accepts
            // the input.
            btnOK.Click += new EventHandler(OnOKClick);
            btnCancel = new Button();
            btnCancel.Text = "Cancel";
            btnCancel.Location = new Point(146, 140);
            btnCancel.DialogResult = DialogResult.Cancel;
            this.Controls.Add(btnOK);
            this.Controls.Add(btnCancel);
            this.AcceptButton = btnOK;
            this.CancelButton = btnCancel;
            this.ClientSize = new Size(240, 175);
            this.Text = "Grid Settings";
        }


        /// <summary>
        /// Loads the canvas's current grid into the fields; the dialog is then shown modally.
        /// </summary>
        public void Show(CadControl cad, Form owner)
        {
            this.Owner = owner;
            GridSetting = cad.GridSettings;
            txtSpacingX.Text = GridSetting.SpacingX.ToString();
            txtSpacingY.Text = GridSetting.SpacingY.ToString();
            // Setting Value outside Minimum..Maximum throws, so the stored count is clamped first:
            // a NumX of 1500 shows as 1000, and -3 shows as 0.
            numX.Value = Math.Min(numX.Maximum, Math.Max(numX.Minimum, GridSetting.NumX));
            numY.Value = Math.Min(numY.Maximum, Math.Max(numY.Minimum, GridSetting.NumY));
        }

        private void OnOKClick(object sender, EventArgs e)
        {
            double spacingX, spacingY;
            // Both spacings must parse and be above zero; on failure the dialog stays open and
            // GridSetting is left as it was.
            if (!double.TryParse(txtSpacingX.Text.Trim(), out spacingX) || !double.TryParse(txtSpacingY.Text.Trim(), out spacingY)
                || spacingX <= 0 || spacingY <= 0)
            {
                MessageBox.Show("The spacing must be a positive number.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            GridSettings setting = new GridSettings();
            setting.SpacingX = spacingX;
            setting.SpacingY = spacingY;
            setting.NumX = (int)numX.Value;
            setting.NumY = (int)numY.Value;
            GridSetting = setting;
            this.DialogResult = DialogResult.OK;
        }
    }
}
