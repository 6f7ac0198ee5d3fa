using System.IO;

namespace EvvaVia
{
    /// <summary>
    /// 文件夹操作（FrmMaterialUserDefined 保存用户自定义材料时使用）
    /// </summary>
    internal static class HelperClass
    {
        /// <summary>
        /// Deletes the files directly in the folder. Zip archives stay unless withArchives is true,
        /// so the archive packed from the folder survives the clearing of the loose files.
        /// </summary>
        public static void ClearFolder(string folder, bool withArchives)
        {
            foreach (string file in Directory.GetFiles(folder))
            {
                if (withArchives || !IsArchive(file))
                {
                    File.Delete(file);
                }
            }
        }

        /// <summary>
        /// A zip archive starts with the local file header signature "PK\x03\x04".
        /// </summary>
        private static bool IsArchive(string file)
        {
            byte[] head = new byte[4];
            using (FileStream fs = File.OpenRead(file))
            {
                return fs.Read(head, 0, 4) == 4 && head[0] == 0x50 && head[1] == 0x4B && head[2] == 3 && head[3] == 4;
            }
        }
    }
}
