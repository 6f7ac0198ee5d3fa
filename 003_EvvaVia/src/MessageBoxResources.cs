namespace EvvaVia
{
    /// <summary>
    /// 消息框标题（FrmMaterialUserDefined 使用）
    /// </summary>
    internal static class MessageBoxResources
    {
        public static readonly string INFO_INFORMATION = "信息";
    }
}
