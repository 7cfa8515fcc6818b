namespace Meldelia.SynoVan.Domain.Core
{
    /// <summary>
    /// The store context behind a repository (IRepository.StoreContext).
    /// </summary>
    public interface IContext
    {
    }
}
