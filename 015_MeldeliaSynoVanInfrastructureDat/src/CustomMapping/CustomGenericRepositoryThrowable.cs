/*
 * Persists change-tracked entities of one type to SQL Server or Oracle. It builds SQL text from
 * ConstantHelper templates, replacing placeholder tokens with the schema, table, field list and
 * parameter names that CustomDbMaps derives for TEntity, and runs it through PSDataAdapter. Reads
 * copy each data-reader row onto the entity's properties by reflection, then accept changes so the
 * result counts as unchanged. Single writes check the entity's change-tracker state first and loop
 * while the static PSConnection has no CancelOrder set. Bulk adds go to SqlBulkCopy on SQL Server
 * or to Oracle array binding in chunks of 20000. Transaction state lives in the static
 * PSConnection, which Commit, CommitAndRefreshChanges, RollbackChanges and the retry loops all act
 * on.
 */
namespace Meldelia.SynoVan.Infrastructure.Data.MainModule.CustomMapping
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.Common;
    using System.Data.SqlClient;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Reflection;
    using Oracle.DataAccess.Client;
    using Meldelia.SynoVan.Domain.Core;
    using Meldelia.SynoVan.Domain.Core.Entities;
    using Meldelia.SynoVan.Domain.Core.Specification;
    using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Exceptions;
    using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Helpers;
    using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Tracing;
    using Meldelia.SynoVan.Infrastructure.CrossCutting.Globalization.Resources;
    using Meldelia.SynoVan.Infrastructure.Data.Core;
    using Meldelia.SynoVan.Infrastructure.Data.Core.Custom;

    public partial class CustomGenericRepositoryThrowable<TEntity> : IRepository<TEntity>, IUnitOfWork 
        where TEntity : class, IObjectWithChangeTracker, new()
    {
        #region ATTRIBUTES
        /// <summary>
        /// Receives every error trace in this class; most failures are logged here and turned into
        /// false, null or a default value instead of being thrown.
        /// </summary>
        private ITraceManager traceManager;
        #endregion

        #region PROPERTIES
        protected ITraceManager TraceManager { get { return this.traceManager; } }
        /// <summary>
        /// Supplies the schema, table name, identity field, property-to-column mapping and
        /// parameter settings used to fill every SQL template here; one instance is created per
        /// repository.
        /// </summary>
        protected CustomDbMaps<TEntity> Mapper { get; private set; }
        private Object lockobject = new Object();
        #endregion

        #region CONSTRUCTORS
        /// <summary>
        /// The mapper is built here for TEntity, so every repository instance has its own mapping
        /// state; traceManager is stored as given.
        /// </summary>
        public CustomGenericRepositoryThrowable(ITraceManager traceManager)
        {
            this.Mapper = new CustomDbMaps<TEntity>();
            this.traceManager = traceManager;
        }

        #endregion

        #region HELPER METHODS
        /// <summary>
        /// Runs the CGR_GET_ENTITY_BY_ID template with TABLE replaced by "schema.table" and returns
        /// the scalar as an integer less one, so a scalar of 42 yields 41 and a null scalar, which
        /// Convert turns into 0, yields -1. A failure is traced with code 5001 and yields 0.
        /// SaveEntotyToDB uses it when an insert returns no identity.
        /// </summary>
        protected double GetEntityId()
        {
            try
            {
                PSDataAdapter dataAdapter = new PSDataAdapter();
                dataAdapter.SetCommandText(ConstantHelper.CGR_GET_ENTITY_BY_ID.Replace(ConstantHelper.TABLE,
                    String.Format("{0}.{1}", this.Mapper.Schema, this.Mapper.TableName)), System.Data.CommandType.Text);
                Object id = dataAdapter.ExecuteScalar(false);
                return (Convert.ToInt32(id) - 1);

            }
            catch (Exception dbException)
            {
                this.traceManager.TraceError(new PSException(5001, "Error GettingIdentity Id", dbException));
                return 0;
            }
        }

        /// <summary>
        /// Reads the reader to its end into a list before returning, so the mapped items still
        /// exist after callers close and dispose the reader in their finally blocks; no rows gives
        /// an empty list.
        /// </summary>
        private IEnumerable<TEntity> MapEntities(DbDataReader reader)
        {
            List<TEntity> retList = new List<TEntity>();
            while (reader.Read())
            {
                retList.Add(this.MapEntity(reader, false));
            }

            return retList;
        }

        /// <summary>
        /// Creates a new TEntity and copies each public property's mapped column value onto it.
        /// isDetail is only passed on to HasColumn, and every call in this class passes false.
        /// </summary>
        internal TEntity MapEntity(DbDataReader reader, Boolean isDetail)
        {

            TEntity entityRet = (TEntity)Activator.CreateInstance(typeof(TEntity));
            try
            {
                foreach (PropertyInfo property in typeof(TEntity).GetProperties())
                {
                    // A property without a mapped column is not part of the table and keeps the
                    // value set by its constructor.
                    String columnName = this.Mapper.GetPropertyColumnName(property.Name);

                    if (String.IsNullOrEmpty(columnName))
                    {
                        continue;
                    }

                    // HasColumn returns the column's ordinal, or a negative number when the reader
                    // has no such column, so a query returning fewer columns leaves those
                    // properties untouched.
                    Int32 columnIndex = reader.HasColumn(columnName, isDetail);

                    if (columnIndex < 0)
                    {
                        continue;
                    }

                    object value = reader[columnIndex];

                    // A database NULL leaves the property at its default value.
                    if (value is DBNull)
                    {
                        continue;
                    }
                    // Convert.ChangeType cannot target Nullable<T>, so for an int? property a
                    // decimal column value is converted to int and then stored in the nullable
                    // property.
                    Type pType = Nullable.GetUnderlyingType(property.PropertyType);
                    if (pType != null)
                    {
                        property.SetValue(entityRet, Convert.ChangeType(value, pType), null);
                    }
                    else
                    {
                        property.SetValue(entityRet, Convert.ChangeType(value, property.PropertyType), null);
                    }
                }

            }
            catch (Exception mapException)
            {
                // A conversion failure ends the loop, so properties after the failing one keep
                // their defaults; the partly filled entity is still returned.
                this.traceManager.TraceError(new PSException(5003, "Error mapping entity.", mapException));
            }
            // Accepting changes marks the freshly loaded entity as unchanged, so a later Modify on
            // it does nothing until a property changes.
            entityRet.ChangeTracker.AcceptChanges();
            return entityRet;
        }
        #endregion

        #region REGULAR METHODS
        /// <summary>
        /// Only an entity whose tracker state is Added is inserted; any other state returns true
        /// without touching the database. The result is true on success, or when a primary-key
        /// error is ignored.
        /// </summary>
        public virtual Boolean Add(TEntity item, Boolean ignorePrimaryKeyError = false)
        {
            if (item.ChangeTracker.State != ObjectState.Added)
            {
                return true;
            }

            // Starts as true, so if CancelOrder is already set on entry the loop never runs, the
            // transaction is rolled back below, and true is returned.
            Boolean cancelOrder = true;
            // Each pass tries the insert once. On success the loop ends. On failure with a working
            // connection (TestConnection true), the transaction is rolled back and false is
            // returned. On failure with the connection down, the insert is attempted again until
            // it succeeds, the connection returns, or CancelOrder is set.
            while (!PSConnection.CancelOrder)
            {
                cancelOrder = this.SaveEntotyToDB(item,ignorePrimaryKeyError);
                if (cancelOrder)
                {
                    break;
                }
                else if (PSConnection.TestConnection())
                {
                    PSConnection.RollBackTransaction();
                    break;
                }

            }
            // When CancelOrder ended the loop, the pending transaction is rolled back here as
            // well.
            if (PSConnection.CancelOrder)
            {
                PSConnection.RollBackTransaction();
            }

            return cancelOrder;
        }
        #region Custom

        /// <summary>
        /// Inserts one entity by filling the CGR_SAVE_ENTITY_TO_DB template, binding every mapped
        /// field value as a parameter, and writing back any identity value. It returns false after
        /// tracing a failure.
        /// </summary>
        private bool SaveEntotyToDB(TEntity item,Boolean ignorePrimaryKeyError = false)
        {
            try
            {
                String insertTransaction = ConstantHelper.CGR_SAVE_ENTITY_TO_DB;
                // Only on SQL Server, and only when the table has an identity column, is the
                // scope-identity select appended, so that ExecuteScalar returns the new key.
                if (!string.IsNullOrEmpty(this.Mapper.IdentityField) && PSConnection.Provider == PSProvider.Sql)
                {
                    insertTransaction += ConstantHelper.CGR_SELECT_SCOPE_IDENTITY;
                }

                // GetMapSettings supplies the comma-separated column and parameter lists for the
                // template and the name/value pairs bound below; false selects its single-entity
                // form.
                EntityMapSettings settings = this.Mapper.GetMapSettings(item, false);
                insertTransaction = insertTransaction.Replace(ConstantHelper.SCHEMA, this.Mapper.Schema);
                insertTransaction = insertTransaction.Replace(ConstantHelper.TABLE, this.Mapper.TableName);
                insertTransaction = insertTransaction.Replace(ConstantHelper.FIELDS, settings.InsertionFields);
                insertTransaction = insertTransaction.Replace(ConstantHelper.PARAMETERS, settings.InsertionParameters);


                var dataAdapter = new PSDataAdapter();
                dataAdapter.SetCommandText(insertTransaction, CommandType.Text);
                foreach (EntityMapPair pair in settings.FieldValues)
                {
                    dataAdapter.AddParameterWithValue(pair.FieldName, pair.FieldValue);
                }
                // The scalar is the new identity value on SQL Server when the suffix was appended;
                // otherwise whatever the insert statement returns.
                Object val = dataAdapter.ExecuteScalar(true);
                if (!String.IsNullOrEmpty(this.Mapper.IdentityField))
                {
                    Double id = Convert.ToDouble(val);
                    if(id == 0)
                    {
                        id = this.GetEntityId();
                    }
                    // The identity column is mapped back to its property name and the double is
                    // converted to that property's type, for example 17.0 into an int property as
                    // 17.
                    item.GetType().GetProperty(this.Mapper.GetColumnPropertyName(this.Mapper.IdentityField)).SetValue(item,
                            Convert.ChangeType(id, item.GetType().GetProperty(this.Mapper.GetColumnPropertyName(this.Mapper.IdentityField)).PropertyType), null);
                }

                // The entity is marked unchanged only after a successful insert, so a failed one
                // stays Added and can be retried.
                item.MarkAsUnchanged();
            }
            catch (Exception dbException)
            {
                // When the caller asked to ignore duplicate keys, an error whose message mentions
                // "primary key" counts as success, but the entity keeps its Added state and gets
                // no identity.
                if (dbException.Message.ToLower().Contains("primary key") && ignorePrimaryKeyError)
                {
                    return true;
                }
                this.traceManager.TraceError(new PSException(5002, "Error Adding entity of type : " + typeof(TEntity).ToString(), dbException));
                return false;
            }
            return true;
        }

        /// <summary>
        /// Removes the specified item from the DB.
        /// </summary>
        /// <param name="item">The item.</param>
        public void Remove(TEntity item)
        {
            // Deletes the row identified by the entity's key fields. Unlike the other writes,
            // failures are traced and then thrown to the caller.
            try
            {
                String deleteTransaction = ConstantHelper.CGTR_REMOVE_ENTITY;

                // The update settings carry the key columns; their WHERE-parameter text fills
                // PARAMETERS, and only the key values are bound below.
                EntityMapSettings settings = this.Mapper.GetMapSettingsForUpdate(item);
                deleteTransaction = deleteTransaction.Replace(ConstantHelper.SCHEMA, this.Mapper.Schema);
                deleteTransaction = deleteTransaction.Replace(ConstantHelper.TABLE, this.Mapper.TableName);
                deleteTransaction = deleteTransaction.Replace(ConstantHelper.PARAMETERS, settings.InsertionParameters);

                var dataAdapter = new PSDataAdapter();
                dataAdapter.SetCommandText(deleteTransaction, CommandType.Text);
                foreach (EntityMapPair pair in settings.KeyFieldValues)
                {
                    dataAdapter.AddParameterWithValue(pair.FieldName, pair.FieldValue);
                }
                dataAdapter.ExecuteNonQuery(true);
            }
            catch (System.Data.SqlClient.SqlException sqlException)
            {
                this.traceManager.TraceError(new PSException(5002, "Error removing entity of type : " + typeof(TEntity).ToString().Substring(46), sqlException));
                // A SqlException is rethrown as PSPersistenceException with the server's error
                // number and the localized foreign-key message formatted with the entity type
                // name; the SqlException's inner exception, not the SqlException itself, becomes
                // the inner exception.
                throw new PSPersistenceException(sqlException.Number, String.Format(Language.SQLException_547_ForeignKey, typeof(TEntity).Name), sqlException.InnerException);
            }
            catch (Exception dbException)
            {
                this.traceManager.TraceError(new PSException(5002, "Error removing entity of type : " + typeof(TEntity).ToString().Substring(20), dbException));
                // Any other error is rethrown as a plain Exception wrapping the caught exception's
                // inner exception, which may be null.
                throw new Exception("Error GettingIdentity Id", dbException.InnerException);
            }
        }

        /// <summary>
        /// Looks up the first row whose column for propertyName equals value. It returns null (the
        /// default for a class) when the property has no column, when nothing matches, or when an
        /// error was traced.
        /// </summary>
        public TEntity GetEntityByfield(String propertyName, Object value)
        {
            PSDataAdapter dataAdapter = new PSDataAdapter();
            DbDataReader reader = null;
            TEntity item = default(TEntity);
            try
            {
                String querySQL = ConstantHelper.CGR_GET_ENTITIES_BY_EXPRESSION;

                querySQL = querySQL.Replace(ConstantHelper.SCHEMA, this.Mapper.Schema);
                querySQL = querySQL.Replace(ConstantHelper.FIELDS, this.Mapper.GetEntityFields());
                querySQL = querySQL.Replace(ConstantHelper.TABLE, this.Mapper.TableName);

                // The property name is translated to its column; an unknown property returns
                // before any query runs, though the finally block still closes the adapter.
                String columnName = this.Mapper.GetPropertyColumnName(propertyName);
                if (String.IsNullOrEmpty(columnName))
                {
                    return default(TEntity);
                }
                // Only the column name is spliced into the SQL text; the compared value goes in as
                // the SELECTFIELD parameter.
                querySQL = querySQL.Replace(ConstantHelper.SELECTFIELD_BETWEEN_BRACKETS, columnName);
                dataAdapter.SetCommandText(querySQL, CommandType.Text);
                dataAdapter.AddParameterWithValue(ConstantHelper.SELECTFIELD, value);

                reader = dataAdapter.ExecuteDataReader();
                // Only the first row is mapped; further matches are ignored.
                if (reader.Read())
                {
                    item = this.MapEntity(reader, false);
                }

            }
            catch (Exception dbException)
            {
                this.traceManager.TraceError(new PSException(5003, "Error Getting entity of type : " + typeof(TEntity).ToString(), dbException));
            }
            finally
            {
                // The reader is closed before the adapter's connection, whether the lookup
                // succeeded, returned early or failed.
                if (reader != null)
                {
                    reader.Close();
                    reader.Dispose();
                }
                if (dataAdapter != null)
                {
                    dataAdapter.CloseConnection();
                }
            }
            return item;
        }

        /// <summary>
        /// Same lookup as GetEntityByfield, but the property comes from an expression. The value
        /// inside the expression is ignored and the value argument is compared instead.
        /// </summary>
        public TEntity GetEntityByExpression(Expression<Func<TEntity, Object>> expression, Object value)
        {
            PSDataAdapter dataAdapter = new PSDataAdapter();
            DbDataReader reader = null;
            TEntity item = default(TEntity);
            try
            {
                // Expects a boxed comparison such as x => x.Code == 5: a Convert UnaryExpression
                // around a BinaryExpression whose left side is a member access. Any other shape
                // gives a null reference that the catch traces, and the method returns null.
                String propertyName = (((expression.Body as UnaryExpression).Operand as BinaryExpression).Left as MemberExpression).Member.Name;

                String querySQL = ConstantHelper.CGR_GET_ENTITIES_BY_EXPRESSION;

                querySQL = querySQL.Replace(ConstantHelper.SCHEMA, this.Mapper.Schema);
                querySQL = querySQL.Replace(ConstantHelper.FIELDS, this.Mapper.GetEntityFields());
                querySQL = querySQL.Replace(ConstantHelper.TABLE, this.Mapper.TableName);

                String columnName = this.Mapper.GetPropertyColumnName(propertyName);
                if (String.IsNullOrEmpty(columnName))
                {
                    return default(TEntity);
                }
                querySQL = querySQL.Replace(ConstantHelper.SELECTFIELD_BETWEEN_BRACKETS, columnName);
                dataAdapter.SetCommandText(querySQL, CommandType.Text);
                dataAdapter.AddParameterWithValue(ConstantHelper.SELECTFIELD, value);

                reader = dataAdapter.ExecuteDataReader();
                // Unlike GetEntityByfield, a null reader from the adapter is tolerated and simply
                // yields null.
                if (reader != null && reader.Read())
                {
                    item = this.MapEntity(reader, false);
                }

            }
            catch (Exception dbException)
            {
                this.traceManager.TraceError(new PSException(5002, "Error Getting entity of type : " + typeof(TEntity).ToString(), dbException));
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                    reader.Dispose();
                }
                if (dataAdapter != null)
                {
                    dataAdapter.CloseConnection();
                }
            }
            return item;
        }

        /// <summary>
        /// Returns every row whose mapped column equals value. The result is a list, empty when
        /// nothing matches, and null when the column is unknown or an error was traced.
        /// </summary>
        public IEnumerable<TEntity> GetEntitiesByExpression(Expression<Func<TEntity, Object>> expression, Object value)
        {
            PSDataAdapter dataAdapter = new PSDataAdapter();
            DbDataReader reader = null;
            IEnumerable<TEntity> items = null;
            try
            {
                String propertyName = (((expression.Body as UnaryExpression).Operand as BinaryExpression).Left as MemberExpression).Member.Name;

                String querySQL = ConstantHelper.CGR_GET_ENTITIES_BY_EXPRESSION;

                querySQL = querySQL.Replace(ConstantHelper.SCHEMA, this.Mapper.Schema);
                querySQL = querySQL.Replace(ConstantHelper.FIELDS, this.Mapper.GetEntityFields());
                querySQL = querySQL.Replace(ConstantHelper.TABLE, this.Mapper.TableName);

                String columnName = this.Mapper.GetPropertyColumnName(propertyName);
                if (String.IsNullOrEmpty(columnName))
                {
                    // An unknown property yields null rather than an empty sequence, so callers
                    // must test for both.
                    return null;
                }
                querySQL = querySQL.Replace(ConstantHelper.SELECTFIELD_BETWEEN_BRACKETS, columnName);
                dataAdapter.SetCommandText(querySQL, CommandType.Text);
                dataAdapter.AddParameterWithValue(ConstantHelper.SELECTFIELD, value);

                reader = dataAdapter.ExecuteDataReader();
                // MapEntities materializes all rows here, before the finally block closes the
                // reader.
                items = this.MapEntities(reader);
            }
            catch (Exception dbException)
            {
                this.traceManager.TraceError(new PSException(5002, "Error Adding Getting entities of type : " + typeof(TEntity).ToString(), dbException));
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                    reader.Dispose();
                }
                if (dataAdapter != null)
                {
                    dataAdapter.CloseConnection();
                }
            }
            return items;
        }

        /// <summary>
        /// Only entities whose state is not Unchanged are written. The retry loop matches Add's,
        /// except that a CancelOrder ending the loop triggers no rollback here, and true is
        /// returned when CancelOrder is set on entry.
        /// </summary>
        public virtual Boolean Modify(TEntity item)
        {
            if (ObjectState.Unchanged == item.ChangeTracker.State)
            {
                return true;
            }
            Boolean cancelOrder = true;
            while (!PSConnection.CancelOrder)
            {
                cancelOrder = this.ModifyEntityInDB(item);
                if (cancelOrder)
                {
                    break;
                }
                else if (PSConnection.TestConnection())
                {
                    PSConnection.RollBackTransaction();
                    break;
                }

            }
            return cancelOrder;
        }

        /// <summary>
        /// Updates one row with the CGR_MODIFY_ENTITY_IN_DB template and the update settings. It
        /// returns false after tracing any failure.
        /// </summary>
        private bool ModifyEntityInDB(TEntity item)
        {
            try
            {
                // GetMapSettingsForUpdate must run first because its field and parameter lists
                // fill the template below.
                EntityMapSettings settings = this.Mapper.GetMapSettingsForUpdate(item);
                String modifyTransaction = ConstantHelper.CGR_MODIFY_ENTITY_IN_DB;

                modifyTransaction = modifyTransaction.Replace(ConstantHelper.SCHEMA, this.Mapper.Schema);
                modifyTransaction = modifyTransaction.Replace(ConstantHelper.TABLE, this.Mapper.TableName);
                modifyTransaction = modifyTransaction.Replace(ConstantHelper.FIELDS, settings.InsertionFields);
                modifyTransaction = modifyTransaction.Replace(ConstantHelper.PARAMETERS, settings.InsertionParameters);
                var dataAdapter = new PSDataAdapter();
                dataAdapter.SetCommandText(modifyTransaction, CommandType.Text);
                // All FieldValues pairs are bound, so the template needs each of them, key columns
                // included, for the update to match its row.
                foreach (EntityMapPair pair in settings.FieldValues)
                {
                    dataAdapter.AddParameterWithValue(pair.FieldName, pair.FieldValue);
                }
                dataAdapter.ExecuteNonQuery(true);
                // Marking the entity unchanged only after the update ran keeps a failed entity
                // eligible for another Modify.
                item.MarkAsUnchanged();            
                return true;
            }
            catch (Exception dbException)
            {
                this.traceManager.TraceError(new PSException(5002, "Error Modifying entity of type : " + typeof(TEntity).ToString(), dbException));
                return false;
            }
        }


        /// <summary>
        /// Returns all items from TEntity repository.
        /// </summary>
        public virtual IEnumerable<TEntity> GetAll()
        {
            // Selects the mapped columns of the whole table and maps every row. The result is an
            // empty list for an empty table and null when an error was traced.
            PSDataAdapter dataAdapter = new PSDataAdapter();
            DbDataReader reader = null;
            IEnumerable<TEntity> items = null;
            try
            {
                String querySQL = ConstantHelper.CGR_GET_ENTIRE_TABLE;

                querySQL = querySQL.Replace(ConstantHelper.SCHEMA, this.Mapper.Schema);
                querySQL = querySQL.Replace(ConstantHelper.FIELDS, this.Mapper.GetEntityFields());
                querySQL = querySQL.Replace(ConstantHelper.TABLE, this.Mapper.TableName);
                dataAdapter.SetCommandText(querySQL, CommandType.Text);

                reader = dataAdapter.ExecuteDataReader();
                items = this.MapEntities(reader);
            }
            catch (Exception dbException)
            {
                this.traceManager.TraceError(new PSException(5002, "Error Getting all of type : " + typeof(TEntity).ToString(), dbException));
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                    reader.Dispose();
                }
                if (dataAdapter != null)
                {
                    dataAdapter.CloseConnection();
                }
                
            }
            return items;
        }

        /// <summary>
        /// Commit all changes made on the db.
        /// </summary>
        public void Commit()
        {
            // Commits the transaction held by the static PSConnection, so it covers writes made
            // through any repository sharing that connection.
            PSConnection.CommitTransaction();

        }

        /// <summary>
        /// Commits and refreshed all changes made on the db so the loaded object graph is
        /// synchronized with the store's updated values.
        /// </summary>
        public void CommitAndRefreshChanges()
        {
            // Performs the same commit as Commit; nothing is reloaded into already mapped
            // entities.
            PSConnection.CommitTransaction();
        }

        /// <summary>
        /// Rollback all chages made on current db context.
        /// </summary>
        public void RollbackChanges()
        {
            // Rolls back the transaction shared through PSConnection.
            PSConnection.RollBackTransaction();
        }
        #endregion

        #region BULK METHODS
        /// <summary>
        /// Bulk counterpart of Add with the same retry loop. An empty sequence returns true at
        /// once, and unlike Add there is no per-entity state check, so every item is inserted.
        /// </summary>
        public virtual Boolean AddItems(IEnumerable<TEntity> items)
        {
            // Count() enumerates the whole sequence; a lazily built sequence is enumerated again
            // by SaveItemsToDB.
            if (items.Count() == 0)
            {
                return true;
            }

            Boolean cancelOrder = true;
            // Retries while the connection test fails and CancelOrder is unset; a failure with a
            // live connection rolls back and returns false.
            while (!PSConnection.CancelOrder)
            {
                cancelOrder = this.SaveItemsToDB(items);
                if (cancelOrder)
                {
                    break;
                }
                else if (PSConnection.TestConnection())
                {
                    PSConnection.RollBackTransaction();
                    break;
                }

            }
            // A cancel that ended the loop also rolls back whatever was pending.
            if (PSConnection.CancelOrder)
            {
                PSConnection.RollBackTransaction();
            }

            return cancelOrder;
        }

        #region Custom

        /// <summary>
        /// Routes a bulk insert to Oracle array binding, or on other providers builds a DataTable
        /// of the mapped insert columns and writes it with SqlBulkCopy. The step counter is
        /// reported in the error trace to show how far it got.
        /// </summary>
        private bool SaveItemsToDB(IEnumerable<TEntity> items)
        {
            this.traceManager.TraceInfo(String.Format("Saving {0} items of type : {1}", items.Count(), typeof(TEntity).Name));
            if (PSConnection.Provider == PSProvider.Oracle)
            {
                return OracleArrayInsert(items);
            }

            Int32 step = 0;
            try
            {
                step = 6;
                // The first item supplies the column layout and mapping settings for all items;
                // true selects the settings' bulk form.
                EntityMapSettings settings = Mapper.GetMapSettings(items.First(), true);
                step = 7;
                DataTable dt = new DataTable();
                foreach (String insertionRecord in settings.InsertionFieldsArray)
                {
                    step = 8;
                    PropertyInfo p = items.First().GetType().GetProperty(Mapper.GetColumnPropertyName(insertionRecord));
                    // Column types follow the property type's full name: anything containing
                    // "date" (DateTime or DateTime?) becomes DateTime, anything containing
                    // "double" becomes Double, and all others use DataColumn's default string
                    // type.
                    if (p.PropertyType.FullName.ToLower().Contains("date"))
                    {
                        dt.Columns.Add(new DataColumn(insertionRecord, typeof(DateTime)));

                    }
                    else if (p.PropertyType.FullName.ToLower().Contains("double"))
                    {
                        dt.Columns.Add(new DataColumn(insertionRecord, typeof(Double)));

                    }
                    else
                    {
                        dt.Columns.Add(new DataColumn(insertionRecord));

                    }
                }
                step = 9;
                // FillDataTable adds one row per item using the same settings, so column order
                // matches the mappings made in SqlBulkInsert.
                Mapper.FillDataTable(items, dt, settings);
                // The table is disposed after a completed bulk copy; an exception skips this and
                // goes to the trace below.
                Boolean bulkInserted = SqlBulkInsert(dt);
                dt.Dispose();
                return bulkInserted;
            }
            catch (Exception dbException)
            {
                this.TraceManager.TraceError(new PSException(4000, String.Format("Error Saving items., step {0}",step), dbException));
                return false;
            }
        }

        /// <summary>
        /// Inserts the items in chunks of at most 20000 rows through InsertItemList and stops at
        /// the first failed chunk. Exceptions thrown outside InsertItemList's own handlers are
        /// traced with code 2005 and give false.
        /// </summary>
        private bool OracleArrayInsert(IEnumerable<TEntity> items)
        {
            if (items == null || items.Count() == 0)
                return true;
            Boolean result = true;
            try
            {

               
                List<TEntity> itemsList = items.ToList();
                int insertAmount = itemsList.Count;
                int split_qty = 20000;
                int rows = 0;
                int qty = 0;

                // Example: 45000 items give qty = ceil(45000 / 20000) = 3 passes of 20000, 20000
                // and 5000 rows; exactly 20000 items give one pass.
                if (insertAmount > split_qty)
                {
                    rows = split_qty;
                    qty = (int)Math.Ceiling((double)insertAmount / split_qty);
                }
                else
                {
                    rows = insertAmount;
                    qty = 1;
                }
                for (int i = 0; i < qty; i++)
                {
                    if (result)
                    {
                        // On the last pass, fewer rows than split_qty remain, so the chunk shrinks
                        // to what is left.
                        if ((itemsList.Count) < split_qty)
                        {
                            rows = itemsList.Count;
                        }
                        // Take and Skip cut the next chunk from the front of the remaining list,
                        // so each item is inserted once and in order.
                        List<TEntity> currentItems = itemsList.Take(rows).ToList();
                        itemsList = itemsList.Skip(rows).ToList();
                        result = InsertItemList(currentItems);
                        currentItems.Clear();
                        if (!result)
                        {
                            return result;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                this.traceManager.TraceError(new PSException(2005, "Error storing items", ex));
                result = false;
            }


            return result;
        }

        /// <summary>
        /// Inserts one chunk with a single array-bound command: each parameter receives an array
        /// holding that column's value for every item, and ArrayInsertCount tells the adapter how
        /// many rows to execute.
        /// </summary>
        private Boolean InsertItemList(List<TEntity> itemsToInsert)
        {

            Boolean result = true;
            String insertTransaction = ConstantHelper.CGR_SAVE_ENTITY_TO_DB;

            // Settings and the filled template come from the first item and are built before the
            // try, so a failure here reaches OracleArrayInsert's catch instead of the handlers
            // below.
            EntityMapSettings settings = Mapper.GetMapSettings(itemsToInsert.First(), false);
            insertTransaction = insertTransaction.Replace(ConstantHelper.SCHEMA, this.Mapper.Schema);
            insertTransaction = insertTransaction.Replace(ConstantHelper.TABLE, this.Mapper.TableName);
            insertTransaction = insertTransaction.Replace(ConstantHelper.FIELDS, settings.InsertionFields);
            insertTransaction = insertTransaction.Replace(ConstantHelper.PARAMETERS, settings.InsertionParameters);
            int step = 0;
            try
            {
                step = 1;
                var dataAdapter = new PSDataAdapter();
                dataAdapter.SetCommandText(insertTransaction, CommandType.Text);
                dataAdapter.ArrayInsert = true;
                dataAdapter.ArrayInsertCount = itemsToInsert.Count;
                step = 2;
                int index = settings.InsertionPropertiesArray.Count;
                // The array is indexed [property][item]: for 3 properties and 500 items, 3 arrays
                // of 500 values each.
                object[][] parameterValueArray = new object[settings.InsertionPropertiesArray.Count][];
                for (int i = 0; i < settings.InsertionPropertiesArray.Count; i++)
                {
                    parameterValueArray[i] = new object[itemsToInsert.Count];
                }

                for (int j = 0; j < index; j++)
                {
                    PropertyInfo p = itemsToInsert[0].GetType().GetProperty(settings.InsertionPropertiesArray[j]);
                    for (int i = 0; i < itemsToInsert.Count; i++)
                    {
                        object entityValue = p.GetValue(itemsToInsert[i], null);

                        // Boolean values are bound as 1 or 0, since the parameter arrays carry
                        // integers for them.
                        if (entityValue !=null && entityValue.GetType() == typeof(bool))
                        {
                            parameterValueArray[j][i] = Convert.ToInt32(entityValue);
                        }
                        else
                        {
                            parameterValueArray[j][i] = entityValue;
                        }
                    }
                    
                }

                step = 3;
                for (int i = 0; i < settings.FieldValues.Count; i++)
                {
                    // Parameter i is bound to the value array of property i, so this relies on
                    // FieldValues and InsertionPropertiesArray sharing the same order. The element
                    // type is taken from the first item's value, so a null there ends in the
                    // general catch with step 3.
                    dataAdapter.AddParameterWithValue(settings.FieldValues[i].FieldName, parameterValueArray[i], parameterValueArray[i][0].GetType());

                }
                step = 4;
                dataAdapter.ExecuteNonQuery(true);
            }
            catch (OracleException ex)
            {
                # region Errores de constraint
                // For error 24381 with several entries, each entry other than numbers 1 and 24381
                // is traced with the ArrayBindIndex of the failing row. Either way the chunk
                // reports false, and every other OracleException is traced with the type and step.
                if (ex.Number == 24381)
                {
                    if (ex.Errors.Count > 1)
                    {
                        foreach (OracleError er in ex.Errors)
                        {
                            if (er.Number != 1 && er.Number != 24381)
                            {
                                traceManager.TraceError(new PSException(2210, string.Format("Error in : {0}, Message : {1}", er.ArrayBindIndex, er.Message)));

                            }
                        }
                    }
                    result = false;
                }
                # endregion
                else
                {
                    TraceManager.TraceError(new PSException(2210, String.Format("Error saving Items. of type : {0}, Step {1}", typeof(TEntity).Name, step), ex));
                    result = false;
                }

            }
            catch (Exception dbException)
            {
                TraceManager.TraceError(new PSException(2210, String.Format("Error saving Items. of type : {0}, Step {1}", typeof(TEntity).Name, step), dbException));
                result = false;
            }
            return result;
        }


        /// <summary>
        /// Copies a DataTable into schema.table with OracleBulkCopy over the shared connection,
        /// mapping each column to a destination column of the same name. A write error is traced
        /// with code 5002 and not rethrown, so callers cannot tell it failed.
        /// </summary>
        private void OracleBulkInsert(DataTable table)
        {
            // The shared connection is opened if needed and is not closed here.
            DbConnection conn = PSConnection.GetConnection();
            if (conn.State != ConnectionState.Open)
                conn.Open();
            using (OracleBulkCopy bc = new OracleBulkCopy(conn as OracleConnection))
            {
                bc.BulkCopyTimeout = PSConnection.DBCommandTimeOut;
                // Rows are sent in batches of 20000, matching the chunk size of the array insert.
                bc.BatchSize = 20000;
                foreach (DataColumn dc in table.Columns)
                    bc.ColumnMappings.Add(dc.ColumnName, dc.ColumnName);
                bc.DestinationTableName = String.Format("{0}.{1}", Mapper.Schema, Mapper.TableName);
                try
                {
                    bc.WriteToServer(table);
                }
                catch (Exception ex)
                {
                    this.traceManager.TraceError(new PSException(5002, "Error In Oracle bulk insert", ex));
                }
            }
        }

        /// <summary>
        /// Copies a DataTable into schema.table with SqlBulkCopy inside a transaction begun on the
        /// shared connection, firing insert triggers. retry counts the calls already repeated after
        /// timeouts and starts at 0.
        /// </summary>
        private Boolean SqlBulkInsert(DataTable table, int retry = 0)
        {
            try
            {
                DbConnection conn = PSConnection.GetConnection();
                if (conn.State != ConnectionState.Open)
                    conn.Open();
                // The transaction comes from PSConnection.BeginTransaction, so the copied rows
                // follow the shared Commit or RollbackChanges. Each repeated call asks for a
                // transaction again.
                using (SqlBulkCopy bc = new SqlBulkCopy(conn as System.Data.SqlClient.SqlConnection,
                    SqlBulkCopyOptions.FireTriggers, PSConnection.BeginTransaction(conn) as System.Data.SqlClient.SqlTransaction))
                {

                    bc.BatchSize = 20000;
                    foreach (DataColumn dc in table.Columns)
                        bc.ColumnMappings.Add(dc.ColumnName, dc.ColumnName);
                    bc.DestinationTableName = String.Format("{0}.{1}", Mapper.Schema, Mapper.TableName);
                    try
                    {
                        bc.WriteToServer(table);
                        return true;
                    }
                    catch (Exception ex)
                    {
                        // An error whose message mentions a timeout starts the copy again, at most
                        // three times; then it is traced and reported as a failure.
                        if (ex.Message.ToLower().Contains("timeout") && retry < 3)
                        {
                            return SqlBulkInsert(table, retry + 1);
                        }
                        else
                        {
                            this.traceManager.TraceError(new PSException(5002, "Error In Sql bulk insert", ex));
                            return false;
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // Errors raised before the copy, such as opening the connection or starting the
                // transaction, follow the same timeout rule, but a final failure is traced with
                // code 1002 instead of 5002.
                if (ex.Message.ToLower().Contains("timeout") && retry < 3)
                {
                    return SqlBulkInsert(table, retry + 1);
                }
                else
                {
                    this.traceManager.TraceError(new PSException(1002, "Error executing Sql bulk insert", ex));
                    return false;
                }

            }
        }



        /// <summary>
        /// Runs the CGR_DISABLE_ALL_TRIGGERS command with only the table name substituted, not the
        /// schema; errors propagate to the caller.
        /// </summary>
        protected void DisableAllTriggers()
        {
            String dropTransaction = ConstantHelper.CGR_DISABLE_ALL_TRIGGERS;
            dropTransaction = dropTransaction.Replace(ConstantHelper.TABLE, this.Mapper.TableName);

            PSDataAdapter dataAdapter = new PSDataAdapter();
            dataAdapter.SetCommandText(dropTransaction, CommandType.Text);
            dataAdapter.ExecuteNonQuery(false);
        }

        /// <summary>
        /// Counterpart of DisableAllTriggers using CGR_ENABLE_ALL_TRIGGERS; call it after a disable
        /// so the table's triggers run again.
        /// </summary>
        protected void EnableAllTriggers()
        {
            String dropTransaction = ConstantHelper.CGR_ENABLE_ALL_TRIGGERS;
            dropTransaction = dropTransaction.Replace(ConstantHelper.TABLE, this.Mapper.TableName);

            PSDataAdapter dataAdapter = new PSDataAdapter();
            dataAdapter.SetCommandText(dropTransaction, CommandType.Text);
            dataAdapter.ExecuteNonQuery(false);
        }

        /// <summary>
        /// Runs CGR_ALTER_SEQ with the increment raised, reads a scalar with the
        /// CGR_GET_ENTITY_BY_ID query, commits, then runs CGR_ALTER_SEQ again with increment 1. One
        /// adapter runs all three commands in that order, and no error is caught.
        /// </summary>
        private decimal GetNextSeq(int itemsToInsert)
        {

            String alterTransaction = ConstantHelper.CGR_ALTER_SEQ.Replace(ConstantHelper.TABLE,
                       String.Format("{0}.{1}", this.Mapper.Schema, this.Mapper.TableName));
            // The increment is the item count plus two, so 100 items give INCREMENT 102.
            alterTransaction = alterTransaction.Replace(ConstantHelper.INCREMENT, (itemsToInsert + 2).ToString());

            var dataAdapter = new PSDataAdapter();
            dataAdapter.SetCommandText(alterTransaction, System.Data.CommandType.Text);
            dataAdapter.ExecuteNonQuery(false);

            #region Se recupera el máximo ID

            // Unlike GetEntityId, the scalar is returned unchanged, without subtracting one.
            String selectTransaction = ConstantHelper.CGR_GET_ENTITY_BY_ID.Replace(ConstantHelper.TABLE,
                        String.Format("{0}.{1}", this.Mapper.Schema, this.Mapper.TableName));
            dataAdapter.SetCommandText(selectTransaction, System.Data.CommandType.Text);

            object id = dataAdapter.ExecuteScalar(false);

            #endregion

            // The shared transaction is committed between the read and the second alteration,
            // which also commits any other pending writes on that connection.
            PSConnection.CommitTransaction();
            #region Alteramos de nuevo la secuencia
            alterTransaction = ConstantHelper.CGR_ALTER_SEQ.Replace(ConstantHelper.TABLE,
                    String.Format("{0}.{1}", this.Mapper.Schema, this.Mapper.TableName));
            // Restoring the increment to 1 must follow the read so the raised increment applies
            // only to that one step.
            alterTransaction = alterTransaction.Replace(ConstantHelper.INCREMENT, (1).ToString());
            dataAdapter.SetCommandText(alterTransaction, System.Data.CommandType.Text);
            dataAdapter.ExecuteNonQuery(false);

            #endregion
            // A null scalar converts to 0; any non-numeric value throws to the caller.
            return Convert.ToDecimal(id);
        }

        #endregion
        #endregion


    }
    # endregion
}
