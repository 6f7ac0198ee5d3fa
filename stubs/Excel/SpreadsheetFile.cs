// Part of the stand-in for Excel's COM automation (Microsoft.Office.Interop.Excel): writes a
// workbook's sheets, cells and formats as an XML Spreadsheet 2003 file, and reads the sheets and
// values of such a file back.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml.Linq;

namespace Microsoft.Office.Interop.Excel
{
    internal static class SpreadsheetFile
    {
        private static readonly XNamespace ss = "urn:schemas-microsoft-com:office:spreadsheet";

        public static void Write(string path, Workbook book)
        {
            Dictionary<string, XElement> styles = new Dictionary<string, XElement>();
            XElement root = new XElement(ss + "Workbook", new XAttribute(XNamespace.Xmlns + "ss", ss.NamespaceName), new XAttribute("xmlns", ss.NamespaceName), new XElement(ss + "Styles"));
            foreach (Worksheet sheet in book.Worksheets)
            {
                XElement table = new XElement(ss + "Table");
                foreach (KeyValuePair<int, double> width in sheet.ColumnWidths)
                {
                    table.Add(new XElement(ss + "Column", new XAttribute(ss + "Index", width.Key), new XAttribute(ss + "Width", width.Value)));
                }
                foreach (KeyValuePair<int, SortedDictionary<int, Cell>> row in sheet.Rows)
                {
                    XElement rowXml = new XElement(ss + "Row", new XAttribute(ss + "Index", row.Key));
                    foreach (KeyValuePair<int, Cell> cell in row.Value)
                    {
                        XElement cellXml = new XElement(ss + "Cell", new XAttribute(ss + "Index", cell.Key));
                        XElement style = Style(cell.Value);
                        if (style.HasElements)
                        {
                            XElement known;
                            if (!styles.TryGetValue(style.ToString(), out known))
                            {
                                styles[style.ToString()] = known = style;
                                style.SetAttributeValue(ss + "ID", "s" + styles.Count);
                            }
                            cellXml.SetAttributeValue(ss + "StyleID", known.Attribute(ss + "ID").Value);
                        }
                        object value = cell.Value.Value;
                        if (value != null && !(value is DBNull))
                        {
                            cellXml.Add(new XElement(ss + "Data", new XAttribute(ss + "Type", TypeOf(value)), Text(value)));
                        }
                        rowXml.Add(cellXml);
                    }
                    table.Add(rowXml);
                }
                root.Add(new XElement(ss + "Worksheet", new XAttribute(ss + "Name", sheet.Name), table));
            }
            root.Element(ss + "Styles").Add(styles.Values);
            new XDocument(new XDeclaration("1.0", "utf-8", null), new XProcessingInstruction("mso-application", "progid=\"Excel.Sheet\""), root).Save(path);
        }

        /// <summary>Adds the sheets of the file to the workbook, with their values.</summary>
        public static void Read(string path, Workbook book)
        {
            foreach (XElement sheetXml in XDocument.Load(path).Root.Elements(ss + "Worksheet"))
            {
                Worksheet sheet = (Worksheet)book.Worksheets.Add(Type.Missing, book.Worksheets.Count > 0 ? book.Worksheets[book.Worksheets.Count] : Type.Missing, Type.Missing, Type.Missing);
                sheet.Name = (string)sheetXml.Attribute(ss + "Name");
                int r = 0;
                foreach (XElement rowXml in sheetXml.Elements(ss + "Table").Elements(ss + "Row"))
                {
                    r = IndexOf(rowXml, r);
                    int c = 0;
                    foreach (XElement cellXml in rowXml.Elements(ss + "Cell"))
                    {
                        c = IndexOf(cellXml, c);
                        XElement data = cellXml.Element(ss + "Data");
                        if (data != null)
                        {
                            sheet.GetCell(r, c, true).Value = Parse((string)data.Attribute(ss + "Type"), data.Value);
                        }
                    }
                }
            }
            if (book.Worksheets.Count > 0)
            {
                book.Worksheets.Activate(1);
            }
        }

        private static int IndexOf(XElement element, int previous)
        {
            XAttribute index = element.Attribute(ss + "Index");
            return index == null ? previous + 1 : int.Parse(index.Value, CultureInfo.InvariantCulture);
        }

        private static XElement Style(Cell cell)
        {
            XElement style = new XElement(ss + "Style");
            if (cell.Bold != null || cell.Size != null)
            {
                style.Add(new XElement(ss + "Font",
                    cell.Bold != null && Convert.ToBoolean(cell.Bold) ? new XAttribute(ss + "Bold", 1) : null,
                    cell.Size != null ? new XAttribute(ss + "Size", Convert.ToDouble(cell.Size)) : null));
            }
            if (cell.HorizontalAlignment is XlHAlign && (XlHAlign)cell.HorizontalAlignment == XlHAlign.xlHAlignCenter)
            {
                style.Add(new XElement(ss + "Alignment", new XAttribute(ss + "Horizontal", "Center")));
            }
            if (cell.NumberFormat != null)
            {
                style.Add(new XElement(ss + "NumberFormat", new XAttribute(ss + "Format", cell.NumberFormat)));
            }
            return style;
        }

        private static string TypeOf(object value)
        {
            if (value is bool) return "Boolean";
            if (value is DateTime) return "DateTime";
            return value is byte || value is sbyte || value is short || value is ushort || value is int || value is uint
                || value is long || value is ulong || value is float || value is double || value is decimal ? "Number" : "String";
        }

        private static string Text(object value)
        {
            if (value is bool) return (bool)value ? "1" : "0";
            if (value is DateTime) return ((DateTime)value).ToString("yyyy-MM-ddTHH:mm:ss.fff", CultureInfo.InvariantCulture);
            if (value is double) return ((double)value).ToString("R", CultureInfo.InvariantCulture);
            if (value is float) return ((float)value).ToString("R", CultureInfo.InvariantCulture);
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        private static object Parse(string type, string text)
        {
            switch (type)
            {
                case "Number": return double.Parse(text, CultureInfo.InvariantCulture);
                case "Boolean": return text == "1";
                case "DateTime": return DateTime.Parse(text, CultureInfo.InvariantCulture);
                default: return text;
            }
        }
    }
}
