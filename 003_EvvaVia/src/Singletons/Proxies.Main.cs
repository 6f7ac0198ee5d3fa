// The obfuscator proxies that FrmMain calls: each stands for the one ordinary call in its body.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DalbeTec;
using DalbeTec.Shape;
using DalbeTec.UI;
using EvvaVia;
using MC;

namespace Singletons
{
    /// <summary>
    /// Both members link a material dialog to the main window through BuddyFrm; they differ only in
    /// name.
    /// </summary>
    static class SingletonHolder107
    {
        internal static void c0221f4f6f96732c5b5b63655666f4b19(FrmMaterialBase form, FrmMain main) { form.BuddyFrm = main; }
        internal static void Invoke(FrmMaterialBase form, FrmMain main) { form.BuddyFrm = main; }
    }

    static class Marker001
    {
        /// <summary>
        /// Sets the owner of any form. The cast of Owner to FrmMain in FrmIdealizedCurve and
        /// FrmMoveShapes depends on it.
        /// </summary>
        internal static void c0221f4f6f96732c5b5b63655666f4b19(Form form, Form owner) { form.Owner = owner; }
    }

    static class IdealizedCurveBinder
    {
        /// <summary>
        /// FrmIdealizedCurve finds the analysis result through Owner in OnShown and on Calculate,
        /// so this must run before the dialog is shown.
        /// </summary>
        internal static void c0221f4f6f96732c5b5b63655666f4b19(FrmIdealizedCurve form, Form owner) { form.Owner = owner; }
    }

    static class FormOwnerBinder
    {
        internal static void c0221f4f6f96732c5b5b63655666f4b19(FrmAnalyze form, Form owner) { form.Owner = owner; }
    }

    static class SlotHolder125
    {
        /// <summary>
        /// FrmMoveShapes only moves or copies when Owner is a FrmMain; with another owner, its OK
        /// closes without effect.
        /// </summary>
        internal static void Invoke(FrmMoveShapes form, Form owner) { form.Owner = owner; }
    }

    static class ApplicationInitializer
    {
        /// <summary>
        /// Both members run FrmMain.InitializeSettings with the main window as the sender.
        /// </summary>
        internal static void cbcbad38a8329ece676443f2ac2416c9b(FrmMain main, EventArgs e) { main.InitializeSettings(main, e); }
        internal static void Call(FrmMain main, EventArgs e) { main.InitializeSettings(main, e); }
    }

    static class SingletonHolder082
    {
        /// <summary>
        /// Processes pending window messages before returning, which can run queued event handlers
        /// such as clicks or repaints.
        /// </summary>
        internal static void Run() { Application.DoEvents(); }
    }

    static class InstanceHolder073
    {
        /// <summary>
        /// A disabled ToolStripItem is drawn grayed and ignores clicks.
        /// </summary>
        internal static void c0221f4f6f96732c5b5b63655666f4b19(ToolStripItem item, bool value) { item.Enabled = value; }
    }

    static class Holder114
    {
        /// <summary>
        /// Changing the index switches the visible tab page and raises SelectedIndexChanged.
        /// </summary>
        internal static void Invoke(TabControl tabs, int index) { tabs.SelectedIndex = index; }
    }

    static class SlotHolder121
    {
        internal static void Invoke(Control control, Font font) { control.Font = font; }
    }

    static class InternalHolder95
    {
        /// <summary>
        /// The caller owns the new Font, which holds a GDI handle until it is disposed.
        /// </summary>
        internal static Font Call(string familyName, float emSize, FontStyle style) { return new Font(familyName, emSize, style); }
    }

    static class Marker074
    {
        internal static void Invoke(CadControl cad, bool value) { cad.IsShowGrid = value; }
    }

    static class CanvasOptionHolder
    {
        internal static void Invoke(CadControl cad, bool value) { cad.IsShowAxisLine = value; }
    }

    static class Marker115
    {
        /// <summary>
        /// Has the same body as Marker074: it sets the canvas's grid flag.
        /// </summary>
        internal static void Invoke(CadControl cad, bool value) { cad.IsShowGrid = value; }
    }

    static class SlotHolder101
    {
        internal static DataGridViewCopyPaster Call(DataGridView grid) { return new DataGridViewCopyPaster(grid); }
    }

    static class InstanceHolder045
    {
        /// <summary>
        /// MouseEventArgs coordinates are relative to the control that raised the event, not to the
        /// screen.
        /// </summary>
        internal static Point Invoke(MouseEventArgs e) { return e.Location; }
    }

    static class SingletonHolder1102
    {
        internal static int Invoke(MouseEventArgs e) { return e.X; }
    }

    static class Holder047
    {
        internal static int Invoke(MouseEventArgs e) { return e.Y; }
    }

    static class InstanceHolder087
    {
        /// <summary>
        /// Uses the implicit Point-to-PointF conversion, so (3, 4) becomes (3f, 4f).
        /// </summary>
        internal static PointF Call(Point p) { return p; }
    }

    static class InstanceHolder105
    {
        internal static MapPoint Invoke(CadControl cad, PointF p) { return cad.FromScreenPoint2MapPoint(p); }
    }

    static class SingletonHolder086
    {
        internal static string Invoke(CadControl cad, double value) { return cad.RoundNumberStr(value); }
    }

    static class MapPointXGetter
    {
        internal static double Invoke(MapPoint p) { return p.X; }
    }

    static class SingletonHolder25
    {
        internal static double Invoke(MapPoint p) { return p.Y; }
    }

    static class Token95
    {
        /// <summary>
        /// Both members format with two arguments; a placeholder index above {1} in the format
        /// throws FormatException.
        /// </summary>
        internal static string Call(string format, object arg0, object arg1) { return string.Format(format, arg0, arg1); }
        internal static string Invoke(string format, object arg0, object arg1) { return string.Format(format, arg0, arg1); }
    }

    static class Token101
    {
        internal static void Invoke(ToolStripItem item, string text) { item.Text = text; }
    }

    static class SharedHolder38
    {
        internal static string Invoke(ToolStripItem item) { return item.Text; }
    }

    static class Token96
    {
        internal static void Invoke(Control control, string text) { control.Text = text; }
    }

    static class Token68
    {
        internal static bool Invoke(ToolStripMenuItem item) { return item.Checked; }
    }

    static class Holder073
    {
        internal static CadShape Invoke(CadControl cad) { return cad.GetOutSideShape(); }
    }

    static class SharedHolder48
    {
        /// <summary>
        /// Returns the shape's outline points in the List&lt;PointF&gt; form that Holder003 takes
        /// as its polygon.
        /// </summary>
        internal static List<PointF> Invoke(CadShape shape) { return shape.ToPoints(); }
    }

    static class Holder003
    {
        /// <summary>
        /// Whether the point lies inside the polygon through the given points.
        /// </summary>
        internal static bool Invoke(CadControl cad, PointF point, List<PointF> polygon) { return cad.IsPointWithin(point, polygon); }
    }

    static class Holder007
    {
        internal static void Invoke(Control control, bool visible) { control.Visible = visible; }
    }

    static class ScrollValueReader
    {
        /// <summary>
        /// ScrollBar.Value lies between the bar's Minimum and Maximum.
        /// </summary>
        internal static int Invoke(ScrollBar bar) { return bar.Value; }
    }

    static class ScrollPositionReader
    {
        internal static int Invoke(DataGridView grid) { return grid.FirstDisplayedScrollingRowIndex; }
    }

    static class SlotHolder145
    {
        /// <summary>
        /// Indexing throws ArgumentOutOfRangeException when index is outside 0 to Count - 1.
        /// </summary>
        internal static SectionOutput Invoke(List<SectionOutput> list, int index) { return list[index]; }
    }

    static class SingletonHolder005
    {
        /// <summary>
        /// Pairs with SlotHolder145, which picks one SectionOutput from the list by index.
        /// </summary>
        internal static MouseResult Call(SectionOutput so, double y) { return Analyze.MouseCalculate(so, y); }
    }

    static class Marker098
    {
        /// <summary>
        /// string.Concat treats null pieces as empty, so a null argument yields no text rather than
        /// an exception.
        /// </summary>
        internal static string Call(string s0, string s1, string s2, string s3) { return string.Concat(s0, s1, s2, s3); }
    }

    static class InstanceHolder083
    {
        internal static string Call(string s0, string s1, string s2) { return string.Concat(s0, s1, s2); }
    }

    static class Marker082
    {
        internal static string Call(FrmMain main, double value) { return main.ValidateNum(value); }
    }

    static class LabelOffsetHolder
    {
        /// <summary>
        /// Left and Top are in the parent's client coordinates.
        /// </summary>
        internal static void Invoke(Control control, int left) { control.Left = left; }
    }

    static class Marker103
    {
        internal static void Invoke(Control control, int top) { control.Top = top; }
    }

    static class MagnitudeHolder
    {
        /// <summary>
        /// Drops only the sign: -2.5 gives 2.5.
        /// </summary>
        internal static double Call(double value) { return Math.Abs(value); }
    }

    static class InstanceHolder031
    {
        /// <summary>
        /// Math.Round rounds half to even by default, so 0.125 rounded to 2 digits gives 0.12, not
        /// 0.13; digits outside 0 to 15 throws.
        /// </summary>
        internal static double Call(double value, int digits) { return Math.Round(value, digits); }
    }

    static class Holder095
    {
        /// <summary>
        /// The ref value is only read; ToString formats it with the current culture, so the decimal
        /// separator follows the user's settings.
        /// </summary>
        internal static string Call(ref double value) { return value.ToString(); }
    }

    static class Holder117
    {
        /// <summary>
        /// For example, 3.14159 with "F2" gives "3.14" in a culture that uses a period.
        /// </summary>
        internal static string Call(ref double value, string format) { return value.ToString(format); }
    }

    static class LabelListHolder
    {
        /// <summary>
        /// Emptying the dictionary lets SharedHolder11 add the same units again; Dictionary.Add
        /// throws ArgumentException on a key that is already present.
        /// </summary>
        internal static void Invoke(Dictionary<UnitSystemWidthNexuiz, string> labels) { labels.Clear(); }
    }

    static class SharedHolder11
    {
        internal static void Invoke(Dictionary<UnitSystemWidthNexuiz, string> labels, UnitSystemWidthNexuiz unit, string text) { labels.Add(unit, text); }
    }

    static class Token90
    {
        internal static void Invoke(CadControl cad, UnitSystemWidthNexuiz unit) { cad.PrestrainUnitSystem = unit; }
    }

    static class SharedHolder36
    {
        /// <summary>
        /// KeyCode is the key without modifier flags, so Ctrl+C gives Keys.C.
        /// </summary>
        internal static Keys Invoke(KeyEventArgs e) { return e.KeyCode; }
    }

    static class Token20
    {
        internal static void Invoke(CadControl cad, CurrentTool tool) { cad.CurrentTool = tool; }
    }

    // FrmMain.UpdateMaterialForms: each material dialog saves its materials.
    static class SharedHolder77
    {
        internal static void Invoke(FrmMaterialUnconfinedConcrete form) { form.Save(); }
    }

    static class SingletonHolder027
    {
        internal static void Invoke(FrmMaterialConfinedConcreteCir form) { form.Save(); }
    }

    static class SingletonHolder068
    {
        internal static void Invoke(FrmMaterialConfinedConcreteRect form) { form.Save(); }
    }

    static class Holder099
    {
        internal static void Invoke(FrmMaterialMildSteel form) { form.Save(); }
    }

    static class SingletonHolder14
    {
        internal static void Invoke(FrmMateriaPrestressingSteel form) { form.Save(); }
    }

    static class SingletonHolder118
    {
        internal static void Invoke(FrmMaterialBilinearSteel form) { form.Save(); }
    }

    static class Holder082
    {
        internal static void Invoke(FrmMateriaAPIPipeSteel form) { form.Save(); }
    }

    static class Marker078
    {
        internal static void Invoke(FrmMaterialUserDefined form) { form.Save(); }
    }

    // FrmMain.ClearModel: each material dialog and the idealized curve are emptied.
    static class UnconfinedFormHolder
    {
        internal static void Invoke(FrmMaterialUnconfinedConcrete form) { form.ClearData(); }
    }

    static class CircularFormHolder
    {
        internal static void Invoke(FrmMaterialConfinedConcreteCir form) { form.ClearData(); }
    }

    static class SingletonHolder119
    {
        internal static void Invoke(FrmMaterialConfinedConcreteRect form) { form.ClearData(); }
    }

    static class MildSteelFormHolder
    {
        internal static void Invoke(FrmMaterialMildSteel form) { form.ClearData(); }
    }

    static class SharedHolder129
    {
        internal static void Invoke(FrmMateriaPrestressingSteel form) { form.ClearData(); }
    }

    static class InstanceHolder014
    {
        internal static void Invoke(FrmMaterialBilinearSteel form) { form.ClearData(); }
    }

    static class PipeSteelFormHolder
    {
        internal static void Invoke(FrmMateriaAPIPipeSteel form) { form.ClearData(); }
    }

    static class SingletonHolder128
    {
        internal static void Invoke(FrmMaterialUserDefined form) { form.ClearData(); }
    }

    static class SharedHolder107
    {
        /// <summary>
        /// Empties both inputs of FrmIdealizedCurve, so its next OnShown fills the ultimate
        /// curvature again from the latest analysis.
        /// </summary>
        internal static void Invoke(FrmIdealizedCurve form) { form.ClearData(); }
    }

    static class InstanceHolder085
    {
        /// <summary>
        /// Control.Refresh invalidates the canvas and repaints it at once, before returning.
        /// </summary>
        internal static void Invoke(CadControl cad) { cad.Refresh(); }
    }

    static class Marker085
    {
        internal static void Invoke(CadControl cad) { cad.FullView(); }
    }

    static class InstanceHolder030
    {
        internal static void Invoke(CadControl cad) { cad.ZoomAll(); }
    }

    static class SingletonHolder034
    {
        /// <summary>
        /// Loads the snap dialog with a snap value, such as the one Token110 reads from the canvas.
        /// </summary>
        internal static void Invoke(FrmSnapSettings form, ESnapObject snap) { form.Init(snap); }
    }

    static class Token110
    {
        internal static ESnapObject Invoke(CadControl cad) { return cad.SnapObject; }
    }

    static class SlotHolder035
    {
        /// <summary>
        /// The filter text alternates description and pattern, as in
        /// ResourceStrings.ExportFileFilter; a malformed filter throws ArgumentException.
        /// </summary>
        internal static void Invoke(FileDialog dialog, string filter) { dialog.Filter = filter; }
    }

    static class SingletonHolder036
    {
        internal static void Invoke(Control control, Cursor cursor) { control.Cursor = cursor; }
    }

    static class Token67
    {
        /// <summary>
        /// Token67 and SingletonHolder1332 give the wait and default cursors that
        /// SingletonHolder036 can set on a control.
        /// </summary>
        internal static Cursor Run() { return Cursors.WaitCursor; }
    }

    static class SingletonHolder1332
    {
        internal static Cursor Run() { return Cursors.Default; }
    }

    static class SlotHolder083
    {
        /// <summary>
        /// Repaints cadControl1 at once through Control.Refresh.
        /// </summary>
        internal static void Run(FrmMain main, EventArgs e) { main.cadControl1.Refresh(); }
    }

    static class InstanceHolder132
    {
        /// <summary>
        /// Repaints cadControl2 in the same way.
        /// </summary>
        internal static void Run(FrmMain main, EventArgs e, string text) { main.cadControl2.Refresh(); }
    }
}
