/*
 * Builds the tables behind the results export and writes them to an Excel file, with headings
 * chosen from resource text for the current unit system. Three header builders switch on Unit to
 * pick a title and unit labels, then format them into the column names of empty tables.
 * ExportToExcel gets the per-section result tables through CollectSectionData, which passes the
 * section output and the unit system to BuildResultTables. It then appends a one-column summary
 * table whose extra rows depend on application settings. Finally it hands all tables, the merge
 * points and a title list to ExcelOperation.ToExcelOneSheet in a single call.
 */
#region 使用命名空间

using System;

using System.Collections.Generic;


using System.Data;

using System.Drawing;


using System.Resources;



using System.Windows.Forms;


using System.Xml.Serialization;



using MC;





using DalbeTec;

using ZedGraph;


#endregion

namespace EvvaVia
{
    public partial class FrmMain : Form
    {

        #region 全局变量
              
        #region 私有变量

        /// <summary>
        /// 根据当前单位制，初始化表格。
        /// </summary>
        private DataTable BuildUnitSettingsTable()
        {
            // The four labels start empty, but every case, including default, overwrites all four,
            // so each heading below is always built from resource text.
            string columnTitle = "";
            string columnUnit1 = "";
            string columnUnit2 = "";
            string columnUnit3 = "";
            DalbeTec.UnitSystemWidthNexuiz unitCalc = Unit;
            // Each force unit and the other force unit with the same length unit share the title and the first two unit
            // labels and differ only in the third unit label.
            switch (unitCalc)
            {
                case UnitSystemWidthNexuiz.Kip_Inch:
                    columnTitle = Singletons.ResourceText.ReadString(18892);
                    columnUnit1 = Singletons.ResourceText.ReadString(11279);
                    columnUnit2 = Singletons.ResourceText.ReadString(18911);
                    columnUnit3 = Singletons.ResourceText.ReadString(11292);
                    break;
                case UnitSystemWidthNexuiz.Kip_Feet:
                    columnTitle = Singletons.ResourceText.ReadString(18928);
                    columnUnit1 = Singletons.ResourceText.ReadString(11343);
                    columnUnit2 = Singletons.ResourceText.ReadString(18947);
                    columnUnit3 = Singletons.ResourceText.ReadString(11356);
                    break;
                case UnitSystemWidthNexuiz.KN_MM:
                    columnTitle = Singletons.ResourceText.ReadString(18964);
                    columnUnit1 = Singletons.ResourceText.ReadString(11407);
                    columnUnit2 = Singletons.ResourceText.ReadString(18979);
                    columnUnit3 = Singletons.ResourceText.ReadString(11418);
                    break;
                case UnitSystemWidthNexuiz.KN_M:
                    columnTitle = Singletons.ResourceText.ReadString(18994);
                    columnUnit1 = Singletons.ResourceText.ReadString(11454);
                    columnUnit2 = Singletons.ResourceText.ReadString(19013);
                    columnUnit3 = Singletons.ResourceText.ReadString(11467);
                    break;
                case UnitSystemWidthNexuiz.LB_Inch:
                    columnTitle = Singletons.ResourceText.ReadString(18892);
                    columnUnit1 = Singletons.ResourceText.ReadString(11279);
                    columnUnit2 = Singletons.ResourceText.ReadString(18911);
                    columnUnit3 = Singletons.ResourceText.ReadString(11499);
                    break;
                case UnitSystemWidthNexuiz.LB_Feet:
                    columnTitle = Singletons.ResourceText.ReadString(18928);
                    columnUnit1 = Singletons.ResourceText.ReadString(11343);
                    columnUnit2 = Singletons.ResourceText.ReadString(18947);
                    columnUnit3 = Singletons.ResourceText.ReadString(11518);
                    break;
                case UnitSystemWidthNexuiz.N_MM:
                    columnTitle = Singletons.ResourceText.ReadString(18964);
                    columnUnit1 = Singletons.ResourceText.ReadString(11407);
                    columnUnit2 = Singletons.ResourceText.ReadString(18979);
                    columnUnit3 = Singletons.ResourceText.ReadString(11548);
                    break;
                case UnitSystemWidthNexuiz.N_M:
                    columnTitle = Singletons.ResourceText.ReadString(18994);
                    columnUnit1 = Singletons.ResourceText.ReadString(11454);
                    columnUnit2 = Singletons.ResourceText.ReadString(19013);
                    columnUnit3 = Singletons.ResourceText.ReadString(11563);
                    break;
                // Any unit system not listed falls back to the Kip_Feet labels, so the table always
                // gets full headings.
                default:
                    columnTitle = Singletons.ResourceText.ReadString(18928);
                    columnUnit1 = Singletons.ResourceText.ReadString(11343);
                    columnUnit2 = Singletons.ResourceText.ReadString(18947);
                    columnUnit3 = Singletons.ResourceText.ReadString(11356);
                    break;
            }

            // Columns.Add with only a name creates string-typed columns. Column 0 uses the same
            // resource heading as the first column of the other two builders. The formatted names
            // must all differ, because DataTable rejects a duplicate column name with
            // DuplicateNameException.
            DataTable structuralresultTable = new DataTable();
            DataColumn column0 = structuralresultTable.Columns.Add(Singletons.ResourceText.ReadString(19030));
            // Columns 1 and 2 put the title into two different templates, and columns 3 to 5 each
            // put one unit label into their own template. For example, LB_Inch gives column 5 the
            // text of template 19103 filled with label 11499, while columns 0 to 4 come out the
            // same as for Kip_Inch.
            DataColumn column1 = structuralresultTable.Columns.Add(String.Format(Singletons.ResourceText.ReadString(19051), columnTitle));
            DataColumn column2 = structuralresultTable.Columns.Add(String.Format(Singletons.ResourceText.ReadString(19062), columnTitle));
            DataColumn column3 = structuralresultTable.Columns.Add(String.Format(Singletons.ResourceText.ReadString(19073), columnUnit1));
            DataColumn column4 = structuralresultTable.Columns.Add(String.Format(Singletons.ResourceText.ReadString(19082), columnUnit2));
            DataColumn column5 = structuralresultTable.Columns.Add(String.Format(Singletons.ResourceText.ReadString(19103), columnUnit3));
            
            // The table goes back with six columns and no rows.
            return structuralresultTable;
        }
        /// <summary>
        /// 根据当前单位制，初始化表格。
        /// </summary>
        private DataTable BuildLayoutTable()
        {
            string columnTitle = "";
            string columnUnit1 = "";
            DalbeTec.UnitSystemWidthNexuiz unitCalc = Unit;
            // Each force unit and the other force unit with the same length unit share the title and differ only in the
            // unit label.
            switch (unitCalc)
            {
                case UnitSystemWidthNexuiz.Kip_Inch:
                    columnTitle = Singletons.ResourceText.ReadString(18892);
                    columnUnit1 = Singletons.ResourceText.ReadString(19118);
                    break;
                case UnitSystemWidthNexuiz.Kip_Feet:
                    columnTitle = Singletons.ResourceText.ReadString(18928);
                    columnUnit1 = Singletons.ResourceText.ReadString(19133);
                    break;
                case UnitSystemWidthNexuiz.KN_MM:
                    columnTitle = Singletons.ResourceText.ReadString(18964);
                    columnUnit1 = Singletons.ResourceText.ReadString(19148);
                    break;
                case UnitSystemWidthNexuiz.KN_M:
                    columnTitle = Singletons.ResourceText.ReadString(18994);
                    columnUnit1 = Singletons.ResourceText.ReadString(19163);
                    break;
                case UnitSystemWidthNexuiz.LB_Inch:
                    columnTitle = Singletons.ResourceText.ReadString(18892);
                    columnUnit1 = Singletons.ResourceText.ReadString(19178);
                    break;
                case UnitSystemWidthNexuiz.LB_Feet:
                    columnTitle = Singletons.ResourceText.ReadString(18928);
                    columnUnit1 = Singletons.ResourceText.ReadString(19193);
                    break;
                case UnitSystemWidthNexuiz.N_MM:
                    columnTitle = Singletons.ResourceText.ReadString(18964);
                    columnUnit1 = Singletons.ResourceText.ReadString(19208);
                    break;
                case UnitSystemWidthNexuiz.N_M:
                    columnTitle = Singletons.ResourceText.ReadString(18994);
                    columnUnit1 = Singletons.ResourceText.ReadString(19221);
                    break;
                // Any unit system not listed falls back to the Kip_Feet labels.
                default:
                    columnTitle = Singletons.ResourceText.ReadString(18928);
                    columnUnit1 = Singletons.ResourceText.ReadString(19133);
                    break;
            }

            // The result has five columns. Columns 3 and 4 share the single unit label, each in a
            // separate template, so those two templates must produce different text to avoid a
            // duplicate column name.
            DataTable collectivestructureTable = new DataTable();
            DataColumn column0 = collectivestructureTable.Columns.Add(Singletons.ResourceText.ReadString(19030));
            DataColumn column1 = collectivestructureTable.Columns.Add(String.Format(Singletons.ResourceText.ReadString(19236), columnTitle));
            DataColumn column2 = collectivestructureTable.Columns.Add(String.Format(Singletons.ResourceText.ReadString(19247), columnTitle));
            DataColumn column3 = collectivestructureTable.Columns.Add(String.Format(Singletons.ResourceText.ReadString(19258), columnUnit1));
            DataColumn column4 = collectivestructureTable.Columns.Add(String.Format(Singletons.ResourceText.ReadString(19269), columnUnit1));
            return collectivestructureTable;
        }

        /// <summary>
        /// 根据当前单位制，初始化表格。
        /// </summary>
        private DataTable BuildSecondaryLayoutTable()
        {
            string columnTitle = "";
            string columnUnit1 = "";
            DalbeTec.UnitSystemWidthNexuiz unitCalc = Unit;
            // This mapping repeats BuildLayoutTable case for case, with the same title and
            // unit-label IDs and the same Kip_Feet fallback in default. Both tables show the same
            // labels only while the two switches are kept in step.
            switch (unitCalc)
            {
                case UnitSystemWidthNexuiz.Kip_Inch:
                    columnTitle = Singletons.ResourceText.ReadString(18892);
                    columnUnit1 = Singletons.ResourceText.ReadString(19118);
                    break;
                case UnitSystemWidthNexuiz.Kip_Feet:
                    columnTitle = Singletons.ResourceText.ReadString(18928);
                    columnUnit1 = Singletons.ResourceText.ReadString(19133);
                    break;
                case UnitSystemWidthNexuiz.KN_MM:
                    columnTitle = Singletons.ResourceText.ReadString(18964);
                    columnUnit1 = Singletons.ResourceText.ReadString(19148);
                    break;
                case UnitSystemWidthNexuiz.KN_M:
                    columnTitle = Singletons.ResourceText.ReadString(18994);
                    columnUnit1 = Singletons.ResourceText.ReadString(19163);
                    break;
                case UnitSystemWidthNexuiz.LB_Inch:
                    columnTitle = Singletons.ResourceText.ReadString(18892);
                    columnUnit1 = Singletons.ResourceText.ReadString(19178);
                    break;
                case UnitSystemWidthNexuiz.LB_Feet:
                    columnTitle = Singletons.ResourceText.ReadString(18928);
                    columnUnit1 = Singletons.ResourceText.ReadString(19193);
                    break;
                case UnitSystemWidthNexuiz.N_MM:
                    columnTitle = Singletons.ResourceText.ReadString(18964);
                    columnUnit1 = Singletons.ResourceText.ReadString(19208);
                    break;
                case UnitSystemWidthNexuiz.N_M:
                    columnTitle = Singletons.ResourceText.ReadString(18994);
                    columnUnit1 = Singletons.ResourceText.ReadString(19221);
                    break;
                default:
                    columnTitle = Singletons.ResourceText.ReadString(18928);
                    columnUnit1 = Singletons.ResourceText.ReadString(19133);
                    break;
            }

            // Three columns: the shared first heading, the title placed in template 19280, and the
            // unit label placed in template 19295.
            DataTable layoutTable = new DataTable();
            DataColumn column0 = layoutTable.Columns.Add(Singletons.ResourceText.ReadString(19030));
            DataColumn column1 = layoutTable.Columns.Add(String.Format(Singletons.ResourceText.ReadString(19280), columnTitle));
            DataColumn column2 = layoutTable.Columns.Add(String.Format(Singletons.ResourceText.ReadString(19295), columnUnit1));
            return layoutTable;
        }
        
        /// <summary>
        /// 将计算结果导出到Excel文件。
        /// </summary>
        private void ExportToExcel(string fileName)
        {
            // The ExcelOperation is bound to the target file name before any data is collected.
            // Nothing is written until ToExcelOneSheet runs at the end.
            ExcelOperation excel = new ExcelOperation(fileName);
            List<string> r = new List<string>();
            List<Point> m = new List<Point>();
            List<string> r1 = new List<string>();
            int mergeIndex;
            // The out arguments replace the lists created just above. m and r go on to
            // ToExcelOneSheet, and r1 serves here only for its count.
            List<DataTable> dts = CollectSectionData(out m, out r, out mergeIndex, out r1);
            // Whether the summary gets its extra rows comes from setting 13260, where nonzero
            // means true. When r1 holds more entries than the limit in setting 13264, setting
            // 13268 decides instead. For example, with a limit of 5, six entries switch to 13268,
            // while five entries keep 13260.
            bool c = Singletons.AppSettings.ReadInt(13260) != 0;
            if (r1.Count > Singletons.AppSettings.ReadInt(13264))
            {
                c = Singletons.AppSettings.ReadInt(13268) != 0;
            }
            // The summary table is added after the section tables, so it comes last in the list
            // passed to the exporter.
            DataTable stt = BuildSummaryTable(c);
            dts.Add(stt);

            // All tables go out in one call, together with a name from resource text, the merge
            // points and the first title list from CollectSectionData.
            excel.ToExcelOneSheet(dts, Singletons.ResourceText.ReadString(19310), m, r);

        }
            
        /// <summary>
        /// Builds a one-column table of fixed resource texts. Three rows are always added, and four
        /// more follow them when includeGridAdverage is true, so the table has either 3 or 7 rows.
        /// </summary>
        private DataTable BuildSummaryTable(bool includeGridAdverage)
        {
            DataTable dt = new DataTable();
            DataColumn dc;

            dc = dt.Columns.Add(Singletons.ResourceText.ReadString(19333));

            DataRow dr_PosR = dt.NewRow();
            // Each cell is addressed by a column index read from settings. The table has only one
            // column, so every such index must resolve to 0, or the DataRow indexer throws.
            dr_PosR[Singletons.AppSettings.ReadInt(13272)] = Singletons.ResourceText.ReadString(19338);

            DataRow dr_PosN = dt.NewRow();
            dr_PosN[Singletons.AppSettings.ReadInt(13276)] = Singletons.ResourceText.ReadString(19397);

            DataRow dr_GrainF = dt.NewRow();
            dr_GrainF[Singletons.AppSettings.ReadInt(13280)] = Singletons.ResourceText.ReadString(19462);
            
            // NewRow only creates detached rows that use the table's columns. These Add calls set
            // the row order, so rows appear in the order they are added, not the order they were
            // created.
            dt.Rows.Add(dr_PosR);
            dt.Rows.Add(dr_PosN);
            dt.Rows.Add(dr_GrainF);
            if (includeGridAdverage)
            {
                // The four optional rows go in after the three fixed ones, in the same
                // add-after-fill pattern, and each cell index again comes from its own setting.
                DataRow dr_PosNCG = dt.NewRow();
                dr_PosNCG[Singletons.AppSettings.ReadInt(13284)] = Singletons.ResourceText.ReadString(19567);

                DataRow dr_PosRCG = dt.NewRow();
                dr_PosRCG[Singletons.AppSettings.ReadInt(13288)] = Singletons.ResourceText.ReadString(19624);

                DataRow dr_GrainFCG = dt.NewRow();
                dr_GrainFCG[Singletons.AppSettings.ReadInt(13292)] = Singletons.ResourceText.ReadString(19687);

                DataRow dr_GrainRCG = dt.NewRow();
                dr_GrainRCG[Singletons.AppSettings.ReadInt(13296)] = Singletons.ResourceText.ReadString(19744);

                // The added order here fixes the final order of the last four rows: PosNCG,
                // PosRCG, GrainFCG, then GrainRCG.
                dt.Rows.Add(dr_PosNCG);
                dt.Rows.Add(dr_PosRCG);
                dt.Rows.Add(dr_GrainFCG);
                dt.Rows.Add(dr_GrainRCG);
            }
            return dt;
        }

 
        /// <summary>
        /// Returns the per-section result tables built by BuildResultTables. It returns null when
        /// there is no output object or when any exception is raised on the way.
        /// </summary>
        private List<DataTable> CollectSectionData(out List<Point> mergeFlag, out List<string> resultTitle1, out int mergeCellNumber, out List<string> resultTitle2)
        {
            // The out parameters are assigned before the try because C# requires them to be set on
            // every return path. That includes the early null return and the catch, where they
            // keep these empty lists.
            mergeFlag = new List<Point>();
            resultTitle1 = new List<string>();
            resultTitle2 = new List<string>();
            // The merge cell count starts from setting 13300 and keeps that value on the early
            // return. BuildResultTables assigns it again when it runs.
            mergeCellNumber = Singletons.AppSettings.ReadInt(13300);
            try
            {
                // Casting to object makes this a plain reference test for null, bypassing any ==
                // operator the output type might overload.
                if ((object)McOutput == null)
                    return null;
                List<SectionOutput> structures = McOutput.secOutput;
                UnitSystemWidthNexuiz u = Unit;
                // The section output list and the unit system are the only inputs passed on.
                // BuildResultTables sets all four out values and produces the returned list.
                return BuildResultTables(structures, u, out mergeFlag, out resultTitle1, out mergeCellNumber, out resultTitle2);
            }
            catch
            {
                return null;
            }
        }
        #endregion/*私有变量*/
        #endregion
    }
}
