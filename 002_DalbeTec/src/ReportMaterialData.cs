/*
 * Groups what a report needs for one material: its type and name, an input-data table, a table of
 * chart values, and optional grid and chart controls.
 */
using System;
using DalbeTec.WinformChar;
using System.Data;
using DalbeTec.UI;

namespace DalbeTec
{
    /// <summary>
    /// 用于报告的数据
    /// </summary>
    public class ReportMaterialData
    {
        /// <summary>
        /// 类型
        /// </summary>
        public string Type { get; set; }
        /// <summary>
        /// 名称
        /// </summary>
        public string Name { set; get; }
        /// <summary>
        /// 输入数据表
        /// </summary>
        public System.Data.DataTable InputDataTable { set; get; }
        /// <summary>
        /// 图标数用DataTable
        /// </summary>
        public System.Data.DataTable ChartDataTable { set; get; }
        /// <summary>
        /// 输入数据表
        /// </summary>
        public ReportDgv InputDataTableDgv { set; get; }
        /// <summary>
        /// 图标数用DataTable
        /// </summary>
        public ReportDgv ChartDataTableDgv { set; get; }
        /// <summary>
        /// 图表
        /// </summary>
        public ChartControl Chart { set; get; }


        public ReportMaterialData()
        { }

        /// <summary>
        /// Sets only the type, name and two tables. InputDataTableDgv, ChartDataTableDgv and Chart
        /// stay null until assigned, so code using them must set or check them first.
        /// </summary>
        public ReportMaterialData(string type, string name, DataTable inputDataTable, DataTable chartDataTable)
        {
            this.Type = type;
            this.Name = name;
            this.InputDataTable = inputDataTable;
            this.ChartDataTable = chartDataTable;
        }
    }
}
