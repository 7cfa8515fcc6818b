/*
 * Attaches one shared right-click menu to a DevExpress GridView. The menu offers sorting,
 * grouping, expand/collapse, group panel toggling, print preview, clipboard copy, a column
 * chooser, best fit, filtering and file export. The constructor builds the menu once and hooks
 * PopupMenuShowing, which on every popup records the column under the cursor in columnClik and
 * swaps the view's menu for this one. The sort and group commands read columnClik, so they act
 * only when the menu was opened over a column. All export items route to ExportData, which picks
 * the file type from the clicked item's caption.
 */
using System;
using DevExpress.Data;
using DevExpress.Utils.Menu;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using System.Windows.Forms;
using DevExpress.XtraGrid;

namespace Meldelia.SynoVan.Winforms.Core.Helpers
{
    public class CustomGridMenu
    {
	    #region Private members

	    GridView gridView;
		/// <summary>
		/// The column under the mouse at the last popup, or null when the menu was opened
		/// elsewhere; the sort and group commands read it.
		/// </summary>
		DevExpress.XtraGrid.Columns.GridColumn columnClik;
		/// <summary>
		/// A single menu instance, built once in the constructor and handed to the view on every
		/// popup, so its items are not recreated each time.
		/// </summary>
		GridViewMenu gridViewMenu;

	    #endregion

		#region Constructor

		public CustomGridMenu(GridView gridView)
		{
			this.gridView = gridView;
			gridViewMenu = new GridViewMenu(gridView);
			InitializeMenu();
			// The event keeps a delegate to this instance, so the object stays reachable as long
			// as the view does, even when the caller discards the reference, as GridViewHelper
			// does.
			this.gridView.PopupMenuShowing += new PopupMenuShowingEventHandler(gridView_PopupMenuShowing);
		}

		#endregion

		#region Private methods

		private void gridView_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
		{
			// This is overwritten on every popup, even when no column was hit, so a column from an
			// earlier popup is never reused.
			columnClik = e.HitInfo.Column;
			// Replaces the view's built-in menu with the same custom menu whatever area was
			// clicked.
			e.Menu = gridViewMenu;
			if (e.Menu == null)
			{
				e.Menu = new GridViewMenu(gridView);
			}
		}

		/// <summary>
		/// Creates the items, wires each one to its handler below and adds them in display order.
		/// BeginGroup draws a separator above an item, which splits the menu into sort, group,
		/// expand/collapse, group panel, print/copy, column, filter and export sections. It also
		/// sets the group panel caption on the view.
		/// </summary>
		private void InitializeMenu()
		{
			// Export Menu Items
			DXSubMenuItem mnuExport = new DXSubMenuItem(Meldelia.SynoVan.Winforms.Core.Resources.Messages.Caption_Export);
			// ExportData matches these caption strings literally to choose the extension, so any
			// change to a caption here must be made there too.
			DXMenuItem mnuExportRtf = new DXMenuItem("RTF (*.rtf)...", ExportData, Meldelia.SynoVan.Winforms.Core.Resources.Images.rtf);
			DXMenuItem mnuExportHtml = new DXMenuItem("HTML (*.html)...", ExportData, Meldelia.SynoVan.Winforms.Core.Resources.Images.html);
			DXMenuItem mnuExportPdf = new DXMenuItem("PDF (*.pdf)...", ExportData, Meldelia.SynoVan.Winforms.Core.Resources.Images.pdf);
			DXMenuItem mnuExportTxt = new DXMenuItem("TEXT (*.txt)...", ExportData, Meldelia.SynoVan.Winforms.Core.Resources.Images.txt);
			DXMenuItem mnuExportXls = new DXMenuItem("XLS (*.xls)...", ExportData, Meldelia.SynoVan.Winforms.Core.Resources.Images.xls);

			// Menu Items
			DXMenuItem mnuBestFit = new DXMenuItem(Meldelia.SynoVan.Winforms.Core.Resources.Messages.Caption_BestFit, Bestfit, Meldelia.SynoVan.Winforms.Core.Resources.Images.BestFit);
			DXMenuItem mnuCollapse = new DXMenuItem(Meldelia.SynoVan.Winforms.Core.Resources.Messages.Caption_CollapseAll, CollapseAll, Meldelia.SynoVan.Winforms.Core.Resources.Images.FullCollapse);
			DXMenuItem mnuExpand = new DXMenuItem(Meldelia.SynoVan.Winforms.Core.Resources.Messages.Caption_ExpandAll, ExpandAll, Meldelia.SynoVan.Winforms.Core.Resources.Images.FullExpand);
			DXMenuItem mnuClearGrouping = new DXMenuItem(Meldelia.SynoVan.Winforms.Core.Resources.Messages.Caption_ClearGrouping, ClearGrouping, Meldelia.SynoVan.Winforms.Core.Resources.Images.ClearGrouping);
			DXMenuItem mnuCopy = new DXMenuItem(Meldelia.SynoVan.Winforms.Core.Resources.Messages.Caption_CopyToClipboard, CopyToClipboard, Meldelia.SynoVan.Winforms.Core.Resources.Images.CopyClipboard);
			DXMenuItem mnuColumnSelector = new DXMenuItem(Meldelia.SynoVan.Winforms.Core.Resources.Messages.Caption_ColumnSelector, ColumnSelector, Meldelia.SynoVan.Winforms.Core.Resources.Images.ColumnChooser);
			DXMenuItem mnuPreview = new DXMenuItem(Meldelia.SynoVan.Winforms.Core.Resources.Messages.Caption_Preview, Preview, Meldelia.SynoVan.Winforms.Core.Resources.Images.Preview);
			DXMenuItem mnuFilter = new DXMenuItem(Meldelia.SynoVan.Winforms.Core.Resources.Messages.Caption_Filter, ShowFilterEditor, Meldelia.SynoVan.Winforms.Core.Resources.Images.Filter);
			DXMenuItem mnuShowGroupBox = new DXMenuItem(Meldelia.SynoVan.Winforms.Core.Resources.Messages.Caption_ShowGroupBox, ShowGroupByBox, Meldelia.SynoVan.Winforms.Core.Resources.Images.ShowGroupByBox);
			DXMenuItem mnuHideGroupBox = new DXMenuItem(Meldelia.SynoVan.Winforms.Core.Resources.Messages.Caption_HideGroupBox, HideGroupByBox, Meldelia.SynoVan.Winforms.Core.Resources.Images.HideGroupByBox);

            // Sorting Menu Items
            DXMenuItem mnuGroupByThisColumn = new DXMenuItem(Meldelia.SynoVan.Winforms.Core.Resources.Messages.Caption_GroupByThisColumn, GroupByThisColumn, Meldelia.SynoVan.Winforms.Core.Resources.Images.GroupByThisColumn);
			DXMenuItem mnuSortAscending = new DXMenuItem(Meldelia.SynoVan.Winforms.Core.Resources.Messages.Caption_SortAscending, SortAscending, Meldelia.SynoVan.Winforms.Core.Resources.Images.SortAscending);
			DXMenuItem mnuSortDescending = new DXMenuItem(Meldelia.SynoVan.Winforms.Core.Resources.Messages.Caption_SortDescending, SortDescending, Meldelia.SynoVan.Winforms.Core.Resources.Images.SortDescending);
			DXMenuItem mnuClearSorting = new DXMenuItem(Meldelia.SynoVan.Winforms.Core.Resources.Messages.Caption_ClearSorting, ClearSorting);

	
			// Add the items to the export menu item
			mnuExport.Items.Add(mnuExportRtf);
			mnuExport.Items.Add(mnuExportHtml);
			mnuExport.Items.Add(mnuExportPdf);
			mnuExport.Items.Add(mnuExportTxt);
			mnuExport.Items.Add(mnuExportXls);

			// Add the sorting items
            gridViewMenu.Items.Add(mnuSortAscending);
            gridViewMenu.Items.Add(mnuSortDescending);
			gridViewMenu.Items.Add(mnuClearSorting);

			// Add the group column menu first
            mnuGroupByThisColumn.BeginGroup = true;
			gridViewMenu.Items.Add(mnuGroupByThisColumn);

			// Add other items
			gridViewMenu.Items.Add(mnuClearGrouping);

            // Add the expand/collapse
			mnuCollapse.BeginGroup = true;
			gridViewMenu.Items.Add(mnuCollapse);
			gridViewMenu.Items.Add(mnuExpand);

            // Add the grouping items
			mnuShowGroupBox.BeginGroup = true;
			gridViewMenu.Items.Add(mnuShowGroupBox);
			gridViewMenu.Items.Add(mnuHideGroupBox);

			// Add the column menu items
			mnuPreview.BeginGroup = true;
			gridViewMenu.Items.Add(mnuPreview);
			gridViewMenu.Items.Add(mnuCopy);
			mnuColumnSelector.BeginGroup = true;
			gridViewMenu.Items.Add(mnuColumnSelector);
			gridViewMenu.Items.Add(mnuBestFit);
			
			// Filtering
			mnuFilter.BeginGroup = true;
			gridViewMenu.Items.Add(mnuFilter);

            // Exporting now added because it is a group.
            mnuExport.BeginGroup = true;
            gridViewMenu.Items.Add(mnuExport);

			// Set the group by label
			gridView.GroupPanelText = Meldelia.SynoVan.Winforms.Core.Resources.Messages.Caption_GroupPanel;
		}
		#endregion

		#region Menu item command routings

		void Bestfit(object sender, EventArgs e)
		{
			gridView.BestFitColumns();
		}

		void CollapseAll(object sender, EventArgs e)
		{
			gridView.CollapseAllGroups();
		}

		void ExpandAll(object sender, EventArgs e)
		{
			gridView.ExpandAllGroups();
		}

		void ClearGrouping(object sender, EventArgs e)
		{
			gridView.ClearGrouping();
		}

		void CopyToClipboard(object sender, EventArgs e)
		{
			gridView.CopyToClipboard();
		}

		void ColumnSelector(object sender, EventArgs e)
		{
			// ColumnsCustomization creates and shows the customization form, so CustomizationForm
			// only holds a form after this call, and its caption can be set then.
			gridView.ColumnsCustomization();

			gridView.CustomizationForm.Text = Meldelia.SynoVan.Winforms.Core.Resources.Messages.Caption_ColumnSelector;
		}

		void ShowGroupByBox(object sender, EventArgs e)
		{
			gridView.OptionsView.ShowGroupPanel = true;
		}

		void HideGroupByBox(object sender, EventArgs e)
		{
			gridView.OptionsView.ShowGroupPanel = false;
		}

		void ShowFilterEditor(object sender, EventArgs e)
		{
			// Opens the filter editor once, seeded with the first column, because the break exits
			// after the first pass. With no columns the body never runs and nothing opens.
			foreach (DevExpress.XtraGrid.Columns.GridColumn gridColumn in gridView.Columns)
			{
				gridView.ShowFilterEditor(gridColumn);
				break;
			}
		}

		void PrintGrid(DevExpress.XtraGrid.GridControl grid)
		{
			if (!grid.IsPrintingAvailable)
			{
				MessageBox.Show("The 'DevExpress.XtraPrinting' library is not found", "Error");
				return;
			}

			// Prints the grid.
			grid.Print();
		}

		void Preview(object sender, EventArgs e)
		{
			// Without the printing library no preview can be shown, so the user only gets a
			// message box.
			if (!gridView.GridControl.IsPrintingAvailable)
			{
				MessageBox.Show("The 'DevExpress.XtraPrinting' library is not found", "Error");
				return;
			}

			// Opens the Preview window.
			gridView.GridControl.ShowPrintPreview();
		}

		void ClearSorting(object sender, EventArgs e)
		{
			gridView.SortInfo.ClearSorting();
		}

		void GroupByThisColumn(object sender, EventArgs e)
		{
			if (this.columnClik == null)
				return;
			// Replaces all sorting and grouping with one ascending entry and a group count of 1,
			// so the clicked column becomes the only grouped column.
			gridView.SortInfo.ClearAndAddRange(new[] { new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.columnClik, ColumnSortOrder.Ascending) }, 1);
		}

		void SortDescending(object sender, EventArgs e)
		{
			if (this.columnClik == null)
				return;
			// Replaces the sort list with one descending entry for the clicked column, so sorting
			// on any other column is dropped.
			gridView.SortInfo.ClearAndAddRange(new[] { new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.columnClik, DevExpress.Data.ColumnSortOrder.Descending) });
		}

		void SortAscending(object sender, EventArgs e)
		{
			if (this.columnClik == null)
				return;
			// Same as SortDescending, except the single entry for the clicked column is ascending.
			gridView.SortInfo.ClearAndAddRange(new[] { new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.columnClik, DevExpress.Data.ColumnSortOrder.Ascending) });
		}
		#endregion

		#region Export Methods

		/// <summary>
		/// Runs for each export format item. It derives the extension from the item's caption, asks
		/// for a target path, writes the file through GridExport and then reports the outcome.
		/// </summary>
		void ExportData(object sender, EventArgs e)
		{
			string sFileName = string.Empty;
			string sExtension = string.Empty;
			// This stays false unless GridExport.ToFile sets it through the ref parameter, so the
			// error message shows whenever the write does not report success.
			bool writeSucceeded = false;

			SaveFileDialog sfdSaveDialog = new SaveFileDialog();
            GridExport ge = new GridExport();
			DXMenuItem mnuTarget = sender as DevExpress.Utils.Menu.DXMenuItem;
		
			// Set the appropriate extension
			switch (mnuTarget.Caption)
			{
				// For example, the "PDF (*.pdf)..." item gives "pdf", which makes the dialog
				// filter "Files (*.pdf)|*.pdf" and is also passed to ToFile as the format.
				case "RTF (*.rtf)...":
					sExtension = "rtf";
					break;
				case "HTML (*.html)...":
					sExtension = "html";
					break;
				case "PDF (*.pdf)...":
					sExtension = "pdf";
					break;
				case "TEXT (*.txt)...":
					sExtension = "txt";
					break;
				case "XLS (*.xls)...":
					sExtension = "xls";
					break;
			}

			sfdSaveDialog.Filter = string.Format("Files (*.{0})|*.{0}", sExtension);

			// Show the save dialog
            if (sfdSaveDialog.ShowDialog() == DialogResult.OK)
			{
				sFileName = sfdSaveDialog.FileName;
                ge.ToFile(gridView, sFileName, sExtension, ref writeSucceeded);
			}
			else
			{
				// Cancelling the dialog exits without writing anything or showing a message.
				return;
			}

			if (writeSucceeded == true)
			{
				PSMessageBox.Show(Meldelia.SynoVan.Winforms.Core.Resources.Messages.Message_FileExportedSuccesfully, "", PSButtons.OK,PSIcon.Information);
			}
			else
			{
                PSMessageBox.Show(Meldelia.SynoVan.Winforms.Core.Resources.Messages.Message_ErrorExportingfile, Meldelia.SynoVan.Winforms.Core.Resources.Messages.Caption_Error, PSButtons.OK, PSIcon.Error);
			}

		}
		#endregion
    }
}
