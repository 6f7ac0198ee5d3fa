/*
 * Groups constant texts for the main window's result tables and labels, plus a Chinese background
 * caption.
 */
namespace EvvaVia
{
    /// <summary>
    /// Texts of the result tables and labels of the main window.
    /// </summary>
    public static partial class Language
    {
        public static class Resource
        {
            public const string SECTIONOUTPUT = "Section";
            /// <summary>
            /// The leading or trailing spaces in these texts let them be joined directly to another
            /// word or number.
            /// </summary>
            public const string RESULTTABLENAMESHAPE = "Shape ";
            public const string RESULTTABLENAMEBAR = "Bar ";
            public const string PROPERTY = " Property";
            public const string LCL_MAX_BUTTON = " Max";
            public const string LCL_MIN_BUTTON = " Min";
            public const string UNDEFINED_LABEL_TEXT = "Undefined";
        }

        public static class Language_zh
        {
            public const string BACKGROUND = "背景";
        }
    }
}
