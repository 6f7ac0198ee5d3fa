/*
 * Builds an about dialog in code, with one label showing the application's product name and
 * version and a single OK button.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace EvvaVia
{
    /// <summary>
    /// The about box: product name and version of this program.
    /// </summary>
    public class FrmAbout : FrmBaseDialog
    {
        public FrmAbout()
        {
            Label lblProduct = new Label();
            // Both values come from the application's assembly attributes, joined with one space.
            lblProduct.Text = Application.ProductName + " " + Application.ProductVersion;
            lblProduct.Location = new Point(12, 20);
            lblProduct.AutoSize = true;
            Button btnOK = new Button();
            btnOK.Text = "OK";
            btnOK.Location = new Point(200, 60);
            btnOK.DialogResult = DialogResult.OK;
            this.Controls.Add(lblProduct);
            this.Controls.Add(btnOK);
            // The one button serves as both accept and cancel button, so Enter and Esc each close
            // the dialog with DialogResult.OK.
            this.AcceptButton = btnOK;
            this.CancelButton = btnOK;
            this.ClientSize = new Size(290, 100);
            this.Text = "About";
        }
    }
}
