/*
 * Holds Chinese texts for the mild-steel dialog's report, its commands and its Excel export.
 */
namespace EvvaVia
{
    /// <summary>
    /// 低碳钢设置界面的报表与导出文字
    /// </summary>
    static class ResourceStrings
    {
        internal static readonly string ReportMaterialTypeMS = "钢筋";
        internal static readonly string CommandStressName = "应力";
        internal static readonly string CommandSerialNumberName = "序号";
        internal static readonly string CommandOuterDiameter = "外径";
        internal static readonly string CommandResistance = "抗力";
        // 结果表格（FillResultTable）中应力、应变两列的列名
        internal static readonly string CommandStress = l.strPointStr;
        internal static readonly string CommandStrain = l.strPointStn;
        /// <summary>
        /// The filter pairs a description with a pattern.
        /// </summary>
        internal static readonly string ExportFileFilter = "Excel文件|*.xls|所有文件|*.*";
        internal static readonly string DefaultSheetName = "材料属性表格";
    }
}
