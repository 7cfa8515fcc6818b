/*
 * Valid-audit contract: list all records, add, remove or modify one, and add a batch.
 */
using System.Collections.Generic;
using Meldelia.SynoVan.Domain.MainModule.Entities;

namespace Meldelia.SynoVan.Domain.MainModule.Valid
{
    public interface IAuditValidMasterService
    {
        List<AuditValidMaster> GetAuditValidMasters();
        void AddAuditValidMaster(AuditValidMaster auditValidMaster);
        void RemoveAuditValidMaster(AuditValidMaster auditValidMaster);
        void ModifyAuditValidMaster(AuditValidMaster auditValidMaster);
        void AddAuditValidMasters(List<AuditValidMaster> auditValidMasters);
    }
}
