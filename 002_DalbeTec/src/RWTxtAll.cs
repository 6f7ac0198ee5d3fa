/*
 * Saves an array of strings as lines of a text file and reads such a file back into an array of
 * lines.
 */
using System;
using System.IO;
using System.Text;

namespace DalbeTec
{
    public static class RWTxtAll
    {
        //写入txt
        public static void Write(string[] strToWrite, string filename)
        {
            // FileMode.Create replaces any existing file, so its earlier contents are lost.
            FileStream fs = new FileStream(filename, FileMode.Create, FileAccess.Write);
            StreamWriter sw = new StreamWriter(fs);
            //使用Seek调整光标的位置
            sw.BaseStream.Seek(0, SeekOrigin.Begin);
            foreach (var s in strToWrite)
            {
                sw.WriteLine(s.Trim());
            }
            sw.Close();
        }

        //读取txt
        public static string[] Read(string filename)
        {
            StreamReader sr = new StreamReader(filename, Encoding.Default);
            var line = sr.ReadToEnd().Trim();
            sr.Close();
            // Leading and trailing whitespace of the whole text and blank lines are dropped, and
            // only "\r\n" splits lines.
            string[] result = line.Split(new string[1] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            return result;
        }
    }
}
