/*
 * Orders names chronologically by the timestamp embedded after their first '[', refined by an
 * optional millisecond count after '@'.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Meldelia.SynoVan.Application.ImportExport.Main.Standard.Helpers
{
    public class StandardComparer : IComparer<string>
    {
        /// <summary>
        /// Orders names by the yyyyMMddHHmmss stamp that follows the first '['. A name without '['
        /// sorts after one with it, and if neither has it the result is 0.
        /// </summary>
        public int Compare(string x, string y)
        {
            if (!x.Contains('[')) { return y.Contains('[') ? 1 : 0; }
            if (!y.Contains('[')) { return -1; }

            try
            {
                // Exactly 14 characters after '[' are taken. A name too short for that throws, and
                // the outer catch returns 1.
                string xVal = x.Substring(x.IndexOf('[') + 1, 14);
                string yVal = y.Substring(y.IndexOf('[') + 1, 14);
                DateTime xDate = DateTime.Now;
                DateTime yDate = DateTime.Now;

                xDate = DateTime.ParseExact(xVal, "yyyyMMddHHmmss", null);
                // The five characters after '@' are added as milliseconds, so "@00250" adds 250
                // ms.
                if (x.Contains('@')) { xDate = xDate.AddMilliseconds(Convert.ToDouble(x.Substring(x.IndexOf('@') + 1, 5))); }

                // If only y's stamp fails to parse, x sorts first. A failure on x's stamp instead
                // returns 1 from the outer catch.
                try
                {
                    yDate = DateTime.ParseExact(yVal, "yyyyMMddHHmmss", null);
                    if (y.Contains('@')) { yDate = yDate.AddMilliseconds(Convert.ToDouble(y.Substring(y.IndexOf('@') + 1, 5))); }
                }
                catch { return -1; }

                if (xDate < yDate)
                    return -1;
                else if (xDate == yDate)
                    return 0;
                else
                    return 1;
            }
            catch { return 1; }
        }
    }
}
