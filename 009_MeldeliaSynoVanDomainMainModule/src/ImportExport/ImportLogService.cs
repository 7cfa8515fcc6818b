/*
 * Gives callers read, add, remove and purge access to import logs held in a repository. Writes
 * stage their changes and then call Commit. Reads list every log, logs from a start date, or logs
 * matching an ImportLogFilter, each through a matching repository query. Error handling differs by
 * method: most trace a PSException and return null or nothing. The start-date read rethrows, while
 * the filter read and the clean swallow errors without tracing them.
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
    /// Import log service
    /// </summary>
    public class ImportLogService : IImportLogService
    {
        private IImportLogRepository repository;
        private ITraceManager traceManager;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="repository"></param>
        /// <param name="traceManager"></param>
        public ImportLogService(IImportLogRepository repository, ITraceManager traceManager)
        {
            this.repository = repository;
            this.traceManager = traceManager;
        }

        /// <summary>
        /// Get import logs collection
        /// </summary>
        /// <returns></returns>
        public List<ImportLog> GetImportLogs()
        {
            try
            {
                // ToList inside the try also catches errors raised during enumeration; null
                // signals a failed load.
                return this.repository.GetAll().ToList();
            }
            catch (Exception ex)
            {
                this.traceManager.TraceError(new PSException(11000, "Error Loading Logs", ex), "");
                return null;
            }
        }

        /// <summary>
        /// Add an import log
        /// </summary>
        /// <param name="importLog"></param>
        public void AddImportLog(ImportLog importLog)
        {
            try
            {
                // The false argument goes straight to the repository's Add, and its result is
                // ignored.
                this.repository.Add(importLog, false);
                this.repository.Commit();
            }
            catch (Exception ex)
            {
                this.traceManager.TraceError(new PSException(11000, "Error Saving Log", ex), "");
            }
        }

        /// <summary>
        /// Removes an import log
        /// </summary>
        /// <param name="importLog"></param>
        public void RemoveImportLog(ImportLog importLog)
        {
            try
            {
                this.repository.Remove(importLog);
                this.repository.Commit();
            }
            catch (Exception ex)
            {
                this.traceManager.TraceError(new PSException(11000, "Error Removing Log", ex), "");
            }
        }

        public void RemoveImportLogs(List<ImportLog> importLogs)
        {
            try
            {
                // Bulk removal uses the repository's own RemoveImportLogs followed by one Commit;
                // failures are traced with code 5008 rather than 11000.
                this.repository.RemoveImportLogs(importLogs);
                this.repository.Commit();
            }
            catch (Exception ex)
            {
                this.traceManager.TraceError(new PSException(5008, "Error removing estimation logs", ex), "");
            }
        }

        /// <summary>
        /// Adds a collection of import logs
        /// </summary>
        /// <param name="importLogs"></param>
        public void AddImportLogs(List<ImportLog> importLogs)
        {
            try
            {
                // AddItems stages the whole list, and a single Commit follows.
                this.repository.AddItems(importLogs);
                this.repository.Commit();
            }
            catch (Exception ex)
            {
                this.traceManager.TraceError(new PSException(11000, "Error Saving Logs", ex), "");
            }
        }

        public List<ImportLog> GetImportLogs(DateTime startDate)
        {
            try
            {
                return this.repository.GetImportLogs(startDate);
            }
            catch
            {
                // A bare throw keeps the original stack trace, so the caller sees the repository's
                // exception unchanged.
                throw;
            }
        }

        public void CleanImportLog(int persistentDays) 
        {
            try
            {
                // No Commit is issued here, and any exception is dropped without tracing, so a
                // failed clean looks like success.
                this.repository.CleanImportLog(persistentDays);
            }
            catch
            {
            }
        }

        public List<ImportLog> GetImportLogs(Meldelia.SynoVan.Domain.MainModule.Entities.ImportExport.ImportLogFilter filter) 
        {
            try
            {
                return this.repository.GetImportLogs(filter);
            }
            catch
            {
                // Null is returned with nothing traced, so the cause of the failure is lost to the
                // caller.
                return null;
            }
        }
    }
}
