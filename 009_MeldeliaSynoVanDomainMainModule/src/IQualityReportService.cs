/*
 * Service contract with exactly the two QualityReport queries of IQualityReportRepository, with
 * the same signatures and nothing more.
 */
using Meldelia.SynoVan.Domain.MainModule.Entities;
using System.Collections.Generic;


namespace Meldelia.SynoVan.Domain.MainModule
{
    public interface IQualityReportService
    {
        List<string> GetChannelCodes(string seqnum_quality);
        List<QualityReport> GetWaveFormReadingsByChannel(string seqnum_quality, string ChannelCode);
    }
}
