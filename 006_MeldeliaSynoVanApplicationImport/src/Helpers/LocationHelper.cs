/*
 * Time-zone lookups that, as written, ignore their input and return an empty string and index 0.
 */
using Meldelia.SynoVan.Infrastructure.CrossCutting.IoC;
using System;

namespace Meldelia.SynoVan.Application.ImportExport.Core.Helpers
{
    static class LocationHelper
    {
        
        public static string GetWindowsZoneFromPSZone(string zone)
        {
            return String.Empty;
        }

        public static int GetTimeZoneIndex(string zone)
        {
            return 0;
        }
    }
}
