/*
 * Declares storage for ReadingDetail entities, adding lookups for one device id or for a list of
 * ids.
 */
namespace Meldelia.SynoVan.Domain.MainModule
{
    using System.Collections.Generic;
    using Meldelia.SynoVan.Domain.Core;
    using Meldelia.SynoVan.Domain.MainModule.Entities;

    public interface IReadingDetailRepository : IRepository<ReadingDetail>, IUnitOfWork
    {
        List<ReadingDetail> GetDeviceReadingDetails(string DeviceId);
        List<ReadingDetail> GetDevicesReadingDetails(List<string> ids);
    }
}
