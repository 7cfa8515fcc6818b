using System.Collections.Generic;

namespace Meldelia.SynoVan.Application.ImportExport.Core
{
    /// <summary>
    /// Orders CMSCRF files, named "X&lt;device id&gt; [yyyyMMddHHmmss].xml", oldest stamp first. The
    /// stamp is read where CMSCRFFolderChecker.CleanFiles reads it: the 14 characters that end
    /// 5 before the end of the path.
    /// </summary>
    public class ARMDEFComparer : IComparer<string>
    {
        public int Compare(string x, string y)
        {
            return string.CompareOrdinal(GetStamp(x), GetStamp(y));
        }

        private static string GetStamp(string file)
        {
            return file.Length < 19 ? file : file.Substring(file.Length - 19, 14);
        }
    }
}
