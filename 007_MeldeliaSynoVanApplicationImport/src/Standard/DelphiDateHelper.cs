/*
 * Converts a Delphi day count, whose fraction is the time of day, into a .NET DateTime by adding
 * days to a fixed epoch.
 */
using System;

namespace Meldelia.SynoVan.Application.ImportExport.Main.Standard
{
    internal static class DelphiDateHelper
    {
        public static DateTime GetNetDateFromDelphiDate(double DelphiDatetime)
        {
            DateTime d = new DateTime(1899, 12, 30, 0, 0, 0, 0);
            return (d.AddDays(DelphiDatetime));
        }
    }
}
