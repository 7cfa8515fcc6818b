// Stands in for ODP.NET's OracleConnectionStringBuilder (Oracle.DataAccess.Client): builds the Oracle keys
// that OracleConnection reads and hands on to MySqlConnector (Data Source = host:port/DATABASE).
using System.Data.Common;

namespace Oracle.DataAccess.Client
{
    public sealed class OracleConnectionStringBuilder : DbConnectionStringBuilder
    {
        public string DataSource { get { return Get("Data Source"); } set { this["Data Source"] = value; } }
        public string UserID { get { return Get("User Id"); } set { this["User Id"] = value; } }
        public string Password { get { return Get("Password"); } set { this["Password"] = value; } }
        public int ConnectionTimeout { get { return int.Parse(Get("Connection Timeout") ?? "15"); } set { this["Connection Timeout"] = value; } }

        private string Get(string key) { object value; return TryGetValue(key, out value) ? value.ToString() : null; }
    }
}
