// Stand-in for the Windows print spooler (winspool.drv: OpenPrinter, SetPrinter, ClosePrinter)
// and for PrinterSettings.GetHdevmode, which Mono does not implement, as DalbeTec's Printer calls
// them. Printers are the CUPS queues that System.Drawing lists; a printer's per-user default
// settings are its CUPS lpoptions.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing.Printing;
using System.Runtime.InteropServices;

namespace Winspool
{
    public static class Spooler
    {
        private static readonly Dictionary<IntPtr, string> open = new Dictionary<IntPtr, string>();
        private static int last;

        /// <summary>Opens an installed printer by name; false when there is none of that name.</summary>
        public static bool OpenPrinter(string lpszPrinterName, ref IntPtr hPrinter, int pDefault)
        {
            foreach (string name in PrinterSettings.InstalledPrinters)
            {
                if (name == lpszPrinterName)
                {
                    lock (open)
                    {
                        hPrinter = new IntPtr(++last);
                        open[hPrinter] = name;
                    }
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Level 9 makes the page settings behind lpBytes (a handle from GetHdevmode) the user's
        /// default for the printer: its orientation becomes the queue's lpoptions default.
        /// </summary>
        public static bool SetPrinter(IntPtr hPrinter, int level, IntPtr lpBytes, int command)
        {
            string name;
            lock (open)
            {
                if (level != 9 || lpBytes == IntPtr.Zero || !open.TryGetValue(hPrinter, out name)) { return false; }
            }
            PageSettings page = (PageSettings)GCHandle.FromIntPtr(lpBytes).Target;
            ProcessStartInfo lpoptions = new ProcessStartInfo("lpoptions", "-p \"" + name + "\" -o orientation-requested=" + (page.Landscape ? "4" : "3"));
            lpoptions.UseShellExecute = false;
            lpoptions.RedirectStandardOutput = true;
            try
            {
                using (Process p = Process.Start(lpoptions))
                {
                    p.StandardOutput.ReadToEnd();
                    p.WaitForExit();
                    return p.ExitCode == 0;
                }
            }
            catch (System.ComponentModel.Win32Exception)
            {
                return false;
            }
        }

        public static bool ClosePrinter(IntPtr hPrinter)
        {
            lock (open)
            {
                return open.Remove(hPrinter);
            }
        }

        /// <summary>A handle to a copy of the page settings, for SetPrinter.</summary>
        public static IntPtr GetHdevmode(PrinterSettings settings, PageSettings pageSettings)
        {
            PageSettings copy = (PageSettings)pageSettings.Clone();
            copy.PrinterSettings = settings;
            return GCHandle.ToIntPtr(GCHandle.Alloc(copy));
        }
    }
}
