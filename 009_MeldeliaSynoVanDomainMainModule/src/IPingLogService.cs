/*
 * Write-only contract that takes a list of PingLog items and returns nothing.
 */
using Meldelia.SynoVan.Domain.MainModule.Entities;
using System.Collections.Generic;


namespace Meldelia.SynoVan.Domain.MainModule
{
    public interface IPingLogService
    {
        void AddItems(List<PingLog> items);
    }
}
