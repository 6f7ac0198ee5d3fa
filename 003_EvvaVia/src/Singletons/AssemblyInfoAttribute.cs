/*
 * Declares an attribute whose constructor ignores its string argument.
 */
namespace Singletons
{
    internal class AssemblyInfoAttribute : System.Attribute
    {
        public AssemblyInfoAttribute(string str)
        {
        }
    }
}
