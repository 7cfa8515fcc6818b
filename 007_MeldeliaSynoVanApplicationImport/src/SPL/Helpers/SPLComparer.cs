namespace Meldelia.SynoVan.Application.ImportExport.Main.SPL.Helpers
{
    using System;
    using System.Collections.Generic;
    using System.IO;

    /// <summary>
    /// Orders file paths by the MMddyyyy date found at characters 4 to 11 of the file name, so that
    /// "SPL_03152021.xls" sorts before "SPL_04012021.xls".
    /// </summary>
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
                dateX = Path.GetFileName(x).Substring(4, 8);
                dateY = Path.GetFileName(y).Substring(4, 8);
                a = DateTime.ParseExact(dateX, "MMddyyyy", null);
                b = DateTime.ParseExact(dateY, "MMddyyyy", null);

                if (a < b)
                    return -1;
                if (a == b)
                    return 0;
                else
                    return 1;

            }
            catch
            {
                // A name too short or without a parsable date is reported as greater, so such
                // files tend to sort after the dated ones.
                return +1;
            }

        }

        #endregion
    }
}
