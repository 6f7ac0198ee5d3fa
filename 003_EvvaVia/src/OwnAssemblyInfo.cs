using System;
using System.Reflection;

namespace EvvaVia
{
    /// <summary>
    /// 本程序集的信息
    /// </summary>
    static class OwnAssemblyInfo
    {
        /// <summary>
        /// 程序集标题（AssemblyTitle）
        /// </summary>
        internal static string Title
        {
            get
            {
                AssemblyTitleAttribute title = (AssemblyTitleAttribute)Attribute.GetCustomAttribute(typeof(OwnAssemblyInfo).Assembly, typeof(AssemblyTitleAttribute));
                return title == null ? "" : title.Title;
            }
        }
    }
}
