/*
 * Repeats ITransactionRepository's five members one for one. The current transaction comes back
 * untyped as object.
 */
namespace Meldelia.SynoVan.Domain.MainModule
{
    public interface ITransactionService
    {
        void StartTransaction();
        void GeneralCommit();
        void GeneralRollBack();
        object GetActualTransaction();
        void CloseAllConnections();
    }
}
