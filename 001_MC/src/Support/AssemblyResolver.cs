/*
 * Answers .NET resolve events with data embedded in the running assembly. The static constructor
 * hands two resolve handlers to helper calls and then stores the result of a helper call on a name
 * derived from the current assembly. The assembly handler serves only a request matching that
 * derived name, building an assembly from the embedded stream. The resource handler returns the
 * stored assembly when one of its resource names matches the request. A call to the empty
 * Initialize is enough to run the static constructor, which the runtime runs only once.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using System.IO;
using System.Xml.Serialization;
using System.Windows;

namespace Support
{
    /// <summary>
    /// Without this code resource could not be loaded in the network
    /// </summary>
    internal class AssemblyResolver
    {
        /// <summary>
        /// Set once by the static constructor; if it is null, the resource handler returns null for
        /// every request.
        /// </summary>
        private static readonly Assembly myAssembly;

        static AssemblyResolver()
        {
            SlotHolder74.Invoke
                (InstanceHolder116.Call(),
                 new ResolveEventHandler(AssemblyResolver.CurrentDomain_ResourceResolve));
            InstanceHolder0692.Invoke
                (InstanceHolder116.Call(),
                 new ResolveEventHandler(AssemblyResolver.CurrentDomain_AssemblyResolve));

            Assembly current = SlotHolder01.Call();
            string resourceName = ExtractAssemblyName(current);
            AssemblyResolver.myAssembly = InstanceHolder11.Call(resourceName);
        }

        /// <summary>
        /// The body is empty, but the call still forces the static constructor to run, so the
        /// handlers are set up before it returns.
        /// </summary>
        internal static void Initialize()
        {
        }

        private static Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
        {

            // Get a reference to the current assembly
            Assembly current = SlotHolder01.Call();

            // The name is derived the same way as in the static constructor. Any request that does
            // not match it gets null, so this handler does not serve it.
            string resourceName = ExtractAssemblyName(current);

            // Check if this is my embedded assembly
            if (Renderer.Invoke(InstanceHolder144.Invoke(args), resourceName))
            {
                // Create a stream for the embedded assembly
                Stream stream = InstanceHolder44.Invoke(current, resourceName);

                // Set up an array to hold the data
                byte[] block = ResourceDecoder.Read(97L, stream);

                // Create and return an assembly from the embedded binary data
                Assembly loadedAssembly = InstanceHolder19.Call(block);
                return loadedAssembly;
            }
            return null;

        }

        /// <summary>
        /// Cuts the text at the first comma when there is one, so "Abc,x" keeps "Abc" (the comma is
        /// at index 3). Text without a comma is kept whole. The result then goes through one more
        /// helper together with the '&amp;' character.
        /// </summary>
        static string ExtractAssemblyName(Assembly assembly)
        {
            string name = Listener.Invoke(assembly);
            int end = IndexHolder.Invoke(name, ',');
            if (end >= 0)
            {
                name = InstanceHolder0112.Invoke(name, 0, end);
            }
            return Kernel.Call(name, '&');
        }

        /// <summary>
        /// Walks the stored assembly's resource names and returns that assembly on the first match
        /// with the requested name, or null when none match.
        /// </summary>
        private static Assembly CurrentDomain_ResourceResolve(object sender, ResolveEventArgs args)
        {
            if (AssemblyResolver.myAssembly != null)
            {
                foreach (string each in ResourceNamesHolder.Invoke(AssemblyResolver.myAssembly))
                {
                    if (StringEquality.Call(each, InstanceHolder144.Invoke(args)))
                    {
                        return AssemblyResolver.myAssembly;
                    }
                }
                return null;
            }
            // Reached only when nothing was stored, so this returns null.
            return AssemblyResolver.myAssembly;
        }
    }
}
