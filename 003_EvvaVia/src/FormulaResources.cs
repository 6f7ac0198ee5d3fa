/*
 * Holds three fixed interface texts as static readonly strings, so callers read them at run time
 * rather than copying them.
 */
namespace EvvaVia
{
    /// <summary>
    /// 表格导出的提示文字（FrmMaterialUserDefined 使用）
    /// </summary>
    internal static class FormulaResources
    {
        public static readonly string FormulaSystemReplaceNameTable = "替换名称表";
        public static readonly string InfoSaveComplete = "保存完成。";
        public static readonly string InfoOpenThisExcelFileOrNot = "是否打开该Excel文件？";
    }
}
