/*
 * Entry point: calls Token102.Initialize, then Presenter.Run, passing whether embedded integer
 * 22652 is nonzero.
 */
using System;
namespace Singletons
{
    static class Program
    {
        [STAThread]
        static void Main() {
            Token102.Initialize();
            Presenter.Run(
                EmbeddedDataReader.ReadInt(22652) != 0
            );
        }
    }
}
