/*
 * Repository for QualityReport that lists channel codes for a seqnum_quality string and returns
 * readings for a seqnum_quality and ChannelCode pair.
 */
using Meldelia.SynoVan.Domain.Core;
using Meldelia.SynoVan.Domain.MainModule.Entities;
using System.Collections.Generic;



namespace Meldelia.SynoVan.Domain.MainModule
{
    public interface IQualityReportRepository : IRepository<QualityReport>, IUnitOfWork
    {
        List<string> GetChannelCodes(string seqnum_quality);
        List<QualityReport> GetWaveFormReadingsByChannel(string seqnum_quality, string ChannelCode);
    }
}
