/*
 * Converts between a list of DataContent records and a DataTable, in both directions. ToDataTable
 * takes its column names from the first item and adds one row per item. ToDataContent turns each
 * row back into a column-name-to-text dictionary wrapped in a DataContent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;

namespace DalbeTec.DataOutput
{
    public static class OutputDataBridge
    {
        public static DataTable ToDataTable(List<DataContent> items)
        {
            // An empty list gives null, not an empty table, so callers must check for null.
            if (items.Count < 1)
            { return null; }

            DataTable dt = new DataTable();

            // Only the first item sets the columns, so every item's values must match this count
            // and order.
            List<string> titles = items[0].GetProperties();
            for (int i = 0; i < titles.Count; i++)
            {
                // Added by name only, so each column holds strings.
                dt.Columns.Add(titles[i]);
            }

            foreach (var item in items)
            {
                dt.Rows.Add(item.GetValues());
            }
            return dt;
        }

        public static List<DataContent> ToDataContent(DataTable dataTable)
        {
            List<DataContent> rowsData = new List<DataContent>();

            //get all columns
            List<string> colName = new List<string>();
            foreach (DataColumn dc in dataTable.Columns)
            {
                colName.Add(dc.ColumnName);
            }
            foreach (DataRow dr in dataTable.Rows)
            {
                object[] rowValues = dr.ItemArray;
                Dictionary<string, string> dict = new Dictionary<string, string>();
                // ItemArray follows column order, so the running index pairs each value with its
                // column name.
                int colCount = 0;
                foreach (var value in rowValues)
                {
                    dict.Add(colName[colCount], value.ToString());
                    colCount++;
                }
                DataContent rowContent = new DataContent(dict);
                rowsData.Add(rowContent);
            }

            return rowsData;
        }
    }
}
