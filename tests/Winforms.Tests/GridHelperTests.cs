/*
 * Puts a DevExpress grid view of three Meter rows on a shown form, applies GridViewHelper's
 * default settings, and checks GridExport's files and the header context menu. Rows and headers
 * are reached through the DataGridView that the grid holds, exposed as Table. Each test gets its
 * own temp folder, created in the constructor and deleted with its contents in Dispose.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DevExpress.Utils.Menu;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Globalization;
using Meldelia.SynoVan.Winforms.Core.Helpers;
using Meldelia.SynoVan.Winforms.Core.Resources;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Winforms.Tests
{
    /// <summary>The grid helpers of 016 on a grid with rows (WinForms under Xvfb).</summary>
    public class GridHelperTests : IDisposable
    {
        /// <summary>
        /// Public, so the grid binds its Name and Reads properties to the column field names.
        /// </summary>
        public class Meter
        {
            public string Name { get; set; }
            public int Reads { get; set; }
        }

        readonly Form form = new Form { Width = 400, Height = 300 };
        readonly GridControl grid = new GridControl { Dock = DockStyle.Fill };
        readonly GridView view = new GridView();
        /// <summary>
        /// A Guid makes the folder unique per test instance.
        /// </summary>
        readonly string folder = Path.Combine(Path.GetTempPath(), "winforms-tests-" + Guid.NewGuid().ToString("N"));

        public GridHelperTests()
        {
            Directory.CreateDirectory(folder);
            grid.MainView = view;
            view.Columns.AddRange(new[]
            {
                new GridColumn { Name = "colName", FieldName = "Name", Caption = "Name", VisibleIndex = 0 },
                new GridColumn { Name = "colReads", FieldName = "Reads", Caption = "Reads", VisibleIndex = 1 }
            });
            // Rows are unsorted and two share the name M2, so sorting visibly reorders them and
            // grouping yields one group of two.
            grid.DataSource = new List<Meter> { new Meter { Name = "M2", Reads = 20 }, new Meter { Name = "M1", Reads = 10 }, new Meter { Name = "M2", Reads = 30 } };
            form.Controls.Add(grid);
            form.Show();
            // Messages are pumped so the form is laid out before the defaults are applied.
            Application.DoEvents();
            GridViewHelper.SetDefaultSettings(new[] { view }, new[] { grid });
        }

        public void Dispose()
        {
            form.Dispose();
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// Single fails the test unless the grid holds exactly one DataGridView.
        /// </summary>
        DataGridView Table { get { return grid.Controls.OfType<DataGridView>().Single(); } }

        [Fact]
        public void Default_view_exports_every_row_to_xls_txt_and_pdf()
        {
            // The default settings make the view read-only.
            Assert.False(view.OptionsBehavior.Editable);
            bool xlsWritten = false, txtWritten = false, pdfWritten = false;
            string xls = Path.Combine(folder, "grid.xls"), txt = Path.Combine(folder, "grid.txt"), pdf = Path.Combine(folder, "grid.pdf");
            // The culture the programs run under.
            Localization.ApplyLanguage(Thread.CurrentThread);

            // Each call takes the target path and format and sets the ref flag to report whether
            // the file was written.
            new GridExport().ToFile(view, xls, "xls", ref xlsWritten);
            new GridExport().ToFile(view, txt, "txt", ref txtWritten);
            new GridExport().ToFile(view, pdf, "pdf", ref pdfWritten);

            Assert.True(xlsWritten && txtWritten && pdfWritten);
            // A PDF file begins with the %PDF header.
            Assert.StartsWith("%PDF", File.ReadAllText(pdf));
            using (FileStream file = File.OpenRead(xls))
            {
                ISheet sheet = new HSSFWorkbook(file).GetSheetAt(0);
                // Sheet row 0 holds the captions; rows 1 to 3 hold Reads as numbers in grid order,
                // 20, 10, 30.
                Assert.Equal(new[] { "Name", "Reads" }, new[] { sheet.GetRow(0).GetCell(0).StringCellValue, sheet.GetRow(0).GetCell(1).StringCellValue });
                Assert.Equal(new[] { 20.0, 10.0, 30.0 }, Enumerable.Range(1, 3).Select(r => sheet.GetRow(r).GetCell(1).NumericCellValue));
                // No fourth data row, so nothing beyond the three rows was exported.
                Assert.Null(sheet.GetRow(4));
            }
            // The text export is tab-separated, with the captions first.
            Assert.Equal(new[] { "Name\tReads", "M2\t20", "M1\t10", "M2\t30" }, File.ReadAllLines(txt));
        }

        [Fact]
        public void Several_selected_rows_export_only_those_and_a_failed_write_reports_false()
        {
            // Selects the rows M2/20 and M2/30, skipping M1/10.
            Table.Rows[0].Selected = Table.Rows[2].Selected = true;
            // failed starts true, so false afterwards shows that ToFile cleared the flag.
            bool written = false, failed = true;
            string txt = Path.Combine(folder, "selected.txt");

            new GridExport().ToFile(view, txt, "txt", ref written);
            // The "missing" directory is never created, so this write cannot succeed.
            new GridExport().ToFile(view, Path.Combine(folder, "missing", "grid.xls"), "xls", ref failed);

            Assert.True(written);
            Assert.Equal(new[] { "Name\tReads", "M2\t20", "M2\t30" }, File.ReadAllLines(txt));
            Assert.False(failed);
        }

        [Fact]
        public void Context_menu_items_sort_group_and_hide_the_group_box()
        {
            Click("Name", Messages.Caption_SortDescending);
            // View row handles 0 to 2 in display order after a descending sort on Name.
            Assert.Equal(new[] { "M2", "M2", "M1" }, Enumerable.Range(0, 3).Select(h => ((Meter)view.GetRow(h)).Name));

            Click("Name", Messages.Caption_GroupByThisColumn);
            // Only group rows contain a colon; after dropping the first two characters of their
            // text, M1 comes first with one row and M2 with two.
            Assert.Equal(new[] { "Name: M1 (1)", "Name: M2 (2)" }, Table.Rows.Cast<DataGridViewRow>()
                .Select(r => Convert.ToString(r.Cells[0].Value)).Where(t => t.Contains(":")).Select(t => t.Substring(2)));

            // The item is taken from the menu of the Reads header.
            Click("Reads", Messages.Caption_HideGroupBox);
            Assert.False(view.OptionsView.ShowGroupPanel);
        }

        /// <summary>
        /// Right-clicks the header of a column, as a user does, takes the menu that the view is about to show and
        /// clicks the item with that caption in the menu strip made from it.
        /// </summary>
        void Click(string column, string caption)
        {
            DataGridViewColumn header = Table.Columns.Cast<DataGridViewColumn>().Single(c => c.HeaderText == column);
            // Row index -1 gives the rectangle of the column header cell.
            var cell = Table.GetCellDisplayRectangle(header.Index, -1, false);
            DXPopupMenu menu = null;
            // Keeps the menu the view built and sets e.Menu to null.
            PopupMenuShowingEventHandler take = (s, e) => { menu = e.Menu; e.Menu = null; };
            view.PopupMenuShowing += take;
            // OnMouseUp is protected, so it is called through reflection with a right click at the
            // centre of the header cell.
            typeof(Control).GetMethod("OnMouseUp", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(Table, new object[] { new MouseEventArgs(MouseButtons.Right, 1, cell.X + cell.Width / 2, cell.Y + cell.Height / 2, 0) });
            // Unsubscribed so a later Click call does not run this handler again.
            view.PopupMenuShowing -= take;
            // The private static ToToolStrip turns the menu items into tool strip items; Single
            // fails unless exactly one has the caption.
            var items = (ToolStripItem[])typeof(DXMenuItem).GetMethod("ToToolStrip", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { menu.Items });
            items.Single(i => i.Text == caption).PerformClick();
        }
    }
}
