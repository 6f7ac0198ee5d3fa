/*
 * Holds a named concrete material with three numeric properties. The material can be duplicated
 * through Copym or shown as a Field/Value table whose row labels name the three values.
 */
using System.Data;


namespace DalbeTec.Material
{
    public class MaterialUnconfinedConcrete
    {
        #region Property

        public string Name { get; set; }
        public double Ccs { get; set; }
        public double Cts { get; set; }
        public double Css { get; set; }

        #endregion

        #region Constructor

        public MaterialUnconfinedConcrete(string name, double ccs, double cts, double css)
        {
            Name = name;
            Ccs = ccs;
            Cts = cts;
            Css = css;
        }

        public MaterialUnconfinedConcrete()
        {
        }

        #endregion

        #region Method

        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// Returns a new instance with the same name and values, so editing the copy leaves this
        /// one unchanged.
        /// </summary>
        public MaterialUnconfinedConcrete Copym()
        {
            return new MaterialUnconfinedConcrete(Name, Ccs, Cts, Css);
        }

        /// <summary>
        /// Builds one row per numeric property, in the order Ccs, Cts, Css; any exception while
        /// building makes it return null instead of throwing.
        /// </summary>
        public DataTable ToDataTable()
        {
            try
            {
                var dataTable = new DataTable();
                dataTable.Columns.Add("Field");
                dataTable.Columns.Add("Value");

                var row = dataTable.NewRow();
                row[0] = "Concrete compressive strength";
                row[1] = (Ccs);
                dataTable.Rows.Add(row);

                row = dataTable.NewRow();
                row[0] = "Concrete tensile strength";
                row[1] = (Cts);
                dataTable.Rows.Add(row);

                row = dataTable.NewRow();
                row[0] = "Concrete spalling strain";
                row[1] = (Css);
                dataTable.Rows.Add(row);

                return dataTable;
            }
            catch
            {
                return null;
            }
        }

        #endregion
    }
}
