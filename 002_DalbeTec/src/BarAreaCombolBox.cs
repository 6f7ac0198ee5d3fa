/*
 * Lists bar sizes #3 to #18 as a property grid drop-down. The base class makes the list
 * non-exclusive, so other typed values are accepted too.
 */
using System.ComponentModel;

namespace DalbeTec
{
    public class BarAreaCombolBox : CombolBoxWithInput
    {
        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            string[] standardValues = { "#3", "#4", "#5", "#6", "#7", "#8", "#9", "#10", "#11", "#14", "#18"};
            return new TypeConverter.StandardValuesCollection(standardValues);
        }
    }
}
