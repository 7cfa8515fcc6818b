/*
 * Service over the reading-register repository that decides, method by method, how failures reach
 * the caller. The single add, remove and modify each call Commit right after the change, and on
 * error they log a PSException with their own code and return normally, so the caller sees no
 * failure. Most filtered queries log the error and return null, while GetRegisters() and the plain
 * pass-throughs let exceptions propagate. AddRegisters chooses between one bulk insert and
 * per-item AddRegister calls by the PSCache.UseBulkInserts flag and reports the outcome as a bool.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Meldelia.SynoVan.Domain.MainModule.Entities;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Tracing;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Exceptions;
using Meldelia.SynoVan.Domain.Core;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core;
namespace Meldelia.SynoVan.Domain.MainModule
{
    public class ReadRegsService : IReadRegsService
    {
        private IReadRegsRepository repository;
        private ITraceManager traceManager;

        public ReadRegsService(IReadRegsRepository repository, ITraceManager traceManager)
        {
            this.repository = repository;
            this.traceManager = traceManager;
        }

        /// <summary>
        /// Returns null rather than an empty list when the repository throws, so callers must check
        /// for null. Code 16005 is shared with the other CMEP queries, so the code alone does not
        /// show which query failed.
        /// </summary>
        public List<ReadRegs> GetRegistersByDateForCMEP(string deviceId, DateTime date)
        {
            try
            {
                return repository.GetRegistersByDateForCMEP(deviceId, date);
            }
            catch (Exception ex)
            {
                traceManager.TraceError(new PSException(16005, "Error loading top registers for CMEP", ex), "");

                return null;
            }


        }
        /// <summary>
        /// No try block, so exceptions from GetAll or from materializing the list propagate.
        /// </summary>
        public List<ReadRegs> GetRegisters()
        {

            return repository.GetAll().ToList();

        }
        /// <summary>
        /// Commit runs only if Add succeeds. Any exception from either is logged under 16009 and
        /// swallowed, so this method returns normally even when nothing was stored.
        /// </summary>
        public void AddRegister(ReadRegs register)
        {
            try
            {
                repository.Add(register);
                repository.Commit();
            }
            catch (Exception ex)
            {
                traceManager.TraceError(new PSException(16009, "Error Adding register", ex), "");
            }

        }
        /// <summary>
        /// Same shape as AddRegister: Commit only after a successful Remove, with failures logged
        /// under 16008 and not rethrown.
        /// </summary>
        public void RemoveRegister(ReadRegs register)
        {
            try
            {
                repository.Remove(register);
                repository.Commit();
            }
            catch (Exception ex)
            {
                traceManager.TraceError(new PSException(16008, "Error removing register", ex), "");
            }
        }
        /// <summary>
        /// Commit only after a successful Modify, with failures logged under 16007 and not
        /// rethrown.
        /// </summary>
        public void ModifyRegister(ReadRegs register)
        {

            try
            {
                repository.Modify(register);
                repository.Commit();
            }
            catch (Exception ex)
            {
                traceManager.TraceError(new PSException(16007, "Error modifying register", ex), "");
            }
        }

        /// <summary>
        /// Returns true unless the bulk insert reports false or an exception reaches the outer
        /// catch, which also covers a null list. For example, with UseBulkInserts off and three
        /// registers where the second fails, AddRegister logs that failure, the other two are
        /// committed one by one, and the result is still true.
        /// </summary>
        public bool  AddRegisters(List<ReadRegs> registers)
        {
            bool answer = true;
            try {

                // Bulk path: the whole list goes to AddItems in one call, and no Commit is issued
                // here, unlike the per-item path.
                if (PSCache.UseBulkInserts)
                {
                    List<AlternativeReadRegs> tmpSubList = new List<AlternativeReadRegs>();
                    // Each element is cast to AlternativeReadRegs before anything is sent. If a
                    // cast throws, the repository has received nothing yet, and the outer catch
                    // logs 16002 and returns false.
                    registers.ForEach(x => tmpSubList.Add((AlternativeReadRegs)x));
                    answer = repository.AddItems(tmpSubList);
                }
                else
                {
                    foreach (ReadRegs register in registers)
                    {
                        // AddRegister already catches and logs its own errors, so this inner catch
                        // only sees exceptions that get past it. A failed item never stops the
                        // loop or changes answer.
                        try
                        {
                            AddRegister(register);
                        }
                        catch { }
                    }
                }
            }
            catch (Exception ex) {
                traceManager.TraceError(new PSException(16002, "Error storing registers", ex), "");
                answer = false;
            }

            return answer;
        }

        /// <summary>
        /// This and the other direct pass-throughs in this class add no error handling, so
        /// repository exceptions reach the caller.
        /// </summary>
        public DateTime GetDeviceLastRead(string deviceId)
        {
            return repository.GetDeviceLastRead(deviceId);
        }

        public List<ReadRegs> GetRegistersFromDate(string deviceId, DateTime fromDate)
        {
            return repository.GetRegistersFromDate(deviceId, fromDate);
        }

        /// <summary>
        /// Unlike the two-argument overload above, this one narrows by variable, logs 16006 and
        /// returns null on failure.
        /// </summary>
        public List<ReadRegs> GetRegistersFromDate(string deviceId, string variable, DateTime fromDate)
        {

            try
            {
                return repository.GetRegistersFromDate(deviceId, variable, fromDate);
            }
            catch (Exception ex)
            {
                traceManager.TraceError(new PSException(16006, "Error loading registers from date.", ex), "");

                return null;
            }
        }

        /// <summary>
        /// Passes every column name and flag unchanged, so their meaning is decided only by the
        /// repository.
        /// </summary>
        public List<ReadRegs> GetRegistersByDateForCMEP(string deviceId, DateTime date, string customerColumn, string deviceColumn, bool consumptionValue, bool exactDate)
        {
            try
            {
                return repository.GetRegistersByDateForCMEP(deviceId, date, customerColumn, deviceColumn, consumptionValue, exactDate);
            }
            catch (Exception ex)
            {
                traceManager.TraceError(new PSException(16005, "Error loading top registers for CMEP", ex), "");

                return null;
            }

        }
        public List<ReadRegs> GetRegistersByDateVarForCMEP(string deviceId, DateTime date, string customerColumn, string deviceColumn, string variable)
        {
            try
            {
                return repository.GetRegistersByDateVarForCMEP(deviceId, date, customerColumn, deviceColumn, variable);
            }
            catch (Exception ex)
            {
                traceManager.TraceError(new PSException(16005, "Error loading top registers for CMEP", ex), "");

                return null;
            }

        }
        /// <summary>
        /// Logged under the shared code 16005, but with its own message.
        /// </summary>
        public List<ReadRegs> GetLastRegistersDatesForCMEP(string deviceId, DateTime startDate, DateTime finalDate, string customerColumn, string deviceColumn, bool isConsumptionValue)
        {
            try
            {
                return repository.GetLastRegistersDatesForCMEP(deviceId, startDate, finalDate, customerColumn, deviceColumn, isConsumptionValue);
            }
            catch (Exception ex)
            {
                traceManager.TraceError(new PSException(16005, "Error loading datetimes for devices", ex), "");

                return null;
            }
        }
        /// <summary>
        /// Failures are logged under 16004 and give null, not an empty list.
        /// </summary>
        public List<ReadRegs> GetRegisters(ReadingFilter filter)
        {
            try
            {
                return repository.GetRegisters(filter);
            }
            catch (Exception ex)
            {
                traceManager.TraceError(new PSException(16004, "Error loading registers by filter", ex), "");

                return null;
            }
        }

        /// <summary>
        /// Failures are logged under 16003 and give null.
        /// </summary>
        public List<ReadRegs> GetTopRegisters(string key)
        {
            try
            {
                return repository.GetTopRegisters(key);
            }
            catch (Exception ex)
            {
                traceManager.TraceError(new PSException(16003, "Error loading top registers", ex), "");

                return null;
            }

        }

        public List<ReadRegs> GetRegistersForDateRange(List<string> deviceIds, List<string> variables, DateTime fromDate, DateTime todate)
        {
            return repository.GetRegistersForDateRange(deviceIds, variables, fromDate, todate);
        }

        public ReadRegs GetLastRegisterByDate(string deviceId, string variableDescription, DateTime date)
        {
            return repository.GetLastRegisterByDate(deviceId, variableDescription, date);
        }

        public ReadRegs GetLastRegisterInByDateInDataRange(string deviceId, string variableDescription, DateTime initialDate, DateTime finalDate)
        {
            return repository.GetLastRegisterInByDateInDataRange(deviceId, variableDescription, initialDate, finalDate);
        }

        public ReadRegs GetFirstRegisterByDate(string deviceId, string variableDescription, DateTime date)
        {
            return repository.GetFirstRegisterByDate(deviceId, variableDescription, date);
        }

        public bool RemoveTMPItems()
        {
            return repository.RemoveTMPItems();
        }

        public List<ReadRegs> GetRegistersByDevice(string deviceId, DateTime initial, DateTime final)
        {
            return repository.GetRegistersByDevice(deviceId, initial, final);
        }
    }
}
