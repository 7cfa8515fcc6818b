/*
 * Declares ReadingDetail operations: read all, add one or many, and look up details for one device
 * or several.
 */
namespace Meldelia.SynoVan.Domain.MainModule
{
    using System.Collections.Generic;

    using Meldelia.SynoVan.Domain.MainModule.Entities;

    public interface IReadingDetailService
    {
        List<ReadingDetail> GetReadingDetails();
        void AddReadingDetail(ReadingDetail readingDetail);
        void AddReadingDetails(List<ReadingDetail> readingDetails);
        List<ReadingDetail> GetDeviceReadingDetails(string deviceId);
        /// <summary>
        /// Batch form of the per-device lookup. It has the same signature as
        /// IReadingDetailRepository.GetDevicesReadingDetails.
        /// </summary>
        List<ReadingDetail> GetDevicesReadingDetails(List<string> ids);
    }
}
