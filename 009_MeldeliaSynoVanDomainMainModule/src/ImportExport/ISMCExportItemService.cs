/*
 * Declares the same list, add, bulk add, remove and clean contract as the SMCCD service, here
 * typed for SMCExportItem.
 */
using System.Collections.Generic;
using Meldelia.SynoVan.Domain.MainModule.Entities;

namespace Meldelia.SynoVan.Domain.MainModule.ImportExport
{
    public interface ISMCExportItemService
    {
        List<SMCExportItem> GetSMCExportItems();
        void AddSMCExportItem(SMCExportItem exportItem);
        void AddSMCExportItems(List<SMCExportItem> exportItem);
        void RemoveSMCExportItem(SMCExportItem exportItem);
        void CleanItems();
    }
}
