using System.Drawing;
using System.Windows.Forms;

namespace EvvaVia
{
    /// <summary>
    /// Base of the program's small fixed-size dialogs.
    /// </summary>
    public class FrmBaseDialog : Form
    {
        public FrmBaseDialog()
        {
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
        }

        /// <summary>
        /// Adds a caption and its input box as one row of the dialog's form layout.
        /// </summary>
        protected Label AddRow(string caption, Control box, int row)
        {
            Label label = new Label();
            label.Text = caption;
            label.AutoSize = true;
            label.Location = new Point(12, 18 + row * 30);
            box.Location = new Point(100, 15 + row * 30);
            box.Width = 120;
            this.Controls.Add(label);
            this.Controls.Add(box);
            return label;
        }
    }
}
