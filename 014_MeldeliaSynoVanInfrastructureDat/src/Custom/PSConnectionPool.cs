/*
 * Holds one thread's connection and transaction for PSConnection. BeginTransaction fills both.
 * Commit or rollback removes the entry and disposes the connection.
 */
using System.Data.Common;
using System.Threading;

namespace Meldelia.SynoVan.Infrastructure.Data.Core.Custom
{
    /// <summary>
    ///<para name="Class with  conection pool data"/>
    /// </summary>
    public class PSConnectionPool
    {
        #region Properties

        public Thread Connectionthread { get; set; }

        public DbConnection Connection { get; set; }

        public DbTransaction Transaction { get; set; }

        #endregion Properties

        #region Constructor

        public PSConnectionPool()
        { 
        }
        #endregion

    }
}
