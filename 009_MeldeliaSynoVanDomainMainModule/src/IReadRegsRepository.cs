/*
 * Repository for ReadRegs that adds a per-device last-read lookup, date-based and filter-based
 * queries, and several queries named for CMEP. It also declares single-record lookups around a
 * date, and an AddItems of AlternativeReadRegs with RemoveTMPItems, a pair shaped like the one on
 * IEventsRepository.
 */
using System;
using System.Collections.Generic;
using Meldelia.SynoVan.Domain.Core;
using Meldelia.SynoVan.Domain.MainModule.Entities;

namespace Meldelia.SynoVan.Domain.MainModule
{
    public interface IReadRegsRepository : IRepository<ReadRegs>, IUnitOfWork
    {
        /// <summary>
        /// The result is a non-nullable DateTime, so an implementation has to return some value
        /// even for a device with no registers.
        /// </summary>
        DateTime GetDeviceLastRead(string deviceId);

        List<ReadRegs> GetRegistersFromDate(string deviceId, DateTime fromDate);

        List<ReadRegs> GetRegistersByDateForCMEP(string deviceId, DateTime date);

        List<ReadRegs> GetRegistersFromDate(string deviceId, string variable, DateTime fromDate);

        /// <summary>
        /// This overload adds customerColumn and deviceColumn strings and two flags,
        /// consumptionValue and exactDate, to the two-argument form above.
        /// </summary>
        List<ReadRegs> GetRegistersByDateForCMEP(string deviceId, DateTime date, string customerColumn, string deviceColumn, bool consumptionValue, bool exactDate);

        List<ReadRegs> GetRegistersByDateVarForCMEP(string deviceId, DateTime date, string customerColumn, string deviceColumn, string variable);

        /// <summary>
        /// Takes a start and a final date with the same column names and a consumption flag, and
        /// returns a list.
        /// </summary>
        List<ReadRegs> GetLastRegistersDatesForCMEP(string deviceId, DateTime startDate, DateTime finalDate, string customerColumn, string deviceColumn, bool isConsumptionValue);

        List<ReadRegs> GetRegisters(ReadingFilter filter);

        /// <summary>
        /// GetTopRegisters takes only a single string key.
        /// </summary>
        List<ReadRegs> GetTopRegisters(string key);

        List<ReadRegs> GetRegistersForDateRange(List<string> deviceIds, List<string> variables, DateTime fromDate, DateTime todate);

        /// <summary>
        /// This and the next two lookups each return one ReadRegs and select by variableDescription
        /// rather than by a variable id.
        /// </summary>
        ReadRegs GetLastRegisterByDate(string deviceId, string variableDescription, DateTime date);

        ReadRegs GetLastRegisterInByDateInDataRange(string deviceId, string variableDescription, DateTime initialDate, DateTime finalDate);

        ReadRegs GetFirstRegisterByDate(string deviceId, string variableDescription, DateTime date);

        bool AddItems(List<AlternativeReadRegs> items);

        bool RemoveTMPItems();

        List<ReadRegs> GetRegistersByDevice(string deviceId, DateTime initial, DateTime final);
    }
}
