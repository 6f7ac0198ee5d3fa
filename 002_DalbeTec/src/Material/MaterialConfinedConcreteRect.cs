/*
 * Holds the input parameters of a concrete material confined by rectangular hoops, and can copy
 * itself or export those parameters as a table for display. Values are set through the constructor
 * or the public properties. Copym rebuilds an instance through the full constructor. ToDataTable
 * lays the parameters out as label/value rows.
 */
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace DalbeTec.Material
{
    public class MaterialConfinedConcreteRect
    {

        /// <summary>
        /// Backing field for TransType, which is not a constructor parameter, so every instance
        /// starts with this label whichever constructor is used.
        /// </summary>
        private string _TransType = "Rectangular hoop";

        /// <summary>
        /// Name :default is null ; 
        /// Fc:default is 0.0; 
        /// Ft:default is 0.0; 
        /// Fyh:default is 0.0; 
        /// Esu:default is 0.0; 
        /// Xratio:default is 0.0; 
        /// Yratio:default is 0.0; 
        /// Simple:default is false; 
        /// InputKe:default is 0.0; 
        /// Bc:default is 0.0; 
        /// Dc:default is 0.0; 
        /// Sclear:default is 0.0; 
        /// As:default is 0.0; 
        /// Wi:default is null;
        /// </summary>
        public MaterialConfinedConcreteRect(string name, double fc, double ft, double fyh, double esu,
            double rox, double roy, bool simple, double inputKe, double bc, double dc, double ais, double sclear, List<double> wi)
        {
            // Arguments map by position: rox and roy become Xratio and Yratio, and ais, which
            // comes before sclear in the parameter list, is stored in As.
            this.Name = name;
            this.Fc = fc;
            this.Ft = ft;
            this.Fyh = fyh;
            this.Esu = esu;
            this.Xratio = rox;
            this.Yratio = roy;
            this.Simple = simple;
            this.InputKe = inputKe;
            this.Bc = bc;
            this.Dc = dc;
            this.Sclear = sclear;
            this.As = ais;
            this.Wi = wi;

        }

        /// <summary>
        /// Leaves every double at 0.0, Simple at false, Name and Wi at null, and TransType at its
        /// field default, so callers fill the properties afterwards.
        /// </summary>
        public MaterialConfinedConcreteRect()
        { }

        /// <returns>
        /// A string that represents the current object.
        ///</returns>
        public override string ToString()
        {
            // Returns null when Name was never set, such as after the parameterless constructor.
            return Name;
        }
        // 添加拷贝方法
        public MaterialConfinedConcreteRect Copym()
        {
            // Passes As before Sclear to match the constructor's ais, sclear order. The copy
            // shares the same Wi list object, and its TransType goes back to the field default
            // rather than taking this instance's value.
            return new MaterialConfinedConcreteRect(Name,Fc, Ft, Fyh, Esu,
                Xratio, Yratio, Simple, InputKe, Bc, Dc, As, Sclear, Wi);
        }



        public string Name { get; set; }

        /// <summary>
        /// Plain wrapper over _TransType, with no validation of the assigned text.
        /// </summary>
        public string TransType
        {
            get { return _TransType; }
            set { _TransType = value; }
        }

        public double Fc { get; set; }

        public double Ft { get; set; }

        public double Fyh { get; set; }

        public double Esu { get; set; }

        public double Xratio { get; set; }

        public double Yratio { get; set; }

        public bool Simple { get; set; }

        public double InputKe { get; set; }

        public double Bc { get; set; }

        public double Dc { get; set; }

        public double Sclear { get; set; }

        public double As { get; set; }

        /// <summary>
        /// A list held by reference, which is also the reference handed to copies made by Copym.
        /// </summary>
        public List<double> Wi { get; set; }

        /// <summary>
        /// 输出DataTable形式的材料属性
        /// </summary>
        public DataTable ToDataTable()
        {
            // Any exception while building the table is caught below, and the caller receives null
            // instead of a partial table.
            try
            {
                DataTable tableComponent = new DataTable();
                tableComponent.Columns.Add("Name");
                // The material's own Name becomes the header of the value column. A Name equal to
                // "Name" would duplicate the first column's name, and that DataTable error ends in
                // the catch below.
                tableComponent.Columns.Add(Name);
                DataRow newrow;


                //Fc
                newrow = tableComponent.NewRow();
                // Each row pairs a fixed description with one property, in a fixed order from Fc
                // through Wi, so row positions stay stable for whatever displays the table.
                newrow[0] = "Concrete compressive strength";
                newrow[1] = Fc;
                tableComponent.Rows.Add(newrow);
                //Ft
                newrow = tableComponent.NewRow();
                newrow[0] = "Concrete tensile strength";
                newrow[1] = Ft;
                tableComponent.Rows.Add(newrow);
                //Fyh
                newrow = tableComponent.NewRow();
                newrow[0] = "Yield stress of transverse reinforcement";
                newrow[1] = Fyh;
                tableComponent.Rows.Add(newrow);
                //Esu
                newrow = tableComponent.NewRow();
                newrow[0] = "Ultimate strain of transverse reinforcement";
                newrow[1] = Esu;
                tableComponent.Rows.Add(newrow);
                //Xratio
                newrow = tableComponent.NewRow();
                newrow[0] = "Volume ratio of transverse reinf. in x direction";
                newrow[1] = Xratio;
                tableComponent.Rows.Add(newrow);
                //Yratio
                newrow = tableComponent.NewRow();
                newrow[0] = "Volume ratio of transverse reinf. in y direction";
                newrow[1] = Yratio;
                tableComponent.Rows.Add(newrow);
                //Simple
                newrow = tableComponent.NewRow();
                newrow[0] = "effectiveness coefficient";
                // The boolean Simple flag is placed under the effectiveness-coefficient label, and
                // its numeric counterpart InputKe follows in the next row.
                newrow[1] = Simple;
                tableComponent.Rows.Add(newrow);
                //InputKe
                newrow = tableComponent.NewRow();
                newrow[0] = "Input coefficient (0.75-0.85 typ. 0.5 for walls)";
                newrow[1] = InputKe;
                tableComponent.Rows.Add(newrow);
                //Bc
                newrow = tableComponent.NewRow();
                newrow[0] = "Confined core dimension in x direction";
                newrow[1] = Bc;
                tableComponent.Rows.Add(newrow);
                //Dc
                newrow = tableComponent.NewRow();
                newrow[0] = "Confined core dimension in y direction";
                newrow[1] = Dc;
                tableComponent.Rows.Add(newrow);
                //Sclear
                newrow = tableComponent.NewRow();
                newrow[0] = "Transverse reinf. clear spacing";
                newrow[1] = Sclear;
                tableComponent.Rows.Add(newrow);
                //As
                newrow = tableComponent.NewRow();
                newrow[0] = "Total area of longitudinal steel in the confined core";
                newrow[1] = As;
                tableComponent.Rows.Add(newrow);
                //Wi
                newrow = tableComponent.NewRow();
                newrow[0] = "Clear distance between adjacent longitudinal bars";
                // The whole Wi list object is assigned to a single cell rather than one row per
                // entry.
                newrow[1] = Wi;
                tableComponent.Rows.Add(newrow);

                //返回结果
                return tableComponent;


            }
            catch
            {
                // Callers must check for null, since this is the only sign that building the table
                // failed.
                return null;
            }

        }

    }
}
