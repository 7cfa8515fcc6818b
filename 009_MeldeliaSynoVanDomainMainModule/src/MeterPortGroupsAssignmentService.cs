/*
 * Domain service for meter port group assignments backed by an
 * IMeterPortGroupsAssignmentRepository. Reads are forwarded with exceptions rethrown. AddPortGroup
 * stores a whole list in one call. On any failure it traces error 14001, rolls back the
 * repository's pending changes and returns false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Meldelia.SynoVan.Domain.MainModule.Entities;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Exceptions;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Tracing;

namespace Meldelia.SynoVan.Domain.MainModule
{
    public class MeterPortGroupsAssignmentService : IMeterPortGroupsAssignmentService
    {
        private IMeterPortGroupsAssignmentRepository repository;
        private ITraceManager traceManager;

        public MeterPortGroupsAssignmentService(IMeterPortGroupsAssignmentRepository repository, ITraceManager traceManager)
        {
            this.repository = repository;
            this.traceManager = traceManager;
        }

        public List<MeterPortGroupsAssignment> GetMeterPortGroupsAssignment()
        {
            // Using IRepository<>.GetAll
            return repository.GetAll().ToList();
        }

        public List<MeterPortGroupsAssignment> GetDevicePortGroupsByDeviceId(string deviceId)
        {
            try
            {
                return repository.GetDevicePortGroupsByDeviceId(deviceId);
            }
            catch
            {
                throw;
            }
        }

        public bool AddPortGroup(List<MeterPortGroupsAssignment> portGroups)
        {
            var saved = true;

            try
            {
                // An empty list is still passed on. On success the result is whatever the
                // repository returns.
                saved = repository.AddItems(portGroups);
            }
            catch (Exception ex)
            {
                traceManager.TraceError(new PSException(14001, "Error Saving Port Groups", ex));
                // Rollback runs after tracing, so the error is recorded even if the rollback
                // itself throws. In that case the rollback's exception leaves the method instead
                // of a false result.
                repository.RollbackChanges();
                saved = false;
            }

            return saved;
        }
    }
}
