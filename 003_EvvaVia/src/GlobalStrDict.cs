/*
 * Holds the Chinese prompts of the user-defined material dialog: warnings about chart rows and
 * axis input, material-name checks, and delete confirmation texts.
 */
namespace C3DLL
{
    /// <summary>
    /// 用户自定义材料对话框的提示文字（FrmMaterialUserDefined 使用）
    /// </summary>
    internal static class GlobalStrDict
    {
        /// <summary>
        /// Indexed by message number; entries 2 and 3 ask whether to go on when the chart has fewer
        /// than two rows or its horizontal values are not ascending.
        /// </summary>
        public static readonly string[] msMessage =
        {
            "",
            "",
            "图表内容应该大于等于2组，是否继续？",
            "横轴数应从小到大排列，是否继续？"
        };
        public static readonly string msTitleWarning = "警告";
        public static readonly string msChartNumberWarning = "横轴数和纵轴数只能输入数字，是否继续？";
        public static readonly string msHorizontalAxis = "横轴数";
        public static readonly string msVerticalAxis = "纵轴数";
        public static readonly string msNotNull = "材料名称不能为空。";
        public static readonly string msExist = "已存在相同名称的材料。";
        public static readonly string msIllegal = "材料名称不能含有特殊符号或中文。";
        public static readonly string msDelConfirm = "确定要删除当前材料吗？";
        public static readonly string msDelVeto = "已取消删除。";
    }
}
