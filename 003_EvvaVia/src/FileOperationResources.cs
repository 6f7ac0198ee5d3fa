namespace EvvaVia
{
    /// <summary>
    /// 文件操作的提示文字（FrmMaterialUserDefined 使用）
    /// </summary>
    internal static class FileOperationResources
    {
        /// <summary>
        /// 导入、导出对话框的标题
        /// </summary>
        public static readonly string INFO_11 = "选择Excel文件";
    }
}
