/*
 * Manages export schedules through a repository: loading all of them, one by id or the set from
 * the repository's schedules-to-export query, and adding, removing and modifying them. Every write
 * stages its change on the repository and ends with Commit. Failures are traced as PSException
 * code 11000. A failed read then returns null, a failed bool-returning write returns false, and a
 * void write returns nothing.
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
    /// Export schedule service
    /// </summary>
    public class ExportScheduleService : IExportScheduleService
    {
        /// <summary>
        /// Repository shared by all methods; writes stay staged on it until Commit is called.
        /// </summary>
        private IExportScheduleRepository repository;
        private ITraceManager traceManager;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="repository"></param>
        /// <param name="traceManager"></param>
        public ExportScheduleService(IExportScheduleRepository repository, ITraceManager traceManager)
        {
            this.repository = repository;
            this.traceManager = traceManager;
        }

        /// <summary>
        /// Get export schedules collection
        /// </summary>
        /// <returns></returns>
        public List<ExportSchedule> GetExportSchedules()
        {
            try
            {
                // ToList inside the try means errors during enumeration are caught too; on failure
                // the caller gets null, not an empty list.
                return this.repository.GetAll().ToList();
            }
            catch (Exception ex)
            {
                this.traceManager.TraceError(new PSException(11000, "Error Loading Logs", ex), "");
                return null;
            }
        }

        /// <summary>
        /// Add an export schedule
        /// </summary>
        /// <param name="exportSchedule"></param>
        public void AddExportSchedule(ExportSchedule exportSchedule)
        {
            try
            {
                // The result of Add is discarded here, unlike in AddExportSchedules, which reports
                // it to the caller.
                this.repository.Add(exportSchedule, false);
                this.repository.Commit();
            }
            catch (Exception ex)
            {
                this.traceManager.TraceError(new PSException(11000, "Error Saving Log", ex), "");
            }
        }

        /// <summary>
        /// Removes an export schedule
        /// </summary>
        /// <param name="exportSchedule"></param>
        public void RemoveExportSchedule(ExportSchedule exportSchedule)
        {
            try
            {
                this.repository.Remove(exportSchedule);
                this.repository.Commit();
            }
            catch (Exception ex)
            {
                this.traceManager.TraceError(new PSException(11000, "Error Removing Log", ex), "");
            }
        }

        /// <summary>
        /// Adds a collection of export schedules
        /// </summary>
        /// <param name="exportSchedules"></param>
        public bool AddExportSchedules(List<ExportSchedule> exportSchedules)
        {
            // flag starts true, so an empty list makes no Add calls, still commits and reports
            // success.
            bool flag = true;
            try
            {
                // Count is read before the loop, so a null list throws here, is traced, and the
                // method returns false.
                this.traceManager.TraceInfo(String.Format("Inserting {0} Schedules", exportSchedules.Count), "");
                foreach (ExportSchedule exportSchedule in exportSchedules)
                    flag = this.repository.Add(exportSchedule, false);
                // Commit runs after the loop whatever values Add returned.
                this.repository.Commit();
                return flag;
            }
            catch (Exception ex)
            {
                this.traceManager.TraceError(new PSException(11000, "Error Saving Logs", ex), "");
                return false;
            }
        }

        public bool ModifyExportSchedule(ExportSchedule exportSchedule)
        {
            // status takes Modify's result, and becomes false if Modify or Commit throws.
            bool status = true;
            try
            {
                status = this.repository.Modify(exportSchedule);
                // Commit runs even when Modify returned false.
                this.repository.Commit();
            }
            catch (Exception ex)
            {
                status = false;
                this.traceManager.TraceError(new PSException(11000, "Error Updating export schedule.", ex), "");
            }
            return status;
        }
        public ExportSchedule GetExportScheduleById(int id)
        {
            try
            {
                // On any exception the error is traced and the caller receives null.
                return this.repository.GetExportScheduleById(id);
            }
            catch (Exception ex)
            {
                this.traceManager.TraceError(new PSException(11000, "Error loading Export Schedule.", ex), "");
                return null;
            }
        }

        public List<ExportSchedule> GetSchedulestoExport()
        {
            try
            {
                // Which schedules are returned is decided entirely by the repository's query; this
                // method only adds tracing and null on failure.
                return this.repository.GetSchedulestoExport();
            }
            catch(Exception ex)
            {
                this.traceManager.TraceError(new PSException(11000, "Error loading schedules to export.", ex), "");
                return null;
            }
        }
    }
}
