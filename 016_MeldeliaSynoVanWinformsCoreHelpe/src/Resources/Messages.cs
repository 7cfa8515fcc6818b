/*
 * Holds the fixed English texts of the grid helpers as static string properties. These are the
 * captions of the menu commands, the hint of the group panel, the pager's summary format and the
 * two outcome messages of an export. Each getter returns a literal, so no culture or resource
 * lookup is involved and a value never changes at run time.
 */
namespace Meldelia.SynoVan.Winforms.Core.Resources
{
    /// <summary>
    /// Texts of the grid helpers: menu captions and the messages shown after an export.
    /// </summary>
    public static class Messages
    {
        /// <summary>
        /// The captions carry no ampersand, so a menu built from them shows no access-key
        /// underline.
        /// </summary>
        public static string Caption_BestFit { get { return "Best Fit"; } }
        public static string Caption_ClearGrouping { get { return "Clear Grouping"; } }
        public static string Caption_ClearSorting { get { return "Clear Sorting"; } }
        public static string Caption_CollapseAll { get { return "Collapse All"; } }
        public static string Caption_ColumnSelector { get { return "Column Selector"; } }
        public static string Caption_CopyToClipboard { get { return "Copy to Clipboard"; } }
        public static string Caption_Error { get { return "Error"; } }
        public static string Caption_ExpandAll { get { return "Expand All"; } }
        public static string Caption_Export { get { return "Export"; } }
        public static string Caption_Filter { get { return "Filter"; } }
        public static string Caption_GroupByThisColumn { get { return "Group By This Column"; } }
        public static string Caption_GroupPanel { get { return "Drag a column header here to group by that column"; } }
        public static string Caption_HideGroupBox { get { return "Hide Group By Box"; } }
        // {0} is the focused record, {1} the number of records.
        public static string Caption_Pager_SummaryAllRecordsFormat { get { return "Record {0} of {1}"; } }
        public static string Caption_Preview { get { return "Print Preview"; } }
        public static string Caption_ShowGroupBox { get { return "Show Group By Box"; } }
        public static string Caption_SortAscending { get { return "Sort Ascending"; } }
        public static string Caption_SortDescending { get { return "Sort Descending"; } }
        public static string Message_ErrorExportingfile { get { return "Error exporting the file."; } }
        public static string Message_FileExportedSuccesfully { get { return "The file was exported successfully."; } }
    }
}
