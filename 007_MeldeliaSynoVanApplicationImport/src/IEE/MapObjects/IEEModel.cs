/*
 * Collects the devices an export schedule will export, together with the reading type and date
 * window, all inside the constructor. The reading type is read from the READINGS_TYPE_TO_EXPORT
 * system setting. When the schedule has a date filter, all of its devices are kept and the window
 * comes from that filter; otherwise only devices with at least one last export date are kept, and
 * each other device is traced as a warning.
 */
using Meldelia.SynoVan.Domain.MainModule;
using Meldelia.SynoVan.Domain.MainModule.Entities;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Serialization;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Tracing;
using Meldelia.SynoVan.Infrastructure.CrossCutting.IoC;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Meldelia.SynoVan.Application.ImportExport.Main.IEE.MapObjects
{
    public class IEEModel
    {
        private ITraceManager traceManager;

        public IEEModel(ExportSchedule exportSchedule, ITraceManager traceManager)
        {
            this.traceManager = traceManager;
            // List.Find returns null when no setting has this name, and reading Value then throws.
            this.ReadingType = IoCFactory.Resolve<ISystemSettingsService>().GetSystemSettings().Find(x => x.ParameterName == "READINGS_TYPE_TO_EXPORT").Value;

         

            List<Device> devices = IoCFactory.Resolve<IDeviceService>().GetDeviceToExport(exportSchedule.ExportScheduleDevices.Select(x => x.DeviceId).ToList());
            this.DeviceToExport = new List<Device>();
            if (!string.IsNullOrEmpty(exportSchedule.DateFilterString))
            {

                DateFilter filter = XmlObjectSerializer.DeserializeFromXml<DateFilter>(exportSchedule.DateFilterString);
                // Date keeps only the day, so a filter starting at 10:30 on one day starts at that
                // day's midnight.
                this.StartDate = filter.InitialDate.Date;
                this.EndDate = filter.FinalDate.Date;
                this.DeviceToExport.AddRange(devices);
            }
            else
            {
                foreach (var item in devices)
                {
                    if (item.LastExportDates != null && item.LastExportDates.Count > 0)
                    {
                        this.DeviceToExport.Add(item);
                    }
                    else
                    {
                        this.traceManager.TraceWarning(string.Format("LastExport date not foud for device {0}, is not posible to export it", item.DeviceId), "");
                    }
                }
            }
        }
        public string ReadingType
        {
            get;
            set;
        }
        public List<Device> DeviceToExport
        {
            get;
            set;
        }

        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public bool IsLastExportDate { get; set; }
    }
}
