using System.Data;

namespace DalbeTec.Material
{
    /// <summary>
    /// Mild steel reinforcement.
    /// </summary>
    public class MaterialMildSteel
    {
        #region Public

        /// <summary>
        /// Material's name.
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Bar size of mild steel.
        /// </summary>
        public string BarSize { get; set; }
        /// <summary>
        /// Mild steel type.
        /// </summary>
        public string Steel { get; set; }
        /// <summary>
        /// Yield stress.
        /// </summary>
        public double YieldStress { get; set; }
        /// <summary>
        /// Yield strain.
        /// </summary>
        public double YieldStrain { get; set; }
        /// <summary>
        /// Ultimate tensile strain.
        /// </summary>
        public double UltimateTensileStrain { get; set; }
        /// <summary>
        /// Ultimate tensile stress.
        /// </summary>
        public double UltimateTensileStress { get; set; }
        /// <summary>
        /// Strain hardening strain.
        /// </summary>
        public double StrainHardeningStrain { get; set; }

        /// <summary>
        /// Create a mild steel with specified parameters.
        /// </summary>
        /// <param name="name">Name.</param>
        /// <param name="barSize"><seealso cref="BarSize"/></param>
        /// <param name="steel"><seealso cref="Steel"/></param>
        /// <param name="yieldStress"><seealso cref="YieldStress"/></param>
        /// <param name="yieldStrain"><seealso cref="YieldStrain"/></param>
        /// <param name="ultimateTensileStrain"><seealso cref="UltimateTensileStrain"/></param>
        /// <param name="ultimateTensileStress"><seealso cref="UltimateTensileStress"/></param>
        /// <param name="strainHardeningStrain"><seealso cref="StrainHardeningStrain"/></param>
        public MaterialMildSteel(string name,string barSize, string steel, double yieldStress, double yieldStrain, double ultimateTensileStrain, double ultimateTensileStress, double strainHardeningStrain)
        {
            Name = name;
            this.BarSize = barSize;
            this.Steel = steel;
            this.YieldStress = yieldStress;
            this.YieldStrain = yieldStrain;
            this.UltimateTensileStrain = ultimateTensileStrain;
            this.UltimateTensileStress = ultimateTensileStress;
            this.StrainHardeningStrain = strainHardeningStrain;
        }

        /// <summary>
        /// Leaves every field at its default, with Name null; used where the fields are set
        /// afterwards.
        /// </summary>
        public MaterialMildSteel()
        { }

        #region Tools
        /// <summary>
        /// The name is what list and combo boxes display for this material.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// Copy current obj.
        /// </summary>
        /// <returns>Copied obj.</returns>
        public MaterialMildSteel Copym()
        {
            // Every field is a string or a double, so this copy shares nothing that can change
            // with the original.
            return new MaterialMildSteel(Name, BarSize, Steel, YieldStress, YieldStrain, UltimateTensileStrain, UltimateTensileStress, StrainHardeningStrain);
        }

        /// <summary>
        /// Translate it to <see cref="DataTable"/>
        /// </summary>
        /// <returns><see cref="DataTable"/></returns>
        public DataTable ToDataTable()
        {
            // Builds a two-column table: a column named "Name" holding labels, and one column
            // named after the material holding values.
            try
            {
                DataTable dt = new DataTable();
                dt.Columns.Add("Name");
                // Adding a column named like "Name" throws a duplicate-column error, and then null
                // is returned.
                dt.Columns.Add(this.Name);

                DataRow dr1 = dt.NewRow();
                // Rows are in a fixed order; anything that reads the table by row index depends on
                // this order.
                dr1[0] = "Bar size";
                dr1[1] = this.BarSize;
                dt.Rows.Add(dr1);

                DataRow dr2 = dt.NewRow();
                dr2[0] = "Steel";
                dr2[1] = this.Steel;
                dt.Rows.Add(dr2);

                DataRow dr3 = dt.NewRow();
                dr3[0] = "Yield stress";
                dr3[1] = this.YieldStress;
                dt.Rows.Add(dr3);

                DataRow dr4 = dt.NewRow();
                dr4[0] = "Yield strain";
                dr4[1] = this.YieldStrain;
                dt.Rows.Add(dr4);

                DataRow dr5 = dt.NewRow();
                dr5[0] = "Ultimate tensile strain";
                dr5[1] = this.UltimateTensileStrain;
                dt.Rows.Add(dr5);

                DataRow dr6 = dt.NewRow();
                dr6[0] = "Ultimate tensile stress";
                dr6[1] = this.UltimateTensileStress;
                dt.Rows.Add(dr6);

                DataRow dr7 = dt.NewRow();
                dr7[0] = "Strain hardening strain";
                dr7[1] = this.StrainHardeningStrain;
                dt.Rows.Add(dr7);
                return dt;
            }
            catch
            {
                // Callers get null instead of an exception and must check for it.
                return null;
            }
        }
        #endregion
        #endregion
    }
}
