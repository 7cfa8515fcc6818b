/*
 * Declares storage for AuditConfigMaster records, whose own add members return a bool for one
 * record or for a list.
 */
using System.Collections.Generic;
using Meldelia.SynoVan.Domain.Core;
using Meldelia.SynoVan.Domain.MainModule.Entities;

namespace Meldelia.SynoVan.Domain.MainModule.Config
{
    public interface IAuditConfigMasterRepository : IRepository<AuditConfigMaster>, IUnitOfWork
    {
        bool Add(AuditConfigMaster auditConfigMaster);
        bool AddItems(List<AuditConfigMaster> auditConfigMasters);
    }
}
