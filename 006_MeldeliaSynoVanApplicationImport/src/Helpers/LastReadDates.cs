/*
 * Pairs a device's last read time in local and UTC form; EventMapper.CleanReadings compares events
 * against LastRead.
 */
using System;

namespace Meldelia.SynoVan.Application.ImportExport.Core.Helpers
{
    public class LastReadDates
    {
        public LastReadDates(DateTime lastRead, DateTime utcLastRead)
        {
            LastRead = lastRead;
            UTCLastRead = utcLastRead;
        }

        public DateTime LastRead { get; set; }
        public DateTime UTCLastRead { get; set; }
    }
}
