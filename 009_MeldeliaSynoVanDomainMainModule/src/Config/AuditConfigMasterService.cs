/*
 * Domain service for audit configuration masters over an injected IAuditConfigMasterRepository.
 * Each write is wrapped so that a failure is traced as a PSException with its own code and then
 * swallowed: 50100 for bulk add, 50101 for modify, 50102 for remove and 50103 for add. Log readers
 * can therefore tell the failing operation by its code. The read method has no handler and lets
 * exceptions propagate.
 */
using Meldelia.SynoVan.Domain.MainModule.Entities;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Exceptions;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Tracing;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Meldelia.SynoVan.Domain.MainModule.Config
{
    public class AuditConfigMasterService : IAuditConfigMasterService
    {
        private IAuditConfigMasterRepository repository;
        private ITraceManager traceManager;
        public AuditConfigMasterService(IAuditConfigMasterRepository repository, ITraceManager traceManager)
        {
            this.repository = repository;
            this.traceManager = traceManager;
        }
        public List<AuditConfigMaster> GetAuditConfigMasters()
        {
            return repository.GetAll().ToList();
        }

        public void AddAuditConfigMaster(AuditConfigMaster auditConfigMaster)
        {
            try
            {
                // Calls the one-argument Add, unlike the other services in this module, which pass
                // false as a second argument.
                repository.Add(auditConfigMaster);
            }
            catch (Exception ex)
            {


                traceManager.TraceError(new PSException(50103, "Error Adding Config audit", ex), "");
            }


        }

        public void RemoveAuditConfigMaster(AuditConfigMaster auditConfigMaster)
        {
            try
            {
                repository.Remove(auditConfigMaster);
            }
            catch (Exception ex)
            {
                traceManager.TraceError(new PSException(50102, "Error Removing Config audit", ex), "");
            }
        }

        public void ModifyAuditConfigMaster(AuditConfigMaster auditConfigMaster)
        {
            try
            {
                repository.Modify(auditConfigMaster);
            }
            catch (Exception ex)
            {
                // The caller gets no exception and no return value, so a failed modify is visible
                // only in the trace.
                traceManager.TraceError(new PSException(50101, "Error modifying Config audit", ex), "");
            }
        }


        public bool AddAuditConfigMasters(List<AuditConfigMaster> auditConfigMasters)
        {

            try
            {
                // Returns the repository's result on success and false after any traced exception,
                // so false can come from either source.
                return repository.AddItems(auditConfigMasters);
            }
            catch (Exception ex)
            {
                traceManager.TraceError(new PSException(50100, "Error Adding multiple Config audit logs", ex), "");
                return false;
            }
        }
    }
}
