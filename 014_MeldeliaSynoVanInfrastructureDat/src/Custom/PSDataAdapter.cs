using Oracle.DataAccess.Client;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace Meldelia.SynoVan.Infrastructure.Data.Core.Custom
{
    /// <summary>
    /// Utility class to maintain and set up the connection and load parameters of a Stored Procedure
    /// </summary>
    public class PSDataAdapter
    {
        #region Local members

        /// <summary>
        /// Created lazily by the first parameter added; stays null if none are added, which
        /// SetParameters allows.
        /// </summary>
        private List<DbParameter> parameters;

        private string commandText;

        private CommandType commandType;

        private DbConnection connection;

        #endregion Local members

        #region Public Properties

        /// <summary>
        /// Use this property if you are going to use Array Binding in Execute NonQuery Batch Insert
        /// </summary>
        public Boolean ArrayInsert { get; set; }

        /// <summary>
        /// Use this property if you are going to use Array Binding in Execute NonQuery Batch Insert
        /// </summary>
        public int ArrayInsertCount { get; set; }

        #endregion Public Properties

        #region ''PUBLIC METHODS'

        /// <summary>
        /// Setea la cadena de texto que tiene el nombre del procedimiento almacenado 
        /// y el tipo de comando en la conexion que se este usando
        /// </summary>
        /// <param name="commandText"> nombre del procedimiento almacenado </param>
        /// <param name="commandType"> tipo de comando se envia CommandType.StoredProcedure </param>
        public void SetCommandText(string commandText, CommandType commandType = CommandType.Text)
        {
            if (PSConnection.Provider == PSProvider.Sql)
            {
                this.commandText = commandText;
                this.commandType = commandType;
            }
            else
            {
                this.commandType = commandType;
                // Oracle marks bind variables with ':' instead of '@', so "@id" in SQL text
                // becomes ":id"; every '@' in the text is replaced, including any inside string
                // literals.
                this.commandText = commandText.Replace('@', ':');
            }
        }

        /// <summary>
        /// Add new parameter to list, with direction ParameterDirection.Input
        /// </summary>
        /// <param name="parameterId"> Id of parameter in DataBase </param>
        /// <param name="value"> Value of parameter </param>
        public void AddParameterWithValue(string parameterId, object value)
        {
            DbParameter psParameter = CreateDbParameter(parameterId, value);
            // The name is stored exactly as given; it must match the name used in the command
            // text, since Oracle binds by name.
            parameters.Add(psParameter);
        }

        /// <summary>
        /// Add new parameter to list, with specific ParameterDirection and Default type
        /// </summary>
        /// <param name="parameterId"> Id of parameter in DataBase </param>
        /// <param name="value"> Value of parameter </param>
        /// <param name="direction"> Direction of Parameter</param>
        public void AddParameterWithValue(string parameterId, object value, ParameterDirection direction)
        {
            DbParameter psParameter = CreateParameterWithDirection(parameterId, value, ref direction);
            parameters.Add(psParameter);
        }

        /// <summary>
        /// Add new parameter to list with specific size and direction and Default type
        /// </summary>
        /// <param name="parameterId"> Id of parameter in DataBase </param>
        /// <param name="value"> Value of parameter </param>
        /// <param name="direction"> Direction of Parameter</param>
        /// <param name="size"> Size of parameter </param>
        public void AddParameterWithValue(string parameterId, object value, ParameterDirection direction, int size)
        {
            DbParameter psParameter = CreateParameterWithDirection(parameterId, value, ref direction);
            psParameter.Size = size;
            parameters.Add(psParameter);
        }

        /// <summary>
        /// Get value of a selecte output parameter
        /// </summary>
        /// <param name="parameterId"> Parameter ID</param>
        /// <returns></returns>
        public object GetParameterValue(string parameterId)
        {
            foreach (DbParameter parameter in parameters)
            {
                // Matching is case-sensitive and returns the first parameter with that name, so
                // duplicate names hide later ones.
                if (parameter.ParameterName.Equals(parameterId))
                {
                    return parameter.Value;
                }
            }
            // Returns null both for an unknown name and for a parameter whose value is null.
            return null;
        }

        /// <summary>
        /// Add new parameter to list with specific type, ParameterDirection.Input
        /// </summary>
        /// <param name="parameterId"> Id of parameter in DataBase </param>
        /// <param name="value"> Value of parameter </param>
        /// <param name="type"> Specific type (Data, int, string, decimal, double, short)</param>
        public void AddParameterWithValue(string parameterId, object value, Type type)
        {
            if (parameters == null)
                parameters = new List<DbParameter>();
            if (type == null)
            {
                // These overloads always build OracleParameter objects, whatever the current
                // provider is; a null type binds as Varchar2.
                parameters.Add(new OracleParameter(parameterId, OracleDbType.Varchar2, value, ParameterDirection.Input));
                return;
            }
            // Types are compared by short Name only, so a type outside this list adds no parameter
            // at all, without any error.
            if (type.Name == typeof(int).Name)
            {
                parameters.Add(new OracleParameter(parameterId, OracleDbType.Int32, value, ParameterDirection.Input));
            }
            else if (type.Name == typeof(string).Name)
            {
                parameters.Add(new OracleParameter(parameterId, OracleDbType.Varchar2, value, ParameterDirection.Input));
            }
            else if (type.Name == typeof(DateTime).Name)
            {
                parameters.Add(new OracleParameter(parameterId, OracleDbType.Date, value, ParameterDirection.Input));
            }
            else if (type.Name == typeof(decimal).Name)
            {
                parameters.Add(new OracleParameter(parameterId, OracleDbType.Decimal, value, ParameterDirection.Input));
            }
            else if (type.Name == typeof(double).Name)
            {
                parameters.Add(new OracleParameter(parameterId, OracleDbType.Double, value, ParameterDirection.Input));
            }
            else if (type.Name == typeof(short).Name)
            {
                parameters.Add(new OracleParameter(parameterId, OracleDbType.Int16, value, ParameterDirection.Input));
            }
        }

        /// <summary>
        /// Ejecuta el procedimiento almacenado pasado como parametro
        /// </summary>
        /// <param name="needsTransaction">Indica si el comando se debe ejecutar dentro de la transaccion actual</param>
        public Boolean ExecuteNonQuery(Boolean needsTransaction)
        {
            try
            {
                DbCommand command = PSConnection.GetCommand(commandText, commandType);
                if (ArrayInsert)
                {
                    (command as OracleCommand).ArrayBindCount = this.ArrayInsertCount;
                }
                SetParameters(command.Parameters);
                if (command.Connection.State != System.Data.ConnectionState.Open)
                    command.Connection.Open();
                if (needsTransaction)
                {
                    // Executes inside the thread's transaction only if one already exists, because
                    // GetActualTransaction returns null otherwise.
                    command.Transaction = PSConnection.GetActualTransaction();
                }
                command.ExecuteNonQuery();
                return true;
            }
            catch (Exception e)
            {
                // Array inserts leave commit or rollback to the caller; any other failure rolls
                // back and ends the whole thread transaction before rethrowing.
                if (!ArrayInsert)
                {
                    //Se ejecuta rollback cuando es array que le pone commit o rollback en otra parte,
                    //Es mejor denegarle la oportunidad de hacer commit o rollback que repetirlos y se puede hacer falso roleback, o commits,lo mejor es
                    //que base de datos haga el commit o rollback y q el C# se entere del error
                    PSConnection.RollBackTransaction();
                }
                PSConnection.ErrorMessage = e.ToString();
                throw;
            }
        }

        /// <summary>
        /// Unlike ExecuteNonQuery, asking for a transaction here starts one on this connection if
        /// the thread has none yet.
        /// </summary>
        public object ExecuteScalar(Boolean needsTransaction)
        {
            try
            {
                DbCommand command = PSConnection.GetCommand(commandText, commandType);
                SetParameters(command.Parameters);
                if (command.Connection.State != ConnectionState.Open)
                    command.Connection.Open();
                if (needsTransaction)
                {
                    command.Transaction = PSConnection.BeginTransaction(command.Connection);
                }

                object returnValue = command.ExecuteScalar();
                return returnValue;
            }
            catch (Exception e)
            {
                // A failure rolls back only when a cancel was requested; otherwise the transaction
                // stays open for the caller to end.
                if (PSConnection.CancelOrder)
                    PSConnection.RollBackTransaction();
                PSConnection.ErrorMessage = e.ToString();
                throw;
            }
        }

        /// <summary>
        /// Ejecuta la sentencia y carga un data table
        /// </summary>
        /// <returns></returns>
        public DataTable ExecuteDataTable()
        {
            try
            {
                DbDataAdapter adapter = PSConnection.GetDataAdapter(commandText, commandType);
                SetParameters(adapter.SelectCommand.Parameters);
                DataTable dt = new DataTable();
                adapter.Fill(dt);
                // The connection is closed even when it is the thread's shared transactional
                // connection, and Fill ignores any transaction here.
                adapter.SelectCommand.Connection.Close();
                return dt;
            }
            catch (Exception e)
            {
                PSConnection.ErrorMessage = e.ToString();
                throw;
            }
        }

        /// <summary>
        /// Ejecuta la sentencia y carga un data reader
        /// </summary>
        /// <returns></returns>
        public DbDataReader ExecuteDataReader()
        {
            try
            {
                DbCommand command = PSConnection.GetCommand(commandText, commandType);
                connection = command.Connection;
                SetParameters(command.Parameters);
                if (command.Connection.State != System.Data.ConnectionState.Open)
                    command.Connection.Open();
                // Uses the thread's transaction when one exists; otherwise the reader runs with no
                // transaction.
                command.Transaction = PSConnection.GetActualTransaction();
                // The connection stays open for the reader; the caller must call CloseConnection
                // after finishing with the reader.
                return command.ExecuteReader();
            }
            catch (Exception e)
            {
                PSConnection.ErrorMessage = e.ToString();
                throw;
            }
        }

        public void RemoveParameter(string parameterId)
        {
            parameters.RemoveAll(x => x.ParameterName.Equals(parameterId));
        }

        public void CloseConnection()
        {
            // A connection shared by a thread transaction is left open so the commit or rollback
            // can use it.
            if (connection != null && PSConnection.GetActualTransaction() == null)
            {
                if (connection.State == ConnectionState.Open)
                {
                    connection.Close();
                    connection.Dispose();
                }
            }
        }

        private DbParameter CreateParameterWithDirection(string parameterId, object value, ref ParameterDirection direction)
        {
            DbParameter psParameter = CreateDbParameter(parameterId, value);

            if (PSConnection.Provider.Equals(PSProvider.Oracle) && direction.Equals(ParameterDirection.ReturnValue))
            {
                // Oracle gets return values as an Output parameter, so ReturnValue is changed to
                // Output here.
                direction = ParameterDirection.Output;
            }
            else if (direction.Equals(ParameterDirection.ReturnValue))
            {
                // A ReturnValue parameter gets its value from the server, so any value the caller
                // gave is cleared.
                psParameter.Value = null;
            }
            psParameter.Direction = direction;
            return psParameter;
        }

        private DbParameter CreateDbParameter(string parameterId, object value)
        {
            if (parameters == null)
                parameters = new List<DbParameter>();
            DbParameter psParameter = PSConnection.GetParameter();
            psParameter.ParameterName = parameterId;
            if (value != null && value.GetType() == typeof(bool) && PSConnection.Provider == PSProvider.Oracle)
            {
                // Oracle gets booleans as 1 or 0, since its parameters here take no bool type.
                psParameter.Value = Convert.ToInt32(value);
            }
            else
            {
                psParameter.Value = value;
            }
            return psParameter;
        }

        private void SetParameters(DbParameterCollection parameterCollection)
        {
            // Cleared first so a command built again by GetCommand does not carry parameters from
            // a previous run.
            parameterCollection.Clear();
            if (parameters == null) return;
            foreach (DbParameter parameter in parameters)
            {
                parameterCollection.Add(parameter);
            }
        }

        #endregion ''PUBLIC METHODS''
    }
}
