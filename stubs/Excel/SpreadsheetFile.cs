// Part of the stand-in for Excel's COM automation (Microsoft.Office.Interop.Excel): writes a
// workbook's sheets, cells and formats as an XML Spreadsheet 2003 file.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml.Linq;

namespace Microsoft.Office.Interop.Excel
{
    /// <summary>
    /// Of a cell's font, only bold and size are written here, and a bold value of false writes
    /// nothing; Excel saves a cell's other font properties too.
    /// </summary>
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

        private static XElement Style(Cell cell)
        {
            XElement style = new XElement(ss + "Style");
            if (cell.Bold != null || cell.Size != null)
            {
                style.Add(new XElement(ss + "Font",
                    cell.Bold != null && Convert.ToBoolean(cell.Bold) ? new XAttribute(ss + "Bold", 1) : null,
                    cell.Size != null ? new XAttribute(ss + "Size", Convert.ToDouble(cell.Size)) : null));
            }
            // Only centered horizontal alignment reaches the file, and any other XlHAlign value
            // set on a cell is dropped, whereas Excel keeps whichever alignment a cell has when it
            // saves.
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
    }
}
