/*
 * Writes one string to a text file, replacing what was there, and reads back the first line of a
 * file with its whitespace trimmed.
 */
using System;
using System.Text;
using System.IO;

namespace DalbeTec
{
    /// 嵌入文件：RWTxt.cs
    /// 功能：对txt文档进行批量读写
    /// 
    /// 版本：1
    /// 日期：2018年4月19日

    /// <summary>
    /// txt文档进行批量读写
    /// </summary>
    public static class RWTxt
    {
        public static void Write(string strToWrite, string filename)
        {
            // FileMode.Create truncates an existing file or creates a new one; Close below flushes
            // the writer and releases the file.
            FileStream fs = new FileStream(filename, FileMode.Create, FileAccess.Write);
            StreamWriter sw = new StreamWriter(fs);

            sw.BaseStream.Seek(0, SeekOrigin.Begin);
            sw.WriteLine(strToWrite);
            sw.Close();
        }
        public static string Read(string filename)
        {
            StreamReader sr = new StreamReader(filename, Encoding.Default);
            // Only the first line is read. For an empty file ReadLine returns null, so Trim throws
            // NullReferenceException.
            string str = sr.ReadLine().Trim();
            sr.Close();
            return str;
        }
    }
}
