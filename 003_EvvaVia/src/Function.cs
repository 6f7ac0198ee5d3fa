using System.Reflection;
using System.Windows.Forms;

namespace EvvaVia
{
    public static class Function
    {
        /// <summary>
        /// Turns off the control's double buffering (Control.DoubleBuffered is protected, so it is
        /// set through reflection).
        /// </summary>
        public static void DisableDoubleBuffering(Control control)
        {
            PropertyInfo property = typeof(Control).GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic);
            property.SetValue(control, false, null);
        }
    }
}
