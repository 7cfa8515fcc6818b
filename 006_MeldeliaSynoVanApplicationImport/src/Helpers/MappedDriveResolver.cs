using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace Meldelia.SynoVan.Application.ImportExport.Core.Helpers
{
    /// <summary>
    /// Turns paths on mapped drive letters into UNC paths through the Windows network API.
    /// </summary>
    public static class MappedDriveResolver
    {
        [DllImport(@"mpr.dll", EntryPoint = "WNetGetConnection", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern int WNetGetConnection(
            [MarshalAs(UnmanagedType.LPTStr)] string localName,
            [MarshalAs(UnmanagedType.LPTStr)] StringBuilder remoteName,
            ref int length);

        /// <summary>
        /// Given a path, returns the UNC path or the original. (No exceptions
        /// are raised by this function directly). For example, "P:\2008-02-29"
        /// might return: "\\networkserver\Shares\Photos\2008-02-29"
        /// </summary>
        /// <param name="originalPath"></param>
        /// <returns></returns>
        public static string ResolveUNCPath(string originalPath)
        {
            // The buffer size is passed by reference; a longer remote name leaves the result
            // unused and the original path is returned.
            StringBuilder sb = new StringBuilder(512);
            int size = sb.Capacity;

            // look for the {LETTER}: combination ...
            if (originalPath.Length > 2 && originalPath[1] == ':')
            {
                // don't use char.IsLetter here - as that can be misleading
                // the only valid drive letters are a-z && A-Z.
                char c = originalPath[0];
                if ((c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z'))
                {
                    int error = WNetGetConnection(originalPath.Substring(0, 2),
                        sb, ref size);
                    // Zero is success. 1201 is also accepted and still takes the remote name from
                    // the buffer.
                    if (error == 0 || error == 1201)
                    {
                        // Keeps the part of the path after the drive root and appends it to the
                        // remote share name.
                        string newpath = Path.GetFullPath(originalPath).Substring(
                            Path.GetPathRoot(originalPath).Length);

                        return Path.Combine(sb.ToString().TrimEnd(), newpath);
                    }
                }
            }

            return originalPath;
        }
    }
}
