/*
 * The service-wide singleton Start creates a timer that runs one pass at once and then every 30
 * seconds. A pass takes the lock object "pass" without waiting, so a tick that arrives while the
 * previous pass still runs is skipped rather than queued. Each schedule that is started is flagged
 * in the store, added to currentItems and run on its own background thread. That thread removes
 * the exporter from currentItems when it ends. The lock object "sync" guards the singleton and the
 * timer field, and currentItems is locked on itself wherever it is read or changed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Meldelia.SynoVan.Application.ImportExport.Core;
using Meldelia.SynoVan.Application.ImportExport.Core.Exports;
using Meldelia.SynoVan.Application.ImportExport.Main.Exports;
using Meldelia.SynoVan.Domain.MainModule;
using Meldelia.SynoVan.Domain.MainModule.Entities;
using Meldelia.SynoVan.Domain.MainModule.Entities.ImportExport;
using Meldelia.SynoVan.Domain.MainModule.ImportExport;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Exceptions;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Tracing;
using Meldelia.SynoVan.Infrastructure.CrossCutting.IoC;

namespace Meldelia.SynoVan.Application.ImportExport.Main
{
    /// <summary>
    /// Runs the export schedules in the service process. Every pass takes the due schedules
    /// (IExportScheduleService.GetSchedulestoExport), starts the exporter of each active one that is not
    /// already running and keeps it in CurrentItems until its progress reads FINISHED; then it records the
    /// exported devices' LAST_EXPORT, one EXPORT_LOG row, and moves a repeated schedule to its next
    /// execution or removes a one-time one.
    /// </summary>
    public class Exporter
    {
        /// <summary>
        /// Milliseconds between passes, 30000 being 30 seconds. The first pass has a due time of 0.
        /// </summary>
        private const int Interval = 30000;
        private static readonly object sync = new object();
        private static Exporter instance;
        /// <summary>
        /// Only Run removes entries, in its finally block. Readers go through CurrentItems, which
        /// hands back a copy.
        /// </summary>
        private readonly List<IExporter> currentItems = new List<IExporter>();
        /// <summary>
        /// Per-instance lock that is only ever tried, never waited on, so at most one pass runs at
        /// a time.
        /// </summary>
        private readonly object pass = new object();
        private Timer timer;

        private Exporter()
        {
        }

        public static Exporter Instance()
        {
            lock (sync)
            {
                // The instance is created lazily under the lock, and every later call returns the
                // same object.
                return instance ?? (instance = new Exporter());
            }
        }

        /// <summary>The exports running now (a copy).</summary>
        public List<IExporter> CurrentItems
        {
            // The copy is taken under the lock, so callers can enumerate it and call Cancel while
            // worker threads add or remove entries.
            get { lock (currentItems) return currentItems.ToList(); }
        }

        public void Start()
        {
            lock (sync)
            {
                // A second Start while the timer exists does nothing. After Stop has cleared the
                // field, Start creates a new timer.
                if (timer == null)
                    timer = new Timer(o => ExportSchedules(), null, 0, Interval);
            }
        }

        /// <summary>Stops looking for schedules and cancels the exports still running.</summary>
        public void Stop()
        {
            lock (sync)
            {
                if (timer != null)
                    timer.Dispose();
                timer = null;
            }
            // Cancel is only signalled here. Each exporter is removed and disposed by its own Run
            // thread once its progress reaches FINISHED.
            CurrentItems.ForEach(e => e.Cancel());
        }

        public void Cancel(int scheduleId)
        {
            // Every running exporter whose progress carries this schedule id is cancelled. When
            // none match, nothing happens.
            CurrentItems.Where(e => e.GetProgress().ExportScheduleId == scheduleId).ToList().ForEach(e => e.Cancel());
        }

        private void ExportSchedules()
        {
            if (!Monitor.TryEnter(pass))
                return;
            try
            {
                // A snapshot of the schedule ids now exporting, which the loop below compares with
                // each schedule's CommonTaskId.
                List<int> running = CurrentItems.Select(e => e.GetProgress().ExportScheduleId).ToList();
                // A null result from the service is treated as no schedules.
                foreach (ExportSchedule schedule in IoCFactory.Resolve<IExportScheduleService>().GetSchedulestoExport() ?? new List<ExportSchedule>())
                {
                    // A schedule starts only if it is active, not already flagged OnExecution in
                    // the store, and not in this process's running list.
                    if (schedule.CommonTask.IsActive && !schedule.CommonTask.OnExecution && !running.Contains(schedule.CommonTaskId))
                        StartExport(schedule);
                }
            }
            catch (Exception ex)
            {
                // A failure stops the rest of this pass and is traced. Exports already started
                // keep running, and the next tick tries again.
                IoCFactory.Resolve<ITraceManager>().TraceError(new PSException(11000, "Error loading schedules to export", ex), "");
            }
            finally
            {
                // Released in finally so that the next tick can enter.
                Monitor.Exit(pass);
            }
        }

        /// <summary>
        /// SMC and SMCExportPivot share SMCExporter. Any other type gets null.
        /// </summary>
        private static IExporter GetExporter(ExportSchedule schedule)
        {
            switch (schedule.Type)
            {
                case ExportType.CMEP: return new CMEPExporter(schedule);
                case ExportType.CCEE: return new CCEEExporter(schedule);
                case ExportType.IEE: return new IEEExporter(schedule);
                case ExportType.PQDIF: return new PQDIFExporter(schedule);
                case ExportType.MainFrame: return new MainFrameExporter(schedule);
                case ExportType.SMC:
                case ExportType.SMCExportPivot: return new SMCExporter(schedule);
                case ExportType.SMCCD: return new SMCCDExporter(schedule);
                default: return null;
            }
        }

        private void StartExport(ExportSchedule schedule)
        {
            IExporter exporter = GetExporter(schedule);
            if (exporter == null)
            {
                // The schedule is not flagged, so it stays due and the warning is traced again on
                // every pass.
                IoCFactory.Resolve<ITraceManager>().TraceWarning(string.Format("No exporter for schedule {0} of type {1}", schedule.CommonTaskId, schedule.Type), "");
                return;
            }
            // OnExecution is stored before the thread starts, so later passes skip the schedule
            // even if they read it before the exporter shows up in CurrentItems.
            schedule.CommonTask.OnExecution = true;
            IoCFactory.Resolve<IExportScheduleService>().ModifyExportSchedule(schedule);
            // The exporter is added before its thread starts, so Run's removal always finds it.
            lock (currentItems)
                currentItems.Add(exporter);
            // A background thread does not keep the process alive once the service stops.
            new Thread(() => Run(exporter, schedule)) { IsBackground = true }.Start();
        }

        private void Run(IExporter exporter, ExportSchedule schedule)
        {
            try
            {
                // Progress is polled every 500 ms until it reads FINISHED, so ExportFile may hand
                // its work off and return early. Results are read only after that.
                exporter.ExportFile();
                while (exporter.GetProgress().Type != PSProgressType.FINISHED)
                    Thread.Sleep(500);
                SaveLastExports(exporter.GetResults(), schedule);
                SaveExportLog();

                IExportScheduleService scheduleService = IoCFactory.Resolve<IExportScheduleService>();
                // A repeated schedule has its flag cleared and its next execution date set, so a
                // later pass picks it up again. A one-time schedule is deleted.
                if (schedule.CommonTask.IsRepetitive)
                {
                    schedule.CommonTask.OnExecution = false;
                    schedule.CommonTask.SetNextExecutionDate();
                    scheduleService.ModifyExportSchedule(schedule);
                }
                else
                    scheduleService.RemoveExportSchedule(schedule);
            }
            catch (Exception ex)
            {
                // The error is traced with the schedule's CommonTaskId. The finally block still
                // removes and disposes the exporter.
                IoCFactory.Resolve<ITraceManager>().TraceError(new PSException(11000, string.Format("Error exporting schedule {0}", schedule.CommonTaskId), ex), "");
            }
            finally
            {
                // This runs on success and on failure, so CurrentItems never keeps an exporter
                // whose thread has ended.
                lock (currentItems)
                    currentItems.Remove(exporter);
                exporter.Dispose();
            }
        }

        /// <summary>
        /// Only successful results that have a device id and an ExportedTo time are saved. The
        /// device's row is the one whose ExportTypeString equals the schedule type's name; it is
        /// updated if found, otherwise a new row is added. For example, device D1 exported to 10:00
        /// gets ExportDate 10:00 and StartExport set to its ExportedFrom.
        /// </summary>
        private static void SaveLastExports(List<ExportResult> results, ExportSchedule schedule)
        {
            ILastExportDateService service = IoCFactory.Resolve<ILastExportDateService>();
            foreach (ExportResult result in results.Where(r => r.Result && !string.IsNullOrEmpty(r.DeviceId) && r.ExportedTo.HasValue))
            {
                LastExportDate last = (service.GetDeviceLastExportDates(result.DeviceId) ?? new List<LastExportDate>()).Find(x => x.ExportTypeString == schedule.Type.ToString());
                if (last == null)
                {
                    service.AddLastExportDate(new LastExportDate { DeviceId = result.DeviceId, Type = schedule.Type, ExportDate = result.ExportedTo.Value, StartExport = result.ExportedFrom });
                    continue;
                }
                last.ExportDate = result.ExportedTo.Value;
                last.StartExport = result.ExportedFrom;
                service.ModifyLastExportDate(last);
            }
        }

        /// <summary>One EXPORT_LOG row per run; the log is swept as GeneralExportSettings sets it.</summary>
        private static void SaveExportLog()
        {
            IExportLogService service = IoCFactory.Resolve<IExportLogService>();
            // One row per finished run, stamped with the local time.
            service.AddExportLog(new ExportLog { ExportDate = DateTime.Now });
            List<SystemSetting> settings = IoCFactory.Resolve<ISystemSettingsService>().GetSystemSettings() ?? new List<SystemSetting>();
            SystemSetting sweep = settings.Find(x => x.ParameterName == "EXPORT_LOG_AUTOSWEEP_CHECK");
            SystemSetting days = settings.Find(x => x.ParameterName == "EXPORT_LOG_AUTOSWEEP_VALUE");
            // The sweep runs only when the check setting is exactly "True". With no value setting
            // it uses 1. A value that is not a number throws, and the error is traced in Run after
            // the last-export dates have already been saved.
            if (sweep != null && sweep.Value == "True")
                service.CleanExportLog(days != null ? Convert.ToInt32(days.Value) : 1);
        }
    }
}
