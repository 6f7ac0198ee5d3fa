using System.Windows.Forms;

namespace Singletons
{
    /// <summary>
    /// Hooks up the embedded-assembly loader before the main screen opens.
    /// </summary>
    static class Token102
    {
        internal static void Initialize()
        {
            Support.AssemblyResolver.Initialize();
        }
    }

    /// <summary>
    /// Sets Windows Forms going and runs the main window.
    /// </summary>
    static class Presenter
    {
        internal static void Run(bool compatibleTextRendering)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(compatibleTextRendering);
            Application.Run(new EvvaVia.FrmMain());
        }
    }
}
