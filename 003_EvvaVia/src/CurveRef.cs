namespace DalbeTec.UI
{
    /// <summary>
    /// Names, tags and texts of the result charts' context menu: Val holds the ZedGraph menu tag
    /// (unzoom, save_as) or the text shown.
    /// </summary>
    public sealed class CurveRef
    {
        public readonly string Val;

        private CurveRef(string val)
        {
            Val = val;
        }

        public static readonly CurveRef ZoomOut = new CurveRef("zoom_out");
        public static readonly CurveRef ZoomIn = new CurveRef("zoom_in");
        public static readonly CurveRef UnZoom = new CurveRef("unzoom");
        public static readonly CurveRef Save = new CurveRef("save_as");
        public static readonly CurveRef CadPrint = new CurveRef("export_data");
        public static readonly CurveRef exportData = new CurveRef("Export Data...");
        public static readonly CurveRef tipExportResults = new CurveRef("Export Results");
        public static readonly CurveRef ResultCheck = new CurveRef("Results");
        public static readonly CurveRef CheckMaterial = new CurveRef("Assign a material to the shapes before the analysis.");
        public static readonly CurveRef Tip = new CurveRef("Tip");
    }
}
