/*
 * Wraps single framework calls in small static classes. These cover reading the current AppDomain
 * and hooking its resolve events, loading assemblies by name or raw bytes, and reading manifest
 * resources. They also cover plain string, encoding and math operations. No class keeps state, and
 * each passes through the wrapped call's result and exceptions.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text;

namespace Support
{
    // Each class here stands for one ordinary call, made in its place by the callers in Support.

    internal static class InstanceHolder116
    {
        internal static AppDomain Call() { return AppDomain.CurrentDomain; }
    }

    internal static class SlotHolder74
    {
        /// <summary>
        /// Each call adds the handler once more, so calling twice makes it run twice per event.
        /// </summary>
        internal static void Invoke(AppDomain domain, ResolveEventHandler handler) { domain.ResourceResolve += handler; }
    }

    internal static class InstanceHolder0692
    {
        /// <summary>
        /// The runtime raises AssemblyResolve when a load fails; a handler returning null declines.
        /// </summary>
        internal static void Invoke(AppDomain domain, ResolveEventHandler handler) { domain.AssemblyResolve += handler; }
    }

    internal static class SlotHolder01
    {
        internal static Assembly Call() { return Assembly.GetExecutingAssembly(); }
    }

    internal static class InstanceHolder11
    {
        /// <summary>
        /// Throws FileNotFoundException when no assembly of that name can be found.
        /// </summary>
        internal static Assembly Call(string name) { return Assembly.Load(name); }
    }

    internal static class InstanceHolder144
    {
        internal static string Invoke(ResolveEventArgs args) { return args.Name; }
    }

    internal static class Renderer
    {
        /// <summary>
        /// Both this and StringEquality compare ordinally and case-sensitively, and both give true
        /// for two nulls.
        /// </summary>
        internal static bool Invoke(string a, string b) { return string.Equals(a, b); }
    }

    internal static class InstanceHolder44
    {
        /// <summary>
        /// Returns null when no resource has that name; the caller owns and must dispose the
        /// stream.
        /// </summary>
        internal static Stream Invoke(Assembly assembly, string name) { return assembly.GetManifestResourceStream(name); }
    }

    internal static class InstanceHolder19
    {
        internal static Assembly Call(byte[] rawAssembly) { return Assembly.Load(rawAssembly); }
    }

    internal static class Listener
    {
        internal static string Invoke(Assembly assembly) { return assembly.FullName; }
    }

    internal static class IndexHolder
    {
        /// <summary>
        /// Gives -1 when the character is absent.
        /// </summary>
        internal static int Invoke(string s, char c) { return s.IndexOf(c); }
    }

    internal static class InstanceHolder0112
    {
        /// <summary>
        /// Throws ArgumentOutOfRangeException when startIndex plus length runs past the end or
        /// either is negative.
        /// </summary>
        internal static string Invoke(string s, int startIndex, int length) { return s.Substring(startIndex, length); }
    }

    internal static class Kernel
    {
        internal static string Call(string s, char c) { return s + c; }
    }

    internal static class ResourceNamesHolder
    {
        internal static string[] Invoke(Assembly assembly) { return assembly.GetManifestResourceNames(); }
    }

    internal static class StringEquality
    {
        internal static bool Call(string a, string b) { return a == b; }
    }

    internal static class InstanceHolder1092
    {
        /// <summary>
        /// Throws FormatException when the text is not valid Base64.
        /// </summary>
        internal static byte[] Call(string s) { return Convert.FromBase64String(s); }
    }

    /// <summary>
    /// Both holders return the same UTF-8 encoding.
    /// </summary>
    internal static class InstanceHolder0512
    {
        internal static Encoding Call() { return Encoding.UTF8; }
    }

    internal static class EncodingHolder
    {
        internal static Encoding Call() { return Encoding.UTF8; }
    }

    internal static class InstanceHolder01
    {
        /// <summary>
        /// Decodes count bytes from index on; with Encoding.UTF8, invalid sequences become U+FFFD.
        /// </summary>
        internal static string Invoke(Encoding encoding, byte[] bytes, int index, int count) { return encoding.GetString(bytes, index, count); }
    }

    internal static class StringHolder
    {
        /// <summary>
        /// Returns the pooled instance equal to s, adding s to the pool if none is there.
        /// </summary>
        internal static string Call(string s) { return string.Intern(s); }
    }

    internal static class InstanceHolder018
    {
        /// <summary>
        /// Natural log: 0 gives negative infinity and a negative value gives NaN.
        /// </summary>
        internal static double Invoke(double d) { return Math.Log(d); }
    }

    internal static class InstanceHolder0452
    {
        /// <summary>
        /// Rounds up, so 2.1 gives 3 and -2.7 gives -2.
        /// </summary>
        internal static double Invoke(double d) { return Math.Ceiling(d); }
    }

    internal static class Adapter
    {
        /// <summary>
        /// Truncates toward zero, so 2.7 gives 2 and -2.7 gives -2.
        /// </summary>
        internal static int Invoke(double d) { return (int)d; }
    }

    internal static class InstanceHolder0362
    {
        /// <summary>
        /// Returns a value from 0 to maxValue - 1; 0 gives 0 and a negative maxValue throws.
        /// </summary>
        internal static int Call(Random random, int maxValue) { return random.Next(maxValue); }
    }

    internal static class LongConversions
    {
        /// <summary>
        /// Values above 2^53 in size may round to the nearest representable double.
        /// </summary>
        internal static double ToDouble(long value) { return (double)value; }
    }

    internal static class LongCasts
    {
        internal static double ToDouble(long value) { return (double)value; }
    }

    internal static class Widget
    {
        internal static double Abs(double value) { return Math.Abs(value); }
    }
}
