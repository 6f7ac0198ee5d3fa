using System.Drawing;

namespace EvvaVia
{
    /// <summary>
    /// 曲线绘制设置（FrmMateriaAPIPipeSteel 读取）
    /// </summary>
    internal static class PublicSettings
    {
        /// <summary>
        /// 应力应变曲线的颜色，与预应力钢筋对话框所画曲线相同
        /// </summary>
        public static Color GetSplineCurveQualifed()
        {
            return Color.Blue;
        }
    }
}
