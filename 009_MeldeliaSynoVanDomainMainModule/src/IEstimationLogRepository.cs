/*
 * Repository for EstimationLog that adds two operations driven by a day count: AutosweepTable, and
 * a read of the logs from the last given number of days.
 */
using Meldelia.SynoVan.Domain.Core;
using Meldelia.SynoVan.Domain.MainModule.Entities;
using System.Collections.Generic;

namespace Meldelia.SynoVan.Domain.MainModule
{
    public interface IEstimationLogRepository : IRepository<EstimationLog>, IUnitOfWork
    {
       void AutosweepTable(int days);

       List<EstimationLog> GetEstimationLogsFromLastDays(int days);
    }
}
