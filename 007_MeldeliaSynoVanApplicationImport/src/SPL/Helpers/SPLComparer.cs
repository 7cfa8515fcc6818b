/*
 * Orders file paths by the date in characters five to twelve of the file name, read as month, day
 * and four-digit year, so older files come first. Names that cannot be read that way fall through
 * to a second pass that ranks dated names ahead of undated ones.
 */
namespace Meldelia.SynoVan.Application.ImportExport.Main.SPL.Helpers
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;

    public class SPLComparer : IComparer<string>
    {

        #region IComparer<string> Members

        public int Compare(string x, string y)
        {
            string dateX;
            string dateY;
            DateTime a;
            DateTime b;

            try
            {
                // The date sits at positions 4 to 11 of the bare file name, for example
                // "ABCD03152021.xls" gives "03152021", March 15 2021; a shorter name makes
                // Substring throw and sends control to the catch block.
                dateX = Path.GetFileName(x).Substring(4, 8);
                dateY = Path.GetFileName(y).Substring(4, 8);
                a = DateTime.ParseExact(dateX, "MMddyyyy", null);
                b = DateTime.ParseExact(dateY, "MMddyyyy", null);

                // Equal dates return 0, so files from the same day keep no defined order relative
                // to each other under List.Sort.
                if (a < b)
                    return -1;
                if (a == b)
                    return 0;
                else
                    return 1;

            }
            catch
            {
                // A name too short or without a parsable date is reported as greater than a dated
                // one, so such files sort after the dated ones, among themselves by name.
                bool hasX = TryGetDate(x, out a);
                bool hasY = TryGetDate(y, out b);
                if (hasX == hasY)
                    return string.CompareOrdinal(x, y);
                return hasX ? -1 : 1;
            }

        }

        /// <summary>
        /// Returns false instead of throwing when the name has fewer than 12 characters or the
        /// eight characters do not parse; the out value is then DateTime.MinValue.
        /// </summary>
        private static bool TryGetDate(string path, out DateTime date)
        {
            date = DateTime.MinValue;
            try
            {
                string name = Path.GetFileName(path);
                return name != null && name.Length >= 12
                    && DateTime.TryParseExact(name.Substring(4, 8), "MMddyyyy", null, DateTimeStyles.None, out date);
            }
            catch
            {
                return false;
            }
        }

        #endregion
    }
}
