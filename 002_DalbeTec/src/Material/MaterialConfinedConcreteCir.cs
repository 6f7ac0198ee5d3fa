/*
 * Describes hoop-confined concrete as settable properties: concrete strengths, transverse steel
 * data, core diameter and longitudinal steel area. The full constructor and Copym pass the same
 * thirteen values in the same order, so a new property must be added to both or it is lost on
 * copying. ToDataTable turns the values into a two-column table of labels and values. ToString
 * returns Name, so the name is what appears wherever the object is turned into text.
 */
using System.Data;

namespace DalbeTec.Material
{
    /// <summary>
    /// 箍筋约束混凝土
    /// </summary>
    public class MaterialConfinedConcreteCir
    {
        /// <summary>
        /// 材料名称
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 抗压强度
        /// </summary>
        public double Fc { get; set; }
        /// <summary>
        /// 抗拉强度
        /// </summary>
        public double Ft { get; set; }
        /// <summary>
        /// 箍筋面积
        /// </summary>
        public double Asp { get; set; }
        /// <summary>
        /// 箍筋间距
        /// </summary>
        public double Ss { get; set; }
        /// <summary>
        /// 箍筋屈服强度
        /// </summary>
        public double Fyh { get; set; }
        /// <summary>
        /// 箍筋极限应变
        /// </summary>
        public double Esu { get; set; }
        /// <summary>
        /// 核心直径
        /// </summary>
        public double CreDia { get; set; }
        /// <summary>
        /// 箍筋类型
        /// </summary>
        public string TransType { get; set; }
        public bool Simple { get; set; }
        /// <summary>
        /// 输入常数
        /// </summary>
        public double InputKe { get; set; }
        /// <summary>
        /// ToDataTable labels this value the clear spacing of the transverse reinforcement.
        /// </summary>
        public double Sclear { get; set; }
        /// <summary>
        /// ToDataTable labels this the total longitudinal steel area inside the confined core; the
        /// full constructor fills it from the parameter ais.
        /// </summary>
        public double As { get; set; }

        public MaterialConfinedConcreteCir() { }
        /// <summary>
        /// Assigns each argument to the property of matching position. Apart from letter case,
        /// coreDia (to CreDia) and ais (to As) are the only names that differ from their
        /// properties.
        /// </summary>
        public MaterialConfinedConcreteCir(string name, double fc, double ft, double asp, double ss, double fyh, double esu, double coreDia, string transType, bool simple, double inputKe, double sclear, double ais)
        {
            this.Name = name;
            this.Fc = fc;
            this.Ft = ft;
            this.Asp = asp;
            this.Ss = ss;
            this.Fyh = fyh;
            this.Esu = esu;
            this.CreDia = coreDia;
            this.TransType = transType;
            this.Simple = simple;
            this.InputKe = inputKe;
            this.Sclear = sclear;
            this.As = ais;
        }

        public override string ToString()
        {
            return this.Name;
        }

        /// <summary>
        /// 复制对象
        /// </summary>
        /// <returns>新副本</returns>
        public MaterialConfinedConcreteCir Copym()
        {
            // Every property is a double, bool or string, so rebuilding through the constructor
            // gives an independent object; editing the copy leaves this instance unchanged.
            return new MaterialConfinedConcreteCir(this.Name, this.Fc, this.Ft, this.Asp, this.Ss, this.Fyh, this.Esu, this.CreDia, this.TransType, this.Simple, this.InputKe, this.Sclear, this.As);
        }

        /// <summary>
        /// Builds a table whose first column is headed "Name" and whose second column is headed by
        /// this material's Name. It then adds one row per property in declaration order after Name,
        /// with the label in column 0 and the value in column 1. The columns are added without a
        /// type, so they are string columns and every number or bool is stored as text.
        /// </summary>
        public DataTable ToDataTable()
        {
            try
            {
                DataTable dt = new DataTable();
                dt.Columns.Add("Name");
                // If Name is "Name" in any letter case, this add throws a duplicate-name exception
                // and the method returns null. A null or empty Name instead gets a default column
                // name such as "Column1".
                dt.Columns.Add(Name);
                DataRow dr1 = dt.NewRow();
                dr1[0] = "Concrete compressive strength"; dr1[1] = Fc;
                dt.Rows.Add(dr1);
                DataRow dr2 = dt.NewRow();
                dr2[0] = "Concrete tensile strength"; dr2[1] = Ft;
                dt.Rows.Add(dr2);
                DataRow dr3 = dt.NewRow();
                dr3[0] = "Bar area of transverse reinforcement"; dr3[1] = Asp;
                dt.Rows.Add(dr3);
                DataRow dr4 = dt.NewRow();
                dr4[0] = "Transverse reinforcement spacing"; dr4[1] = Ss;
                dt.Rows.Add(dr4);
                DataRow dr5 = dt.NewRow();
                dr5[0] = "Yield stress of transverse reinforcement"; dr5[1] = Fyh;
                dt.Rows.Add(dr5);
                DataRow dr6 = dt.NewRow();
                dr6[0] = "Ultimate strain of transverse reinforcement"; dr6[1] = Esu;
                dt.Rows.Add(dr6);
                DataRow dr7 = dt.NewRow();
                dr7[0] = "Confined core diameter"; dr7[1] = CreDia;
                dt.Rows.Add(dr7);
                DataRow dr8 = dt.NewRow();
                dr8[0] = "Transverse reinf. type"; dr8[1] = TransType;
                dt.Rows.Add(dr8);
                DataRow dr9 = dt.NewRow();
                dr9[0] = "Confinement effectiveness coefficient"; dr9[1] = Simple;
                dt.Rows.Add(dr9);
                DataRow dr10 = dt.NewRow();
                dr10[0] = "Input coefficient (0.95-1.0 typ.)"; dr10[1] = InputKe;
                dt.Rows.Add(dr10);
                DataRow dr11 = dt.NewRow();
                dr11[0] = "Transverse reinf. clear spacing"; dr11[1] = Sclear;
                dt.Rows.Add(dr11);
                DataRow dr12 = dt.NewRow();
                dr12[0] = "Total longitudinal steel area in confined core"; dr12[1] = As;
                dt.Rows.Add(dr12);
                return dt;
            }
            catch
            {
                // Any failure while building is swallowed and reported only as null, so callers
                // must check the result before binding it.
                return null;
            }
        }
    }
}
