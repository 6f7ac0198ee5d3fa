/*
 * Reads and updates the "add" entries under configuration/appSettings in an XML config file, found
 * by their key attribute. Every call loads the whole file. Wright2Config saves the file back and
 * passes errors on as exceptions. ReadConfig turns any error into an empty string.
 */
using System;
using System.Xml;

namespace DalbeTec
{
    /// 嵌入文件：ReadWrightConfig.cs
    /// 功能：配置信息
    /// 
    /// 版本：1
    /// 日期：2018年4月19日
    
    public static class ReadWrightConfig
    {
        /// <summary>
        /// 配置文件写函数
        /// </summary>
        /// <param name="key">键名</param>
        /// <param name="value">键值</param>
        /// <param name="filePath">配置文件路径</param>
        public static void Wright2Config(string key, string value, string filePath)
        {
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                // With no resolver, external references such as DTDs are not fetched while the
                // file loads.
                xmlDoc.XmlResolver = null;
                //打开配置文件
                xmlDoc.Load(filePath);

                // If configuration or appSettings is missing, the indexer yields null and the
                // foreach throws, which the catch below turns into an exception.
                foreach (XmlNode xn in xmlDoc["configuration"]["appSettings"])
                {
                    // Non-element nodes such as comments fail the Name check. Every matching entry
                    // is updated, not only the first. If no key matches, nothing is added and the
                    // file is saved unchanged. An "add" element without a key attribute makes
                    // GetNamedItem return null, and that throws.
                    if (xn.Name == "add" && xn.Attributes.GetNamedItem("key").Value == key)
                    {
                        xn.Attributes.GetNamedItem("value").Value = value;
                    }
                }
                xmlDoc.Save(filePath);
            }
            catch (Exception ex)
            {
                // Any failure reaches the caller as a plain Exception that carries only the
                // original message.
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// 配置文件读函数
        /// </summary>
        /// <param name="key">键名</param>
        /// <param name="filePath">配置文件路径</param>
        /// <returns></returns>
        public static string ReadConfig(string key, string filePath)
        {
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;
                //打开配置文件
                xmlDoc.Load(filePath);

                foreach (XmlNode xn in xmlDoc["configuration"]["appSettings"])
                {
                    // The first "add" whose key matches supplies the value.
                    if (xn.Name == "add" && xn.Attributes.GetNamedItem("key").Value == key)
                        return xn.Attributes.GetNamedItem("value").Value;
                }

                // The same empty string is returned for a missing key, for a load or parse error,
                // and for a stored empty value, so callers cannot tell these cases apart.
                return "";
            }
            catch (Exception)
            {
                return "";
            }
        }
    }
}
