using System.Drawing;

namespace ImportExport.Properties
{
    /// <summary>
    /// Images of the project resources. The picture is missing: a blank (transparent) 32x32 placeholder.
    /// </summary>
    internal static class Resources
    {
        internal static Bitmap Wire_transfer_32 { get { return new Bitmap(32, 32); } }
    }
}
