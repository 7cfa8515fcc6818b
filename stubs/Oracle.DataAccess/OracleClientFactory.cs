// Stands in for ODP.NET's OracleClientFactory and OracleDataAdapter (Oracle.DataAccess.Client). Registered
// in a program's app.config under system.data/DbProviderFactories as invariant "Oracle.DataAccess.Client",
// type "Oracle.DataAccess.Client.OracleClientFactory, Oracle.DataAccess"; it makes the stand-in objects that
// hand on to MySqlConnector.
using System.Data.Common;

namespace Oracle.DataAccess.Client
{
    public sealed class OracleClientFactory : DbProviderFactory
    {
        public static readonly OracleClientFactory Instance = new OracleClientFactory();

        public override DbConnection CreateConnection() { return new OracleConnection(); }
        public override DbCommand CreateCommand() { return new OracleCommand(); }
        public override DbParameter CreateParameter() { return new OracleParameter(); }
        public override DbDataAdapter CreateDataAdapter() { return new OracleDataAdapter(); }
        public override DbConnectionStringBuilder CreateConnectionStringBuilder() { return new OracleConnectionStringBuilder(); }
    }

    /// <summary>Fills through its OracleCommand's reader (DbDataAdapter does the work).</summary>
    public sealed class OracleDataAdapter : DbDataAdapter { }
}
