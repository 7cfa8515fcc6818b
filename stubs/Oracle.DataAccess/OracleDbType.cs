// Stands in for ODP.NET's OracleDbType (Oracle.DataAccess.Client): the types the project binds; each is
// handed on to MySqlConnector as the matching MySqlDbType (see OracleParameter).
namespace Oracle.DataAccess.Client
{
    public enum OracleDbType
    {
        Date,
        Decimal,
        Double,
        Int16,
        Int32,
        Varchar2
    }
}
