using Oracle.DataAccess.Client;
using Meldelia.SynoVan.Infrastructure.Data.Core.Custom;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Threading;

namespace Meldelia.SynoVan.Infrastructure.Data.Core.Custom
{
    /// <summary>
    /// Clase con los datos de la conexion
    /// </summary>
    public static class PSConnection
    {
        #region Constants

        /// <summary>
        /// Timeout, seconds, if commands that will execute less time than DBCommandTimeOut and close DBConnectionTimeOut
        /// </summary>
        public static readonly int DBCommandTimeOut = 10800;

        /// <summary>
        /// Seconds allowed to open a connection, passed to both connection string builders;
        /// commands use DBCommandTimeOut, 10800 s (3 hours).
        /// </summary>
        public static readonly int DBConnectionTimeOut = 30;

        #endregion Constants

        #region Static members

        /// <summary>
        /// One entry per thread holds the connection and transaction shared by every command run on
        /// that thread until commit or rollback removes it.
        /// </summary>
        private static ConcurrentDictionary<Thread, PSConnectionPool> connectionsDict = new ConcurrentDictionary<Thread, PSConnectionPool>();
        private static bool cancelOrder = false;

        #endregion Static members

        #region Properties

        /// <summary>
        /// Check if there is connection to db
        /// </summary>
        public static bool OnLine { get; set; }

        /// <summary>
        /// Connection string
        /// </summary>
        public static string ConnectionString { get; private set; }

        /// <summary>
        /// Determine de type of the connection "Oracle or SQL"
        /// </summary>
        public static PSProvider Provider { get; set; }

        /// <summary>
        /// Ip or TNSName
        /// </summary>
        public static string DataSource { get; set; }

        /// <summary>
        /// In sqlProvider the DataBase name
        /// </summary>
        public static string InitialCatalog { get; set; }

        /// <summary>
        /// User of the conexion
        /// </summary>
        public static string UserID { get; set; }

        /// <summary>
        /// Password of the conexion
        /// </summary>
        public static string Password { get; set; }

        /// <summary>
        /// Error number of the last command executed with db
        /// </summary>
        public static int ErrorNumberOra { get; set; }

        /// <summary>
        /// Error message of the last command executed with db
        /// </summary>
        public static string ErrorMessage { get; set; }

        /// <summary>
        /// Check if the user was canceled the current order
        /// </summary>
        public static bool CancelOrder
        {
            get { return cancelOrder; }
            set { cancelOrder = value; }
        }

        /// <summary>
        /// Error message cause connection cant not be opened
        /// </summary>
        public static string ErrorMessageConection { get; set; }

        #endregion Properties

        #region Static methods

        /// <summary>
        /// Get an opened connection, if transacction is in process returns the active connection else creates a new connection
        /// you have to dispose connection
        /// </summary>
        /// <returns> Connection </returns>
        public static DbConnection GetConnection()
        {
            // Returns the current thread's pooled connection when one exists, otherwise a new
            // unopened one that the caller must close and dispose.
            return GetNewConnection();
        }

        /// <summary>
        /// Clear connection, you have to open and close connection after this call to use
        /// </summary>
        public static void ClearConnection()
        {
            // Emptying the string makes the next command rebuild it from the current DataSource,
            // UserID, Password and Provider values.
            ConnectionString = string.Empty;
            if (connectionsDict != null)
            {
                foreach (var pair in connectionsDict)
                {
                    if (pair.Value.Connection != null)
                    {
                        pair.Value.Connection.Close();
                        pair.Value.Connection.Dispose();
                    }
                }
                // Entries are dropped without rollback or commit, so open transactions end however
                // the closed connections end them.
                connectionsDict.Clear();
            }
        }

        /// <summary>
        /// Close the actual connection, you have to dispose this connection
        /// </summary>
        public static void CloseActualConnection()
        {
            PSConnectionPool conn;
            if (connectionsDict.ContainsKey(Thread.CurrentThread))
            {
                if (connectionsDict.TryGetValue(Thread.CurrentThread, out conn))
                {
                    if (conn != null)
                    {
                        // Assumes the stored entry has a connection; only the thread's connection
                        // is closed, and the entry and its transaction stay in the dictionary.
                        if (conn.Connection.State != ConnectionState.Closed)
                            conn.Connection.Close();
                    }
                }
            }
        }
        /// <summary>
        /// Get DbCommand of the actual provider, DbConnection DbTransaction and TimeSpan is already defined
        /// </summary>
        /// <param name="commandText"> command text, stored procedure name or table name </param>
        /// <param name="commandtype"> Type of command, StoredProcedure Text or Table </param>
        /// <returns></returns>
        public static DbCommand GetCommand(string commandText, CommandType commandtype)
        {
                if (string.IsNullOrEmpty(ConnectionString))
                {
                    // The connection string is built lazily on first use and then cached for all
                    // threads.
                    BuildConnectionString();
                }

                DbProviderFactory providerFactory = DbProviderFactories.GetFactory(GetProviderString());
                DbCommand command = providerFactory.CreateCommand();

                if (PSConnection.Provider == PSProvider.Oracle)
                {
                    (command as OracleCommand).BindByName = true;
                }
                // Inside a thread's transaction this is the shared connection, so every command on
                // that thread runs on it.
                command.Connection = GetConnection();
                PSConnectionPool pool;
                if (connectionsDict.TryGetValue(Thread.CurrentThread, out pool) && pool != null)
                    command.Transaction = pool.Transaction;
                command.CommandType = commandtype;
                command.CommandText = commandText;
                command.CommandTimeout = DBCommandTimeOut;
                return command;
        }

        /// <summary>
        /// Get DbDataAdapter of the provider actual, DbConnection DbTransaction and TimeSpan is already defined
        /// </summary>
        /// <param name="commandText"> command text, stored procedure name or table name</param>
        /// <param name="commandType"> Type of command, StoredProcedure Text or Table</param>
        /// <returns> Data adapter, to be filled with Fill method</returns>
        public static DbDataAdapter GetDataAdapter(string commandText, CommandType commandType)
        {
            DbCommand command = GetCommand(commandText, commandType);
            DbDataAdapter adapter = DbProviderFactories.GetFactory(GetProviderString()).CreateDataAdapter();
            adapter.SelectCommand = command;
            return adapter;
        }

        /// <summary>
        /// Get DbParameter of the actual provider
        /// </summary>
        /// <returns>DbParameter</returns>
        public static DbParameter GetParameter()
        {
            DbProviderFactory providerFactory = DbProviderFactories.GetFactory(GetProviderString());
            return providerFactory.CreateParameter();
        }

        /// <summary>
        /// Create a new db transaction and join to connection, if already exists with same id returns this transaction
        /// </summary>
        /// <param name="currentConnection"> DbConnection to be joined with tansaction </param>
        /// <returns> A new Transaction with same ConectionId of Connection parameter </returns>
        public static DbTransaction BeginTransaction(DbConnection currentConnection)
        {
            DbTransaction transaction = null;
            DbConnection connection = null;
            // An existing entry for this thread wins and currentConnection is ignored, so nested
            // calls reuse the outer transaction.
            if (connectionsDict.ContainsKey(Thread.CurrentThread))
            {
                PSConnectionPool conn;
                connectionsDict.TryGetValue(Thread.CurrentThread, out conn);
                connection = conn.Connection;
                transaction = conn.Transaction;
            }

            if (connection == null)
            {
                connection = currentConnection;
                // SQL Server transactions use ReadUncommitted; Oracle uses the provider default
                // level.
                if (Provider == PSProvider.Sql)
                    transaction = connection.BeginTransaction(IsolationLevel.ReadUncommitted);
                else
                    transaction = connection.BeginTransaction();

                PSConnectionPool psCon = new PSConnectionPool { Connection = connection, Transaction = transaction };
                // TryAdd fails silently if another call for this thread added an entry first; the
                // transaction returned here is then not the stored one.
                connectionsDict.TryAdd(Thread.CurrentThread, psCon);
            }
            return transaction;
        }

        /// <summary>
        /// Returns the current transaction, if not exist creates a new
        /// </summary>
        /// <returns> A new Transaction with same ConectionId of Connection parameter </returns>
        public static DbTransaction GetActualTransaction()
        {
            DbTransaction transaction = null;
            DbConnection connection = null;
            PSConnectionPool conn = null;
            // With no entry for this thread this returns null and starts nothing; callers treat
            // null as "no transaction in progress".
            if (connectionsDict.ContainsKey(Thread.CurrentThread))
            {
                connectionsDict.TryGetValue(Thread.CurrentThread, out conn);
                if (conn.Transaction != null)
                    transaction = conn.Transaction;
                else
                {
                    connection = conn.Connection;
                    if (connection.State != System.Data.ConnectionState.Open)
                        connection.Open();
                    // The entry has a connection but no transaction; BeginTransaction reuses the
                    // entry's existing values instead of starting one.
                    transaction = BeginTransaction(connection);
                }
            }
            return transaction;
        }

        /// <summary>
        /// Rollback the current transaction
        /// </summary>
        public static void RollBackTransaction()
        {
            try
            {
                PSConnectionPool conn = null;
                if (connectionsDict.ContainsKey(Thread.CurrentThread))
                {
                    // Removing before rollback means the entry is gone even if Rollback or Close
                    // throws, so a retry finds nothing to roll back.
                    connectionsDict.TryRemove(Thread.CurrentThread, out conn);
                    if (conn != null)
                    {
                        conn.Transaction.Rollback();
                        conn.Connection.Close();
                        conn.Connection.Dispose();
                    }
                }
            }
            catch
            {
                // Rethrows unchanged, keeping the original stack trace.
                throw;
            }
        }

        /// <summary>
        /// Commits the current transaction
        /// </summary>
        public static void CommitTransaction()
        {
            try
            {
                PSConnectionPool conn = null;
                if (connectionsDict.ContainsKey(Thread.CurrentThread))
                {
                    // The entry is removed before Commit, so a failed commit leaves no entry and a
                    // later rollback call does nothing.
                    connectionsDict.TryRemove(Thread.CurrentThread, out conn);
                    if (conn != null)
                    {
                        conn.Transaction.Commit();
                        conn.Connection.Close();
                        conn.Connection.Dispose();
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Test the connection string provide and return ok
        /// </summary>
        /// <param name="dataSource"></param>
        /// <param name="initialCatalog"></param>
        /// <param name="user"></param>
        /// <param name="password"></param>
        /// <param name="provider"></param>
        /// <returns></returns>
        public static bool TestConnectionString(string dataSource, string initialCatalog, string user, string password, PSProvider provider)
        {
            try
            {
                string cs = PSConnection.BuildConnectionString(dataSource, initialCatalog, user, password, provider);

                DbProviderFactory providerFactory = DbProviderFactories.GetFactory(GetProviderString(provider));
                DbConnection connection = providerFactory.CreateConnection();
                connection.ConnectionString = cs;
                // For Oracle, backslashes in the built string are replaced by "//" before opening,
                // so "host\service" is tried as "host//service".
                if (provider == PSProvider.Oracle && connection.ConnectionString.IndexOf(@"\") != -1)
                {
                    connection.ConnectionString = connection.ConnectionString.Replace(@"\", "//");
                }
                connection.Open();
                connection.Close();
                connection.Dispose();
                return true;
            }
            catch
            {
                // Any failure, including bad credentials or an unknown provider, is reported only
                // as false; the exception is dropped.
                return false;
            }
        }

        /// <summary>
        /// Tests the connection string
        /// </summary>
        /// <returns>true if good</returns>
        public static bool TestConnection()
        {
            DbConnection conn = PSConnection.GetConnection();
            try
            {
                if (conn.State == ConnectionState.Open && PSConnection.GetActualTransaction() == null) conn.Close();
                if (conn.State != ConnectionState.Open) conn.Open();
                OnLine = true;
                // The connection is kept open when this thread has a transaction, since it is then
                // the shared pooled connection.
                if (PSConnection.GetActualTransaction() == null)
                {
                    conn.Close();
                    conn.Dispose();
                }
                return true;
            }
            catch
            {
                OnLine = false;
                return false;
            }
        }

        private static string GetProviderString()
        {
            return GetProviderString(Provider);
        }

        private static string GetProviderString(PSProvider provider)
        {
            switch (provider)
            {
                case PSProvider.Oracle:
                    return "Oracle.DataAccess.Client";

                case PSProvider.Sql:
                    return "System.Data.SqlClient";

                default:
                    // Values other than Oracle fall back to the SQL Server client.
                    return "System.Data.SqlClient";
            }
        }

        private static DbConnection GetNewConnection()
        {
            DbConnection connection = null;
            try
            {
                PSConnectionPool conn = null;
                if (string.IsNullOrEmpty(ConnectionString))
                {
                    BuildConnectionString();
                }
                if (connectionsDict.ContainsKey(Thread.CurrentThread))
                {
                    connectionsDict.TryGetValue(Thread.CurrentThread, out conn);
                    connection = conn.Connection;
                }
            }
            catch
            {
            }
            // Failures while looking up the entry or building the string are swallowed above,
            // leaving connection null so a fresh one is created.
            if(connection==null)
            {
                DbProviderFactory providerFactory = DbProviderFactories.GetFactory(GetProviderString());
                DbConnection con = providerFactory.CreateConnection();
                con.ConnectionString = ConnectionString;
                connection = con;
            }
            return connection;
        }

        private static void BuildConnectionString()
        {
            ConnectionString = BuildConnectionString(PSConnection.DataSource, PSConnection.InitialCatalog, PSConnection.UserID, PSConnection.Password, PSConnection.Provider);
        }

        private static string BuildConnectionString(string dataSource, string initialCatalog, string user, string password, PSProvider provider)
        {
            switch (provider)
            {
                // Oracle ignores initialCatalog; the database is chosen by the data source, for
                // example a TNS name.
                case PSProvider.Oracle:
                    OracleConnectionStringBuilder orb = new OracleConnectionStringBuilder();
                    orb.DataSource = dataSource;
                    orb.UserID = user;
                    orb.Password = password;
                    orb.ConnectionTimeout = PSConnection.DBConnectionTimeOut;
                    return orb.ConnectionString;

                case PSProvider.Sql:
                    SqlConnectionStringBuilder sqb = new SqlConnectionStringBuilder();
                    sqb.DataSource = dataSource;
                    sqb.InitialCatalog = initialCatalog;
                    sqb.UserID = user;
                    sqb.Password = password;
                    sqb.ConnectTimeout = PSConnection.DBConnectionTimeOut;
                    return sqb.ConnectionString;

                default:
                    // An unknown provider yields an empty string, so opening such a connection
                    // fails later, not here.
                    return String.Empty;
            }
        }

        #endregion Static methods
    }
}
