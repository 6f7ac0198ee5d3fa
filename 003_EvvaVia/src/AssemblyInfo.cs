using Singletons;
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[assembly: ComVisible(false)]
[assembly: Guid("e5df2fac-d252-4bdc-bcb0-3b30b1bf7535")]
[assembly: AssemblyVersion("2012.0.0.0")]
[assembly: AssemblyDescription("免模框清水混凝土构件智能设计系统")]
[assembly: AssemblyFileVersion("2012.0.0.0")]
[assembly: AssemblyCompany("Dircetor of VELNETRA")]
[assembly: AssemblyCopyright("©2006-2011 VELNETRA All Right Reserved")]
[assembly: AssemblyTitle("免模框清水混凝土构件智能设计系统")]
[assembly: AssemblyInfo("免模框清水混凝土构件智能设计系统")]
