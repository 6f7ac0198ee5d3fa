/*
 * Holds read-only texts for the mild-steel dialog: two messages for the name checks, plus the
 * index, strain and stress headers of its point grid.
 */
namespace EvvaVia
{
    /// <summary>
    /// 低碳钢设置界面的提示与表头文字
    /// </summary>
    static class l
    {
        internal static readonly string msgGong设置不为空 = "名称不能为空";
        internal static readonly string msg材料强度名称已存在 = "材料名称已存在";
        internal static readonly string strNumber = "序号";
        internal static readonly string strPointStn = "应变";
        internal static readonly string strPointStr = "应力";
    }
}
