using System.Drawing;

namespace ImportExport.Resources
{
    /// <summary>
    /// Button images and the window icon of ImportExport. The pictures are missing: each is a blank (transparent)
    /// placeholder of its size.
    /// </summary>
    public static class Images
    {
        private static Bitmap Blank(int size) { return new Bitmap(size, size); }

        public static Bitmap Add { get { return Blank(16); } }
        public static Bitmap Remove { get { return Blank(16); } }
        public static Bitmap refresh { get { return Blank(32); } }
        public static Bitmap Add_32 { get { return Blank(32); } }
        public static Bitmap Edit_32 { get { return Blank(32); } }
        public static Bitmap Stop_32 { get { return Blank(32); } }
        public static Bitmap delete_32 { get { return Blank(32); } }
        public static Icon Exports { get { return Icon.FromHandle(Blank(32).GetHicon()); } }
    }
}
