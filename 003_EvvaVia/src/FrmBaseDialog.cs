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
    }
}
