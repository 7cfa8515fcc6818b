/*
 * Declares read and write operations over ReadRegs readings, most keyed by a device id and a date,
 * a start date or a date range. A group of reads suffixed ForCMEP also take customer and device
 * column names and boolean flags. Other members return one register, the first or last for a
 * variable description around a date. The rest cover single and batch writes and clearing TMP
 * items.
 */
namespace Meldelia.SynoVan.Domain.MainModule
{
    using System.Collections.Generic;
    using Meldelia.SynoVan.Domain.MainModule.Entities;
    using System;
    using Meldelia.SynoVan.Domain.MainModule.Caller;

    public interface IReadRegsService
    {
        List<ReadRegs> GetRegisters();
        void AddRegister(ReadRegs register);
        bool AddRegisters(List<ReadRegs> registers);
        void ModifyRegister(ReadRegs register);
        /// <summary>
        /// First of two GetRegistersByDateForCMEP overloads. This one takes only a device id and a
        /// date. The later one adds column names plus consumption and exact-date flags.
        /// </summary>
        List<ReadRegs> GetRegistersByDateForCMEP(string deviceId, DateTime date);
        void RemoveRegister(ReadRegs register);
        /// <summary>
        /// Returns a bare DateTime for the device rather than a register.
        /// </summary>
        DateTime GetDeviceLastRead(string deviceId);
        List<ReadRegs> GetRegistersFromDate(string deviceId, DateTime fromDate);
        /// <summary>
        /// Takes both ends of a date range along with the customer and device column names and the
        /// isConsumptionValue flag.
        /// </summary>
        List<ReadRegs> GetLastRegistersDatesForCMEP(string deviceId, DateTime startDate, DateTime finalDate,
            string customerColumn, string deviceColumn, bool isConsumptionValue);
        /// <summary>
        /// Overload of GetRegistersFromDate that also narrows the result by a variable name.
        /// </summary>
        List<ReadRegs> GetRegistersFromDate(string deviceId, string variable, DateTime fromDate);
        /// <summary>
        /// The only read that takes lists for both device ids and variables, bounded by a from date
        /// and a to date.
        /// </summary>
        List<ReadRegs> GetRegistersForDateRange(List<string> deviceIds, List<string> variables, DateTime fromDate, DateTime todate);
        List<ReadRegs> GetRegistersByDateForCMEP(string deviceId, DateTime date, string customerColumn, string deviceColumn,
            bool consumptionValue, bool exactDate);
        List<ReadRegs> GetRegistersByDateVarForCMEP(string deviceId, DateTime date, string customerColumn, string deviceColumn, string variable);
        List<ReadRegs> GetRegisters(ReadingFilter filter);
        /// <summary>
        /// Keyed by a single string key instead of a device and date, unlike most reads here.
        /// </summary>
        List<ReadRegs> GetTopRegisters(string key);
        ReadRegs GetLastRegisterByDate(string deviceId, string variableDescription, DateTime date);
        /// <summary>
        /// Like GetLastRegisterByDate, but the search is bounded by an initial date and a final
        /// date instead of a single date.
        /// </summary>
        ReadRegs GetLastRegisterInByDateInDataRange(string deviceId, string variableDescription, DateTime initialDate, DateTime finalDate);
        ReadRegs GetFirstRegisterByDate(string deviceId, string variableDescription, DateTime date);
        bool RemoveTMPItems();
        List<ReadRegs> GetRegistersByDevice(string deviceId, DateTime initial, DateTime final);
    }
}
