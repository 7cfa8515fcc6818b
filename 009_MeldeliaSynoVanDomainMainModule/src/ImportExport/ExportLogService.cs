/*
 * Wraps an export log repository so callers can list, add, remove and purge export logs without
 * handling most data-access failures themselves. Each write stages its change on the repository
 * and then calls Commit, so one service call ends in one commit. Failed reads come back as null,
 * and failed single writes are traced as a PSException and then dropped. The list removal rethrows
 * instead, and the clean swallows errors without tracing them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Meldelia.SynoVan.Domain.Core;
using Meldelia.SynoVan.Domain.MainModule.Entities;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Tracing;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Exceptions;

namespace Meldelia.SynoVan.Domain.MainModule.ImportExport
{
    /// <summary>
    /// Export log service
    /// </summary>
    public class ExportLogService : IExportLogService
    {
        /// <summary>
        /// Repository that holds staged adds and removes until Commit is called; every method in
        /// this service shares it.
        /// </summary>
        private IExportLogRepository repository;
        /// <summary>
        /// Receives each traced failure, wrapped in a PSException with code 11000 and the caught
        /// exception as its inner exception.
        /// </summary>
        private ITraceManager traceManager;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="repository"></param>
        /// <param name="traceManager"></param>
        public ExportLogService(IExportLogRepository repository, ITraceManager traceManager)
        {
            this.repository = repository;
            this.traceManager = traceManager;
        }

        /// <summary>
        /// Get export logs collection
        /// </summary>
        /// <returns></returns>
        public List<ExportLog> GetExportLogs()
        {
            try
            {
                // ToList runs inside the try, so errors raised while the query is enumerated are
                // caught here as well.
                return this.repository.GetAll().ToList();
            }
            catch (Exception ex)
            {
                this.traceManager.TraceError(new PSException(11000, "Error Loading Logs", ex), "");
                // Null rather than an empty list marks a failed load, so callers must check for it
                // before iterating.
                return null;
            }
        }

        /// <summary>
        /// Add an export log
        /// </summary>
        /// <param name="exportLog"></param>
        public void AddExportLog(ExportLog exportLog)
        {
            try
            {
                // The false argument is passed through to the repository's Add, and Add's result
                // is discarded here.
                this.repository.Add(exportLog, false);
                this.repository.Commit();
            }
            catch (Exception ex)
            {
                this.traceManager.TraceError(new PSException(11000, "Error Saving Log", ex), "");
            }
        }

        /// <summary>
        /// Removes an export log
        /// </summary>
        /// <param name="exportLog"></param>
        public void RemoveExportLog(ExportLog exportLog)
        {
            try
            {
                this.repository.Remove(exportLog);
                this.repository.Commit();
            }
            catch (Exception ex)
            {
                this.traceManager.TraceError(new PSException(11000, "Error Removing Log", ex), "");
            }
        }

        /// <summary>
        /// Adds a collection of export logs
        /// </summary>
        /// <param name="exportLogs"></param>
        public void AddExportLogs(List<ExportLog> exportLogs)
        {
            try
            {
                this.repository.AddItems(exportLogs);
                this.repository.Commit();
            }
            catch (Exception ex)
            {
                this.traceManager.TraceError(new PSException(11000, "Error Saving Logs", ex), "");
            }
        }

        /// <summary>
        /// Any exception from the repository is swallowed without a trace, so a failed clean
        /// returns normally; no Commit is issued here.
        /// </summary>
        public void CleanExportLog(int persistentDays)
        {
            try
            {
                this.repository.CleanExportLog(persistentDays);
            }
            catch
            {
            }
        }

        public void RemoveExportLog(List<ExportLog> exportLogs)
        {
            try
            {
                foreach (ExportLog log in exportLogs)
                {
                    // Null entries are skipped; a null list makes the foreach throw, and the catch
                    // below rethrows that exception unchanged.
                    if (log != null)
                        this.repository.Remove(log);
                }
                // A single Commit follows the loop rather than one per removed log.
                this.repository.Commit();
            }
            catch
            {
                throw;
            }
        }
    }
}
