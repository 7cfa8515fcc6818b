/*
 * Orders file paths by a timestamp in the form "yyyy-MM-dd HH-mm-ss" taken from the first 19
 * characters of the file name, earliest first. Names without a readable timestamp sort after names
 * that have one. Two such names are ordered by ordinal string comparison.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Meldelia.SynoVan.Application.ImportExport.Main.Openway.Helpers
{
    public class OpenwayComparer : IComparer<string>
    {
        public int Compare(string x, string y)
        {
            try
            {
                var xDateString = Path.GetFileName(x).Substring(0, 19);
                var yDateString = Path.GetFileName(y).Substring(0, 19);

                var xDate = DateTime.ParseExact(xDateString, "yyyy-MM-dd HH-mm-ss", null);
                var yDate = DateTime.ParseExact(yDateString, "yyyy-MM-dd HH-mm-ss", null);
                if (xDate < yDate)
                    return -1;
                if (xDate.Equals(yDate))
                    return 0;
                return 1;
            }
            catch
            {
                // This branch is reached when either name is shorter than 19 characters or fails
                // to parse; each side is then checked on its own.
                var xHasTimestamp = HasTimestamp(x);
                var yHasTimestamp = HasTimestamp(y);
                // If x has a timestamp and y does not, the result is -1, so x comes first.
                if (xHasTimestamp != yHasTimestamp)
                    return xHasTimestamp ? -1 : 1;
                return string.CompareOrdinal(x, y);
            }
        }

        /// <summary>
        /// A name shorter than 19 characters makes Substring throw, so it counts as having no
        /// timestamp.
        /// </summary>
        private static bool HasTimestamp(string path)
        {
            try
            {
                DateTime.ParseExact(Path.GetFileName(path).Substring(0, 19), "yyyy-MM-dd HH-mm-ss", null);
                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
