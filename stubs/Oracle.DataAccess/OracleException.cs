// Stands in for ODP.NET's OracleException, OracleError and OracleErrorCollection (Oracle.DataAccess.Client);
// they carry the errors MySqlConnector reports from MariaDB. A duplicate key (MariaDB 1062) reads as
// ORA-00001 (Number 1); an array-bound command whose rows fail reads as ORA-24381 with one error per row.
using System;
using System.Collections.Generic;
using System.Data.Common;
using MySqlConnector;

namespace Oracle.DataAccess.Client
{
    [Serializable]
    public sealed class OracleException : DbException
    {
        internal const int ArrayDmlErrors = 24381;

        public OracleErrorCollection Errors { get; }

        public int Number => Errors[0].Number;

        internal OracleException(OracleErrorCollection errors, Exception inner)
            : base(errors[0].Message, inner)
        {
            Errors = errors;
        }

        internal static OracleError ToError(MySqlException e, int arrayBindIndex)
        {
            return new OracleError(e.Number == 1062 ? 1 : e.Number, e.Message, arrayBindIndex);
        }

        internal static T Run<T>(Func<T> call)
        {
            try { return call(); }
            catch (MySqlException e) { throw new OracleException(new OracleErrorCollection { ToError(e, 0) }, e); }
        }

        internal static void Run(Action call) { Run(() => { call(); return 0; }); }
    }

    [Serializable]
    public sealed class OracleError
    {
        public int Number { get; }
        public string Message { get; }
        /// <summary>Row of an array-bound command that raised this error.</summary>
        public int ArrayBindIndex { get; }

        internal OracleError(int number, string message, int arrayBindIndex)
        {
            Number = number;
            Message = message;
            ArrayBindIndex = arrayBindIndex;
        }

        public override string ToString() { return string.Format("ORA-{0:00000}: {1}", Number, Message); }
    }

    [Serializable]
    public sealed class OracleErrorCollection : List<OracleError> { }
}
