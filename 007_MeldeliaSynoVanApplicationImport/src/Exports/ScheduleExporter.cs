using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Linq;
using Meldelia.SynoVan.Application.ImportExport.Core;
using Meldelia.SynoVan.Application.ImportExport.Core.Exports;
using Meldelia.SynoVan.Domain.MainModule;
using Meldelia.SynoVan.Domain.MainModule.Entities;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Exceptions;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Tracing;
using Meldelia.SynoVan.Infrastructure.CrossCutting.IoC;

namespace Meldelia.SynoVan.Application.ImportExport.Main.Exports
{
    /// <summary>
    /// What the schedule exporters share. They run as the importers do: ExportFile starts the work once on its own
    /// thread, the progress ends as ProgressFinished and the results are read then. Cancel stops the work at the next
    /// item it checks.
    /// </summary>
    public abstract class ScheduleExporter : IExporter
    {
        protected readonly ExportSchedule schedule;
        protected readonly List<ExportResult> results = new List<ExportResult>();
        protected ITraceManager traceManager;
        protected volatile bool cancelled;
        private readonly ExportProgress progress;
        private Thread exportThread;

        protected ScheduleExporter(ExportSchedule schedule, string traceName)
        {
            this.schedule = schedule;
            traceManager = TraceHelper.GetTraceManager(string.Format("{0}_{1}.xml", traceName, schedule.CommonTaskId), 2000000L, 2);
            progress = new ExportProgress { ExportScheduleId = schedule.CommonTaskId, TotalPercentage = 100, ProcessDescription = "Starting", Type = PSProgressType.Pending };
        }

        public void ExportFile()
        {
            if (exportThread == null)
            {
                exportThread = new Thread(ExportStart);
                exportThread.Start();
            }
        }

        private void ExportStart()
        {
            DateTime start = DateTime.Now;
            traceManager.TraceInfo("Starting Export Process.", "Process Start");
            UpdateProcess(10, "Exporting", PSProgressType.Processing);
            try
            {
                Export();
            }
            catch (Exception ex)
            {
                traceManager.TraceError(new PSException(12000, "Error exporting file", ex));
                results.Add(NewResult(false, "Error exporting file", null));
            }
            foreach (ExportResult result in results)
            {
                result.StartDate = start;
                result.EndDate = DateTime.Now;
                result.EllapsedTime = (result.EndDate - start).TotalSeconds;
            }
            traceManager.TraceInfo("Export Process finished.", "Process End");
            UpdateProcess(100, cancelled ? "Cancelled" : "Finished", PSProgressType.Finished);
        }

        /// <summary>Writes the file(s) of the schedule and adds a result for each.</summary>
        protected abstract void Export();

        protected ExportResult NewResult(bool result, string errorMessage, string fileName)
        {
            return new ExportResult { Result = result, ErrorMessage = errorMessage, FileName = fileName, Type = schedule.Type, ExportSchedule = schedule };
        }

        /// <summary>A result for one device: the engine writes its LAST_EXPORT (ExportedTo) when it succeeded.</summary>
        protected void AddResult(bool result, string fileName, string deviceId, DateTime? from, DateTime? to, string errorMessage = null)
        {
            ExportResult exportResult = NewResult(result, errorMessage, fileName);
            exportResult.DeviceId = deviceId;
            exportResult.ExportedFrom = from;
            exportResult.ExportedTo = to;
            results.Add(exportResult);
        }

        /// <summary>The devices of the schedule; a schedule without devices covers all of them (AddExportScheduleFrm).</summary>
        protected List<string> DeviceIds()
        {
            List<string> ids = schedule.ExportScheduleDevices.Select(d => d.DeviceId).ToList();
            return ids.Count > 0 ? ids : IoCFactory.Resolve<IDeviceService>().GetDevicesIds();
        }

        /// <summary>The range the schedule exports for one device, from its DateFilter and the device's last export.</summary>
        protected DateTime[] DeviceDates(string deviceId)
        {
            return ExportDates.GetDates(schedule.DateFilter, ExportDates.LastExport(schedule.Type, deviceId));
        }

        /// <summary>The path of fileName in folder, which is created when missing.</summary>
        protected static string GetFilePath(string folder, string fileName)
        {
            Directory.CreateDirectory(folder);
            return Path.Combine(folder, fileName);
        }

        protected void UpdateProcess(int actualPercent, string description, PSProgressType type)
        {
            lock (progress)
            {
                progress.ActualPercent = actualPercent;
                progress.ProcessDescription = description;
                progress.Type = type;
            }
        }

        public ExportProgress GetProgress()
        {
            lock (progress)
            {
                return new ExportProgress { ActualPercent = progress.ActualPercent, TotalPercentage = progress.TotalPercentage, ProcessDescription = progress.ProcessDescription, Type = progress.Type, ExportScheduleId = progress.ExportScheduleId };
            }
        }

        public List<ExportResult> GetResults()
        {
            return results;
        }

        public void Cancel()
        {
            cancelled = true;
        }

        public void Dispose()
        {
            if (traceManager != null)
            {
                traceManager.Dispose();
                traceManager = null;
            }
        }
    }
}
