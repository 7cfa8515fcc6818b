/*
 * Applies one set of read-only, striped, multi-select display defaults to grid views and turns on
 * the record navigator for grid controls. Each view also gets a group row count and a
 * CustomGridMenu. The two arrays are handled in separate loops, so they need not be paired or of
 * equal length.
 */
using System;
using System.Drawing;
using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace Meldelia.SynoVan.Winforms.Core.Helpers
{
    public class GridViewHelper
    {
        public static void SetDefaultSettings(GridView[] gvs,GridControl[] gcs)
        {
            foreach (GridView gv in gvs)
            {
                gv.OptionsView.ShowFooter = false;
                gv.OptionsView.ColumnAutoWidth = false;
                // This runs after ColumnAutoWidth is turned off, so columns take their content
                // widths instead of being stretched to fill the view.
                gv.BestFitColumns();
                gv.OptionsBehavior.Editable = false;
                gv.OptionsView.EnableAppearanceEvenRow = true;
                gv.OptionsView.EnableAppearanceOddRow = true;
                gv.Appearance.OddRow.BackColor = Color.WhiteSmoke;
                gv.Appearance.EvenRow.BackColor = Color.White;
                gv.OptionsSelection.MultiSelect = true;
                // Counts the rows in each group using the first column's field, so the view needs
                // at least one column or indexing Columns throws. For example, 1234 rows in a
                // group show as "(1,234)" under an English culture.
                var gridGroupSummaryItem = new GridGroupSummaryItem { SummaryType = SummaryItemType.Count, FieldName = gv.Columns[0].FieldName, DisplayFormat = "({0:n0})" };
                gv.GroupSummary.Add(gridGroupSummaryItem);
                // No reference is kept, because the menu stays alive through its PopupMenuShowing
                // subscription. Calling this method twice on one view adds a second summary and a
                // second menu handler.
                new CustomGridMenu(gv);
            }
            foreach (GridControl gc in gcs)
            {
                gc.UseEmbeddedNavigator = true;
                gc.EmbeddedNavigator.TextStringFormat = Resources.Messages.Caption_Pager_SummaryAllRecordsFormat;
            }
        }
    }
}
