/*
 * Service contract for EstimationLog with list, add, modify and remove calls. It also declares
 * AutosweepTable and GetEstimationLogsFromLastDays, which take the same int days parameter as on
 * IEstimationLogRepository.
 */
using Meldelia.SynoVan.Domain.MainModule.Entities;
using System.Collections.Generic;

namespace Meldelia.SynoVan.Domain.MainModule
{
    public interface IEstimationLogService
    {
        List<EstimationLog> GetEstimationLogs();

        List<EstimationLog> GetEstimationLogsFromLastDays(int days);

        void AddEstimationLog(EstimationLog estimationLog);

        void ModifyEstimationLog(EstimationLog estimationLog);

        void RemoveEstimationLog(EstimationLog estimationLog);

        void AutosweepTable(int days);
    }
}
