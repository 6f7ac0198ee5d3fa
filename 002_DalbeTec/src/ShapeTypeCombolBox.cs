/*
 * Returns a fixed list of eight shape type names as the standard values for a drop-down,
 * rebuilding it on every call.
 */
using System;
using System.ComponentModel;

namespace DalbeTec
{
    public class ShapeTypeCombolBox : CombolBoxWithOutInput
    {
        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            String[] strs = new string[] { "Point", "Circle", "Rectangle", "Ellipse", "Regular polygon", "Irregular polygon", "Bar", "Circular pattern bar group" };
            return new TypeConverter.StandardValuesCollection(strs);
        }
    }
}
