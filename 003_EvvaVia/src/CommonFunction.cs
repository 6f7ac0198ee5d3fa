using System.IO;

namespace EvvaVia
{
    public static class CommonFunction
    {
        /// <summary>
        /// Unpacks a material archive (a zip, as the project file's mats.mat) into the folder of
        /// the same name beside it, where the material dialogs read their files. With replace set,
        /// a folder already there is emptied first; otherwise the archive's files are added to it.
        /// </summary>
        public static void LoadMaterialFile(string fileName, bool replace)
        {
            string folder = Path.Combine(Path.GetDirectoryName(fileName), Path.GetFileNameWithoutExtension(fileName));
            if (replace && Directory.Exists(folder))
            {
                Directory.Delete(folder, true);
            }
            DalbeTec.FileCompression.UnCompression(fileName, folder);
        }
    }
}
