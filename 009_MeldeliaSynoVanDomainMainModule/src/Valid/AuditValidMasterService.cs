/*
 * Forwards valid-audit records to an IAuditValidMasterRepository given in the constructor. Each
 * write catches every exception, wraps it in a PSException with its own code and traces it. The
 * codes are 50103 for add, 50102 for remove, 50101 for modify and 50100 for the batch add. None of
 * them rethrows, so callers see a normal return even when the write failed. GetAuditValidMasters
 * has no handler and returns a fresh list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Meldelia.SynoVan.Domain.MainModule.Entities;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Exceptions;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Tracing;

namespace Meldelia.SynoVan.Domain.MainModule.Valid
{
    public class AuditValidMasterService : IAuditValidMasterService
    {
        #region instance members

        private IAuditValidMasterRepository repository;
        private ITraceManager traceManager;

        #endregion

        #region constructors

        public AuditValidMasterService(IAuditValidMasterRepository repository, ITraceManager traceManager)
        {
            this.repository = repository;
            this.traceManager = traceManager;
        }

        #endregion

        #region public methods

        public List<AuditValidMaster> GetAuditValidMasters()
        {
            // ToList gives a new list on each call, independent of the repository's collection.
            return repository.GetAll().ToList();
        }

        public void AddAuditValidMaster(AuditValidMaster auditValidMaster)
        {
            try
            {
                repository.Add(auditValidMaster);
            }
            catch (Exception ex)
            {
                // Swallowed after tracing, so a failed add returns normally; the original
                // exception is kept as the inner exception.
                traceManager.TraceError(new PSException(50103, "Error Adding valid audit", ex));
            }
        }

        public void RemoveAuditValidMaster(AuditValidMaster auditValidMaster)
        {
            try
            {
                repository.Remove(auditValidMaster);
            }
            catch (Exception ex)
            {
                traceManager.TraceError(new PSException(50102, "Error Removing valid audit", ex));
            }
        }

        public void ModifyAuditValidMaster(AuditValidMaster auditValidMaster)
        {
            try
            {
                repository.Modify(auditValidMaster);
            }
            catch (Exception ex)
            {
                traceManager.TraceError(new PSException(50101, "Error modifying valid audit", ex));
            }
        }

        /// <summary>
        /// The whole list goes to one AddItems call. A failure anywhere is traced once with code
        /// 50100, and how much of the batch was stored is decided by the repository.
        /// </summary>
        public void AddAuditValidMasters(List<AuditValidMaster> auditValidMasters)
        {
            try
            {
                repository.AddItems(auditValidMasters);
            }
            catch (Exception ex)
            {
                // Like the single-item methods, this does not rethrow, so the caller cannot tell a
                // failed batch from a successful one.
                traceManager.TraceError(new PSException(50100, "Error Adding multiple valid audits", ex));
            }

        }
        #endregion
    }
}
