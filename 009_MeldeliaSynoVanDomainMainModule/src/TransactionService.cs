/*
 * Forwards transaction control to the transaction repository: start, general commit, general
 * rollback, fetching the current transaction and closing connections. Each call goes straight
 * through with no logging or error handling, so failures reach the caller unchanged. This class
 * keeps no state beyond its two references.
 */
using Meldelia.SynoVan.Domain.MainModule.Entities;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Tracing;
using Meldelia.SynoVan.Domain.Core;

namespace Meldelia.SynoVan.Domain.MainModule
{
    public class TransactionService : ITransactionService
    {
        private ITransactionRepository repository;
        private ITraceManager traceManager;

        public TransactionService(ITransactionRepository repository, ITraceManager traceManager)
        {
            this.repository = repository;
            this.traceManager = traceManager;
        }

        public void StartTransaction()
        {
            repository.StartTransaction();            
        }


        public void GeneralCommit()
        {
            repository.GeneralCommit();
            
        }

        public void GeneralRollBack()
        {
            repository.GeneralRollBack();
        }

        /// <summary>
        /// Returned as object, so callers must cast it to the repository's transaction type to use
        /// it.
        /// </summary>
        public object GetActualTransaction()
        {
            return repository.GetActualTransaction();
        }

        public void CloseAllConnections()
        {
            repository.CloseAllConnections();
        }
    }
}
