/*
 * Exposes transaction control over the connection held by PSConnection, so repositories working on
 * that connection share one transaction. Call StartTransaction before GeneralCommit or
 * GeneralRollBack.
 */
using Meldelia.SynoVan.Domain.MainModule;
using Meldelia.SynoVan.Infrastructure.Data.Core.Custom;
using System.Data;
using System.Data.Common;


namespace Meldelia.SynoVan.Infrastructure.Data.MainModule.CustomRepositories
{
    public class   TransactionRepository : ITransactionRepository
    {

        public void StartTransaction()
        {
            DbConnection connection = PSConnection.GetConnection();
            // Beginning a transaction on a closed ADO.NET connection fails, so the connection is
            // opened only when it is not already open.
            if(connection.State != ConnectionState.Open)
            {
                connection.Open();
            }

            PSConnection.BeginTransaction(connection);
        }

        public void GeneralCommit()
        {
            PSConnection.CommitTransaction();
        }

        public void GeneralRollBack()
        {
            PSConnection.RollBackTransaction();
        }

        public object GetActualTransaction()
        {
            return PSConnection.GetActualTransaction();
        }

        public void CloseAllConnections()
        {
            PSConnection.ClearConnection();
        }

    }
}
