/*
 * Holds a prestressing steel material as a Name plus two numbers, Type and Utms, and turns them
 * into a two-column DataTable for display. Copym builds a new instance from the same three values.
 */
using System;
using System.Data;
using DalbeTec.Data;
using System.Drawing.Design;
using DalbeTec.UI;

namespace DalbeTec.Material
{
    public class MaterialPrestressingSteel
    {
        public String Name { get; set; }

        public Double Type { get; set; }

        public Double Utms { get; set; }

        #region constructors
        public MaterialPrestressingSteel(string name, double type, double uitms)
        {
            this.Name = name;
            this.Type = type;
            this.Utms = uitms;
        }

        public MaterialPrestressingSteel()
        { }
        #endregion
        public override string ToString()
        {
            return this.Name;
        }
        /// <summary>
        /// Builds a separate instance through the three-argument constructor, so later edits to the
        /// copy's properties leave this one unchanged.
        /// </summary>
        public MaterialPrestressingSteel Copym()
        {
            return new MaterialPrestressingSteel(this.Name, this.Type, this.Utms);
        }

        public DataTable ToDataTable()
        {
            try
            {
                DataTable mDataTable = new DataTable();
                mDataTable.Columns.Add("Name");
                // The second column header is the material's own name, so the table reads as one
                // labelled column of values: a "Type" row, then an "Ultimate Starin" row holding
                // Utms.
                mDataTable.Columns.Add(this.Name);
                DataRow mDataRow = mDataTable.NewRow();
                mDataRow[0] = "Type"; mDataRow[1] = this.Type;
                mDataTable.Rows.Add(mDataRow);

                DataRow mDataRow2 = mDataTable.NewRow();
                mDataRow2[0] = "Ultimate Starin"; mDataRow2[1] = this.Utms;
                mDataTable.Rows.Add(mDataRow2);

                return mDataTable;

            }
            catch
            {
                // Any exception while building the table gives null rather than a partly filled
                // table, so callers must check for null.
                return null;
            }



        }

    }
}
