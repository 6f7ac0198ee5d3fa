using System.Drawing;

namespace Singletons
{
    /// <summary>
    /// Back colour of the unconfined-concrete dialog's split panels.
    /// </summary>
    static class EmptyTextSource
    {
        internal static Color Invoke()
        {
            return SystemColors.Control;
        }
    }

    /// <summary>
    /// Background colour of the unconfined-concrete dialog's point grid.
    /// </summary>
    static class ColumnFactory
    {
        internal static Color Invoke()
        {
            return SystemColors.Window;
        }
    }

    /// <summary>
    /// Grid line colour of the unconfined-concrete dialog's point grid.
    /// </summary>
    static class SingletonHolder29
    {
        internal static Color Invoke()
        {
            return SystemColors.ControlDark;
        }
    }
}
