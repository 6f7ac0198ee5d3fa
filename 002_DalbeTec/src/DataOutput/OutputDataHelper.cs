/*
 * Reads one worksheet of an .xls workbook into a DataTable through the Jet OLE DB provider, and
 * writes a list of DataContent rows into a new workbook through Excel automation. FromExcel
 * returns null on any failure instead of throwing. ToExcel takes the header names from the first
 * item, writes each item as a row of text cells under them, saves in the .xls format and quits
 * Excel. If anything fails after Excel starts, it closes every open workbook without a save
 * prompt, quits Excel and rethrows the original exception.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using Microsoft.Office.Interop.Excel;
using System.Reflection;

namespace DalbeTec.DataOutput
{
    /// <summary>
    /// Helper for outputing data to Excel file .xls
    /// </summary>
    public static class OutputDataHelper
    {
        /// <summary>
        /// 加载Excel文件中指定表格中所有的数据 
        /// </summary>
        /// <param name="tableName">Excel表格名称</param>
        /// <param name="filePath">Excel路径名称</param>
        public static DataTable FromExcel(string filePath, string tableName)
        {
            try
            {
                OleDbConnectionStringBuilder builder = new OleDbConnectionStringBuilder();
                builder.Provider = "Microsoft.Jet.OLEDB.4.0";
                builder.DataSource = filePath;
                // HDR=False makes the provider treat the first sheet row as data rather than
                // column names. IMEX=1 reads columns of mixed types as text.
                builder["Extended Properties"] = "Excel 8.0;HDR=False;IMEX=1";
                String connectionstring = builder.ConnectionString;
                OleDbConnection connection = new OleDbConnection(connectionstring);
                connection.Open();
                // Jet addresses a worksheet as "[Name$]". Doubling "]" stops a bracket in the name
                // from ending the identifier early, so "A]B" becomes "[A]]B$]".
                String sqlString = String.Format("SELECT * FROM  [{0}$]", tableName.Replace("]", "]]"));
                OleDbDataAdapter da = new OleDbDataAdapter(sqlString, connection);
                DataSet ds = new DataSet();
                // The DataSet is new, so this fill makes the only table in it, which is why
                // Tables[0] below is that table.
                da.Fill(ds, tableName);
                connection.Close();
                return ds.Tables[0];
            }
            catch (System.Exception)
            {
                // Any failure, such as a bad path or a missing sheet, ends here, so callers must
                // check for null.
                return null;
            }
        }

        /// <summary>
        /// Output common data into Excel file.
        /// </summary>
        /// <param name="filePath">Excel file path</param>
        /// <param name="arrDatas">Data to be put into Excel file</param>
        /// <param name="tableName">Name of table in Excel file</param>
        /// <param name="index">Excel sheet index</param>
        public static void ToExcel(string filePath, List<DataContent> arrDatas, string tableName, int index)
        {
            // An empty list returns before Excel starts, so no file is written. A null list throws
            // here.
            if (arrDatas.Count < 1)
            {
                return;
            }
            // Missing.Value fills the optional COM parameters that the interop signatures require.
            object missing = Missing.Value;
            Application excelApp = null;
            Workbooks workBooks = null;
            Workbook workBook = null;
            try
            {
                try
                {
                    excelApp = new Microsoft.Office.Interop.Excel.Application() as Application;
                }
                catch (System.Exception ex)
                {
                    System.Console.Write(ex.Message);
                }
                workBooks = excelApp.Workbooks;
                workBook = workBooks.Add(missing);
                Sheets sheets = workBook.Worksheets as Sheets;
                // The index is boxed to object for the COM indexer. Excel sheet collections are
                // 1-based, so 1 is the first sheet of the new workbook.
                Worksheet sheet = sheets[(object)index] as Worksheet;
                sheet.Name = tableName;
                // Row 1 holds the header names, taken from the first item alone.
                List<string> headers = arrDatas[0].GetProperties();
                for (int i = 0; i < headers.Count; i++)
                {
                    sheet.Cells[1, (i + 1)] = headers[i];
                }
                Range range = sheet.get_Range(sheet.Cells[1, 1], sheet.Cells[1, headers.Count]);
                range.Font.Size = 12;
                for (int i = 1; i < headers.Count + 1; i++)
                {
                    // Each column is given the text format "@" before any values are written, so
                    // values that look like numbers or dates keep their exact text.
                    range = sheet.get_Range(sheet.Cells[2, i], sheet.Cells[2 + arrDatas.Count, i]);
                    range.NumberFormatLocal = "@";
                    for (int j = 0; j < arrDatas.Count; j++)
                    {
                        // Item j goes to row 2 + j. The same 1-based column number i is passed to
                        // GetContentByIndex.
                        sheet.Cells[2 + j, i] = arrDatas[j].GetContentByIndex(i);
                    }
                }
                sheet.Columns.AutoFit();
                workBook.SaveAs(filePath, 
                    XlFileFormat.xlWorkbookNormal, 
                    missing, 
                    missing, 
                    missing, missing, 
                    XlSaveAsAccessMode.xlNoChange, missing, missing, missing, missing, missing);
                // The workbook was just saved, so Close(false) discards it without a prompt.
                // Dropping the reference and calling GC.Collect lets the interop wrappers be
                // collected, so the Excel process can exit.
                workBook.Close(false, missing, missing);
                excelApp.Quit();
                excelApp = null;
                System.GC.Collect();
            }
            catch (System.Exception)
            {
                // Setting Saved on each open workbook stops Close from prompting. Errors in this
                // cleanup are swallowed, so "throw;" rethrows the original exception with its
                // stack trace.
                if (excelApp != null)
                {
                    try
                    {
                        foreach (Workbook openBook in excelApp.Workbooks)
                        {
                            if (openBook != null)
                            {
                                try
                                {
                                    openBook.Saved = true;
                                }
                                catch { }
                            }
                        }
                        excelApp.Workbooks.Close();
                        excelApp.Quit();
                        excelApp = null;
                        System.GC.Collect();
                    }
                    catch { }
                }
                throw;
            }
        }
    }
}
