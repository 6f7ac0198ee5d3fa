/*
 * Captures a Windows Forms control as a bitmap and prints it on one page with up to four caption
 * strings. Print(control, texts) stores the captions, then the private Print stores the bitmap and
 * shows the print dialog. It applies the document's page settings to the chosen printer through
 * the spooler calls, then prints. The PrintPage handler reads the stored bitmap and captions, so
 * both must be set before pdm.Print runs. IsCenter sets both the page orientation and whether the
 * image is centred vertically.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace DalbeTec
{
    /// <summary>
    /// Print current form.
    /// </summary>
    public class Printer
    {
        // The winspool.drv calls go to its stand-in, Winspool.Spooler (stubs/Winspool).
        public static bool SetPrinter(IntPtr hPrinter, int level, IntPtr lpBytes, int command) { return Winspool.Spooler.SetPrinter(hPrinter, level, lpBytes, command); }

        public static bool OpenPrinter(string lpszPrinterName, ref IntPtr hPrinter, int pDefault) { return Winspool.Spooler.OpenPrinter(lpszPrinterName, ref hPrinter, pDefault); }

        public static bool ClosePrinter(IntPtr hPrinter) { return Winspool.Spooler.ClosePrinter(hPrinter); }

        private System.Drawing.Font PrinttextFont = new System.Drawing.Font("Times New Roman, 12pt", 12, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
        private List<string> PrintTexts = new List<string>();

        /// <summary>
        /// Defaults to true, so pages are landscape with a centred image unless IsCenter is
        /// changed.
        /// </summary>
        private bool _IsCenter = true;

        /// <summary>
        /// Holds only the latest capture; each Print call replaces it before the page handler reads
        /// it.
        /// </summary>
        private Bitmap Images2Print;

        private void Print(Control control)
        {
            if (control == null) { return; }
            this.Images2Print = GetScreenShot(control);
            // Nothing is printed if the control could not be captured.
            if (Images2Print == null) { return; }
            PrintDocument pdm = new System.Drawing.Printing.PrintDocument();
            try
            {
                pdm.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument1_PrintPage);
                // Orientation is set before the dialog opens, so the dialog shows it as the
                // starting value.
                pdm.DefaultPageSettings.Landscape = _IsCenter;
                PrintDialog pd = new PrintDialog();
                pd.AllowSomePages = true;
                pd.Document = pdm;
                if (pd.ShowDialog() == DialogResult.OK)
                {
                    IntPtr intPtr = System.IntPtr.Zero;
                    // If the printer cannot be opened, the method returns without printing.
                    if (!OpenPrinter(pd.PrinterSettings.PrinterName, ref intPtr, 0)) { return; }
                    IntPtr dm = Winspool.Spooler.GetHdevmode(pdm.PrinterSettings, pdm.DefaultPageSettings);
                    // Level 9 in SetPrinter is the Win32 per-user default device mode. It takes
                    // the handle from GetHdevmode, built from the document's printer and page
                    // settings.
                    SetPrinter(intPtr, 9, dm, 0);
                    ClosePrinter(intPtr);
                    // Print raises PrintPage, and the handler never sets HasMorePages, so exactly
                    // one page is printed.
                    pdm.Print();
                }
            }
            catch (Exception)
            {
                try
                {
                    // Ending the print job is attempted, and its own errors are ignored. The
                    // original exception is not rethrown, so the public Print returns normally.
                    if (pdm != null) { pdm.PrintController.OnEndPrint(pdm, new PrintEventArgs()); }
                }
                catch { }
            }
        }
        /// <summary>
        /// Print bitmap of the given control with its name(text attributes of this control).
        /// </summary>
        /// <param name="control">Specified control.</param>
        /// <param name="texts">Texts printed around the image.</param>
        public void Print(Control control, List<string> texts)
        {
            // Clearing first stops captions from an earlier call from carrying over. A null or
            // empty list leaves no captions.
            this.PrintTexts.Clear();
            if (texts != null && texts.Count > 0)
            {
                this.PrintTexts.AddRange(texts.ToArray());
            }
            this.Print(control);
        }
        /// <summary>
        /// Get the bitmap of given control.
        /// </summary>
        /// <param name="control">Given control.</param>
        /// <returns>Bitmap of given control.</returns>
        private Bitmap GetScreenShot(Control control)
        {
            if (control == null) { return null; }
            // The bitmap matches the control's size. A control with zero width or height makes the
            // Bitmap constructor throw ArgumentException.
            Bitmap bp = new Bitmap(control.Width, control.Height);
            control.DrawToBitmap(bp, new Rectangle(0, 0, bp.Width, bp.Height));
            return bp;
        }
        /// <summary>
        /// Whether the image is centered on the page; also used as the landscape setting.
        /// </summary>
        public bool IsCenter
        {
            get
            {
                return this._IsCenter;
            }
            set
            {
                this._IsCenter = value;
            }
        }
        /// <summary>
        /// Print image
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event arguments</param>
        private void printDocument1_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            System.Drawing.RectangleF r = e.Graphics.VisibleClipBounds;
            // The two ratios choose which side limits the fit. For a page of 800×1000 (0.8) and an
            // image of 400×200 (2.0), the width limits: w = 780 and h = 390. For a page of 800×600
            // and an image of 100×400, h stays 600 and w = 150.
            float wh = r.Width / r.Height;
            float i_wh = this.Images2Print.Width * 1.0f / this.Images2Print.Height;
            float w = r.Width - 20;
            float h = r.Height;
            if (wh < i_wh)
            {
                h = w / i_wh;
            }
            else
            {
                w = h * i_wh;
            }
            // The image is always centred horizontally. When IsCenter is false, its top sits 20
            // units down, leaving room for the top captions.
            float cx = r.Width / 2 - w / 2;
            float cy = r.Height / 2 - h / 2;
            if (!this._IsCenter) { cy = 20; }
            e.Graphics.DrawImage(this.Images2Print, cx, cy, w, h);
            // Four or more texts go to the corners, each 20 units in: [0] top-left, [1] top-right,
            // [2] bottom-right and [3] bottom-left. The right-hand texts are measured so they end
            // at the margin. A border is drawn around the page, and texts past the fourth are
            // ignored.
            if (this.PrintTexts.Count > 3)
            {
                int mg = 20;
                e.Graphics.DrawString(this.PrintTexts[0], this.PrinttextFont, System.Drawing.Brushes.Black, mg, mg);

                string str_text2 = this.PrintTexts[1];
                SizeF sz2 = e.Graphics.MeasureString(str_text2, this.PrinttextFont);
                e.Graphics.DrawString(str_text2, this.PrinttextFont, System.Drawing.Brushes.Black, r.Width - sz2.Width - mg, mg);

                string str_text3 = this.PrintTexts[2];
                SizeF sz3 = e.Graphics.MeasureString(str_text3, this.PrinttextFont);
                e.Graphics.DrawString(str_text3, this.PrinttextFont, System.Drawing.Brushes.Black, r.Width - sz3.Width - mg, r.Height - sz3.Height - mg);

                string str_text4 = this.PrintTexts[3];
                SizeF sz4 = e.Graphics.MeasureString(str_text4, this.PrinttextFont);
                e.Graphics.DrawString(str_text4, this.PrinttextFont, System.Drawing.Brushes.Black, mg, r.Height - sz4.Height - mg);
                e.Graphics.DrawRectangle(System.Drawing.Pens.Black, 0, 0, r.Width - 1, r.Height - 1);
            }
            else if (this.PrintTexts.Count > 1)
            {
                int off = 30;
                string str_text1 = this.PrintTexts[0];
                SizeF sz1 = e.Graphics.MeasureString(str_text1, this.PrinttextFont);
                e.Graphics.DrawString(str_text1, this.PrinttextFont, System.Drawing.Brushes.Black, 80, r.Height - sz1.Height - off);
                string str_text2 = this.PrintTexts[1];
                e.Graphics.DrawString(str_text2, this.PrinttextFont, System.Drawing.Brushes.Black, r.Width / 2, r.Height - sz1.Height - off);
            }
        }
    }
}
