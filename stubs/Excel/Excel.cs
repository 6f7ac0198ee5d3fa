// Stand-in for Excel's COM automation (Microsoft.Office.Interop.Excel), which this machine lacks.
// Only the types and members that DalbeTec's ExcelOperation, Data/DataHelper and
// DataOutput/OutputDataHelper call. A workbook keeps the cells written to it and saves them as an
// XML Spreadsheet 2003 file (SpreadsheetFile.cs).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlWBATemplate { xlWBATWorksheet }

    public enum XlFileFormat { xlWorkbookNormal }

    public enum XlSaveAsAccessMode { xlNoChange }

    public enum XlHAlign { xlHAlignCenter }

    public class Application
    {
        private readonly Workbooks workbooks = new Workbooks();

        public Workbooks Workbooks { get { return workbooks; } }

        public bool UserControl { get; set; }

        /// <summary>Closes every open workbook without saving it.</summary>
        public void Quit()
        {
            workbooks.Close();
        }
    }

    public class ApplicationClass : Application
    {
    }

    public class Workbooks : IEnumerable
    {
        /// <summary>Sheets in a workbook added without a template.</summary>
        private const int SheetsInNewWorkbook = 3;

        private readonly List<Workbook> books = new List<Workbook>();

        /// <summary>xlWBATWorksheet gives one sheet; anything else gives the default sheet count.</summary>
        public Workbook Add(object Template)
        {
            Workbook book = new Workbook(this);
            for (int i = Template is XlWBATemplate ? 1 : SheetsInNewWorkbook; i > 0; i--)
            {
                book.Worksheets.Add(Missing.Value, book.Worksheets.Count > 0 ? book.Worksheets[book.Worksheets.Count] : Missing.Value, Missing.Value, Missing.Value);
            }
            book.Worksheets.Activate(1);
            books.Add(book);
            return book;
        }

        public void Close()
        {
            foreach (Workbook book in books.ToArray())
            {
                book.Close(false, Missing.Value, Missing.Value);
            }
        }

        internal void Remove(Workbook book)
        {
            books.Remove(book);
        }

        public IEnumerator GetEnumerator()
        {
            return books.ToList().GetEnumerator();
        }
    }

    public class Workbook
    {
        private readonly Workbooks owner;
        private readonly Sheets sheets = new Sheets();
        private string fullName;

        internal Workbook(Workbooks owner)
        {
            this.owner = owner;
        }

        public Sheets Worksheets { get { return sheets; } }

        public bool Saved { get; set; }

        public void SaveAs(object Filename, object FileFormat, object Password, object WriteResPassword, object ReadOnlyRecommended, object CreateBackup, XlSaveAsAccessMode AccessMode, object ConflictResolution, object AddToMru, object TextCodepage, object TextVisualLayout, object Local)
        {
            SpreadsheetFile.Write((string)Filename, this);
            fullName = (string)Filename;
            Saved = true;
        }

        public void SaveCopyAs(object Filename)
        {
            SpreadsheetFile.Write((string)Filename, this);
        }

        /// <summary>Saves first only when SaveChanges is true, to Filename or the name saved under.</summary>
        public void Close(object SaveChanges, object Filename, object RouteWorkbook)
        {
            string path = Filename as string ?? fullName;
            if (SaveChanges is bool && (bool)SaveChanges && path != null)
            {
                SpreadsheetFile.Write(path, this);
            }
            owner.Remove(this);
        }
    }

    public class Sheets : IEnumerable
    {
        private readonly List<Worksheet> list = new List<Worksheet>();
        private Worksheet active;
        private int created;

        public int Count { get { return list.Count; } }

        /// <summary>By 1-based position.</summary>
        [IndexerName("_Default")]
        public object this[object Index] { get { return get_Item(Index); } }

        public object get_Item(object Index)
        {
            return list[Convert.ToInt32(Index) - 1];
        }

        /// <summary>
        /// Inserts Count sheets (one when missing) before Before, after After, or else before the
        /// active sheet. The last one inserted becomes the active sheet.
        /// </summary>
        public object Add(object Before, object After, object Count, object Type)
        {
            int at = Before is Worksheet ? list.IndexOf((Worksheet)Before)
                : After is Worksheet ? list.IndexOf((Worksheet)After) + 1
                : active == null ? list.Count : list.IndexOf(active);
            for (int i = Count is int ? (int)Count : 1; i > 0; i--)
            {
                active = new Worksheet("Sheet" + (++created));
                list.Insert(at, active);
            }
            return active;
        }

        /// <summary>Selection is not kept in the saved file.</summary>
        public void Select(object Replace)
        {
        }

        internal void Activate(int index)
        {
            active = list[index - 1];
        }

        public IEnumerator GetEnumerator()
        {
            return list.GetEnumerator();
        }
    }

    public class Worksheet
    {
        internal const int MaxRows = 1048576, MaxColumns = 16384;

        /// <summary>Cells by row, then by column, both 1-based.</summary>
        internal readonly SortedDictionary<int, SortedDictionary<int, Cell>> Rows = new SortedDictionary<int, SortedDictionary<int, Cell>>();

        /// <summary>Column widths in points set by AutoFit.</summary>
        internal readonly SortedDictionary<int, double> ColumnWidths = new SortedDictionary<int, double>();

        internal Worksheet(string name)
        {
            Name = name;
        }

        public string Name { get; set; }

        public Range Cells { get { return new Range(this, 1, 1, MaxRows, MaxColumns); } }

        public Range Columns { get { return new Range(this, 1, 1, MaxRows, MaxColumns); } }

        /// <summary>The rectangle spanned by two cells, each an address such as "AB12" or a Range.</summary>
        public Range get_Range(object Cell1, object Cell2)
        {
            Range a = ToRange(Cell1);
            Range b = Cell2 is Missing || Cell2 == null ? a : ToRange(Cell2);
            return new Range(this, Math.Min(a.Row, b.Row), Math.Min(a.Column, b.Column), Math.Max(a.LastRow, b.LastRow), Math.Max(a.LastColumn, b.LastColumn));
        }

        private Range ToRange(object cell)
        {
            if (cell is Range)
            {
                return (Range)cell;
            }
            string address = ((string)cell).Replace("$", "").ToUpperInvariant();
            int col = 0, i = 0;
            for (; i < address.Length && char.IsLetter(address[i]); i++)
            {
                col = col * 26 + address[i] - 'A' + 1;
            }
            int row = int.Parse(address.Substring(i));
            return new Range(this, row, col, row, col);
        }

        /// <summary>The cell at row and col, made when it is not there yet.</summary>
        internal Cell GetCell(int row, int col)
        {
            SortedDictionary<int, Cell> cells;
            Cell cell;
            if (!Rows.TryGetValue(row, out cells))
            {
                Rows[row] = cells = new SortedDictionary<int, Cell>();
            }
            if (!cells.TryGetValue(col, out cell))
            {
                cells[col] = cell = new Cell();
            }
            return cell;
        }
    }

    /// <summary>One cell: its value and the formats set on it.</summary>
    internal class Cell
    {
        public object Value;
        public object Bold, Size, HorizontalAlignment, NumberFormat, ColorIndex;
    }

    public class Range
    {
        private readonly Worksheet sheet;

        internal Range(Worksheet sheet, int row, int column, int lastRow, int lastColumn)
        {
            this.sheet = sheet;
            Row = row;
            Column = column;
            LastRow = lastRow;
            LastColumn = lastColumn;
        }

        internal int Row { get; private set; }
        internal int Column { get; private set; }
        internal int LastRow { get; private set; }
        internal int LastColumn { get; private set; }

        /// <summary>The cell at a 1-based offset from the top-left cell; setting it sets the cell's value.</summary>
        public object this[object RowIndex, object ColumnIndex]
        {
            get
            {
                int r = Row + Convert.ToInt32(RowIndex) - 1, c = Column + Convert.ToInt32(ColumnIndex) - 1;
                return new Range(sheet, r, c, r, c);
            }
            set
            {
                ((Range)this[RowIndex, ColumnIndex]).Value2 = value;
            }
        }

        /// <summary>
        /// Setting a one-dimensional array fills each row of the range from left to right; any
        /// other value goes into every cell.
        /// </summary>
        public object Value2
        {
            set
            {
                Array array = value as Array;
                for (int r = Row; r <= LastRow; r++)
                {
                    for (int c = Column; c <= LastColumn; c++)
                    {
                        if (array == null)
                            sheet.GetCell(r, c).Value = value;
                        else if (c - Column < array.Length)
                            sheet.GetCell(r, c).Value = array.GetValue(array.GetLowerBound(0) + c - Column);
                    }
                }
            }
        }

        public Font Font { get { return new Font(this); } }

        public Interior Interior { get { return new Interior(this); } }

        public object HorizontalAlignment
        {
            set { Each(cell => cell.HorizontalAlignment = value); }
        }

        public object NumberFormat
        {
            set { Each(cell => cell.NumberFormat = value); }
        }

        public object NumberFormatLocal
        {
            set { NumberFormat = value; }
        }

        /// <summary>Sets the width of each column of the range that holds values to fit its longest text.</summary>
        public object AutoFit()
        {
            foreach (KeyValuePair<int, SortedDictionary<int, Cell>> row in sheet.Rows)
            {
                if (row.Key < Row || row.Key > LastRow) continue;
                foreach (KeyValuePair<int, Cell> cell in row.Value)
                {
                    if (cell.Key < Column || cell.Key > LastColumn || cell.Value.Value == null) continue;
                    double width = 6 * Convert.ToString(cell.Value.Value).Length + 8;
                    double old;
                    if (!sheet.ColumnWidths.TryGetValue(cell.Key, out old) || old < width)
                        sheet.ColumnWidths[cell.Key] = width;
                }
            }
            return true;
        }

        internal void Each(Action<Cell> set)
        {
            for (int r = Row; r <= LastRow; r++)
                for (int c = Column; c <= LastColumn; c++)
                    set(sheet.GetCell(r, c));
        }
    }

    public class Font
    {
        private readonly Range range;

        internal Font(Range range)
        {
            this.range = range;
        }

        public object Size
        {
            set { range.Each(cell => cell.Size = value); }
        }

        public object Bold
        {
            set { range.Each(cell => cell.Bold = value); }
        }
    }

    public class Interior
    {
        private readonly Range range;

        internal Interior(Range range)
        {
            this.range = range;
        }

        /// <summary>Kept on the cells; the saved file does not carry it (it names colours by RGB).</summary>
        public object ColorIndex
        {
            set { range.Each(cell => cell.ColorIndex = value); }
        }
    }
}
