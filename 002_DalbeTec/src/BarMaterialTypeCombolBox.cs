/*
 * Offers the same shared material-type names as ShapeMaterialTypeCombolBox for bars, minus "Void".
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace DalbeTec
{
    public class BarMaterialTypeCombolBox : ShapeMaterialTypeCombolBox
    {
        public override TypeConverter.StandardValuesCollection GetStandardValues(System.ComponentModel.ITypeDescriptorContext context)
        {
            List<string> items = new List<string>();
            // Works on a copy, so the shared list keeps "Void". Remove drops only the first match
            // and does nothing if the name is absent.
            items.AddRange(Items.ToArray());
            items.Remove("Void");
            return new TypeConverter.StandardValuesCollection(items.ToArray());
        }
    }
}
