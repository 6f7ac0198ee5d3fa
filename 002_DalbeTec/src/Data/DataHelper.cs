/*
 * Moves tabular data between Excel workbooks and DataTables: the FromExcel overloads and
 * FromExcel1stTable read a worksheet through the Jet OLE DB provider, and ToExcel writes
 * serialized shapes through Excel automation. The static TableName field is shared state: ToExcel
 * names the sheet it fills with it, the one-argument FromExcel reads the sheet of that name, and
 * every reader also uses it as the name of the returned DataTable. FromExcel1stTable first asks
 * GetExcelTableNames which sheet to read. Readers turn a failure into a null result, while ToExcel
 * cleans up Excel and rethrows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using Excel = Microsoft.Office.Interop.Excel;
using System.IO;
using System.Reflection;

namespace DalbeTec.Data
{
    /// <summary>
    /// 数据管理类
    /// </summary>
    public static class DataHelper
    {
        /// <summary>
        /// 数据表名
        /// </summary>
        public static string TableName = "Sheet1";
        /// <summary>
        /// 将Excel数据表格导入到DataTable中
        /// </summary>
        /// <param name="filePath">Excel文件路径</param>
        /// <param name="tableName">表名</param>
        /// <returns>如果导入的表格或文件不正确，返回为null</returns>
        public static DataTable FromExcel(string filePath, string tableName)
        {
            // Declared outside the try so the catch block can close a connection that was opened
            // before the failure.
            OleDbConnection oleCon = null;
            try
            {
                // HDR=False makes the first sheet row an ordinary data row, so columns get default
                // names; IMEX=1 makes the driver read mixed-type columns as text.
                string strConn = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + filePath + ";Extended Properties='Excel 8.0;HDR=False;IMEX=1'";
                oleCon = new OleDbConnection(strConn);
                oleCon.Open();
                // Square brackets are removed from the name before it is bracketed and suffixed
                // with '$' for the worksheet; "Data" gives SELECT * FROM  [Data$], and null gives
                // [$].
                string strExcel = string.Format("SELECT * FROM  [{0}$]", (tableName ?? "").Replace("]", ""));
                OleDbDataAdapter adp = new OleDbDataAdapter(strExcel, oleCon);
                DataSet ds = new DataSet();
                // The filled table is named after the static TableName, not the tableName
                // argument; it is the only table in the new DataSet, so Tables[0] returns it.
                adp.Fill(ds, TableName);
                oleCon.Close();
                return ds.Tables[0];
            }
            catch (Exception)
            {
                if (oleCon != null)
                {
                    oleCon.Close();
                }
                // Any failure while opening, querying or filling, such as a missing file or absent
                // sheet, ends here as null after the connection is closed.
                return null;
            }
        }
        /// <summary>
        /// 将Excel数据表格导入到DataTable中
        /// </summary>
        /// <param name="filePath">Excel文件路径</param>
        /// <returns>如果导入的表格或文件不正确，返回为null</returns>
        public static DataTable FromExcel(string filePath)
        {
            OleDbConnection oleCon = null;
            try
            {
                string strConn = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + filePath + ";Extended Properties='Excel 8.0;HDR=False;IMEX=1'";
                oleCon = new OleDbConnection(strConn);
                oleCon.Open();
                // The query is the same as in the two-argument overload, but the sheet comes from
                // the static TableName, so this reads back what ToExcel wrote as long as TableName
                // is unchanged.
                string strExcel = string.Format("SELECT * FROM  [{0}$]", (TableName ?? "").Replace("]", ""));
                OleDbDataAdapter adp = new OleDbDataAdapter(strExcel, oleCon);
                DataSet ds = new DataSet();
                adp.Fill(ds, TableName);
                oleCon.Close();
                return ds.Tables[0];
            }
            catch (Exception)
            {
                if (oleCon != null)
                {
                    oleCon.Close();
                }
                return null;
            }
        }
        /// <summary>
        /// 将序列化后的数据写入到Excel中
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="arrDatas"></param>
        public static void ToExcel(string filePath, List<ShapeSerialization> arrDatas)
        {
            // An existing file is removed up front; the check is repeated just before SaveAs.
            if (File.Exists(filePath))
            {
                File.Delete(filePath);
            }
            string tableName = TableName;
            object missing = Missing.Value;
            Excel.Application excelApp = null;
            Excel.Workbooks wbs = null;
            Excel.Workbook workbook = null;
            try
            {
                try
                {
                    excelApp = new Excel.ApplicationClass();
                }
                catch (Exception ex)
                {
                    Console.Write(ex.Message);
                }
                wbs = excelApp.Workbooks;
                workbook = wbs.Add(missing);
                Excel.Sheets sSheets = workbook.Worksheets;
                // Worksheets are 1-based in Excel interop; the first sheet of the new workbook is
                // renamed so FromExcel(filePath) can find it by TableName.
                Excel.Worksheet worksheet = (Excel.Worksheet)sSheets[1];
                worksheet.Name = tableName;
                // GetItems supplies the header captions, written to row 1 in columns 1 to
                // items.Count.
                List<string> items = ShapeSerialization.GetItems();
                int i = 0;
                for (i = 0; i < items.Count; ++i)
                {
                    worksheet.Cells[1, i + 1] = items[i];
                }
                Excel.Range range = worksheet.get_Range(worksheet.Cells[1, 1], worksheet.Cells[1, items.Count]);
                range.Font.Size = 12;
                for (int j = 1; j < items.Count + 1; j++)
                {
                    // Each column's data cells are set to text format before filling, so Excel
                    // keeps the strings as given instead of converting them to numbers or dates.
                    range = worksheet.get_Range(worksheet.Cells[2, j], worksheet.Cells[2 + arrDatas.Count, j]);
                    range.NumberFormatLocal = "@";//设置单元格格式为文本格式
                    for (int row = 0; row < arrDatas.Count; row++)
                    {
                        // Data row r goes to sheet row r+2 under the header; GetContentByIndex
                        // receives the 1-based column number j, so with three items it is called
                        // with 1, 2 and 3.
                        worksheet.Cells[2 + row, j] = arrDatas[row].GetContentByIndex(j);
                    }
                }
                worksheet.Columns.AutoFit();
                if (File.Exists(filePath))
                {
                    File.Delete(filePath);
                }
                // The file was deleted just before, so SaveAs writes the workbook format without
                // meeting an existing file.
                workbook.SaveAs(filePath, Excel.XlFileFormat.xlWorkbookNormal, missing, missing, missing, missing, Excel.XlSaveAsAccessMode.xlNoChange, missing, missing, missing, missing, missing);
                // The workbook is closed without saving again, Excel is quit, and GC.Collect runs
                // so the runtime can release the COM wrappers.
                workbook.Close(false, missing, missing);
                excelApp.Quit();
                excelApp = null;
                GC.Collect();
            }
            catch (Exception)
            {
                if (excelApp != null)
                {
                    try
                    {
                        // Every open workbook is marked as saved so that Close and Quit do not
                        // stop to ask about saving; errors during this cleanup are swallowed.
                        foreach (Excel.Workbook openBook in excelApp.Workbooks)
                        {
                            if (openBook != null)
                            {
                                try
                                {
                                    openBook.Saved = true;
                                }
                                catch
                                {
                                }
                            }
                        }
                        excelApp.Workbooks.Close();
                        excelApp.Quit();
                        excelApp = null;
                        GC.Collect();
                    }
                    catch
                    {
                    }
                }
                // After cleanup the original exception is rethrown, so callers see a write failure
                // instead of a null result as with the readers.
                throw;
            }
        }

        /// <summary>
        /// 获取Excel文件中的表名
        /// </summary>
        /// <param name="excelFileName"></param>
        /// <returns></returns>
        public static string GetExcelTableNames(string excelFileName)
        {
            // Names are collected only if the file exists; otherwise the list stays empty and the
            // default below is returned. Errors while opening the file are not caught here.
            List<string> tableNames = new List<string>();
            if (File.Exists(excelFileName))
            {
                using (OleDbConnection conn = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Extended Properties=\"Excel 8.0\";" + "Data Source=" + excelFileName))
                {
                    conn.Open();
                    System.Data.DataTable sheetNames = conn.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, null);
                    for (int i = 0; i < sheetNames.Rows.Count; ++i)
                    {
                        // Column 2 of the OLE DB Tables schema is TABLE_NAME; worksheet names come
                        // back with a trailing '$', such as "Sheet1$".
                        string item = sheetNames.Rows[i][2].ToString().Trim();
                        if (string.IsNullOrEmpty(item))
                        {
                            continue;
                        }
                        tableNames.Add(item);
                    }
                }
            }
            // The default is "Sheet1$", else the first name, but the last name not starting with
            // "Sheet" wins: ["Sheet1$", "Data$", "Sheet2$"] gives "Data$", and ["Sheet1$",
            // "Sheet2$"] gives "Sheet1$".
            string result = "Sheet1$";
            if (tableNames.Count > 0)
            {
                result = tableNames[0];
            }
            foreach (var item in tableNames)
            {
                if (!item.StartsWith("Sheet"))
                {
                    result = item;
                }
            }
            return result;
        }

        /// <summary>
        /// Reads the sheet chosen by GetExcelTableNames; that name already carries its '$', so the
        /// query brackets it without adding one. Errors raised inside GetExcelTableNames happen
        /// before the try and reach the caller instead of becoming null.
        /// </summary>
        public static DataTable FromExcel1stTable(string filePath)
        {
            string tableName = GetExcelTableNames(filePath);
            OleDbConnection oleCon = null;
            try
            {
                string strConn = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + filePath + ";Extended Properties='Excel 8.0;HDR=False;IMEX=1'";
                oleCon = new OleDbConnection(strConn);
                oleCon.Open();
                string strExcel = string.Format("SELECT * FROM  [{0}]", tableName);
                OleDbDataAdapter adp = new OleDbDataAdapter(strExcel, oleCon);
                DataSet ds = new DataSet();
                adp.Fill(ds, TableName);
                oleCon.Close();
                return ds.Tables[0];
            }
            catch (Exception)
            {
                if (oleCon != null)
                {
                    oleCon.Close();
                }
                return null;
            }
        }
    }
}
