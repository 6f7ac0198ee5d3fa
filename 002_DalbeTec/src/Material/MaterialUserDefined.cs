/*
 * Holds a named, user-defined stress-strain curve as a list of ChartItem points, with a deep copy
 * and a DataTable view of the points.
 */
using System.Collections.Generic;
using System.Data;

namespace DalbeTec.Material
{
    public class MaterialUserDefined
    {
        #region Property

        public string Name { get; set; }

        public List<ChartItem> Items { get; set; }

        #endregion

        public MaterialUserDefined(string name, List<ChartItem> items)
        {
            Name = name;
            Items = items;
        }

        public MaterialUserDefined()
        {
        }

        /// <summary>
        /// Returning Name means any control that shows the object through its text shows the
        /// material name.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }
        public MaterialUserDefined Copym()
        {
            // The points are copied too, so editing one curve's points leaves the other's alone.
            return new MaterialUserDefined(Name, Items.ConvertAll(c => new ChartItem(c.Strain, c.Stress)));
        }
        /// <summary>
        /// The columns are untyped and each value is written with ToString in the current culture,
        /// one row per point in list order.
        /// </summary>
        public DataTable ToDataTable()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("Strain");
            dt.Columns.Add("Stress");
            foreach (ChartItem item in Items)
            {
                DataRow dr = dt.NewRow();
                dr[0] = item.Strain.ToString();
                dr[1] = item.Stress.ToString();
                dt.Rows.Add(dr);
            }
            return dt;
        }
    }

    /// <summary>
    /// One point of the curve: a strain and its stress.
    /// </summary>
    public class ChartItem
    {
        #region Property

        public double Strain { get; set; }

        public double Stress { get; set; }

        #endregion

        public ChartItem(double strain, double stress)
        {
            Strain = strain;
            Stress = stress;
        }

        public ChartItem()
        {
        }
    }
}
