using System.IO;

namespace Meldelia.SynoVan.Infrastructure.CrossCutting.Core
{
    public static class StringExtensions
    {
        /// <summary>
        /// True for a path under the program's folder: one written "~\…", or any path that is not
        /// rooted.
        /// </summary>
        public static bool IsPathRelative(this string path)
        {
            return path.StartsWith("~") || !Path.IsPathRooted(path.Replace('\\', Path.DirectorySeparatorChar));
        }
    }
}
