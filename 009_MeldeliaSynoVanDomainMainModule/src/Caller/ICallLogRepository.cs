/*
 * Declares storage for CallLog entities: the generic repository and unit-of-work members, plus one
 * query that takes a start date.
 */
namespace Meldelia.SynoVan.Domain.MainModule.Caller
{
    using Meldelia.SynoVan.Domain.Core;
    using Meldelia.SynoVan.Domain.MainModule.Entities;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Interface for Sockets Call Log
    /// </summary>
    public interface ICallLogRepository : IRepository<CallLog>, IUnitOfWork
    {
        List<CallLog> GetCallLogs(DateTime startDate);
    }
}
