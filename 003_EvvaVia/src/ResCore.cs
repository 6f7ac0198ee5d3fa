/*
 * Holds the mild-steel dialog's texts: a Chinese warning title, a Chinese message refusing to
 * delete a material still in use, and English captions for the material table.
 */
namespace EvvaVia
{
    /// <summary>
    /// 低碳钢设置界面的资源文字：提示与材料文件的列名
    /// </summary>
    static class ResCore
    {
        internal static class Resources
        {
            internal static readonly string Table0081 = "该材料正在使用，不能删除";
            internal static readonly string MsgWarning = "警告";
            /// <summary>
            /// MatProp00 through SteelCatQD hold the material file's column captions, one per
            /// field.
            /// </summary>
            internal static readonly string MatProp00 = "Name";
            internal static readonly string SteelSafeName = "Bar size";
            internal static readonly string SteelYKName = "Steel";
            internal static readonly string SteelCatGD = "Yield stress";
            internal static readonly string MatGD = "Yield strain";
            internal static readonly string YBJZ = "Ultimate tensile strain";
            internal static readonly string YFTBY = "Ultimate tensile stress";
            internal static readonly string SteelCatQD = "Strain hardening strain";
        }
    }
}
