// Stands in for the DevExpress WinForms suite (not served): the printing and export work behind GridView's
// ExportTo* methods and GridControl's Print/ShowPrintPreview. It writes the visible columns (in their order,
// captions as header) of the printed rows: xls through NPOI, pdf through PDFsharp, txt/html/rtf as plain text.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using PdfSharp.Drawing;
using PdfSharp.Fonts;
using PdfSharp.Pdf;
using PdfSharp.WPFonts;

namespace DevExpress.XtraPrinting
{
    /// <summary>
    /// Unlike the DevExpress exporters, which carry the grid's appearance (fonts, colors, cell
    /// borders) into the file, every output here is plain text in one fixed font and size, with at
    /// most the header set apart.
    /// </summary>
    internal static class GridExporter
    {
        struct PrintCell
        {
            internal double X, Y;
            internal string Text;
            internal bool Bold;
        }

        /// <summary>Every family resolves to the Segoe WP faces that PDFsharp ships, so no system font is needed.</summary>
        class ShippedFonts : IFontResolver
        {
            public FontResolverInfo ResolveTypeface(string familyName, bool bold, bool italic) { return new FontResolverInfo(bold ? "SegoeWP-Bold" : "SegoeWP"); }
            public byte[] GetFont(string faceName) { return faceName == "SegoeWP-Bold" ? FontDataHelper.SegoeWPBold : FontDataHelper.SegoeWP; }
        }

        static string[] Header(GridView view) { return view.VisibleColumns.Select(c => c.GetCaption()).ToArray(); }

        static List<string[]> Texts(GridView view)
        {
            List<GridColumn> columns = view.VisibleColumns;
            return view.PrintedRows().Select(h => columns.Select(c => view.GetCellText(h, c)).ToArray()).ToList();
        }

        /// <summary>Characters per column: the longest text, at most 40.</summary>
        static int[] Widths(string[] header, List<string[]> rows)
        {
            return header.Select((h, j) => Math.Min(40, rows.Select(r => r[j].Length).DefaultIfEmpty(0).Max(m => Math.Max(m, h.Length)))).ToArray();
        }

        internal static void ToText(GridView view, string path)
        {
            var lines = new List<string> { string.Join("\t", Header(view)) };
            lines.AddRange(Texts(view).Select(r => string.Join("\t", r)));
            File.WriteAllLines(path, lines, Encoding.UTF8);
        }

        internal static void ToHtml(GridView view, string path)
        {
            var html = new StringBuilder("<html><head><meta charset=\"utf-8\"><title>" + WebUtility.HtmlEncode(view.Name) + "</title></head><body>\n<table border=\"1\" cellspacing=\"0\" cellpadding=\"2\">\n");
            html.Append("<tr>").Append(string.Concat(Header(view).Select(h => "<th>" + WebUtility.HtmlEncode(h) + "</th>"))).Append("</tr>\n");
            foreach (string[] row in Texts(view))
                html.Append("<tr>").Append(string.Concat(row.Select(t => "<td>" + WebUtility.HtmlEncode(t) + "</td>"))).Append("</tr>\n");
            html.Append("</table>\n</body></html>\n");
            File.WriteAllText(path, html.ToString(), Encoding.UTF8);
        }

        internal static void ToRtf(GridView view, string path)
        {
            string[] header = Header(view);
            List<string[]> rows = Texts(view);
            int[] widths = Widths(header, rows);
            var rtf = new StringBuilder("{\\rtf1\\ansi\\deff0{\\fonttbl{\\f0 Arial;}}\\fs16\n");
            RtfRow(rtf, header, widths, true);
            foreach (string[] row in rows) RtfRow(rtf, row, widths, false);
            rtf.Append("}\n");
            File.WriteAllText(path, rtf.ToString(), Encoding.ASCII);
        }

        static void RtfRow(StringBuilder rtf, string[] cells, int[] widths, bool bold)
        {
            rtf.Append("\\trowd\\trgaph60");
            int right = 0;
            foreach (int width in widths)
                rtf.Append("\\clbrdrt\\brdrs\\clbrdrl\\brdrs\\clbrdrb\\brdrs\\clbrdrr\\brdrs\\cellx").Append(right += width * 110 + 240);
            foreach (string cell in cells)
            {
                rtf.Append(bold ? "\\pard\\intbl\\b " : "\\pard\\intbl ");
                foreach (char c in cell)
                {
                    if (c == '\\' || c == '{' || c == '}') rtf.Append('\\').Append(c);
                    else if (c > 127) rtf.Append("\\u").Append((int)(short)c).Append('?');
                    else if (c >= ' ') rtf.Append(c);
                }
                rtf.Append(bold ? "\\b0\\cell" : "\\cell");
            }
            rtf.Append("\\row\n");
        }

        /// <summary>Numbers go in as numbers and true/false as booleans; everything else as the text the grid shows.</summary>
        internal static void ToXls(GridView view, string path)
        {
            var book = new HSSFWorkbook();
            ISheet sheet = book.CreateSheet("Sheet1");
            ICellStyle bold = book.CreateCellStyle();
            IFont font = book.CreateFont();
            font.IsBold = true;
            bold.SetFont(font);
            List<GridColumn> columns = view.VisibleColumns;
            IRow header = sheet.CreateRow(0);
            for (int j = 0; j < columns.Count; j++)
            {
                ICell cell = header.CreateCell(j);
                cell.SetCellValue(columns[j].GetCaption());
                cell.CellStyle = bold;
            }
            int r = 1;
            foreach (int handle in view.PrintedRows())
            {
                IRow row = sheet.CreateRow(r++);
                for (int j = 0; j < columns.Count; j++)
                {
                    ICell cell = row.CreateCell(j);
                    object value = view.GetCellValue(handle, columns[j]);
                    if (value is bool b && columns[j].ColumnEdit == null) cell.SetCellValue(b);
                    else if ((value is byte || value is short || value is int || value is long || value is float || value is double || value is decimal) && columns[j].ColumnEdit == null)
                        cell.SetCellValue(Convert.ToDouble(value));
                    else cell.SetCellValue(view.GetCellText(handle, columns[j]));
                }
            }
            using (FileStream file = File.Create(path)) book.Write(file);
        }

        /// <summary>
        /// A4 landscape pages, 8 pt text. Written under the specific culture of a neutral one ("en" gives en-US):
        /// PDFsharp's page setup asks RegionInfo.CurrentRegion, which Mono refuses for a neutral culture.
        /// </summary>
        internal static void ToPdf(GridView view, string path)
        {
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            if (culture.IsNeutralCulture) Thread.CurrentThread.CurrentCulture = CultureInfo.CreateSpecificCulture(culture.Name);
            try { WritePdf(view, path); }
            finally { Thread.CurrentThread.CurrentCulture = culture; }
        }

        static void WritePdf(GridView view, string path)
        {
            if (GlobalFontSettings.FontResolver == null) GlobalFontSettings.FontResolver = new ShippedFonts();
            var document = new PdfDocument();
            var regular = new XFont("Segoe WP", 8);
            var bold = new XFont("Segoe WP", 8, XFontStyleEx.Bold);
            foreach (List<PrintCell> cells in Layout(Header(view), Texts(view), 842 - 72, 595 - 72, 4.4, 11, view.OptionsPrint.AutoWidth))
            {
                PdfPage page = document.AddPage();
                page.Width = XUnit.FromPoint(842);
                page.Height = XUnit.FromPoint(595);
                using (XGraphics graphics = XGraphics.FromPdfPage(page))
                    foreach (PrintCell cell in cells)
                        graphics.DrawString(cell.Text, cell.Bold ? bold : regular, XBrushes.Black, 36 + cell.X, 36 + cell.Y, XStringFormats.TopLeft);
            }
            document.Save(path);
        }

        /// <summary>A landscape document of the same pages, in hundredths of an inch.</summary>
        internal static PrintDocument CreatePrintDocument(GridView view)
        {
            var document = new PrintDocument { DocumentName = view.Name };
            document.DefaultPageSettings.Landscape = true;
            List<List<PrintCell>> pages = null;
            int index = 0;
            Font regular = null, bold = null;
            document.BeginPrint += (s, e) => { pages = null; index = 0; regular = new Font("Arial", 8); bold = new Font(regular, FontStyle.Bold); };
            document.PrintPage += (s, e) =>
            {
                Rectangle margins = e.MarginBounds;
                if (pages == null) pages = Layout(Header(view), Texts(view), margins.Width, margins.Height, 6.1, 15, view.OptionsPrint.AutoWidth);
                foreach (PrintCell cell in pages[index])
                    e.Graphics.DrawString(cell.Text, cell.Bold ? bold : regular, Brushes.Black, margins.Left + (float)cell.X, margins.Top + (float)cell.Y);
                e.HasMorePages = ++index < pages.Count;
            };
            document.EndPrint += (s, e) => { regular.Dispose(); bold.Dispose(); };
            return document;
        }

        /// <summary>
        /// Splits the table into pages: a header line on each, as many rows as fit below it; columns that do not fit
        /// across continue on further pages, unless fit squeezes them into the width. Text too long for its column is cut.
        /// </summary>
        static List<List<PrintCell>> Layout(string[] header, List<string[]> rows, double pageWidth, double pageHeight, double charWidth, double lineHeight, bool fit)
        {
            double[] widths = Widths(header, rows).Select(c => (c + 2) * charWidth).ToArray();
            if (fit && widths.Sum() > pageWidth)
            {
                double scale = pageWidth / widths.Sum();
                widths = widths.Select(w => w * scale).ToArray();
            }
            var bands = new List<List<int>> { new List<int>() };
            double used = 0;
            for (int j = 0; j < widths.Length; j++)
            {
                if (bands[bands.Count - 1].Count > 0 && used + widths[j] > pageWidth) { bands.Add(new List<int>()); used = 0; }
                bands[bands.Count - 1].Add(j);
                used += widths[j];
            }
            int perPage = Math.Max(1, (int)(pageHeight / lineHeight) - 1);
            var pages = new List<List<PrintCell>>();
            foreach (List<int> band in bands)
                for (int start = 0; start == 0 || start < rows.Count; start += perPage)
                {
                    var page = new List<PrintCell>();
                    for (int r = -1; r < perPage && start + r < rows.Count; r++)
                    {
                        string[] cells = r < 0 ? header : rows[start + r];
                        double x = 0;
                        foreach (int j in band)
                        {
                            int room = Math.Max(0, (int)(widths[j] / charWidth) - 1);
                            page.Add(new PrintCell { X = x, Y = (r + 1) * lineHeight, Text = cells[j].Length > room ? cells[j].Substring(0, room) : cells[j], Bold = r < 0 });
                            x += widths[j];
                        }
                    }
                    pages.Add(page);
                }
            return pages;
        }
    }
}
