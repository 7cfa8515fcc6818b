/*
 * Service contract for MeterPortGroupsAssignment: a full listing, the repository's per-device
 * query, and a batch AddPortGroup that returns a bool.
 */
using System.Collections.Generic;
using Meldelia.SynoVan.Domain.MainModule.Entities;

namespace Meldelia.SynoVan.Domain.MainModule
{
    public interface IMeterPortGroupsAssignmentService
    {
        List<MeterPortGroupsAssignment> GetMeterPortGroupsAssignment();

        List<MeterPortGroupsAssignment> GetDevicePortGroupsByDeviceId(string deviceId);

        bool AddPortGroup(List<MeterPortGroupsAssignment> portGroups);
    }
}
