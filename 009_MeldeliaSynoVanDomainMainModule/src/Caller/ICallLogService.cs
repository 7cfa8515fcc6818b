/*
 * Declares the call log operations that callers use, with reads that take or omit a start date,
 * and adds for one entry or a list.
 */
namespace Meldelia.SynoVan.Domain.MainModule.Caller
{
    using Meldelia.SynoVan.Domain.MainModule.Entities;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Service for Sockets Call Log
    /// </summary>
    public interface ICallLogService

    {
        List<CallLog> GetCallLogs();
        /// <summary>
        /// Shares its signature with ICallLogRepository.GetCallLogs(DateTime), so the date-bounded
        /// read has a direct storage counterpart.
        /// </summary>
        List<CallLog> GetCallLogs(DateTime startDate);
        void AddCallLog(CallLog callLog);
        void AddCallLogs(List<CallLog> callLogs);
        void RemoveCallLog(CallLog callLog);
    }
}
