using System.Windows.Forms;

namespace DalbeTec
{
    /// <summary>
    /// 字符串比较与询问对话框（FrmMaterialUserDefined 使用）
    /// </summary>
    internal static class Utility
    {
        /// <summary>
        /// 1 when both strings are equal (ordinal), otherwise 0.
        /// </summary>
        public static int CompareString(string a, string b)
        {
            return string.Equals(a, b) ? 1 : 0;
        }

        /// <summary>
        /// Asks a yes/no question. True when the user declines, so the caller stops.
        /// </summary>
        public static bool ShowQueryMsgBox(IWin32Window owner, string text)
        {
            return MessageBox.Show(owner, text, "", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes;
        }
    }
}
