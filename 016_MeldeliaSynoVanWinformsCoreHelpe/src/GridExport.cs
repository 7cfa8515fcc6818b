/*
 * Exports a DevExpress grid view to a file in one of five formats and reports success through a
 * ref flag instead of throwing. ToFile stores the view and path in fields, and BuildFile picks an
 * export method from the format string. Each export method adjusts the view's print options,
 * writes the file and records the outcome in a shared success field, which ToFile then copies back
 * to the caller.
 */
namespace Meldelia.SynoVan.Winforms.Core.Helpers
{
    using DevExpress.XtraGrid.Views.Grid;

    public class GridExport
    {
        private GridView gridview;
        private string path = string.Empty;
        private bool success = true;

        /// <summary>
        /// Format is matched exactly against lowercase pdf, xls, rtf, html and txt; anything else,
        /// including null or uppercase PDF, produces a PDF. Any failure, even a null view, ends
        /// with Success set to false.
        /// </summary>
        public void ToFile(GridView gridView, string Path, string Format, ref bool Success)
        {
            this.gridview = gridView;

            this.path = Path;

            this.BuildFile(Format);

            Success = this.success;

        }

        private void OptionsPrint()
        {
            // One selected row exports the whole view. Any other count, for example three, exports
            // only the selected rows.
            if (this.gridview.SelectedRowsCount == 1)
            {
                this.gridview.OptionsPrint.PrintSelectedRowsOnly = false;
            }
            else
            {
                this.gridview.OptionsPrint.PrintSelectedRowsOnly = true;
            }

            // These settings stay on the view after the export, so later printing or exporting
            // from the same view inherits them.
            this.gridview.OptionsPrint.PrintFooter = false;
            this.gridview.OptionsPrint.AutoWidth = false;
        }

        private void BuildFile(string Format)
        {
            switch (Format)
            {
                case "pdf":
                    this.ExportToPDF();
                    break;
                case "xls":
                    this.ExportToXls();
                    break;
                case "rtf":
                    this.ExportToRft();
                    break;
                case "html":
                    this.ExportToHtml();
                    break;
                case "txt":
                    this.ExportToTxt();
                    break;
                default:
                    this.ExportToPDF();
                    break;
            }
        }

        private void ExportToXls()
        {
            try
            {
                this.OptionsPrint();
                this.gridview.ExportToXls(this.path);
                this.success = true;
            }
            catch
            {
                // The exception is swallowed, so the caller only learns that the export failed,
                // not why.
                this.success = false;
            }
        }

        private void ExportToPDF()
        {
            try
            {
                this.OptionsPrint();
                this.gridview.ExportToPdf(this.path);
                this.success = true;
            }
            catch
            {
                this.success = false;
            }
        }

        private void ExportToHtml()
        {
            try
            {
                this.OptionsPrint();
                this.gridview.ExportToHtml(this.path);
                this.success = true;
            }
            catch
            {
                this.success = false;
            }
        }

        private void ExportToRft()
        {
            try
            {
                this.OptionsPrint();
                this.gridview.ExportToRtf(this.path);
                this.success = true;
            }
            catch
            {
                this.success = false;
            }
        }

        private void ExportToTxt()
        {
            try
            {
                this.OptionsPrint();
                this.gridview.ExportToText(this.path);
                this.success = true;
            }
            catch
            {
                this.success = false;
            }
        }
    }
}
