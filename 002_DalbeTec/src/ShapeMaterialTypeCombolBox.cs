/*
 * Supplies material-type names as standard values from one static list that every instance,
 * including subclasses, shares.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace DalbeTec
{
    public class ShapeMaterialTypeCombolBox : CombolBoxWithOutInput
    {
        public ShapeMaterialTypeCombolBox()
        {
        }
        /// <summary>
        /// Replaces the whole shared list, so every instance immediately offers the new names.
        /// </summary>
        public static void LoadItems(string[] items)
        {
            Items.Clear();
            Items.AddRange(items);
        }

        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            return new TypeConverter.StandardValuesCollection(Items.ToArray());
        }

        internal static readonly List<string> Items = new List<string>();
    }
}
