/*
 * Holds the five parameters of a named bilinear steel: modulus, yield stress, ultimate stress and
 * ultimate strain. It can copy itself and can export its values as a two-column DataTable for
 * display. ToString returns Name, so lists that show the object display its name.
 */
using System.Data;

namespace DalbeTec.Material
{
    /// 嵌入文件：MaterialBilinearSteel.cs
    /// 功能：二折线钢
    /// 
    /// 版本：1
    /// 日期：2018年4月19日

    /// <summary>
    /// 二折线钢
    /// </summary>
    public class MaterialBilinearSteel
    {
        #region 属性定义
        /// <summary>
        /// Name is also the header of the second column in ToDataTable.
        /// </summary>
        public string Name { get; set; }
        public double Modulus { get; set; }
        public double YieldStress { get; set; }
        public double UltimateStress { get; set; }
        public double UltimateStrain { get; set; }
        #endregion

        #region 构造函数
        public MaterialBilinearSteel(string name, double modulus, double yieldStress, double ultimateStress, double ultimateStrain)
        {
            Name = name;
            Modulus = modulus;
            YieldStress = yieldStress;
            UltimateStress = ultimateStress;
            UltimateStrain = ultimateStrain;
        }
        /// <summary>
        /// With this constructor, Name stays null and all four numbers stay 0 until they are set.
        /// </summary>
        public MaterialBilinearSteel()
        {
        }
        #endregion

        #region 内部方法
        public override string ToString()
        {
            return Name;
        }
        /// <summary>
        /// Every property is a string or a double, so the copy shares no mutable state with the
        /// original.
        /// </summary>
        public MaterialBilinearSteel Copym()
        {
            return new MaterialBilinearSteel(Name, Modulus, YieldStress, UltimateStress, UltimateStrain);
        }

        #endregion

        /// <summary>
        /// Builds a table whose header row is ("Name", Name) and which has one row per parameter in
        /// fixed order: Modulus, Yield stress, Ultimate stress, Ultimate strain. If any step
        /// throws, for example because Name is also "Name" and so clashes with the first column,
        /// the method returns null instead of a partial table.
        /// </summary>
        public DataTable ToDataTable()
        {
            try
            {
                DataTable dataTable = new DataTable();
                // Columns.Add(string) creates string-typed columns, so the doubles stored below
                // are held as text.
                dataTable.Columns.Add("Name");
                dataTable.Columns.Add(Name);

                DataRow dataRow = dataTable.NewRow();
                dataRow[0] = "Modulus";
                dataRow[1] = Modulus;
                dataTable.Rows.Add(dataRow);


                dataRow = dataTable.NewRow();
                dataRow[0] = "Yield stress";
                dataRow[1] = YieldStress;
                dataTable.Rows.Add(dataRow);

                dataRow = dataTable.NewRow();
                dataRow[0] = "Ultimate stress";
                dataRow[1] = UltimateStress;
                dataTable.Rows.Add(dataRow);

                dataRow = dataTable.NewRow();
                dataRow[0] = "Ultimate strain";
                dataRow[1] = UltimateStrain;
                dataTable.Rows.Add(dataRow);

                return dataTable;
            }
            catch
            {
                return null;
            }
        }
    }
}
