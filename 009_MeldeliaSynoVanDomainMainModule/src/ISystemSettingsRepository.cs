/*
 * Declares storage for SystemSetting entities with two single-setting lookups,
 * GetSettigsBeforeLastRead and GetSettigsAfterNow.
 */
using Meldelia.SynoVan.Domain.Core;
using Meldelia.SynoVan.Domain.MainModule.Entities;

namespace Meldelia.SynoVan.Domain.MainModule
{
    public interface ISystemSettingsRepository : IRepository<SystemSetting>, IUnitOfWork
    {
        SystemSetting GetSettigsBeforeLastRead();
        SystemSetting GetSettigsAfterNow();
    }
}
