/*
 * Exports tables to Excel workbooks by automating an Excel instance through COM, and saves or
 * loads tab-separated text files. ExcelOperation is bound to one target path when it is built.
 * Each export method starts its own Excel instance, builds a new workbook, fills cells row by row
 * or cell by cell, saves to that path and then tells Excel to quit, on failure as well as on
 * success. The private OLE DB helpers read the same path as an Excel 8.0 data source through a
 * query string and turn any exception into an empty result. DataTable2Txt writes a table as
 * tab-joined lines and reads such a file back into a table of string columns.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Data.OleDb;
using Microsoft.Office.Interop.Excel;
using System.Drawing;
using Excel = Microsoft.Office.Interop.Excel;
using Application = Microsoft.Office.Interop.Excel.Application;
using DataTable = System.Data.DataTable;
using Point = System.Drawing.Point;




namespace DalbeTec
{
    /// <summary>
    /// Holds the workbook path shared by the read helpers and the exports; three of the four public
    /// export methods delete an existing file at that path before building the new workbook.
    /// </summary>
    public class ExcelOperation
    {
        /// <summary>
        /// Target path, used both as the OLE DB data source and as the save path of every export.
        /// </summary>
        private string _fileName;

        public ExcelOperation(string fileName)
        {
            _fileName = fileName;
        }

        /// <summary>
        /// 用ADO.NET读取Excel
        /// 得到连接
        /// </summary>
        /// <returns></returns>
        private OleDbConnection GetConnection()
        {
            // Jet 4.0 with the Excel 8.0 property reads the legacy .xls format, and the Jet
            // provider is available only to 32-bit processes. The connection is returned unopened;
            // OleDbDataAdapter.Fill opens and closes it around the query.
            string strCon = string.Format("Provider=Microsoft.Jet.OLEDB.4.0;Data Source={0};Extended Properties=Excel 8.0", _fileName);
            OleDbConnection cnn = new OleDbConnection(strCon);
            return cnn;
        }
        /// <summary>
        /// 用ADO.NET读取Excel
        /// 执行简单的sql语句，返回 DataTable
        /// </summary>
        /// <param name="strSql"></param>
        /// <returns></returns>
        private DataTable ExecuteTableResult(string strSql)
        {
            // Returns an empty table, not null, when the connection or the query fails, because
            // the catch below drops the exception.
            DataTable resultTable = new DataTable();
            try
            {
                OleDbConnection cnn = GetConnection();


                OleDbDataAdapter oleda = new OleDbDataAdapter(strSql, cnn);

                oleda.Fill(resultTable);

            }
            catch (Exception ex)
            {
            }
            return resultTable;
        }
        /// <summary>
        /// 用ADO.NET读取Excel
        /// 执行简单的sql语句 返回DataSet
        /// </summary>
        /// <param name="strSql"></param>
        /// <returns></returns>
        private DataSet ExecuteSetResult(string strSql, string table_name)
        {
            DataSet resultTable = new DataSet();
            // For table_name "Data" the DataSet table is named "[Data$]", brackets included. The
            // string only names the filled DataTable; the SQL text must address the sheet itself.
            string tablename = "[" + table_name + @"$]";
            try
            {
                OleDbConnection cnn = GetConnection();
                OleDbDataAdapter oleda = new OleDbDataAdapter(strSql, cnn);
                oleda.Fill(resultTable, tablename);

            }
            catch (Exception ex)
            {
            }
            return resultTable;
        }
        /// <summary>
        /// 用ADO.NET读取Excel
        /// 执行简单的sql语句 返回string
        /// </summary>
        /// <param name="strSql"></param>
        /// <returns></returns>
        private string ExecuteOneResult(string strSql)
        {
            string resultString = "";
            DataTable resultTable = new DataTable();
            try
            {
                OleDbConnection cnn = GetConnection();
                OleDbDataAdapter oleda = new OleDbDataAdapter(strSql, cnn);
                oleda.Fill(resultTable);

            }
            catch (Exception ex)
            {
            }

            // Only the first column of the first row is returned; an empty result or a failed
            // query leaves the empty string set above.
            if (resultTable != null && resultTable.Rows.Count > 0)
            {
                resultString = resultTable.Rows[0][0].ToString();
            }
            return resultString;
        }


        /// <summary>
        /// 用ADO.NET读取Excel
        /// 执行没有返回任何值的sql语句
        /// </summary>
        /// <param name="strSql"></param>
        private void ExecuteNonResult(string strSql)
        {
            try
            {
                OleDbConnection cnn = GetConnection();
                OleDbCommand cmd = new OleDbCommand(strSql, cnn);
                cmd.ExecuteNonQuery();

            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// The single-worksheet template gives a workbook that starts with exactly one sheet.
        /// </summary>
        Workbook W_B(Microsoft.Office.Interop.Excel.Application app)
        {
            Workbooks work_books = app.Workbooks;
            Workbook work_book = work_books.Add(XlWBATemplate.xlWBATWorksheet);
            return work_book;
        }
        /// <summary>
        /// Excel collections are 1-based, so item 1 is the first sheet.
        /// </summary>
        Worksheet W_S(Workbook work_book)
        {
            Sheets sheets = work_book.Worksheets;
            Worksheet work_sheet = (Worksheet)sheets.get_Item(1);
            return work_sheet;
        }



        /// <summary>
        /// 可以输出，把datagridview表格内容输出到xls文件
        /// </summary>
        /// <param name="dataGridView1"></param>
        public void Excel_out(DataGridView dataGridView1)
        {
            //加载Excel文件

            Microsoft.Office.Interop.Excel.Application exc = new Microsoft.Office.Interop.Excel.ApplicationClass();
            // The finally block below runs whether filling or saving succeeds or fails; an
            // exception still reaches the caller.
            try
            {
                Workbook work_book = W_B(exc);
                //得到第一个sheet此为输入的初始位置
                Worksheet work_sheet = W_S(work_book);

                //字母表列
                string r1 = "";
                // Converts the column count into the letters of the last used column, up to two
                // letters. With 3 columns r3 is 'C' and r1 is "C"; with 28 columns 27 / 26 = 1
                // gives 'A' and 27 % 26 = 1 gives 'B', so r1 is "AB".
                char r2 = (char)(64 + (dataGridView1.Columns.Count - 1) / 26);
                char r3 = (char)(65 + (dataGridView1.Columns.Count - 1) % 26);
                // With 26 or fewer columns r2 would be '@' (char 64), so only r3 is used.
                if (dataGridView1.Columns.Count <= 26)
                {
                    r1 = r3.ToString();
                }
                else
                {
                    r1 = r2.ToString() + r3.ToString();
                }
                //表名
                string name = r1 + "1";

                // The range runs from A1 to the last header cell of row 1. Assigning a
                // one-dimensional array to Value2 fills that range left to right, one element per
                // column.
                Microsoft.Office.Interop.Excel.Range range = work_sheet.get_Range(name, "A1");
                //表的标头
                string[] b = new string[dataGridView1.Columns.Count];//代表dataGridView1表格第一行有几列，和你要导出的行数一样
                for (int i = 0; i < dataGridView1.Columns.Count; i++)
                {
                    b[i] = dataGridView1.Columns[i].HeaderText;
                }
                range.Value2 = b;

                //写入内容

                object[] a = new object[dataGridView1.Columns.Count];
                //dataGridView1.RowCount - 1行
                //dataGridView1.Columns.Count列，（也就是列数）

                //行
                for (int i = 0; i < dataGridView1.RowCount - 1; i++)
                {
                    //列
                    for (int j = 0; j < dataGridView1.Columns.Count; j++)
                    {
                        //当数据表单元格模式为日期时
                        if (dataGridView1[j, i].ValueType == typeof(DateTime))
                        {

                            // Date cells are written as their ToString() text rather than as the
                            // DateTime value. A null Value in such a cell becomes an empty string.
                            a[j] = Convert.ToString(dataGridView1[j, i].Value);
                        }
                        else
                        {
                            // Other values keep their own type, so Excel receives numbers as
                            // numbers. The array a is reused for every row and fully overwritten
                            // each time.
                            a[j] = dataGridView1[j, i].Value;

                        }
                    }
                    //输出名称
                    string name1 = r1 + (i + 2).ToString();
                    // Grid row i goes to sheet row i + 2, because row 1 holds the headers; with 4
                    // columns row 0 fills D2:A2. The loop stops one short of RowCount, so the
                    // grid's last row is never written; when AllowUserToAddRows is on, that row is
                    // the empty new-entry row.
                    string name2 = "A" + (i + 2).ToString();
                    Microsoft.Office.Interop.Excel.Range range1 = work_sheet.get_Range(name1, name2);
                    range1.Value2 = a;
                }

                //将表格的内容另存为工作文件
                work_book.SaveCopyAs(_fileName);
                //使表格的状态是已经保存
                work_book.Saved = true;
            }
            finally
            {
                // Runs in finally, so Excel is told to quit after both success and failure. After
                // a successful export the workbook is already marked Saved, so quitting does not
                // ask about unsaved changes.
                exc.UserControl = false;
                exc.Quit();
            }
        }

        /// <summary>
        /// 拷贝输出处理后的表格变量到 Excel 的特定文件中,可对多个表格进行同时输出
        /// </summary>
        public void Excel_out_MulTable(List<DataTable> dataGridView, string[] TableList)
        {
            //加载Excel文件
            Microsoft.Office.Interop.Excel.Application exc = new Microsoft.Office.Interop.Excel.ApplicationClass();
            // dataGridView and TableList are paired by index: the i-th name titles the sheet that
            // receives the i-th table written.
            try
            {
                try
                {
                    // Any existing file is deleted before the new workbook is built. If a later
                    // step fails, the old file is gone and no new one is written, and the
                    // outer catch passes the error on to the caller.
                    if (System.IO.File.Exists(_fileName))//判断文件是否存在
                    {
                        System.IO.File.Delete(_fileName);   //存在则删除
                    }
                    Workbooks workbooks = exc.Workbooks;
                    Workbook work_book = workbooks.Add(XlWBATemplate.xlWBATWorksheet);
                    //得到Sheets
                    Sheets sheets = work_book.Worksheets;

                    Worksheet work_sheet;

                    int i = 0;
                    // Adds TableList.Length - 1 sheets to the one the template gives, so there is
                    // one sheet per name. With 3 names the test passes for i = 0 and i = 1 (both
                    // below 2), adding two sheets.
                    while (i++ < TableList.GetLength(0) - 1)
                    {

                        sheets.Add(Type.Missing, Type.Missing, Type.Missing, Type.Missing);//动态插入worksheet


                    }

                    i = 0;
                    string r1;
                    char r2;
                    char r3;
                    string name;
                    Microsoft.Office.Interop.Excel.Range range; string[] b;
                    object[] a;
                    string name1; string name2;
                    Microsoft.Office.Interop.Excel.Range range1;
                    //遍历列表dataGridView
                    foreach (DataTable tables in dataGridView)
                    {
                        work_sheet = null;
                        // Sheets is 1-based, so the i-th table goes to sheet i + 1.
                        work_sheet = (Worksheet)sheets[i + 1];//打开第i个sheet表
                        work_sheet.Name = TableList[i];//第i个sheet表的名字
                        if (tables != null)
                        {
                            if (i != 0)
                            {


                                sheets.Select(i);//选中第i个sheet表
                            }
                            //字母表列
                            r1 = "";
                            // Same column-letter conversion as in Excel_out; here the header text
                            // comes from the DataTable column names.
                            r2 = (char)(64 + (tables.Columns.Count - 1) / 26);
                            r3 = (char)(65 + (tables.Columns.Count - 1) % 26);
                            if (tables.Columns.Count <= 26)
                            {
                                r1 = r3.ToString();

                            }
                            else
                            {
                                r1 = r2.ToString() + r3.ToString();
                            }
                            //表名
                            name = r1 + "1";

                            range = work_sheet.get_Range(name, "A1");
                            //表的标头
                            b = new string[tables.Columns.Count];//代表dataGridView1表格第一行有几列，和你要导出的行数一样
                            for (int j = 0; j < tables.Columns.Count; j++)
                            {
                                b[j] = tables.Columns[j].ColumnName;
                            }
                            range.Value2 = b;

                            //写入内容
                            a = new object[tables.Columns.Count];
                            //dataGridView1.RowCount - 1行
                            //dataGridView1.Columns.Count列，（也就是列数）

                            //行
                            for (int j = 0; j < tables.Rows.Count; j++)
                            {
                                //列
                                for (int k = 0; k < tables.Columns.Count; k++)
                                {
                                    // Every value is written as its ToString text, so numbers and
                                    // dates arrive in Excel as strings and DBNull becomes an empty
                                    // string.
                                    a[k] = tables.Rows[j][k].ToString();



                                }
                                //输出名称
                                name1 = r1 + (j + 2).ToString();
                                // Table row j goes to sheet row j + 2, below the header in row 1.
                                name2 = "A" + (j + 2).ToString();
                                range1 = work_sheet.get_Range(name1, name2);
                                range1.Value2 = a;
                            }

                            i = i + 1;
                            // Sizes every column of the sheet to fit the content just written.
                            work_sheet.Columns.AutoFit();
                        }
                    }
                    //将表格的内容另存为工作文件
                    work_book.SaveCopyAs(_fileName);
                    //使表格的状态是已经保存
                    work_book.Saved = true;
                }
                catch
                {
                    // Rethrows with the original stack, so the finally block can quit Excel and
                    // the caller still sees the error.
                    throw;
                }
            }
            finally
            {
                exc.UserControl = false;
                exc.Quit();
            }
        }

        /// <summary>
        /// DataSet 数据集导出为多个Excel文件(多张表)
        /// </summary>
        /// <param name="arrDatas">需要导出的DataSet</param>
        /// <param name="TableList">需要导出表的集合</param>
        public void ToExcelMultiSheets(List<DataTable> arrDatas, string[] TableList)
        {
            //DataSet arrDatas和TableList需要一一对应
            string fileName = _fileName;
            //判断文件是否存在


            if (File.Exists(fileName))
            {
                // Runs before the try, so a locked or undeletable file makes the method throw
                // before Excel is started.
                File.Delete(fileName);   //存在则删除
            }
            // Passing Missing.Value for an optional COM argument makes Excel use that parameter's
            // default.
            object missing = System.Reflection.Missing.Value; //默认值
            Application app = null; //Excel应用程序
            Workbooks wbs = null; //所有工作簿
            Workbook wb = null; //工作簿

            try
            {
                //打开Excel应用程序
                try
                {
                    // If creating Excel fails, app stays null and the next line throws
                    // NullReferenceException. The outer catch then finds app null and passes
                    // the exception on.
                    app = new
                    Microsoft.Office.Interop.Excel.ApplicationClass();
                }
                catch (Exception ex)
                {
                    Console.Write(ex.Message);
                }
                wbs = app.Workbooks;
                // Add with no template gives a workbook with Excel's default sheet count. The loop
                // below adds one sheet per table on top of that, so there are always more sheets
                // than tables, and sheets past the last table stay empty.
                wb = wbs.Add(missing); //向工作簿中添加工作簿
                Sheets wss = wb.Worksheets;


                //一个数组表格对应一张Excel表， 所以“一个数组表格数组集合”对应多张Excel表
                //如果表数量太少，则需要动态增加Excel工作表
                for (int j = 0; j < arrDatas.Count; j++)
                {
                    wss.Add(Type.Missing, Type.Missing, Type.Missing, Type.Missing);//动态插入worksheet
                }

                // z counts the tables written. Before the increment it indexes TableList; after
                // it, it indexes the 1-based Sheets. So table 0 is named TableList[0] and goes to
                // sheet 1. TableList needs at least as many entries as arrDatas.
                int z = 0; //起始表格，要从0开始，避免第1张表格变成空表

                DataTable arrDataSet;
                string SheetName;
                Worksheet ws;
                List<string> CloumnName;
                //根据数组表格个数遍历，多少个数组表格，就有多少张Excel表， 同时创建多个工作表
                foreach (DataTable tables in arrDatas)
                {
                    //表格的名字
                    SheetName = TableList[z];
                    //获取当前表格，从0开始，第一个为表格0。
                    arrDataSet = tables;
                    ++z;
                    //打开第一个sheet表格，并命名
                    ws = (Worksheet)wss[z];
                    //获取当前表格列名
                    ws.Name = SheetName;
                    //定义一张数组表格中的列名
                    CloumnName = new List<string>();
                    //给出这些列的列名
                    foreach (DataColumn column in arrDataSet.Columns)
                    {
                        CloumnName.Add(column.ColumnName);
                    }

                    //写入数组表格 列标题
                    for (int i = 0; i < CloumnName.Count; i++)
                    {
                        // Headers fill row 1 from column 1; Cells takes a 1-based row and column.
                        ws.Cells[1, i + 1] = CloumnName[i];
                    }

                    // Only the header row gets font size 12.
                    Microsoft.Office.Interop.Excel.Range range = ws.get_Range(ws.Cells[1, 1], ws.Cells[1, CloumnName.Count]);
                    //ws.Cells[1,1] 表示首个单元格，ws.Cells[1,cloumn.Count]末尾单元格
                    range.Font.Size = 12; //1, cloumn.Count 表示从A1到A(cloumn.Count) 即A1到A3

                    //写入数组表格数据值
                    //数组表格的列数，逐列赋值
                    for (int i = 1; i < CloumnName.Count + 1; i++)
                    {
                        range = (Microsoft.Office.Interop.Excel.Range)ws.get_Range(ws.Cells[2, i],
                       ws.Cells[2 + arrDataSet.Rows.Count, i]);
                        // Values are set one cell at a time and keep their own types, so each cell
                        // is a separate COM call. Table row j lands in sheet row j + 2.
                        for (int j = 0; j < arrDataSet.Rows.Count; j++)
                        {
                            //填第j行的第cloumn.Count - 1 列的数据（列可变）
                            ws.Cells[2 + j, i] = arrDataSet.Rows[j][i - 1];
                        }
                    }
                    ws.Columns.AutoFit();
                }

                //判断文件是否存在
                if (File.Exists(fileName))
                {
                    // Checked again just before SaveAs, so the save does not meet an existing file
                    // at the path.
                    File.Delete(fileName);   //存在则删除
                }
                //保存到另一个工作簿
                wb.SaveAs(fileName, Microsoft.Office.Interop.Excel.XlFileFormat.xlWorkbookNormal,
                    missing, missing, missing, missing, Microsoft.Office.Interop.Excel.XlSaveAsAccessMode.xlNoChange,
                    missing, missing, missing, missing, missing);
                //Close

                wb.Close(false, missing, missing);

                //关闭excel对象
                app.Quit();
                app = null;
                //提高垃圾回收效率，其实不写引用系统也有垃圾回收机制
                GC.Collect();

            }
            catch (Exception ex)
            {
                // On failure, cleanup marks each open workbook as saved so that Close and Quit do
                // not stop on a save prompt. It then discards its own errors, so the rethrow
                // reports the original exception.
                if (app != null)
                {
                    try
                    {
                        foreach (Workbook bk in app.Workbooks)
                            if (bk != null)
                                try { bk.Saved = true; }
                                catch { }
                        app.Workbooks.Close();
                        app.Quit();
                        app = null;
                        GC.Collect();
                    }
                    catch
                    { }
                }
                throw;
            }

        }

        /// <summary>
        /// 将数据集合导出到 Excel 中的一个数据表
        /// </summary>
        /// <param name="arrDatas">数据集合: 并不是一 一对应的！按顺序写入EXCEL也！</param>
        /// <param name="tableName">该数据集合(该表)的名字</param>
        /// <param name="names">其他表的名字, 可以是多张表</param>
        public void ToExcelOneSheet(List<DataTable> arrDatas, string tableName, List<Point> startCell, List<string> names)
        {
            // Writes several tables side by side on one sheet. Each table except the last is
            // placed by its startCell entry and titled from names; the last table is written from
            // A1 without headers. startCell and names are read with the same index as arrDatas.
            string fileName = _fileName;
            if (File.Exists(fileName))
            {
                File.Delete(fileName);   //存在则删除
            }
            object missing = System.Reflection.Missing.Value; //默认值
            Application app = null; //Excel应用程序
            Workbooks wbs = null; //所有工作簿
            Workbook wb = null; //工作簿

            try
            {
                //打开Excel应用程序
                try
                {
                    app =
                    new Microsoft.Office.Interop.Excel.ApplicationClass();


                }
                catch (Exception ex)
                {
                    Console.Write(ex.Message);
                }
                wbs = app.Workbooks;
                wb = wbs.Add(missing); //向工作簿中添加工作簿
                Sheets wsss = wb.Worksheets;
                // One sheet is added, but only sheet 1 is filled.
                wsss.Add(Type.Missing, Type.Missing, Type.Missing, Type.Missing);

                // The last table is removed from the caller's own list, so after this line
                // arrDatas is one element shorter for the caller too.
                DataTable arrFinal = arrDatas[arrDatas.Count - 1];

                arrDatas.RemoveAt(arrDatas.Count - 1);


                // t is added to every start row: 8 when two or more names are given, 4 otherwise.
                int t = 8;

                if (names.Count < 2)
                { t = 4; }


                Worksheet ws = (Worksheet)wsss[1];
                //获取当前表格列名
                ws.Name = tableName;

                int z = 0;

                // Collects each table's start column, the Y of its start cell. Any data column
                // whose sheet column matches one of these later gets an integer format instead of
                // the scientific one.
                List<int> findRows = new List<int>();
                foreach (DataTable tables in arrDatas)
                {
                    int x = startCell[z].Y;
                    z++;
                    findRows.Add(x);
                }


                int z00 = 0;
                foreach (DataTable tables in arrDatas)
                {
                    // Point.X is used as the sheet row and Point.Y as the sheet column. With
                    // startCell (2, 3) and t = 8, xx is 10: the header fills rows 9 and 10 from
                    // column 3, and data starts in row 11.
                    int xx = startCell[z00].X + t;
                    int y = startCell[z00].Y;
                    z00++;
                    List<string> CloumnName = new List<string>();
                    foreach (DataColumn column in tables.Columns)
                    {
                        CloumnName.Add(column.ColumnName);
                    }

                    //写入数组表格 列标题
                    for (int i = 0; i < CloumnName.Count; i++)
                    {
                         // Every column name must contain a newline: the part before it goes to
                         // row xx - 1 and the part after it to row xx. A name without one makes
                         // tempStr[1] throw, which ends the export through the catch below.
                         string[] tempStr = CloumnName[i].Split('\n');
                      
                            ws.Cells[xx - 1, i + y] = tempStr[0];
                            ws.Cells[xx, i + y] = tempStr[1];
                       
                    }
                    // The two header rows across the table's columns are made bold, size 12 and
                    // centred, and filled with palette color index 37.
                    Microsoft.Office.Interop.Excel.Range range = ws.get_Range(ws.Cells[xx - 1, y], ws.Cells[xx, y + CloumnName.Count - 1]);
                    range.Font.Bold = true;
                    range.Font.Size = 12;
                    range.Interior.ColorIndex = 37;
                    range.HorizontalAlignment = Excel.XlHAlign.xlHAlignCenter;

                    for (int i = 1; i < CloumnName.Count + 1; i++)
                    {
                        range = (Microsoft.Office.Interop.Excel.Range)ws.get_Range(ws.Cells[xx + 1, y - 1 + i],
                            ws.Cells[xx + 1 + tables.Rows.Count, y - 1 + i]);
                        // Data cells default to scientific notation with three decimals; 12345
                        // shows as 1.235E+04.
                        range.NumberFormat = "0.000E+00";
                        for (int j = 0; j < tables.Rows.Count; j++)
                        {
                            ws.Cells[xx + 1 + j, y - 1 + i] = tables.Rows[j][i - 1];

                        }
                        // Sheet columns that are a start column of any table are shown as whole
                        // numbers. With tables starting at columns 1 and 6, those two sheet
                        // columns get format "0" in every table that covers them.
                        if (findRows.Contains(y - 1 + i))
                        {
                            Microsoft.Office.Interop.Excel.Range range1 = null;
                            range1 = (Microsoft.Office.Interop.Excel.Range)ws.get_Range(ws.Cells[xx + 1, y - 1 + i],
                                       ws.Cells[xx + tables.Rows.Count, y - 1 + i]);
                            range1.NumberFormat = "0";
                            range1 = null;
                        }
                    }




                    ws.Columns.AutoFit();

                }



                int z0 = 0;
                foreach (DataTable tables in arrDatas)
                {
                    int xx = startCell[z0].X + t; int y = startCell[z0].Y;
                    z0++;
                    // Each table's title from names goes two rows above its first header row, at
                    // its start column; with xx = 10 the title lands in row 8.
                    ws.Cells[xx - 2, y] = names[z0 - 1];
                }


                // The last table is written from A1 without a header row. Its row j goes to sheet
                // row 1 + j, and values keep their own types and the sheet's default format.
                int x00 = 1;
                int y00 = 1;

                List<string> CloumnName1 = new List<string>();
                foreach (DataColumn column in arrFinal.Columns)
                {
                    CloumnName1.Add(column.ColumnName);
                }

                for (int i = 1; i < CloumnName1.Count + 1; i++)
                {
                    Microsoft.Office.Interop.Excel.Range range = ws.get_Range(ws.Cells[x00, y00 - 1 + i], ws.Cells[x00 + arrFinal.Rows.Count, y00 - 1 + i]);

                    for (int j = 0; j < arrFinal.Rows.Count; j++)
                    {
                        ws.Cells[x00 + j, y00 - 1 + i] = arrFinal.Rows[j][i - 1];
                    }
                }




                //判断文件是否存在
                if (File.Exists(fileName))
                {
                    // Checked again right before SaveAs, as in ToExcelMultiSheets.
                    File.Delete(fileName);   //存在则删除
                }
                //保存到另一个工作簿
                wb.SaveAs(fileName, Microsoft.Office.Interop.Excel.XlFileFormat.xlWorkbookNormal,
                    missing, missing, missing, missing, Microsoft.Office.Interop.Excel.XlSaveAsAccessMode.xlNoChange,
                    missing, missing, missing, missing, missing);
                //Close
                wb.Close(false, missing, missing);

                //关闭excel对象
                app.Quit();
                app = null;
                //提高垃圾回收效率，其实不写引用系统也有垃圾回收机制
                GC.Collect();

            }
            catch (Exception ex)
            {
                // Same cleanup as in ToExcelMultiSheets: open workbooks are marked saved, Excel
                // quits, cleanup errors are dropped and the original exception is rethrown.
                if (app != null)
                {
                    try
                    {
                        foreach (Workbook bk in app.Workbooks)
                            if (bk != null)
                                try { bk.Saved = true; }
                                catch { }
                        app.Workbooks.Close();
                        app.Quit();
                        app = null;
                        GC.Collect();
                    }
                    catch
                    { }
                }
                throw;
            }
        }
    }
    /// <summary>
    /// Saves a DataTable as tab-separated text with a header line, and loads such a file back. Open
    /// yields string columns only, whatever column types were saved.
    /// </summary>
    public static class DataTable2Txt
    {
        /// <summary>
        /// 将DataTable用制表符连接为string保存到本地
        /// </summary>
        /// <param name="dt">DataTable内容</param>
        /// <param name="path">保存到本地的路径</param>
        public static void Save(DataTable dt, string path)
        {
            try  //将DataTable用制表符连接为string保存到本地
            {
                // Any exception is passed on to the caller. Streams opened before the failure are not closed
                // here and stay open until they are finalised.
                FileStream fs = new FileStream(path, System.IO.FileMode.Create);
                // A StreamWriter with no encoding given writes UTF-8, which matches the UTF-8
                // reader in Open.
                StreamWriter sw = new StreamWriter(fs);
                // A table with no rows produces an empty file without even the header line, so
                // Open on that file returns null.
                if (dt.Rows.Count < 1)
                {
                    sw.Flush();
                    sw.Close();
                    fs.Close();
                    return;
                }

                string sTemp = "";

                foreach (DataColumn column in dt.Columns)
                {
                    sTemp += column.ColumnName.ToString() + "\t";
                }
                // Removes the separator after the last column name.
                sTemp = sTemp.TrimEnd('\t');
                sw.WriteLine(sTemp);

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    object[] objs;
                    objs = dt.Rows[i].ItemArray;
                    string str = "";
                    foreach (object obj in objs)
                    {
                        // DBNull and empty strings both become empty text, so Open cannot tell
                        // them apart.
                        str += obj.ToString() + "\t";
                    }
                    // TrimEnd removes every trailing tab, not only the last separator, so trailing
                    // empty values go too. Values "a", "", "" give the line "a", and Open then
                    // fills only the first column of that row.
                    str = str.TrimEnd('\t');
                    sw.WriteLine(str);
                }
                sw.Flush();
                sw.Close();
                fs.Close();
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 将本地文件数据转为DataTable
        /// </summary>
        /// <param name="path">本地文件路径</param>
        /// <returns></returns>
        public static DataTable Open(string path)
        {
            // Any exception, including a missing file, makes Open return null instead of throwing.
            try
            {
                StreamReader sr = new StreamReader(path, Encoding.UTF8);
                List<string> lines = new List<string>();
                string strline;
                while ((strline = sr.ReadLine()) != null)
                {
                    lines.Add(strline);
                }
                sr.Close();
                return PasteTextClear(lines);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// 将打印机得到得测试 lines转pasteTable
        /// </summary>
        /// <param name="lines"></param>
        /// <returns></returns>
        private static DataTable PasteTextClear(List<string> lines)
        {
            try
            {
                // An empty file gives null rather than a table with no columns.
                if (lines == null || lines.Count < 1)
                    return null;
                
                DataTable dt = new DataTable();
                string ss = lines[0];
                // The first line supplies the column names, and every column gets the default
                // string type. A repeated name makes Columns.Add throw, so the method returns
                // null.
                string[] names = ss.Split('\t');
                foreach (var item in names)
                {
                    dt.Columns.Add(item);
                }
                for (int i = 1; i < lines.Count; i++)
                {
                    // Lines that are empty or contain only whitespace are skipped.
                    if (!string.IsNullOrEmpty(lines[i].Trim()))
                    {
                        string[] values = lines[i].Split('\t');
                        DataRow row = dt.NewRow();
                        // A line with fewer fields than columns leaves the remaining columns
                        // empty. A line with more fields than columns throws, and the whole load
                        // returns null.
                        row.ItemArray = values;
                        dt.Rows.Add(row);
                    }
                }
              
                return dt;
            }
            catch
            {
                return null;
            }
        }

    }
}
