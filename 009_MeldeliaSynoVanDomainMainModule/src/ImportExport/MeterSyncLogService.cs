/*
 * Stores and queries meter sync logs through a repository. Single and bulk adds and removes are
 * each followed by Commit. Reads return all logs, logs from a start date, or logs matching an
 * ImportLogFilter, and a clean takes a number of days. The fields are readonly, so the repository
 * and trace manager are fixed at construction. Most methods trace and absorb errors; the
 * start-date read has no try, and the filter read and the clean absorb errors without tracing
 * them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Meldelia.SynoVan.Domain.Core;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Tracing;
using Meldelia.SynoVan.Domain.MainModule.Entities;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Exceptions; 
namespace Meldelia.SynoVan.Domain.MainModule.ImportExport
{
    public class MeterSyncLogService : IMeterSyncLogService
    {
        private readonly IMeterSyncLogRepository repository;
        private readonly ITraceManager traceManager;

        public MeterSyncLogService(IMeterSyncLogRepository repository, ITraceManager traceManager)
        {
            this.repository = repository;
            this.traceManager = traceManager;
        }

        public void AddMeterSyncLog(MeterSyncLog MeterSyncLog)
        {
            try
            {
                // The false argument is passed to Add, and its result is discarded.
                this.repository.Add(MeterSyncLog, false);
                this.repository.Commit();
            }
            catch (Exception ex)
            {
                this.traceManager.TraceError(new PSException(11000, "Error Saving Log", ex), "");
            }
        }

        public void AddMeterSyncLogs(List<MeterSyncLog> MeterSyncLogs)
        {
            try
            {
                this.repository.AddItems(MeterSyncLogs);
                this.repository.Commit();
            }
            catch (Exception ex)
            {
                this.traceManager.TraceError(new PSException(11000, "Error Saving Logs", ex), "");
            }
        }

        public void CleanMeterSyncLog(int persistentDays)
        { 
            try
            {
                // Any exception is swallowed without a trace, and no Commit is issued here.
                this.repository.CleanMeterSyncLog(persistentDays);
            }
            catch 
            {
            }
        }

        public List<MeterSyncLog> GetMeterSyncLogs()
        {
            try
            {
                // ToList runs inside the try so that enumeration errors are caught; the caller
                // gets null on failure.
                return this.repository.GetAll().ToList();
            }
            catch (Exception ex)
            {
                this.traceManager.TraceError(new PSException(11000, "Error Loading Logs", ex), "");
                return null;
            }
        }

        public List<MeterSyncLog> GetMeterSyncLogs(DateTime startDate)
        {
            // With no try block here, repository exceptions reach the caller directly.
            return this.repository.GetMeterSyncLogs(startDate);
        }

        public List<MeterSyncLog> GetMeterSyncLogs(Meldelia.SynoVan.Domain.MainModule.Entities.ImportExport.ImportLogFilter filter)
        {
            try
            {
                return this.repository.GetMeterSyncLogs(filter);
            }
            catch
            {
                // Null is returned with nothing traced.
                return null;
            }
        }

        public void RemoveMeterSyncLog(MeterSyncLog MeterSyncLog)
        {
            try
            {
                this.repository.Remove(MeterSyncLog);
                this.repository.Commit();
            }
            catch (Exception ex)
            {
                this.traceManager.TraceError(new PSException(11000, "Error Removing Log", ex), "");
            }
        }

        public void RemoveMeterSyncLogs(List<MeterSyncLog> MeterSyncLogs)
        {
            try
            {
                // Bulk removal goes through the repository's RemoveMeterSyncLogs and then one
                // Commit; failures are traced with code 5008.
                this.repository.RemoveMeterSyncLogs(MeterSyncLogs);
                this.repository.Commit();
            }
            catch (Exception ex)
            {
                this.traceManager.TraceError(new PSException(5008, "Error removing estimation logs", ex), "");
            }
        }
    }
}
