/*
 * Declares a contract for listing, adding one or many, removing and cleaning SMCCDExportItem
 * entities.
 */
using System.Collections.Generic;
using Meldelia.SynoVan.Domain.MainModule.Entities;

namespace Meldelia.SynoVan.Domain.MainModule.ImportExport
{
    public interface ISMCCDExportItemService
    {
        List<SMCCDExportItem> GetSMCCDExportItems();
        void AddSMCCDExportItem(SMCCDExportItem exportItem);
        void AddSMCCDExportItems(List<SMCCDExportItem> exportItem);
        void RemoveSMCCDExportItem(SMCCDExportItem exportItem);
        /// <summary>
        /// Takes no argument and returns nothing, so which items it affects rests entirely with the
        /// implementation.
        /// </summary>
        void CleanItems();
    }
}
