/*
 * Holds the Chinese messages of the unconfined concrete dialog for empty, system or duplicate
 * names and for out-of-range values.
 */
namespace EvvaVia
{
    /// <summary>
    /// 非约束混凝土材料窗口的提示文字
    /// </summary>
    internal static class Resource
    {
        internal static class String
        {
            public const string mFrmMessageBox_MaterialNameNull = "材料名称不能为空";
            public const string mFrmMessageBoxMaterialSys = "该材料为系统材料";
            public const string mFrmMessageBoxMaterialSame = "材料名称已存在";
            /// <summary>
            /// {0} and {1} are composite-format slots for the lower and upper bound.
            /// </summary>
            public const string mFrmMessageBoxFcN = "强度超出范围：{0} ~ {1}";
            public const string mFrmMessageBoxDensityRange = "密度超出范围：{0} ~ {1}";
            public const string mFrmMessageBoxStepRange = "步长超出范围：{0} ~ {1}";
        }
    }
}
