/*
 * A dialog that keeps a CadControl in BuddyControl and, when shown modally, opens centred on its
 * parent.
 */
using System.Windows.Forms;

namespace DalbeTec.UI
{
    /// <summary>
    /// 钢筋管理窗体：CadControl 只用到 BuddyControl、Visible 与 ShowDialog()
    /// </summary>
    public class FrmBarManage : Form
    {
        public CadControl BuddyControl { get; set; }

        public FrmBarManage()
        {
            this.Text = "Bar Manage";
            this.StartPosition = FormStartPosition.CenterParent;
        }
    }
}
