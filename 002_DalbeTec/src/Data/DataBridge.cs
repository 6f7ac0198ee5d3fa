/*
 * Converts shape records to a DataTable and back, with one column per ShapeSerialization item name
 * and one row per shape.
 */
using System.Collections.Generic;
using System.Data;
namespace DalbeTec.Data
{
    public static class DataBridge
    {
        public static DataTable ToDataTable(List<ShapeSerialization> items)
        {
            var dataTable = new DataTable();
            var colName = ShapeSerialization.GetItems();
            for (var i = 0; i < colName.Count; i++)
            {
                dataTable.Columns.Add(colName[i]);
            }
            foreach (var item in items)
            {
                // Values go into columns by position, so ToValues must return them in the order
                // GetItems names the columns.
                dataTable.Rows.Add(item.ToValues());
            }
            return dataTable;
        }

        public static List<ShapeSerialization> ToDataContent(DataTable dataTable)
        {
            var list = new List<ShapeSerialization>();
            foreach (DataRow dr in dataTable.Rows)
            {
                var obj = dr.ItemArray;
                var items = new List<string>();
                foreach (var item in obj)
                {
                    // Every cell, whatever its type, comes back as its string form before
                    // ShapeSerialization rebuilds the record.
                    items.Add(item.ToString());
                }
                var serialziation = new ShapeSerialization(items);
                list.Add(serialziation);
            }
            return list;
        }
    }
}
