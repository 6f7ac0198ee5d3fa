/*
 * Holds a pipe steel material as a name, a type string and one numeric value, Utms. ToString shows
 * the name, Copym builds a new instance from the three fields, and ToDataTable renders the fields
 * as a two-column, label-and-value table for display.
 */
using System;
using System.Data;

namespace DalbeTec.Material
{
    public class MaterialAPIPipeSteel
    {
        public string Name { get; set;  }

        public string Type { get; set; }

        public double Utms { get; set; }

        public MaterialAPIPipeSteel(string name, string type, double uitms)
        {
            this.Name = name;
            this.Type = type;
            this.Utms = uitms;
        }

        public MaterialAPIPipeSteel()
        { }

        #region Tools
        public override string ToString()
        {
            return this.Name;
        }

        /// <summary>
        /// Copy current obj.
        /// </summary>
        /// <returns>Copied obj.</returns>
        public MaterialAPIPipeSteel Copym()
        {
            // The string references are shared with the source, which is harmless because strings
            // are immutable.
            return new MaterialAPIPipeSteel(this.Name,this.Type,this.Utms);
        }

        /// <summary>
        /// Translate it to <see cref="DataTable"/>
        /// </summary>
        /// <returns><see cref="DataTable"/></returns>
        public DataTable ToDataTable()
        {
            try
            {
                DataTable dt = new DataTable();
                dt.Columns.Add("Name");
                // The material's name becomes the second column's header. If the name is "Name",
                // Add throws a duplicate-name error, and the catch below returns null.
                dt.Columns.Add(this.Name);

                DataRow dr1 = dt.NewRow();
                dr1[0] = "Type";
                dr1[1] = this.Type;
                dt.Rows.Add(dr1);

                DataRow dr2 = dt.NewRow();
                dr2[0] = "Ultimate Starin";
                // Columns added by name alone are string-typed, so the double is stored as text.
                dr2[1] = this.Utms;
                dt.Rows.Add(dr2);
                return dt;
            }
            catch
            {
                return null;
            }
        }
        #endregion
    }
}
