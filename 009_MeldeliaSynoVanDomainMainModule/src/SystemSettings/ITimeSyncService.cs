/*
 * Exposes one call, taking no arguments, that returns TimeSync entries as a list.
 */
using System.Collections.Generic;
using Meldelia.SynoVan.Domain.MainModule.Entities;

namespace Meldelia.SynoVan.Domain.MainModule.SystemSettings
{
    public interface ITimeSyncService
    {
        List<TimeSync> GetTimeSyncSettings();
    }
}
