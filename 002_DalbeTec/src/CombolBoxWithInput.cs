/*
 * Returning false from GetStandardValuesExclusive lets a property grid accept typed values beyond
 * the drop-down's standard list.
 */
using System.ComponentModel;

namespace DalbeTec
{
    public class CombolBoxWithInput : CombolBoxWithOutInput
    {
        public CombolBoxWithInput() : base() { }

        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return false;
        }
    }
}
