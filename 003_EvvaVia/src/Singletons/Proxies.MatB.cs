// The obfuscator proxies that the circular confined-concrete, mild-steel and bilinear-steel
// dialogs call: each stands for the one ordinary call in its body.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DalbeTec;
using DalbeTec.Material;
using EvvaVia;
using MC;

namespace Singletons
{
    static class InstanceHolder004
    {
        internal static double Call(string s) { return Convert.ToDouble(s); }
    }

    // The unit system's MC.UnitConvert key, boxed; ObjectCaster/UnitSystemGetter unbox it.
    static class Token87
    {
        /// <summary>
        /// Token87 and ObjectConverter make the same call, so either one can fetch the key for a
        /// unit system.
        /// </summary>
        internal static object Invoke(UnitSystemWidthNexuiz u) { return FrmMaterialBase.UnitKey(u); }
    }

    static class ObjectConverter
    {
        internal static object Invoke(UnitSystemWidthNexuiz u) { return FrmMaterialBase.UnitKey(u); }
    }

    static class ObjectCaster
    {
        /// <summary>
        /// ObjectCaster and UnitSystemGetter both turn such a key back into the string form that
        /// UnitConverterFactory takes.
        /// </summary>
        internal static string Invoke(object o) { return Convert.ToString(o); }
    }

    static class UnitSystemGetter
    {
        internal static string Invoke(object o) { return Convert.ToString(o); }
    }

    static class UnitConverterFactory
    {
        /// <summary>
        /// The two strings go to the UnitConvert constructor in the order given; the one converter
        /// then serves the Stress, Length and Area calls below.
        /// </summary>
        internal static UnitConvert Invoke(string from, string to) { return new UnitConvert(from, to); }
    }

    static class UnitConvertCaller
    {
        internal static double Invoke(UnitConvert cv, double x) { return cv.Stress(x); }
    }

    static class SingletonHolder069
    {
        internal static double Invoke(UnitConvert cv, double x) { return cv.Length(x); }
    }

    static class SlotHolder132
    {
        internal static double Invoke(UnitConvert cv, double x) { return cv.Area(x); }
    }

    static class Token49
    {
        internal static string Invoke(double d) { return Convert.ToString(d); }
    }

    static class InstanceHolder142
    {
        /// <summary>
        /// InstanceHolder142, ModulusSetter, InstanceHolder054, SharedHolder82 and Holder134 each
        /// assign one property of a MaterialBilinearSteel and return nothing, so a caller fills in
        /// a material by calling them one after another.
        /// </summary>
        internal static void Invoke(MaterialBilinearSteel m, string name) { m.Name = name; }
    }

    static class ModulusSetter
    {
        internal static void Invoke(MaterialBilinearSteel m, double v) { m.Modulus = v; }
    }

    static class InstanceHolder054
    {
        internal static void Invoke(MaterialBilinearSteel m, double v) { m.YieldStress = v; }
    }

    static class SharedHolder82
    {
        internal static void Invoke(MaterialBilinearSteel m, double v) { m.UltimateStress = v; }
    }

    static class Holder134
    {
        internal static void Invoke(MaterialBilinearSteel m, double v) { m.UltimateStrain = v; }
    }

    static class Marker071
    {
        /// <summary>
        /// Marker071 and ParentFormAccessor both return the dialog's BuddyFrm, the FrmMain that
        /// Marker040 asks whether a material name is in use.
        /// </summary>
        internal static FrmMain Call(FrmMaterialBase form) { return form.BuddyFrm; }
    }

    static class ParentFormAccessor
    {
        internal static FrmMain Invoke(FrmMaterialBase form) { return form.BuddyFrm; }
    }

    static class Marker040
    {
        internal static bool Invoke(FrmMain main, string name) { return main.IsMaterialBeUsed(name); }
    }

    static class VisibilityChecker
    {
        internal static bool Invoke(Control c) { return c.Visible; }
    }

    static class SharedHolder69
    {
        /// <summary>
        /// Setting SelectedIndex raises SelectedIndexChanged when the index changes; -1 clears the
        /// selection, and any other index outside the items throws.
        /// </summary>
        internal static void Execute(ComboBox combo, int index) { combo.SelectedIndex = index; }
    }

    static class InstanceHolder059
    {
        internal static List<MaterialMildSteel> Invoke(FrmMaterialMildSteel form) { return form.Materials; }
    }

    static class SingletonHolder110
    {
        /// <summary>
        /// Clears the given list in place, so every holder of the same List reference sees it
        /// empty.
        /// </summary>
        internal static void Execute(List<MaterialMildSteel> list) { list.Clear(); }
    }
}
