/*
 * Keeps SMC CD export items in a repository so callers can list, add, remove and clear them.
 * Single adds and removes stage on the repository and commit at once. The bulk add calls AddItems
 * and issues no Commit in this method. CleanItems has no try, so its errors reach the caller,
 * while other failures are traced as PSException code 11000 and the list read returns null.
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
    /// SMC CD export item service component
    /// </summary>
    public class SMCCDExportItemService : ISMCCDExportItemService
    {
        /// <summary>
        /// Repository shared by every method here; single writes are committed on it right after
        /// staging.
        /// </summary>
        private ISMCCDExportItemRepository repository;
        private ITraceManager traceManager;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="repository"></param>
        /// <param name="traceManager"></param>
        public SMCCDExportItemService(ISMCCDExportItemRepository repository, ITraceManager traceManager)
        {
            this.repository = repository;
            this.traceManager = traceManager;
        }

        /// <summary>
        /// Get export items collection
        /// </summary>
        /// <returns></returns>
        public List<SMCCDExportItem> GetSMCCDExportItems()
        {
            try
            {
                // ToList runs inside the try, so enumeration errors are caught as well and turned
                // into null.
                return this.repository.GetAll().ToList();
            }
            catch (Exception ex)
            {
                this.traceManager.TraceError(new PSException(11000, "Error Loading SMCCD Export Items", ex), "");
                return null;
            }
        }

        /// <summary>
        /// Add an export item
        /// </summary>
        /// <param name="exportItem"></param>
        public void AddSMCCDExportItem(SMCCDExportItem exportItem)
        {
            try
            {
                // The false argument is passed through to Add, and its result is not used.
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
        public void RemoveSMCCDExportItem(SMCCDExportItem exportItem)
        {
            try
            {
                this.repository.Remove(exportItem);
                this.repository.Commit();
            }
            catch (Exception ex)
            {
                this.traceManager.TraceError(new PSException(11000, "Error Removing SMC CD Export Item", ex), "");
            }
        }

        /// <summary>
        /// Adds a collection of export items
        /// </summary>
        /// <param name="exportItems"></param>
        public void AddSMCCDExportItems(List<SMCCDExportItem> exportItems)
        {
            try
            {
                // Only AddItems is called; this method issues no Commit of its own.
                this.repository.AddItems(exportItems);
            }
            catch (Exception ex)
            {
                this.traceManager.TraceError(new PSException(11000, "Error Saving SMC CD Export Items", ex), "");
            }
        }

        public void CleanItems()
        {
            // There is no try/catch, so any exception from CleanTable propagates unchanged to the
            // caller.
            this.repository.CleanTable();
        }
    }
}
