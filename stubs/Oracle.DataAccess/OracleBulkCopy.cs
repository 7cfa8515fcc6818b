// Stands in for ODP.NET's OracleBulkCopy (Oracle.DataAccess.Client): inserts the rows of a DataTable into
// DestinationTableName through MySqlConnector, one parameterised INSERT per row, columns taken from
// ColumnMappings (source column -> destination column) or, with none set, by the table's column names.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using MySqlConnector;

namespace Oracle.DataAccess.Client
{
    public sealed class OracleBulkCopy : IDisposable
    {
        private readonly OracleConnection connection;

        public OracleBulkCopy(OracleConnection connection) { this.connection = connection; }

        public int BatchSize { get; set; }
        public int BulkCopyTimeout { get; set; } = 30;
        public string DestinationTableName { get; set; }
        public OracleBulkCopyColumnMappingCollection ColumnMappings { get; } = new OracleBulkCopyColumnMappingCollection();

        public void WriteToServer(DataTable table)
        {
            List<KeyValuePair<string, string>> map = ColumnMappings.Count > 0 ? ColumnMappings
                : table.Columns.Cast<DataColumn>().Select(c => new KeyValuePair<string, string>(c.ColumnName, c.ColumnName)).ToList();
            string sql = string.Format("INSERT INTO {0} ({1}) VALUES ({2})", DestinationTableName,
                string.Join(", ", map.Select(m => m.Value)), string.Join(", ", map.Select((m, i) => "@p" + i)));
            using (var command = new MySqlCommand(sql, connection.Inner) { CommandTimeout = BulkCopyTimeout })
            {
                for (int i = 0; i < map.Count; i++)
                    command.Parameters.Add(new MySqlParameter("@p" + i, null));
                foreach (DataRow row in table.Rows)
                {
                    for (int i = 0; i < map.Count; i++)
                        command.Parameters[i].Value = row[map[i].Key];
                    OracleException.Run(() => command.ExecuteNonQuery());
                }
            }
        }

        public void Dispose() { }
    }

    /// <summary>Pairs of source column and destination column.</summary>
    public sealed class OracleBulkCopyColumnMappingCollection : List<KeyValuePair<string, string>>
    {
        public void Add(string sourceColumn, string destinationColumn) { Add(new KeyValuePair<string, string>(sourceColumn, destinationColumn)); }
    }
}
