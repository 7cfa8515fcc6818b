// Stands in for ODP.NET's OracleParameter and OracleParameterCollection (Oracle.DataAccess.Client); at
// execution OracleCommand hands each one on to MySqlConnector as a MySqlParameter "@name".
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using MySqlConnector;

namespace Oracle.DataAccess.Client
{
    public sealed class OracleParameter : DbParameter
    {
        private OracleDbType? oracleDbType;

        public OracleParameter() { }

        public OracleParameter(string parameterName, OracleDbType type, object obj, ParameterDirection direction)
        {
            ParameterName = parameterName;
            OracleDbType = type;
            Value = obj;
            Direction = direction;
        }

        /// <summary>
        /// Setting OracleDbType here leaves DbType at String, and setting DbType leaves
        /// OracleDbType alone, whereas ODP.NET keeps the two matched and sets each from the other.
        /// </summary>
        public OracleDbType OracleDbType
        {
            get { return oracleDbType ?? OracleDbType.Varchar2; }
            set { oracleDbType = value; }
        }

        public override DbType DbType { get; set; } = DbType.String;
        public override ParameterDirection Direction { get; set; } = ParameterDirection.Input;
        public override bool IsNullable { get; set; }
        public override string ParameterName { get; set; } = string.Empty;
        public override int Size { get; set; }
        public override string SourceColumn { get; set; } = string.Empty;
        public override bool SourceColumnNullMapping { get; set; }
        public override object Value { get; set; }
        public override void ResetDbType() { oracleDbType = null; DbType = DbType.String; }

        /// <summary>Name without its ':' or '@' marker.</summary>
        internal string BareName => ParameterName.TrimStart(':', '@');

        /// <summary>The MySqlConnector parameter for this one, holding the given value.</summary>
        internal MySqlParameter ToMySql(string name, object value)
        {
            var p = new MySqlParameter(name, value ?? DBNull.Value) { Direction = Direction, Size = Size };
            if (oracleDbType.HasValue)
                p.MySqlDbType = oracleDbType == OracleDbType.Date ? MySqlDbType.DateTime
                    : oracleDbType == OracleDbType.Decimal ? MySqlDbType.Decimal
                    : oracleDbType == OracleDbType.Double ? MySqlDbType.Double
                    : oracleDbType == OracleDbType.Int16 ? MySqlDbType.Int16
                    : oracleDbType == OracleDbType.Int32 ? MySqlDbType.Int32 : MySqlDbType.VarChar;
            return p;
        }
    }

    public sealed class OracleParameterCollection : DbParameterCollection
    {
        private readonly List<OracleParameter> items = new List<OracleParameter>();

        public override int Count => items.Count;
        public override object SyncRoot => ((ICollection)items).SyncRoot;
        public override int Add(object value) { items.Add((OracleParameter)value); return items.Count - 1; }
        public override void AddRange(Array values) { foreach (object v in values) Add(v); }
        public override void Clear() { items.Clear(); }
        public override bool Contains(object value) { return items.Contains(value as OracleParameter); }
        public override bool Contains(string value) { return IndexOf(value) >= 0; }
        public override void CopyTo(Array array, int index) { ((ICollection)items).CopyTo(array, index); }
        public override IEnumerator GetEnumerator() { return items.GetEnumerator(); }
        public override int IndexOf(object value) { return items.IndexOf(value as OracleParameter); }
        public override int IndexOf(string parameterName) { return items.FindIndex(p => p.BareName == parameterName.TrimStart(':', '@')); }
        public override void Insert(int index, object value) { items.Insert(index, (OracleParameter)value); }
        public override void Remove(object value) { items.Remove(value as OracleParameter); }
        public override void RemoveAt(int index) { items.RemoveAt(index); }
        public override void RemoveAt(string parameterName) { items.RemoveAt(IndexOf(parameterName)); }
        protected override DbParameter GetParameter(int index) { return items[index]; }
        protected override DbParameter GetParameter(string parameterName) { return items[IndexOf(parameterName)]; }
        protected override void SetParameter(int index, DbParameter value) { items[index] = (OracleParameter)value; }
        protected override void SetParameter(string parameterName, DbParameter value) { items[IndexOf(parameterName)] = (OracleParameter)value; }
    }
}
