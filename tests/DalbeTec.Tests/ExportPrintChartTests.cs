/*
 * These tests drive the host's jobs end to end: exporting CAD shapes to a spreadsheet XML file,
 * saving and reopening a text table, zipping and unzipping a folder, printing the canvas to a PDF
 * queue, rendering a chart, and laying out a report. xUnit builds a new instance for each test, so
 * each test gets its own hidden 800 by 600 form and its own temp directory, and Dispose removes
 * both afterwards. The Cell helper reads exported values back by the ss:Index attributes that the
 * spreadsheet writer puts on every row and cell.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DalbeTec.UI;
using DalbeTec.WinformChar;
using System.Xml.Linq;
using Xunit;

namespace DalbeTec.Tests
{
    /// <summary>The export, text table, zip, print, chart and report jobs, as a host uses them.</summary>
    public class ExportPrintChartTests : IDisposable
    {
        private readonly Form form = new Form { Width = 800, Height = 600 };
        /// <summary>
        /// The random name keeps repeated or parallel runs from sharing files, and Dispose deletes
        /// this folder together with everything in it.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        public ExportPrintChartTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            form.Dispose();
            Directory.Delete(dir, true);
        }

        private static readonly XNamespace ss = "urn:schemas-microsoft-com:office:spreadsheet";

        /// <summary>
        /// Rows and cells are matched by their Index attributes, not by position, so sparse rows
        /// still resolve. Single throws when the row or cell is missing, and a cell without a Data
        /// element casts to null.
        /// </summary>
        private static string Cell(XElement sheet, int row, int col) =>
            (string)sheet.Descendants(ss + "Row").Single(r => (int)r.Attribute(ss + "Index") == row)
                .Elements(ss + "Cell").Single(c => (int)c.Attribute(ss + "Index") == col).Element(ss + "Data");

        [Fact]
        public void ExportsTheSelectedShapesToExcel()
        {
            var cad = CadControlTests.NewCad(form);
            cad.Draw(ShapeType.Rectangle, 100, 100, 160, 140);
            cad.Draw(ShapeType.Bar, 60, 60);
            cad.SelectAll();
            string path = Path.Combine(dir, "shapes.xls");
            // SelectAll comes first so that both the rectangle and the bar are part of the export.
            cad.ExportSelectedShapes(path);

            // One sheet per shape, then "Bars", each with X and Y in map units (0.1 inch a pixel).
            var sheets = XDocument.Load(path).Root.Elements(ss + "Worksheet").ToList();
            // The Bars sheet is looked up by name because its position depends on how many shape
            // sheets come before it.
            XElement first = sheets[0], bars = sheets.Single(s => (string)s.Attribute(ss + "Name") == "Bars");
            Assert.Equal(new[] { "X", "Y", "-20", "10", "-14", "6" },
                new[] { Cell(first, 1, 1), Cell(first, 1, 2), Cell(first, 2, 1), Cell(first, 2, 2), Cell(first, 4, 1), Cell(first, 4, 2) });
            Assert.Equal(new[] { "-24", "14" }, new[] { Cell(bars, 2, 1), Cell(bars, 2, 2) });
        }

        [Fact]
        public void SavesAndOpensATextTable()
        {
            var table = new DataTable();
            table.Columns.Add("Name");
            table.Columns.Add("Value", typeof(double));
            table.Rows.Add("a", 1.5);
            // The 2 is stored as a double in the Value column. It reads back as the text "2", as
            // 1.5 reads back as "1.5", so Open returns every value as a string.
            table.Rows.Add("b", 2);
            string path = Path.Combine(dir, "t.txt");
            DataTable2Txt.Save(table, path);
            DataTable read = DataTable2Txt.Open(path);
            Assert.Equal(new[] { "Name", "Value" }, read.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
            Assert.Equal(new object[] { "a", "1.5", "b", "2" }, read.Rows.Cast<DataRow>().SelectMany(r => r.ItemArray));

            // An empty table leaves an empty file, which opens as no table.
            DataTable2Txt.Save(table.Clone(), path);
            Assert.Null(DataTable2Txt.Open(path));
        }

        [Fact]
        public void ZipsAFolderAndUnzipsIt()
        {
            string source = Directory.CreateDirectory(Path.Combine(dir, "src")).FullName;
            File.WriteAllText(Path.Combine(source, "a.txt"), "first");
            // Casting to byte wraps the values through 0 to 255, which gives 5000 bytes of binary
            // content to compare exactly after the round trip.
            File.WriteAllBytes(Path.Combine(source, "b.bin"), Enumerable.Range(0, 5000).Select(i => (byte)i).ToArray());
            string zip = Path.Combine(dir, "x.zip");
            FileCompression.Compression(source, zip);
            string target = Path.Combine(dir, "out");
            FileCompression.UnCompression(zip, target);
            // The file names are sorted, so the check does not depend on the order in which
            // entries are extracted.
            Assert.Equal(new[] { "a.txt", "b.bin" }, Directory.GetFiles(target).Select(Path.GetFileName).OrderBy(n => n));
            Assert.Equal(File.ReadAllBytes(Path.Combine(source, "b.bin")), File.ReadAllBytes(Path.Combine(target, "b.bin")));
        }

        /// <summary>
        /// Prints the canvas through the print dialog (accepted as a user does) to the default
        /// printer: the CUPS PDF queue that .ci/run sets up, which writes the page to ~/PDF.
        /// </summary>
        [Fact]
        public void PrintsAControlToAPage()
        {
            var cad = CadControlTests.NewCad(form);
            cad.Draw(ShapeType.Rectangle, 100, 100, 160, 140);
            string pdfs = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "PDF");
            // The files already present are counted so that PDFs left by an earlier run cannot
            // satisfy the final check.
            int before = Directory.Exists(pdfs) ? Directory.GetFiles(pdfs).Length : 0;
            // Print blocks this thread on a modal dialog. A WinForms timer still ticks inside that
            // dialog's message loop, and every 200 ms it clicks the accept button of any open
            // modal form so that Print can continue.
            var accept = new System.Windows.Forms.Timer { Interval = 200 };
            accept.Tick += (s, e) =>
            {
                // ToList takes a snapshot because clicking may close a form and change OpenForms
                // during the loop.
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.AcceptButton != null).ToList())
                    f.AcceptButton.PerformClick();
            };
            accept.Start();
            cad.BeforePrint();
            new Printer().Print(cad, new List<string> { "Section", "Page 1" });
            cad.AfterPrint();
            accept.Dispose();
            // The queue writes the page asynchronously, so this waits up to 30 seconds for a new
            // file to appear.
            Assert.True(SpinWait.SpinUntil(() => Directory.Exists(pdfs) && Directory.GetFiles(pdfs).Length > before, 30000));
        }

        [Fact]
        public void ChartDrawsItsCurveOnlyWithData()
        {
            var chart = new ChartControl { Width = 600, Height = 400, MainChartTitle = new ChartTitle("M", Color.Red) };
            form.Controls.Add(chart);
            form.Show();
            // Counts strongly red pixels (R above 200, G and B below 80) from ChartRegionTop down,
            // so the red title drawn above that line is not counted.
            Func<int> redBelowLegend = () =>
            {
                using (var bmp = new Bitmap(chart.Width, chart.Height))
                {
                    // DrawToBitmap renders the control off screen; form.Show has already created
                    // its handle.
                    chart.DrawToBitmap(bmp, new Rectangle(0, 0, bmp.Width, bmp.Height));
                    int n = 0;
                    for (int x = 0; x < bmp.Width; x++)
                        for (int y = chart.ChartRegionTop; y < bmp.Height; y++)
                        {
                            Color c = bmp.GetPixel(x, y);
                            if (c.R > 200 && c.G < 80 && c.B < 80) n++;
                        }
                    return n;
                }
            };
            // With no data, nothing red may appear in the chart region.
            Assert.Equal(0, redBelowLegend());
            // Three rising points, from (0, 0) to (0.005, 210), must draw more than 100 red pixels
            // below the legend.
            chart.MainData.AddRange(new[] { new ChartData(0, 0), new ChartData(0.002, 150), new ChartData(0.005, 210) });
            Assert.True(redBelowLegend() > 100);
        }

        [Fact]
        public void ReportLaysOutItsTableChartAndSection()
        {
            var report = new CustReport { Width = 805 };
            form.Controls.Add(report);
            form.Show();
            var general = new DataTable();
            general.Columns.Add("Item");
            general.Columns.Add("Value");
            for (int i = 0; i < 5; i++)
                general.Rows.Add("item" + i, i);
            report.DtGeneral = general;
            report.PrepareData();

            // The chart spans both columns and is half as tall as wide; the report grows to fit it.
            Assert.Equal(new Size(692, 346), report.ZedChart.Size);
            // The chart's top must lie below 115 pixels (five rows of 23), and the report must
            // reach past the chart's bottom.
            Assert.True(report.ZedChart.Top > 5 * 23 && report.Height > report.ZedChart.Bottom);
            // The CAD canvas in the report is expected to be square.
            Assert.Equal(report.cadControl1.Width, report.cadControl1.Height);
        }
    }
}
