/*
 * Repository for MeterPortGroupsAssignment that adds one query returning the assignments for a
 * device id.
 */
using Meldelia.SynoVan.Domain.Core;
using Meldelia.SynoVan.Domain.MainModule.Entities;
using System.Collections.Generic;

namespace Meldelia.SynoVan.Domain.MainModule
{
    public interface IMeterPortGroupsAssignmentRepository : IRepository<MeterPortGroupsAssignment>, IUnitOfWork
    {
        List<MeterPortGroupsAssignment> GetDevicePortGroupsByDeviceId(string deviceId);
    }
}
