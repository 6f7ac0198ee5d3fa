/*
 * Holds constants and Chinese prompt texts for the circular confined-concrete dialog; ArchCAD
 * supplies the message box title.
 */
namespace EvvaVia
{
    /// <summary>
    /// 圆形约束混凝土设置界面的常量与提示文字
    /// </summary>
    static class Matcon
    {
        internal const int Zero = 0;
        internal const int One = 1;
        internal const int Sixty = 60;
        internal static readonly string Factor = "系数";
        internal static readonly string Strain = "应变";
        internal static readonly string Stress = "应力";
        internal static readonly string CircularEnterName = "请输入材料名称";
        internal static readonly string CircularNameExist = "材料名称已存在";
        // 提示框标题：本程序的标题
        internal static string ArchCAD
        {
            // Read from the assembly on each call; OwnAssemblyInfo.Title gives an empty string
            // when no AssemblyTitle attribute is present.
            get { return OwnAssemblyInfo.Title; }
        }
    }
}
