/*
 * Type converters that give string properties in a property grid a drop-down list of values. The
 * base class offers two fixed strings. ShapeMaterialNameCombolBox offers a static list that
 * LoadItems fills, and BarMaterialNameCombolBox offers that same list without "Void".
 */
using System;
using System.Collections.Generic;
using System.Drawing.Design;
using System.ComponentModel;

namespace DalbeTec
{
    /// 嵌入文件：CombolBoxWithOutInput.cs
    /// 功能：属性对话框的下拉选择栏
    /// 
    /// 版本：1
    /// 日期：2018年4月19日
    
    /// <summary>
    /// 属性对话框的下拉选择栏
    /// </summary>
    public class CombolBoxWithOutInput : StringConverter
    {
        public CombolBoxWithOutInput()
        {
        }
        /// <summary>
        /// Returning true tells the property grid to show the values from GetStandardValues as a
        /// drop-down.
        /// </summary>
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            string[] values = new string[] { "item1", "item2", };
            return new TypeConverter.StandardValuesCollection(values);
        }
    }
    

    /// <summary>
    /// 属性对话框的下拉选择栏
    /// </summary>
    public class ShapeMaterialNameCombolBox : CombolBoxWithOutInput
    {
        /// <summary>
        /// The list is static, so every instance of this class and of its subclass reads the same
        /// contents, and they change whenever LoadItems runs.
        /// </summary>
        internal readonly static List<string> Items = new List<string>();

        public ShapeMaterialNameCombolBox()
        {
        }

        /// <summary>
        /// Clear and then AddRange replace the whole list, keeping duplicates and order as given; a
        /// null array makes AddRange throw after Clear, which leaves the list empty.
        /// </summary>
        public static void LoadItems(string[] items)
        {
            Items.Clear();
            Items.AddRange(items);
        }


        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            // ToArray hands the grid a snapshot, so a later LoadItems does not change a list that
            // is already shown.
            return new TypeConverter.StandardValuesCollection(Items.ToArray());
        }
    }
    
    /// <summary>
    /// 属性对话框的下拉选择栏
    /// </summary>
    public class BarMaterialNameCombolBox : ShapeMaterialNameCombolBox
    {
        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            List<string> items = new List<string>();
            items.AddRange(Items.ToArray());
            // The work is done on a copy, so the shared Items list keeps "Void". Remove drops only
            // the first match: {"Void","C30","Void"} gives {"C30","Void"}.
            items.Remove("Void");
            return new TypeConverter.StandardValuesCollection(items.ToArray());
        }
    }
}
