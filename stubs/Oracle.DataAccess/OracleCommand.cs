// Stands in for ODP.NET's OracleCommand (Oracle.DataAccess.Client); hands every call on to a MySqlConnector
// command on the MariaDB connection. Before that the text is rewritten: ":name" markers outside quoted text
// become "@name" (with BindByName off, the n-th marker takes the n-th parameter), "DELETE <table> WHERE" gets
// its FROM, and "ALTER TABLE <table> DISABLE/ENABLE ALL TRIGGERS" does nothing. With ArrayBindCount > 0 the
// parameter values are arrays and the command runs once per row.
using System;
using System.Data;
using System.Data.Common;
using System.Text;
using System.Text.RegularExpressions;
using MySqlConnector;

namespace Oracle.DataAccess.Client
{
    public sealed class OracleCommand : DbCommand
    {
        private static readonly Regex DeleteWithoutFrom = new Regex(@"^\s*DELETE\s+(?!FROM\b)", RegexOptions.IgnoreCase);
        private static readonly Regex AllTriggers = new Regex(@"^\s*ALTER\s+TABLE\s+\S+\s+(DISABLE|ENABLE)\s+ALL\s+TRIGGERS\s*;?\s*$", RegexOptions.IgnoreCase);

        private OracleConnection connection;
        private readonly OracleParameterCollection parameters = new OracleParameterCollection();

        public bool BindByName { get; set; }
        public int ArrayBindCount { get; set; }

        public override string CommandText { get; set; } = string.Empty;
        public override int CommandTimeout { get; set; } = 30;
        public override CommandType CommandType { get; set; } = CommandType.Text;
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get; set; }
        protected override DbConnection DbConnection { get { return connection; } set { connection = (OracleConnection)value; } }
        protected override DbParameterCollection DbParameterCollection => parameters;
        protected override DbTransaction DbTransaction { get; set; }

        public override void Cancel() { }
        public override void Prepare() { }
        protected override DbParameter CreateDbParameter() { return new OracleParameter(); }

        public override int ExecuteNonQuery()
        {
            if (CommandType == CommandType.Text && AllTriggers.IsMatch(CommandText))
                return 0;
            if (ArrayBindCount <= 0)
                return Run(c => c.ExecuteNonQuery());
            // One run per row; rows that fail are collected and reported together as ORA-24381.
            var errors = new OracleErrorCollection();
            int rows = 0;
            using (MySqlCommand command = Build(0))
                for (int row = 0; row < ArrayBindCount; row++)
                {
                    for (int i = 0; i < parameters.Count; i++)
                        command.Parameters[i].Value = ValueAt((OracleParameter)parameters[i], row) ?? DBNull.Value;
                    try { rows += command.ExecuteNonQuery(); }
                    catch (MySqlException e) { errors.Add(OracleException.ToError(e, row)); }
                }
            if (errors.Count > 0)
            {
                errors.Insert(0, new OracleError(OracleException.ArrayDmlErrors, "error(s) in array DML", 0));
                throw new OracleException(errors, null);
            }
            return rows;
        }

        public override object ExecuteScalar() { return Run(c => c.ExecuteScalar()); }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) { return Run(c => c.ExecuteReader(behavior)); }

        /// <summary>Runs the handed-on command and copies its output parameters back.</summary>
        private T Run<T>(Func<MySqlCommand, T> call)
        {
            MySqlCommand command = Build(-1);
            T result = OracleException.Run(() => call(command));
            for (int i = 0; i < parameters.Count; i++)
                if (parameters[i].Direction != ParameterDirection.Input)
                    parameters[i].Value = command.Parameters[i].Value;
            return result;
        }

        /// <summary>The MySqlConnector command for this one, with the values of the given array row (-1: none).</summary>
        private MySqlCommand Build(int row)
        {
            bool text = CommandType == CommandType.Text;
            var command = new MySqlCommand(text ? Rewrite(CommandText, !BindByName) : CommandText, connection.Inner, DbTransaction as MySqlTransaction)
            {
                CommandType = CommandType,
                CommandTimeout = CommandTimeout
            };
            for (int i = 0; i < parameters.Count; i++)
            {
                var p = (OracleParameter)parameters[i];
                command.Parameters.Add(p.ToMySql("@" + (text && !BindByName ? "p" + i : p.BareName), ValueAt(p, row)));
            }
            return command;
        }

        private static object ValueAt(OracleParameter p, int row)
        {
            return row >= 0 && p.Value is Array values ? values.GetValue(row) : p.Value;
        }

        /// <summary>":name" outside quoted text becomes "@name" (or "@p0", "@p1"... by position); DELETE gets its FROM.</summary>
        private static string Rewrite(string sql, bool positional)
        {
            var result = new StringBuilder(sql.Length);
            char quote = '\0';
            int position = 0;
            for (int i = 0; i < sql.Length; i++)
            {
                char c = sql[i];
                if (quote != '\0')
                {
                    if (c == quote) quote = '\0';
                }
                else if (c == '\'' || c == '"')
                    quote = c;
                else if (c == ':' && i + 1 < sql.Length && (char.IsLetter(sql[i + 1]) || sql[i + 1] == '_'))
                {
                    int end = i + 1;
                    while (end < sql.Length && (char.IsLetterOrDigit(sql[end]) || sql[end] == '_' || sql[end] == '$' || sql[end] == '#'))
                        end++;
                    result.Append('@').Append(positional ? "p" + position++ : sql.Substring(i + 1, end - i - 1));
                    i = end - 1;
                    continue;
                }
                result.Append(c);
            }
            return DeleteWithoutFrom.Replace(result.ToString(), "$0FROM ", 1);
        }
    }
}
