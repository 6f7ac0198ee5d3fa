/*
 * Moves tab-separated text between a DataGridView and the clipboard or a text file. The
 * constructor hooks the grid's KeyDown event, so Ctrl+V pastes only while IsEnablePaste is true;
 * Paste() pastes whatever the flag says. Both paste paths read clipboard text and append each line
 * as a row to the DataTable bound to the grid, after first dropping trailing rows whose cells are
 * all DBNull. FromText builds a new DataTable from a file, using the first non-blank line as
 * column names, and binds it in place of the current source. Copy places the grid's current
 * selection on the clipboard.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace DalbeTec
{
    public class DataGridViewCopyPaster
    {
        /// <summary>
        /// 要处理的表格
        /// </summary>
        public DataGridView DGV { get; set; }

        public DataGridViewCopyPaster(DataGridView dataGridView)
        {
            this.DGV = dataGridView;
            // The key hook is attached once per instance; a null grid leaves it unhooked.
            DataGridViewEnablePaste(DGV);
        }

        /// <summary>
        /// 复制
        /// </summary>
        public void Copy()
        {
            DataGridViewEnableCopy(DGV);
        }


        /// <summary>
        /// 粘贴
        /// </summary>
        public void Paste()
        {
            DataGirdViewCellPaste(DGV);
        }
        /// <summary>
        /// 复制表格
        /// </summary>
        /// <param name="p_Data"></param>
        void DataGridViewEnableCopy(DataGridView p_Data)
        {
            // Copies only what the grid reports as clipboard content for its current selection.
            // The grid's data object is placed on the clipboard with all of its formats.
            DataObject content = p_Data.GetClipboardContent();
            if (content != null)
                Clipboard.SetDataObject(content);
        }


        /// <summary>
        /// 粘贴表格
        /// </summary>
        /// <param name="p_Data"></param>
        void DataGirdViewCellPaste(DataGridView p_Data)
        {
            // Clipboard text with no text format yields an empty string, which PasteText ignores.
            string pasteText = Clipboard.GetText();
            PasteText(p_Data, pasteText);
        }

        /// <summary>
        /// 打开文件为表格
        /// </summary>
        /// <param name="path"></param>
        public void FromText(string path)
        {
            List<string> lines = new List<string>();
            // Lines are decoded with Encoding.Default unless the file starts with a byte order
            // mark.
            using (StreamReader sr = new StreamReader(path, Encoding.Default))
            {
                String line;
                while ((line = sr.ReadLine()) != null)
                {
                    lines.Add(line);
                }
            }
            PasteTextClear(DGV, lines);
        }

        void PasteTextClear(DataGridView p_Data, List<String> lines)
        {
            try
            {
                // A null or empty list leaves the grid's current data source untouched.
                if (lines == null || lines.Count < 1)
                {
                    return;
                }

                DataTable dt = new DataTable();
                // i counts only non-blank lines; starting at -1 makes the first non-blank line
                // index 0, the header row.
                int i = -1;
                foreach (String line in lines)
                {
                    // Lines that are empty or whitespace are skipped and do not advance i.
                    if (!string.IsNullOrEmpty(line.Trim()))
                    {
                        i += 1;
                        //如果i=0代表添加表格的列
                        if (i == 0)
                        {
                            String[] columns = line.Split('\t');
                            foreach (string t in columns)
                            {
                                // A repeated header name throws, and the empty catch ends the load
                                // without changing the grid.
                                dt.Columns.Add(t);
                            }
                        }
                        //添加表格内容
                        else
                        {
                            String[] row = line.Split('\t');
                            DataRow dr = dt.NewRow();
                            // A row with fewer fields leaves the remaining columns DBNull; for
                            // example, header "A\tB\tC" and row "1\t2" leaves C empty. A row with
                            // more fields than columns throws and aborts the whole load.
                            dr.ItemArray = row;
                            dt.Rows.Add(dr);
                        }
                    }
                }

                // Binding happens only after every line is parsed, so a failed load keeps the old
                // data.
                p_Data.DataSource = dt;
            }
            catch { }
        }

        /// <summary>
        /// 粘贴文本到表格
        /// </summary>
        /// <param name="p_Data"></param>
        /// <param name="pasteText"></param>
        void PasteText(DataGridView p_Data, String pasteText)
        {
            try
            {
                if (string.IsNullOrEmpty(pasteText))
                {
                    return;
                }

                // Only CRLF separates rows; text joined by bare LF stays one row. For example,
                // "1\t2\r\n3\t4\r\n" gives two rows of two fields.
                var lines = pasteText.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                foreach (var line in lines)
                {
                    if (!string.IsNullOrEmpty(line.Trim()))
                    {
                        String[] textColumns = line.Split('\t');
                        DataTable dt = p_Data.DataSource as DataTable;

                        //移除最后空行                                              
                        for (int i = dt.Rows.Count - 1; i >= 0; i--)
                        {
                            // Scans upward from the last row and stops at the first row holding
                            // any non-DBNull value. Rows made only of DBNull are removed, so
                            // pasted rows follow the last filled row. Empty strings count as
                            // values.
                            bool finded = false;
                            foreach (Object o in dt.Rows[i].ItemArray)
                            {
                                if (o != DBNull.Value)
                                {
                                    finded = true;
                                    break;
                                }
                            }

                            if (finded)
                            {
                                break;
                            }
                            else
                            {
                                dt.Rows.RemoveAt(i);
                            }
                        }

                        // Fields fill columns in order. Too many fields throws, and the catch
                        // stops the paste, so rows added before the failing line stay.
                        dt.Rows.Add(textColumns);
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// 允许粘贴
        /// </summary>
        /// <param name="p_Data"></param>
        void DataGridViewEnablePaste(DataGridView p_Data)
        {
            if (p_Data == null)
                return;
            p_Data.KeyDown += p_Data_KeyDown;
        }

        void p_Data_KeyDown(object sender, KeyEventArgs e)
        {
            // ModifierKeys must equal Control exactly, so Ctrl+Shift+V does nothing. The exact
            // type check also excludes subclasses of DataGridView.
            if (IsEnablePaste && Control.ModifierKeys == Keys.Control && e.KeyCode == Keys.V && sender != null && (sender.GetType() == typeof(DataGridView)))
            {
                DataGirdViewCellPaste((DataGridView)sender);
            }
        }

        /// <summary>
        /// False by default, so the hooked Ctrl+V does nothing until this is set.
        /// </summary>
        private bool _IsEnablePaste = false;

        /// <summary>
        /// Gets or sets a value indicating whether this instance is enable paste.
        /// </summary>
        /// <value>
        /// <c>true</c> 如果启动粘贴; 否则, <c>false</c>.
        /// </value>
        public bool IsEnablePaste
        {
            get
            {
                return _IsEnablePaste;
            }
            set
            {
                _IsEnablePaste = value;
            }
        }
    }
}
