/*
 * Keeps SMC export items in a repository so callers can list them, add or remove one, add many,
 * and clear the table. Each add or remove is followed by Commit, so one call ends in one commit.
 * Failures in those methods are traced as PSException code 11000, and the list read returns null
 * when it fails. CleanItems has no try, so CleanTable errors reach the caller.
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
    /// SMC export item service component
    /// </summary>
    public class SMCExportItemService : ISMCExportItemService
    {
        /// <summary>
        /// Repository shared by every method; staged changes are applied on Commit.
        /// </summary>
        private ISMCExportItemRepository repository;
        private ITraceManager traceManager;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="repository"></param>
        /// <param name="traceManager"></param>
        public SMCExportItemService(ISMCExportItemRepository repository, ITraceManager traceManager)
        {
            this.repository = repository;
            this.traceManager = traceManager;
        }

        /// <summary>
        /// Get export items collection
        /// </summary>
        /// <returns></returns>
        public List<SMCExportItem> GetSMCExportItems()
        {
            try
            {
                // ToList inside the try catches errors raised during enumeration too; callers must
                // handle a null result.
                return this.repository.GetAll().ToList();
            }
            catch (Exception ex)
            {
                this.traceManager.TraceError(new PSException(11000, "Error Loading SMC Export Items", ex), "");
                return null;
            }
        }

        /// <summary>
        /// Add an export item
        /// </summary>
        /// <param name="exportItem"></param>
        public void AddSMCExportItem(SMCExportItem exportItem)
        {
            try
            {
                // The false argument is passed to Add, and Add's result is discarded.
                this.repository.Add(exportItem, false);
                this.repository.Commit();
            }
            catch (Exception ex)
            {
                this.traceManager.TraceError(new PSException(11000, "Error Saving Log", ex), "");
            }
        }

        /// <summary>
        /// Removes an export item
        /// </summary>
        /// <param name="exportItem"></param>
        public void RemoveSMCExportItem(SMCExportItem exportItem)
        {
            try
            {
                this.repository.Remove(exportItem);
                this.repository.Commit();
            }
            catch (Exception ex)
            {
                this.traceManager.TraceError(new PSException(11000, "Error Removing Log", ex), "");
            }
        }

        /// <summary>
        /// Adds a collection of export items
        /// </summary>
        /// <param name="exportItems"></param>
        public void AddSMCExportItems(List<SMCExportItem> exportItems)
        {
            try
            {
                // AddItems stages the whole list, and one Commit covers all of it.
                this.repository.AddItems(exportItems);
                this.repository.Commit();
            }
            catch (Exception ex)
            {
                this.traceManager.TraceError(new PSException(11000, "Error Saving Logs", ex), "");
            }
        }

        public void CleanItems()
        {
            // No try/catch here, so a CleanTable exception propagates unchanged.
            this.repository.CleanTable();
        }
    }
}
