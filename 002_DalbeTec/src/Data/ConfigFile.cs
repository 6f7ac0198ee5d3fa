/*
 * Holds ten project and grid settings as plain strings and converts them to and from a one-row
 * DataTable. Both the DataTable constructor and ToDataTable work by column position, in the order
 * GetItemsNames lists, so the three must change together. No value is parsed or checked here;
 * numbers such as grid spacing and grid counts stay as text for callers to convert.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;

namespace DalbeTec.Data
{
    public class ConfigFile
    {
        /// <summary>
        /// 单位系统
        /// </summary>
        public string PrestrainUnitSystem { get; set; }
        /// <summary>
        /// 网格X间距
        /// </summary>
        public string GridSettingsSpacingX { get; set; }
        /// <summary>
        /// 网格Y间距
        /// </summary>
        public string GridSettingsSpacingY { get; set; }
        /// <summary>
        /// 网格X数目
        /// </summary>
        public string GridSettingsNumX { get; set; }
        /// <summary>
        /// 网格Y数目
        /// </summary>
        public string GridSettingsNumY { get; set; }
        /// <summary>
        /// 工程名
        /// </summary>
        public string Project { get; set; }
        /// <summary>
        /// 公司名
        /// </summary>
        public string Company { get; set; }
        /// <summary>
        /// 工程师
        /// </summary>
        public string Engineer { get; set; }
        /// <summary>
        /// Snap style and grid visibility are kept as text like every other setting; nothing here
        /// limits them to particular values.
        /// </summary>
        public string SnapStyle { get; set; }
        public string IsShowGrid { get; set; }

        /// <summary>
        /// 数据的初始化
        /// </summary>
        public ConfigFile(string prestrainUnitSystem, string gridSettingsSpacingX,
            string gridSettingsSpacingY, string gridSettingsNumX, string gridSettingsNumY,
            string project, string company, string engineer, string snapStyle, string isShowGrid)
        {
            // Values are stored as passed, with no trimming or validation.
            PrestrainUnitSystem = prestrainUnitSystem;

            GridSettingsSpacingX = gridSettingsSpacingX;

            GridSettingsSpacingY = gridSettingsSpacingY;

            GridSettingsNumX = gridSettingsNumX;

            GridSettingsNumY = gridSettingsNumY;

            Project = project;

            Company = company;

            Engineer = engineer;

            SnapStyle = snapStyle;

            IsShowGrid = isShowGrid;
        }
        /// <summary>
        /// 绑定DataTable
        /// </summary>
        public ConfigFile(DataTable dt)
        {
            // Any exception while reading cells is swallowed, leaving the properties already
            // assigned set and the rest null.
            try
            {
                // A table with fewer than ten columns or no rows is ignored, so every property
                // stays null; extra columns and any rows after the first are not read.
                if (dt == null || dt.Columns.Count < 10 || dt.Rows.Count < 1)
                    return;

                // Cells are read by position, not by column name, so the table's column order must
                // match GetItemsNames; a DBNull cell becomes an empty string through ToString.
                PrestrainUnitSystem = dt.Rows[0][0].ToString();

                GridSettingsSpacingX = dt.Rows[0][1].ToString();

                GridSettingsSpacingY = dt.Rows[0][2].ToString();

                GridSettingsNumX = dt.Rows[0][3].ToString();

                GridSettingsNumY = dt.Rows[0][4].ToString();

                Project = dt.Rows[0][5].ToString();

                Company = dt.Rows[0][6].ToString();

                Engineer = dt.Rows[0][7].ToString();

                SnapStyle = dt.Rows[0][8].ToString();

                IsShowGrid = dt.Rows[0][9].ToString();
            }
            catch
            {

            }
        }
        /// <summary>
        /// 获取配置文件的配置项名
        /// </summary>
        public static List<string> GetItemsNames()
        {
            // This order is the column order ToDataTable builds and the positional order the
            // DataTable constructor reads.
            List<string> list = new List<string>();
            list.Add("PrestrainUnitSystem");        //第一项
            list.Add("GridSettingsSpacingX");       //第二项
            list.Add("GridSettingsSpacingY");       //第三项
            list.Add("GridSettingsNumX");           //第四项
            list.Add("GridSettingsNumY");           //第五项
            list.Add("Project");                   //第六项
            list.Add("Company");                 //第七项
            list.Add("Engineer");             //第八项
            list.Add("SnapStyle");                 //第九项
            list.Add("IsShowGrid");                 //第十项
            return list;
        }
        /// <summary>
        /// 转换为DataTable
        /// </summary>
        public DataTable ToDataTable()
        {
            // Columns are added by name only, so each one gets the default string type.
            DataTable dt = new DataTable();

            dt.Columns.Add("PrestrainUnitSystem");//第一项 
            dt.Columns.Add("GridSettingsSpacingX");//第二项  
            dt.Columns.Add("GridSettingsSpacingY");//第三项 
            dt.Columns.Add("GridSettingsNumX");//第四项
            dt.Columns.Add("GridSettingsNumY");//第五项
            dt.Columns.Add("Project");//第六项
            dt.Columns.Add("Company");//第七项 
            dt.Columns.Add("Engineer");//第八项  
            dt.Columns.Add("SnapStyle");//第九项 
            dt.Columns.Add("IsShowGrid");//第十项

            // Exactly one row is written, matching the single row the DataTable constructor reads
            // back.
            DataRow dr = dt.NewRow();
            dr[0] = PrestrainUnitSystem;
            dr[1] = GridSettingsSpacingX;
            dr[2] = GridSettingsSpacingY;
            dr[3] = GridSettingsNumX;
            dr[4] = GridSettingsNumY;
            dr[5] = Project;
            dr[6] = Company;
            dr[7] = Engineer;
            dr[8] = SnapStyle;
            dr[9] = IsShowGrid;
            dt.Rows.Add(dr);
            return dt;
        }

    }
}
