using Meldelia.SynoVan.Domain.Core;
using Meldelia.SynoVan.Domain.MainModule.Entities;

namespace Meldelia.SynoVan.Domain.MainModule.ValidSettings
{
    /// <summary>
    /// Repository for validation settings.
    /// </summary>
    public interface IValidSettingRepository : IRepository<ValidSetting>, IUnitOfWork
    {
    }
}
