/*
 * Declares transaction control: start, general commit or rollback, the current transaction, and
 * closing connections.
 */
namespace Meldelia.SynoVan.Domain.MainModule
{
    public interface ITransactionRepository
    {
        void StartTransaction();
        void GeneralCommit();
        void GeneralRollBack();
        object GetActualTransaction();
        void CloseAllConnections();
    }
}
