/*
 * Declares list, add, bulk add, modify and remove operations for AuditValidMaster; unlike the
 * export item services, it offers modify but no clean call.
 */
using System.Collections.Generic;
using Meldelia.SynoVan.Domain.MainModule.Entities;

namespace Meldelia.SynoVan.Domain.MainModule.Valid
{
    public interface IAuditValidMasterService
    {
        List<AuditValidMaster> GetAuditValidMasters();
        void AddAuditValidMaster(AuditValidMaster auditValidMaster);
        void AddAuditValidMasters(List<AuditValidMaster> auditValidMaster);
        void ModifyAuditValidMaster(AuditValidMaster auditValidMaster);
        void RemoveAuditValidMaster(AuditValidMaster auditValidMaster);
    }
}
