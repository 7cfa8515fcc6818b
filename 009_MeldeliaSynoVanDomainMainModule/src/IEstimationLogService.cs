/*
 * Contract implemented by EstimationLogService: list all logs, add, remove or modify one, sweep
 * the table by a day count, and list logs from the last given days.
 */
using System.Collections.Generic;
using Meldelia.SynoVan.Domain.MainModule.Entities;

namespace Meldelia.SynoVan.Domain.MainModule
{
    public interface IEstimationLogService
    {
        List<EstimationLog> GetEstimationLogs();
        void AddEstimationLog(EstimationLog estimationLog);
        void RemoveEstimationLog(EstimationLog estimationLog);
        void ModifyEstimationLog(EstimationLog estimationLog);
        void AutosweepTable(int days);
        List<EstimationLog> GetEstimationLogsFromLastDays(int days);
    }
}
