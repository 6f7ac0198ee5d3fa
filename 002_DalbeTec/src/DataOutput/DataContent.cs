/*
 * Holds property names with string values and turns them into a five-column DataTable. The first
 * property builds the header, the remaining properties fill the left two columns row by row, and
 * the points parsed from the "Vertices" value fill the X and Y columns. GetProperties and
 * GetValues walk the same dictionary, so their positions correspond. ToDataTable takes its row
 * order from GetProperties and its coordinates from GetVertics. It returns null when there is no
 * "Vertices" entry or when any step throws.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Map = DalbeTec;

namespace DalbeTec.DataOutput
{
    /// <summary>
    /// DataTable的第一行没有显示值，优化需求，将第一行单独提取出来显示
    /// </summary>
    public class DataContent
    {
        /// <summary>
        /// 保存data table数据
        /// </summary>
        Dictionary<string, string> PropertiesAndValues = new Dictionary<string, string>();
        public DataContent()
        { }

        /// <summary>
        /// Copies every entry into this instance's own dictionary, so later changes to the passed
        /// dictionary do not show here; a null argument throws at the foreach.
        /// </summary>
        public DataContent(Dictionary<string, string> propertiesAndValues)
        {
            PropertiesAndValues.Clear();
            foreach (KeyValuePair<string, string> pv in propertiesAndValues) {
                this.PropertiesAndValues.Add(pv.Key,pv.Value);
            }
        }


        /// <summary>
        /// 得到Value集合
        /// </summary>
        /// <returns></returns>
        public object[] GetValues()
        {
            List<string> values = new List<string>();
            foreach (KeyValuePair<string, string> pv in PropertiesAndValues)
            { 
                values.Add(pv.Value);
            }
            return values.ToArray();
        }
        /// <summary>
        /// 得到属性集合
        /// </summary>
        /// <returns></returns>
        public List<string> GetProperties()
        {
            List<string> properties = new List<string>();
            foreach (KeyValuePair<string, string> pv in PropertiesAndValues)
            {
                properties.Add(pv.Key);
            }
            return properties;
        }

        /// <summary>
        /// Position is 1-based: index 1 returns the first value in enumeration order, while 0,
        /// negative or past-the-end indices return an empty string.
        /// </summary>
        public string GetContentByIndex(int index)
        {
            int i = 0;
            foreach(KeyValuePair<string ,string> pv in PropertiesAndValues){
                i++;
                if (i == index)
                {
                    return pv.Value;
                }
            }
            return "";
        }

        /// <summary>
        /// 转化为DataTable
        /// </summary>
        /// <returns></returns>
        public System.Data.DataTable ToDataTable()
        {
            try
            {
                DataTable table = new DataTable();
                List<string> properties = GetProperties();
                string strVertices = "Vertices";
                if (properties.Contains(strVertices))
                {
                    properties.Remove(strVertices);//remove vertices property
                }
                else
                {
                    //如果不包含顶点信息，不作转化
                    return null;
                }

                // One row for each remaining property after the first, which goes into the header;
                // more vertices raise the count. Example: properties Name, Area, Vertices with
                // Vertices "0,0,10,0,10,5" give rows = max(1, 3) = 3. Row 0 holds Area, its value
                // and point (0,0); rows 1 and 2 have empty property cells and points (10,0) and
                // (10,5).
                int rows = properties.Count - 1;
                List<Map.MapPoint> vertices = new List<Map.MapPoint>();
                if (PropertiesAndValues.ContainsKey(strVertices))
                {
                    string strVertics = PropertiesAndValues[strVertices];
                    vertices = GetVertics(strVertics);
                    rows = Math.Max(rows, vertices.Count);
                }
                else
                {
                    return null;
                }


                //表头
                table.Columns.Add(properties[0]);
                // The header reuses the first property's name and value as column names. If no
                // property besides Vertices exists, properties[0] throws and the catch returns
                // null. A name that clashes with another column, such as a value of "X", makes
                // Columns.Add throw with the same result.
                table.Columns.Add(PropertiesAndValues[properties[0]]);
                table.Columns.Add("       ");
                table.Columns.Add("X");
                table.Columns.Add("Y");

                for (int i = 0; i < rows; i++)
                {
                    DataRow row = table.NewRow();

                    // Row i shows property i + 1 because properties[0] is already in the header.
                    if (i + 1 < properties.Count)//没有超出属性区，进行赋值，否则赋空
                    {
                        row[0] = properties[i + 1];
                        row[1] = PropertiesAndValues[properties[i + 1]];
                    }
                    else 
                    {
                        row[0] = "";
                        row[1] = "";
                    }
                    row[2] = "";//空列
                    if (i < vertices.Count)
                    {
                        row[3] = vertices[i].X;
                        row[4] = vertices[i].Y;
                    }
                    else
                    {
                        row[3] = "";
                        row[4] = "";
                    }
                    table.Rows.Add(row);
                }
                return table;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// 得到顶点集合
        /// </summary>
        /// <param name="strVertics"></param>
        /// <returns></returns>
        public List<Map.MapPoint> GetVertics(string strVertics)
        {
            string strLine = strVertics.Trim();
            // Commas split the string into alternating X and Y values; empty pieces from doubled
            // commas are dropped, so "1,,2" still reads as one pair.
            string[] vertics = strLine.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            List<Map.MapPoint> points = new List<Map.MapPoint>();
            // Stepping by two up to Length - 1 pairs the values in order and ignores a trailing
            // unpaired value: "1,2,3" yields only (1,2).
            for (int i = 0; i < vertics.Length - 1; i+=2)
            {
                points.Add(new Map.MapPoint(Convert.ToDouble(vertics[i]),Convert.ToDouble(vertics[i+1])));
            }
            return points;
        }
    }
}
