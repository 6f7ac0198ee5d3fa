/*
 * Holds the column name of the section table's ID column.
 */
namespace EvvaVia
{
    /// <summary>
    /// 截面表格的列名
    /// </summary>
    internal static class SectionGridViewDataTable
    {
        public const string ID = "ID";
    }
}
