// Stands in for ODP.NET's OracleConnection (Oracle.DataAccess.Client); hands every call on to a
// MySqlConnector connection to the project's MariaDB (scripts/mariadb.sh).
//
// Connection string: the Oracle keys "Data Source", "User Id", "Password", "Connection Timeout".
// The data source names host, port and database:   host[:port]/DATABASE   e.g. 127.0.0.1:3307/PRIME
// ("//host:port/DATABASE" and "host:port//DATABASE", the form PSConnection makes of "host\DATABASE",
// are read alike; with no port MariaDB's 3306 is used, with no database none is selected).
using System;
using System.Data;
using System.Data.Common;
using MySqlConnector;

namespace Oracle.DataAccess.Client
{
    public sealed class OracleConnection : DbConnection
    {
        private string connectionString = string.Empty;

        internal MySqlConnection Inner { get; } = new MySqlConnection();

        public OracleConnection() { }

        public OracleConnection(string connectionString) { ConnectionString = connectionString; }

        public override string ConnectionString
        {
            get { return connectionString; }
            set { connectionString = value ?? string.Empty; Inner.ConnectionString = ToMySql(connectionString); }
        }

        public override string Database => Inner.Database;
        public override string DataSource => new DbConnectionStringBuilder { ConnectionString = connectionString }.TryGetValue("Data Source", out object ds) ? ds.ToString() : string.Empty;
        public override string ServerVersion => Inner.ServerVersion;
        public override ConnectionState State => Inner.State;
        public override int ConnectionTimeout => Inner.ConnectionTimeout;

        public override void Open() { OracleException.Run(() => Inner.Open()); }
        public override void Close() { Inner.Close(); }
        public override void ChangeDatabase(string databaseName) { OracleException.Run(() => Inner.ChangeDatabase(databaseName)); }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            return OracleException.Run(() => Inner.BeginTransaction(isolationLevel));
        }

        protected override DbCommand CreateDbCommand() { return new OracleCommand { Connection = this }; }

        protected override void Dispose(bool disposing)
        {
            if (disposing) Inner.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>The Oracle connection string as a MySqlConnector one.</summary>
        private static string ToMySql(string oracle)
        {
            var source = new DbConnectionStringBuilder { ConnectionString = oracle };
            var target = new MySqlConnectionStringBuilder { IgnoreCommandTransaction = true };
            object value;
            if (source.TryGetValue("Data Source", out value))
            {
                // host[:port] comes before the first slash, the database after it.
                string[] parts = value.ToString().Replace('\\', '/').Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length > 0)
                {
                    int colon = parts[0].LastIndexOf(':');
                    target.Server = colon < 0 ? parts[0] : parts[0].Substring(0, colon);
                    if (colon >= 0) target.Port = uint.Parse(parts[0].Substring(colon + 1));
                }
                if (parts.Length > 1) target.Database = parts[1];
            }
            if (source.TryGetValue("User Id", out value)) target.UserID = value.ToString();
            if (source.TryGetValue("Password", out value)) target.Password = value.ToString();
            if (source.TryGetValue("Connection Timeout", out value)) target.ConnectionTimeout = uint.Parse(value.ToString());
            return target.ConnectionString;
        }
    }
}
