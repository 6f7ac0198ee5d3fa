namespace EvvaVia
{
    /// <summary>
    /// Counting start and step, the column indices of FrmMain's result tables, and the layout of
    /// the tables on the exported Excel sheet (row and column numbers start at 1).
    /// </summary>
    public static class Constant
    {
        public const int INIT_NUMBER = 0;
        public const int INCREASE = 1;
        public const int PROFILERESULT_LIST_INDEX = 0;

        // Section and shape tables: number, top strain, bottom strain, then per table kind.
        public const int ORDER = 0;
        public const int TSTRAIN = 1;
        public const int BSTRAIN = 2;
        public const int CONTHICK = 3;
        public const int CURVATURE = 4;
        public const int MOMENT = 5;
        public const int TSTRESS = 3;
        public const int BSTRESS = 4;

        // Bar tables: number, strain, stress.
        public const int BARSTRAIN = 1;
        public const int BARSTRESS = 2;

        // First table at row 1, column 1; each next table one empty column to the right.
        public const int SHAPESTARTX = 1;
        public const int SHAPESTARTY = 1;
        public const int ROWSPACE = 1;

        public const string CHINESE_COLON = "：";
    }
}
