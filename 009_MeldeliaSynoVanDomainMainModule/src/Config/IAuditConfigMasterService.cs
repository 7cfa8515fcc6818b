/*
 * Declares operations on AuditConfigMaster records: read all, add one or many, modify and remove.
 */
using System.Collections.Generic;
using Meldelia.SynoVan.Domain.MainModule.Entities;

namespace Meldelia.SynoVan.Domain.MainModule.Config
{
    public interface IAuditConfigMasterService
    {
        List<AuditConfigMaster> GetAuditConfigMasters();
        void AddAuditConfigMaster(AuditConfigMaster auditConfigMaster);
        /// <summary>
        /// Only the list add reports a bool result. The single add, modify and remove members
        /// return nothing.
        /// </summary>
        bool AddAuditConfigMasters(List<AuditConfigMaster> auditConfigMaster);
        void ModifyAuditConfigMaster(AuditConfigMaster auditConfigMaster);
        void RemoveAuditConfigMaster(AuditConfigMaster auditConfigMaster);
    }
}
