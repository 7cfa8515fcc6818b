namespace Meldelia.SynoVan.Domain.Core
{
    /// <summary>
    /// Ends the current unit of work of a repository.
    /// </summary>
    public interface IUnitOfWork
    {
        void Commit();
        void CommitAndRefreshChanges();
        void RollbackChanges();
    }
}
