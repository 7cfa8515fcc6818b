/*
 * Read-only pass-through to an IQualityReportRepository. One call lists the channel codes for a
 * seqnum_quality value. The other returns that value's wave-form readings for one channel.
 */
namespace Meldelia.SynoVan.Domain.MainModule
{
    using System.Collections.Generic;
    using Meldelia.SynoVan.Domain.MainModule.Entities;
    using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Tracing;

    public class QualityReportService : IQualityReportService
    {
        private IQualityReportRepository repository;
        private ITraceManager traceManager;

        public QualityReportService(IQualityReportRepository repository, ITraceManager traceManager)
        {
            this.repository = repository;
            this.traceManager = traceManager;
        }

        public List<string> GetChannelCodes(string seqnum_quality)
        {
            return this.repository.GetChannelCodes(seqnum_quality);
        }

        /// <summary>
        /// Takes the same seqnum_quality as GetChannelCodes plus a single channel code.
        /// </summary>
        public List<QualityReport> GetWaveFormReadingsByChannel(string seqnum_quality, string ChannelCode)
        {
            return this.repository.GetWaveFormReadingsByChannel(seqnum_quality, ChannelCode);
        }
    }
}
