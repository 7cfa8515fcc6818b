using System;
using System.Collections.Generic;
using System.Linq;
using Meldelia.SynoVan.Domain.MainModule.Entities;
using Meldelia.SynoVan.Domain.MainModule.Entities.Custom;
using Meldelia.SynoVan.Domain.MainModule.Entities.ImportExport;
using Meldelia.SynoVan.Domain.MainModule.ImportExport;
using Meldelia.SynoVan.Infrastructure.CrossCutting.IoC;

namespace Meldelia.SynoVan.Application.ImportExport.Main.Exports
{
    /// <summary>
    /// The time range a schedule exports, from its DateFilter as AddExportScheduleFrm stores it.
    /// </summary>
    public static class ExportDates
    {
        /// <summary>
        /// {from, to}: no filter or FromLastExportDate gives the second after the last export up to now;
        /// StaticDate (or none chosen) the filter's own dates; any other DynamicDate its range as of today,
        /// so a repeated schedule moves with the calendar.
        /// </summary>
        public static DateTime[] GetDates(DateFilter filter, DateTime lastExport)
        {
            if (filter == null || filter.FromLastExportDate)
                return new[] { lastExport.AddSeconds(1), DateTime.Now };
            if (filter.DynamicDate <= DynamicDate.StaticDate)
                return new[] { filter.InitialDate, filter.FinalDate };
            return DynamicDateHelper.GetDates(filter.DynamicDate);
        }

        /// <summary>The device's latest export of this type (LAST_EXPORT), or one month back when it has none.</summary>
        public static DateTime LastExport(ExportType type, string deviceId)
        {
            var dates = (IoCFactory.Resolve<ILastExportDateService>().GetDeviceLastExportDates(deviceId) ?? new List<LastExportDate>())
                .Where(x => x.ExportTypeString == type.ToString()).ToList();
            return dates.Count > 0 ? dates.Max(x => x.ExportDate) : DateTime.Now.Date.AddMonths(-1);
        }

        public static DateTime? Latest(DateTime? latest, DateTime date)
        {
            return latest.HasValue && latest.Value > date ? latest : date;
        }
    }
}
