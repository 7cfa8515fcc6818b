/*
 * Supplies the grid helpers' menu pictures as static Bitmap properties, one per picture. Every
 * public property reads Blank, so they all yield the same kind of empty 16x16 image and differ
 * only by name.
 */
using System.Drawing;

namespace Meldelia.SynoVan.Winforms.Core.Resources
{
    /// <summary>
    /// Menu images of the grid helpers. The pictures are missing: each is a blank (transparent) 16x16 placeholder.
    /// </summary>
    public static class Images
    {
        /// <summary>
        /// Each read builds a new Bitmap, so every property call hands the caller a separate object
        /// that the caller owns. Reading BestFit twice gives two distinct bitmaps, and disposing
        /// one leaves the other usable.
        /// </summary>
        private static Bitmap Blank { get { return new Bitmap(16, 16); } }

        public static Bitmap BestFit { get { return Blank; } }
        public static Bitmap ClearGrouping { get { return Blank; } }
        public static Bitmap ColumnChooser { get { return Blank; } }
        public static Bitmap CopyClipboard { get { return Blank; } }
        public static Bitmap Filter { get { return Blank; } }
        public static Bitmap FullCollapse { get { return Blank; } }
        public static Bitmap FullExpand { get { return Blank; } }
        public static Bitmap GroupByThisColumn { get { return Blank; } }
        public static Bitmap HideGroupByBox { get { return Blank; } }
        public static Bitmap Preview { get { return Blank; } }
        public static Bitmap ShowGroupByBox { get { return Blank; } }
        public static Bitmap SortAscending { get { return Blank; } }
        public static Bitmap SortDescending { get { return Blank; } }
        public static Bitmap html { get { return Blank; } }
        public static Bitmap pdf { get { return Blank; } }
        public static Bitmap rtf { get { return Blank; } }
        public static Bitmap txt { get { return Blank; } }
        public static Bitmap xls { get { return Blank; } }
    }
}
