/*
 * Zip helpers built on SharpZipLib. One packs the top-level files of a folder into a zip. Another
 * extracts every file entry of a zip into a single folder. A private routine compresses one file
 * into a single zip entry. Each helper opens its own streams and closes them at the end of the
 * call.
 */
using System;
using System.IO;
using ICSharpCode.SharpZipLib.Checksum;
using ICSharpCode.SharpZipLib.Zip;

namespace DalbeTec
{
    public static class FileCompression
    {
        /// <summary>
        /// 文件压缩
        /// </summary>
        /// <param name="folder">文件夹名称</param>
        /// <param name="zipFileName">压缩zip文件名称</param>
        public static void Compression(string folder, string zipFileName)
        {
            // Directory.GetFiles does not recurse, so files in subfolders are not packed. Each
            // entry is named with the path exactly as GetFiles returns it.
            string[] filenames = Directory.GetFiles(folder);
            Crc32 crc = new Crc32();
            ZipOutputStream s = new ZipOutputStream(File.Create(zipFileName));
            s.SetLevel(6); // 压缩质量和压缩速度的平衡点
            foreach (string file in filenames)
            {
                //打开压缩文件 
                FileStream fs = File.OpenRead(file);
                // The whole file is read into memory so that its CRC-32 and size can be set on the
                // entry before PutNextEntry writes the entry header.
                byte[] buffer = new byte[fs.Length];
                fs.Read(buffer, 0, buffer.Length);
                ZipEntry entry = new ZipEntry(file);
                entry.DateTime = DateTime.Now;
                entry.Size = fs.Length;
                fs.Close();

                crc.Reset();
                crc.Update(buffer);
                entry.Crc = crc.Value;
                s.PutNextEntry(entry);
                s.Write(buffer, 0, buffer.Length);
            }
            // Finish writes the archive's central directory before the stream is closed.
            s.Finish();
            s.Close();
        }
        /// <summary>
        /// 解压缩一个 zip 文件。
        /// </summary>
        /// <param name="zipFileName">要解压缩的 zip 文件。</param>
        /// <param name="unZipFolderName">指定解压缩的文件夹。</param>
        public static void UnCompression(string zipFileName, string unZipFolderName)
        {
            try
            {
                ZipInputStream s = new ZipInputStream(File.OpenRead(zipFileName));

                ZipEntry theEntry;
                while ((theEntry = s.GetNextEntry()) != null)
                {
                    string directoryName = Path.GetDirectoryName(unZipFolderName);
                    // Only the entry's file name is kept, so folders inside the zip are flattened
                    // and same-named files from different folders overwrite each other. Directory
                    // entries have an empty file name and are skipped below.
                    string fileName = Path.GetFileName(theEntry.Name);

                    //生成解压目录
                    Directory.CreateDirectory(unZipFolderName);

                    if (fileName != String.Empty)
                    {
                        //解压文件到指定的目录
                        FileStream streamWriter = File.Create(unZipFolderName + "\\" + fileName);

                        // Copies the current entry in 2048-byte chunks until Read returns 0, which
                        // marks the end of that entry.
                        int size = 2048;
                        byte[] data = new byte[2048];
                        while (true)
                        {
                            size = s.Read(data, 0, data.Length);
                            if (size > 0)
                            {
                                streamWriter.Write(data, 0, size);
                            }
                            else
                            {
                                break;
                            }
                        }

                        streamWriter.Close();
                    }
                }
                s.Close();
            }
            catch
            {
                throw;
            }
        }

        /// <param name="FileToZip">要进行压缩的文件名</param>
        /// <param name="ZipedFile">压缩后生成的压缩文件名</param>
        /// <param name="CompressionLevel">压缩等级</param>
        /// <param name="BlockSize">每次写入大小</param>
        private static void CompressionFile(string FileToZip, string ZipedFile, int CompressionLevel, int BlockSize)
        {
            //如果文件没有找到，则报错
            if (!File.Exists(FileToZip))
            {
                throw new FileNotFoundException("The specified file " + FileToZip + " could not be found. Zipping aborderd");
            }

            FileStream StreamToZip = new FileStream(FileToZip, FileMode.Open, FileAccess.Read);
            FileStream ZipFile = File.Create(ZipedFile);
            ZipOutputStream ZipStream = new ZipOutputStream(ZipFile);
            // The entry is always named "ZippedFile", whatever the source file is called.
            ZipEntry ZipEntry = new ZipEntry("ZippedFile");
            ZipStream.PutNextEntry(ZipEntry);
            ZipStream.SetLevel(CompressionLevel);
            byte[] buffer = new byte[BlockSize];
            // The first block is written before the loop, and the loop keeps reading until the
            // running total reaches the file length. For a 5000-byte file with BlockSize 2048, the
            // reads are 2048, 2048 and 904 bytes.
            int SizeRead = StreamToZip.Read(buffer, 0, buffer.Length);
            ZipStream.Write(buffer, 0, SizeRead);

            try
            {
                while (SizeRead < StreamToZip.Length)
                {
                    int Readed = StreamToZip.Read(buffer, 0, buffer.Length);
                    ZipStream.Write(buffer, 0, Readed);
                    SizeRead += Readed;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            ZipStream.Finish();
            ZipStream.Close();
            StreamToZip.Close();
        }
    }
}
