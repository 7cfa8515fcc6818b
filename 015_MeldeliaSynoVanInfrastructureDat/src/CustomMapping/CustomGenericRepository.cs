/*
 * Maps entities of type TEntity to rows of one database table and back. It builds SQL text from
 * ConstantHelper templates, filling their SCHEMA, TABLE, FIELDS and PARAMETERS placeholders from a
 * CustomDbMaps<TEntity> mapper, and runs it through PSDataAdapter. Reads map each result row onto
 * a new entity by reflection. Single inserts and updates are driven by the change tracker state
 * and retried while the connection is down; bulk inserts use Oracle array binding or SqlBulkCopy,
 * depending on PSConnection.Provider. The transaction, the cancel flag and the last error message
 * all live in the static PSConnection, so every instance shares them, and Commit or
 * RollbackChanges ends whatever earlier calls left open.
 */
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Meldelia.SynoVan.Domain.Core;
using Meldelia.SynoVan.Domain.Core.Entities;
using Meldelia.SynoVan.Domain.Core.Specification;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Helpers;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Tracing;
using Oracle.DataAccess.Client;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Exceptions;
using System.Threading;
using System.Reflection;
using System.Collections;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Globalization;
using Meldelia.SynoVan.Infrastructure.Data.Core.Custom;
using Meldelia.SynoVan.Infrastructure.Data.Core;
using System.Data.SqlClient;
using System.Data;
using System.Data.Common;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core;
using System.Text;
using System;
using System.Collections.Concurrent;

namespace Meldelia.SynoVan.Infrastructure.Data.MainModule.CustomMapping
{
    /// <summary>
    /// Implements both the repository and the unit of work for one entity type. The unit-of-work
    /// part only forwards to PSConnection, so committing through one repository also commits work
    /// done through any other repository on the same connection.
    /// </summary>
    public class CustomGenericRepository<TEntity> : IRepository<TEntity>, IUnitOfWork
        where TEntity : class, IObjectWithChangeTracker, new()
    {
        /// <summary>
        /// Upper bound on the retries SqlBulkInsert makes after timeout or deadlock errors before
        /// it gives up and returns false.
        /// </summary>
        private const int C_MAX_TIME_OUT_RETRIES = 3;
        /// <summary>
        /// Retry counter shared by all SqlBulkInsert calls on this instance. It is reset to 0 only
        /// when the limit is exceeded or the outer catch gives up, so a successful write leaves the
        /// count where it was for the next call.
        /// </summary>
        private int timeoutRetry;

        /// <summary>
        ///     Lock object.
        /// </summary>
        private object lockobject = new object();

        /// <summary>
        /// Each instance gets its own mapper. The mapper supplies the schema, table name, column
        /// list and property-to-column translation that every query below relies on.
        /// </summary>
        public CustomGenericRepository(ITraceManager traceManager)
        {
            mapper = new CustomDbMaps<TEntity>();
            this.traceManager = traceManager;
        }

        #region IRepository<TEntity> Members

        #region Custom Methods
        public IContext StoreContext
        {
            get { throw new NotImplementedException();}
        }
        private ITraceManager traceManager;
        protected ITraceManager TraceManager { get { return traceManager; } }
        private CustomDbMaps<TEntity> mapper;
        public CustomDbMaps<TEntity> Mapper{ get { return mapper; } }

        /// <summary>
        /// Inserts the item only when its tracker state is Added; any other state returns true
        /// without touching the database. A failed save is retried for as long as
        /// PSConnection.TestConnection reports no connection. Once the connection tests fine after
        /// a failure, the transaction is rolled back and false is returned. If CancelOrder is
        /// already set on entry, the loop never runs, answer stays true and the transaction is
        /// rolled back.
        /// </summary>
        public virtual bool Add(TEntity item, bool ignorePrimaryKeyError = false)
        {
            if (item.ChangeTracker.State != ObjectState.Added)
                return true;

            bool answer = true;
            
            while (!PSConnection.CancelOrder)
            {
                // SaveEntotyToDB traces its own errors and returns false. With
                // ignorePrimaryKeyError set, a primary key violation counts as success.
                answer = SaveEntotyToDB(item, ignorePrimaryKeyError);
                if (answer)
                    break;
                if (PSConnection.TestConnection())
                {
                    PSConnection.RollBackTransaction();
                    break;
                }
            }

            // Setting CancelOrder from elsewhere stops the retry loop, and it also discards the
            // whole shared transaction, including work done before this call.
            if (PSConnection.CancelOrder)
                PSConnection.RollBackTransaction();

            return answer;
        }

        /// <summary>
        /// Deletes the row identified by the item's key fields. Any error is traced and swallowed,
        /// so the caller cannot tell whether the delete happened.
        /// </summary>
        public void Remove(TEntity item)
        {
            try
            {
                StringBuilder queryBuilder = new StringBuilder(ConstantHelper.CGR_DELETE_ENTITY);
                // The update settings are used because they carry KeyFieldValues. Their
                // InsertionParameters text fills the PARAMETERS placeholder of the delete
                // template.
                EntityMapSettings settings = mapper.GetMapSettingsForUpdate(item);

                queryBuilder.Replace(ConstantHelper.SCHEMA, mapper.Schema);
                queryBuilder.Replace(ConstantHelper.TABLE, mapper.TableName);
                queryBuilder.Replace(ConstantHelper.PARAMETERS, settings.InsertionParameters);
                PSDataAdapter dataAdapter = new PSDataAdapter();

                dataAdapter.SetCommandText(queryBuilder.ToString(), CommandType.Text);

                // Each key field becomes a named parameter, so the delete template's placeholders
                // must use the same names as the mapper's key fields.
                foreach (var item2 in settings.KeyFieldValues)
                {
                    dataAdapter.AddParameterWithValue(item2.FieldName, item2.FieldValue);
                }
                dataAdapter.ExecuteNonQuery(true);

            }
            catch (Exception ex)
            {
                traceManager.TraceError(new PSException(5002, "Error removing entity of type : " + typeof(TEntity).ToString(), ex), "");

            }
        }
        /// <summary>
        /// Returns the first row whose column for propertyName equals value, mapped to a new
        /// entity. If the property has no mapped column, null is returned without running a query.
        /// Errors are traced and also give null, so null alone does not tell "not found" from
        /// "failed".
        /// </summary>
        public TEntity GetEntityByfield(string propertyName, object value)
        {
            var dataAdapter = new PSDataAdapter();
            DbDataReader reader = null;
            TEntity entity = default(TEntity);

            try
            {
                StringBuilder builder = new StringBuilder(ConstantHelper.CGR_SELECT_ENTITY_BY_FIELD_ID);

                builder.Replace(ConstantHelper.SCHEMA, mapper.Schema);
                builder.Replace(ConstantHelper.FIELDS, mapper.GetEntityFields());
                builder.Replace(ConstantHelper.TABLE, mapper.TableName);

                // Translates the entity property name to its column. An empty result means the
                // property is not mapped.
                string field = mapper.GetPropertyColumnName(propertyName);

                if (string.IsNullOrEmpty(field))
                    return default(TEntity);

                builder.Replace(ConstantHelper.SELECTFIELD_BETWEEN_BRACKETS, field);

                dataAdapter.SetCommandText(builder.ToString(), CommandType.Text);
                // The lookup value is passed as a bound parameter named SELECTFIELD. Only the
                // column name is written into the SQL text.
                dataAdapter.AddParameterWithValue(ConstantHelper.SELECTFIELD, value);

                reader = dataAdapter.ExecuteDataReader();

                // Tenemos registros para mostrar.
                if (reader.Read())
                {
                    // Only the first row is read, even when several rows match.
                    entity = MapEntity(reader, false);
                }
            }
            catch (Exception ex)
            {
                traceManager.TraceError(new PSException(5003, "Error Getting entity of type : " + typeof(TEntity).ToString(), ex), "");
            }
            finally
            {
                // The reader is closed on every path, including early returns and exceptions. The
                // adapter itself is not closed here.
                if (reader != null)
                {
                    reader.Close();
                    reader.Dispose();
                }
            }

            return entity;
        }

        /// <summary>
        /// Same lookup as GetEntityByfield, but the property name is taken from an expression such
        /// as x =&gt; x.Code == "A". Because the lambda returns object, the bool comparison is
        /// boxed, so Body is a Convert UnaryExpression wrapping that BinaryExpression, and its Left
        /// member gives "Code". The right side of the comparison is ignored; the value parameter is
        /// what gets compared.
        /// </summary>
        public TEntity GetEntityByExpression(Expression<Func<TEntity, object>> expression, object value)
        {
            var dataAdapter = new PSDataAdapter();
            DbDataReader reader = null;
            TEntity entity = default(TEntity);

            try
            {
                // Any other expression shape makes this cast or member access throw. That
                // exception is caught below, traced, and the method returns null.
                string propertyName = ((((UnaryExpression)expression.Body).Operand as BinaryExpression).Left as MemberExpression).Member.Name;

                StringBuilder builder = new StringBuilder(ConstantHelper.CGR_GET_ENTITY_BY_EXPRESSION);

                builder.Replace(ConstantHelper.SCHEMA, mapper.Schema);
                builder.Replace(ConstantHelper.FIELDS, mapper.GetEntityFields());
                builder.Replace(ConstantHelper.TABLE, mapper.TableName);

                string field = mapper.GetPropertyColumnName(propertyName);

                if (string.IsNullOrEmpty(field))
                    return default(TEntity);

                builder.Replace(ConstantHelper.SELECTFIELD_BETWEEN_BRACKETS, field);

                dataAdapter.SetCommandText(builder.ToString(), CommandType.Text);
                dataAdapter.AddParameterWithValue(ConstantHelper.SELECTFIELD, value);

                reader = dataAdapter.ExecuteDataReader();

                // Tenemos registros para mostrar.
                if (reader != null && reader.Read())
                {
                    entity = MapEntity(reader, false);
                }
            }
            catch (Exception ex)
            {
                traceManager.TraceError(new PSException(5002, "Error Getting entity of type : " + typeof(TEntity).ToString(), ex), "");
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                    reader.Dispose();
                }
            }

            return entity;
        }

        /// <summary>
        /// Delete entity by field in cascade. This method split the items to delete to 1000 size files array before delete
        /// </summary>
        /// <param name="table"></param>
        /// <param name="column"></param>
        /// <param name="itemsToDelete"></param>
        public void PartitionedDelete(string table, string column, List<string> itemsToDelete)
        {
            List<string> itemsPartitioned = new List<string>();
            // The table and column are formatted into the template with string.Format, and the
            // item placeholder is replaced separately for each block.
            string masterQuery = string.Format(ConstantHelper.CGR_PARTITIONES_TO_DELETE, table, column);
            string query;
            PSDataAdapter dataAdapter = new PSDataAdapter();

            while (itemsToDelete.Count > 0)
            {
                itemsPartitioned.Add(itemsToDelete[0]);
                itemsToDelete.RemoveAt(0);
                // Flushes either when the block reaches 1000 values or when the source list has
                // just been emptied, so the final partial block is also executed.
                if (itemsPartitioned.Count == 1000 || itemsToDelete.Count == 0)
                {
                    query = masterQuery.Replace(ConstantHelper.ITEMS_TO_DELETE_BETWEEN_BRACKETS, string.Join(",", itemsPartitioned));
                    dataAdapter.SetCommandText(query, CommandType.Text);
                    dataAdapter.ExecuteNonQuery(true);
                    // Clearing the block lets the same list and adapter be reused for the next
                    // group.
                    itemsPartitioned.Clear();
                }
            }
        }

        /// <summary>
        /// Returns every row whose mapped column equals value, using the same expression parsing as
        /// GetEntityByExpression. An unmapped property returns null, and so does any error, since
        /// entities stays null; an empty match returns an empty list.
        /// </summary>
        public IEnumerable<TEntity> GetEntitiesByExpression(Expression<Func<TEntity, object>> expression, object value)
        {
            var dataAdapter = new PSDataAdapter();
            DbDataReader reader = null;
            IEnumerable<TEntity> entities = null;

            try
            {
                string propertyName = ((((UnaryExpression)expression.Body).Operand as BinaryExpression).Left as MemberExpression).Member.Name;

                StringBuilder builder = new StringBuilder(ConstantHelper.CGR_GET_ENTITIES_BY_EXPRESSION);

                builder.Replace(ConstantHelper.SCHEMA, mapper.Schema);
                builder.Replace(ConstantHelper.FIELDS, mapper.GetEntityFields());
                builder.Replace(ConstantHelper.TABLE, mapper.TableName);

                string field = mapper.GetPropertyColumnName(propertyName);

                if (string.IsNullOrEmpty(field))
                    return null;

                builder.Replace(ConstantHelper.SELECTFIELD_BETWEEN_BRACKETS, field);

                dataAdapter.SetCommandText(builder.ToString(), CommandType.Text);
                dataAdapter.AddParameterWithValue(ConstantHelper.SELECTFIELD, value);

                reader = dataAdapter.ExecuteDataReader();

                // MapEntities reads the reader to the end into a List, so the results are complete
                // before the finally block closes the reader.
                entities = MapEntities(reader);
            }
            catch (Exception ex)
            {
                traceManager.TraceError(new PSException(5002, "Error Adding Getting entities of type : " + typeof(TEntity).ToString(), ex), "");
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                    reader.Dispose();
                }
            }

            return entities;
        }

        /// <summary>
        /// Updates the row only when the tracker state is not Unchanged, so Added and Deleted items
        /// also go through an update. Failed updates are retried while the connection is down. If a
        /// failure happens while the connection tests fine, the transaction is rolled back and
        /// false is returned. Unlike Add, CancelOrder only stops the loop here and does not roll
        /// back.
        /// </summary>
        public virtual bool Modify(TEntity item)
        {
            if (item.ChangeTracker.State == ObjectState.Unchanged)
                return true;

            bool answer = true;
            while (!PSConnection.CancelOrder)
            {
                answer = ModifyEntityInDB(item);
                if (answer)
                    break;
                if (PSConnection.TestConnection())
                {
                    PSConnection.RollBackTransaction();
                    break;
                }
            }

            return answer;

        }

        /// <summary>
        /// Loads the whole table. If the error message contains any of the known connection error
        /// texts, it waits for the connection to come back, checking every 3 seconds with no upper
        /// limit, and then calls itself again. Any other error returns null.
        /// </summary>
        public virtual IEnumerable<TEntity> GetAll()
        {
            var dataAdapter = new PSDataAdapter();
            DbDataReader reader = null;
            IEnumerable<TEntity> entities = null;
            bool conection = false;

            try
            {
                StringBuilder builder = new StringBuilder(ConstantHelper.CGR_GET_ENTIRE_TABLE);
                builder.Replace(ConstantHelper.SCHEMA, mapper.Schema);
                builder.Replace(ConstantHelper.FIELDS, mapper.GetEntityFields());
                builder.Replace(ConstantHelper.TABLE, mapper.TableName);

                dataAdapter.SetCommandText(builder.ToString(), CommandType.Text);

                reader = dataAdapter.ExecuteDataReader();

                entities = MapEntities(reader);
            }
            catch (Exception exc)
            {
                traceManager.TraceError(new PSException(5002, "Error Getting all of type : " + typeof(TEntity).ToString(), exc), "");
               
                // Sets conection to true when the exception message contains any entry of
                // PSCache.errorConnectionOra. The SQL Server text is checked separately on the
                // next line.
                PSCache.errorConnectionOra.ForEach(e => conection = conection || exc.Message.Contains(Convert.ToString(e)));
                if (conection || exc.Message.Contains(PSCache.errorConnectionSql))
                {
                    var cont = 0;
                    while (!PSConnection.TestConnection())
                    {
                        cont++;
                        traceManager.TraceInfo(string.Format("There are no connections, connection retry number:{0}", cont), "");
                        Thread.Sleep(3000);
                    }
                    // The reader is released before the recursive call, so the retry does not hold
                    // the failed reader open. The finally block checks it again afterwards.
                    if (reader != null)
                    {
                        reader.Close();
                        reader.Dispose();
                    }
                    // The result of the retried call replaces the null result of the failed
                    // attempt.
                    entities = GetAll();
                }
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                    reader.Dispose();
                }
            }

            return entities;
        }


        /// <summary>
        /// Gets all elements of type TEntity that match the spec.
        /// </summary>
        /// <param name="specification">The specification to meet.</param>
        /// <returns>a IQueryable of TEntity that match the spec</returns>
        public IEnumerable<TEntity> GetBySpec(ISpecification<TEntity> specification)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Paging method for Search pagination
        /// </summary>
        /// <typeparam name="S">Order definition</typeparam>
        /// <param name="pageIndex">Paging: Selected page</param>
        /// <param name="pageCount">Paging: Elements per page</param>
        /// <param name="orderByExpression">Order definition expression</param>
        /// <param name="ascending">Is ascending or disendent</param>
        /// <returns></returns>
        public IEnumerable<TEntity> GetPagedElements<S>(int pageIndex, int pageCount, System.Linq.Expressions.Expression<System.Func<TEntity, S>> orderByExpression, bool ascending)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Gets the elements of the specified type, regarding the specified filter.
        /// </summary>
        /// <param name="filter"></param>
        /// <returns></returns>
        public IEnumerable<TEntity> GetFilteredElements(System.Linq.Expressions.Expression<Func<TEntity, bool>> filter)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Paging method for Search pagination with filter
        /// </summary>
        /// <typeparam name="S">Order definition</typeparam>
        /// <param name="filter">Filter predicate</param>
        /// <param name="pageIndex">Paging: Selected page</param>
        /// <param name="pageCount">Paging: Elements per page</param>
        /// <param name="orderByExpression">Order definition expression</param>
        /// <param name="ascending">Is ascending or disendent</param>
        /// <returns></returns>
        public IEnumerable<TEntity> GetFilteredElements<S>(System.Linq.Expressions.Expression<Func<TEntity, bool>> filter, int pageIndex, int pageCount, System.Linq.Expressions.Expression<Func<TEntity, S>> orderByExpression, bool ascending)
        {
            throw new NotImplementedException();
        }

        #endregion

        #region IUnitOfWork Members

        /// <summary>
        /// Commits the shared PSConnection transaction, covering every pending change made through
        /// any repository.
        /// </summary>
        public void Commit()
        {
            PSConnection.CommitTransaction();
        }

        /// <summary>
        /// Performs the same commit as Commit. Entities are not reloaded afterwards.
        /// </summary>
        public void CommitAndRefreshChanges()
        {
            PSConnection.CommitTransaction();
        }

        /// <summary>
        /// Rolls back the shared transaction for all repositories using PSConnection.
        /// </summary>
        public void RollbackChanges()
        {
            PSConnection.RollBackTransaction();
        }

        #endregion

        /// <summary>
        ///  Add items with Array Insert option
        /// </summary>
        /// <param name="items"></param>
        public virtual bool AddItems(IEnumerable<TEntity> items)
        {
            if(items.Count() == 0)
                return true;

            bool answer = true;
            while (!PSConnection.CancelOrder)
            {
                answer = SaveItemsToDB(items);
          
                break;
               
            }
            if (PSConnection.CancelOrder)
                PSConnection.RollBackTransaction();
            return answer;
        }

        #region Traducir

        /// <summary>
        ///    Mapea un <see cref="DbDataReader" /> a una nueva instancia de <see cref="TEntity" />.
        /// </summary>
        /// <param name="reader">IDataReader con los valores de los campos de la entidad.</param>
        /// <param name="detailIs">1 si es entidad detalle, 0 si es entidad padre.</param>
        /// <returns>Nueva instancia de <see cref="TEntity" />.</returns>
        internal TEntity MapEntity(DbDataReader reader, bool detailIs = false)
        {
            TEntity entity = new TEntity();

            try
            {

                PropertyInfo[] properties = typeof(TEntity).GetProperties();
                foreach (PropertyInfo property in properties)
                {
                    var columnName = mapper.GetPropertyColumnName(property.Name);
                   
                    if (string.IsNullOrEmpty(columnName))
                        continue;
                    int index = reader.HasColumn(columnName, detailIs);
                    if( index >= 0)
                        {
                            var value = (reader)[index];
                            
                            if (!(value is DBNull))
                        {
                            // Convert.ChangeType cannot target Nullable<T>, so for a nullable
                            // property the value is converted to T and assigned. For example, a
                            // decimal column read into an int? property is converted to int.
                            Type yourType = Nullable.GetUnderlyingType(property.PropertyType);
                            if (yourType != null)
                            {
                                property.SetValue(entity, Convert.ChangeType(value, yourType), null);
                            }
                            else
                            {
                                property.SetValue(entity, Convert.ChangeType(value, property.PropertyType), null);
                            }
                        }                      
                    }
                }
            }
            catch (Exception e)
            {
                // A conversion error stops mapping the remaining properties, but the partly filled
                // entity is still returned rather than null.
                traceManager.TraceError(new PSException(5003, "Error mapping entity.", e), "");
            }

            // Runs after the catch, so even a partly mapped entity has its changes accepted before
            // it is returned.
            entity.ChangeTracker.AcceptChanges();

            return entity;
        }

        /// <summary>
        /// Runs CGR_GET_ENTITY_BY_ID against schema.table and returns the scalar minus one. For
        /// example, a scalar of 42 yields 41. SaveEntotyToDB uses it when the insert returned no
        /// identity value. Any error is traced and gives 0.
        /// </summary>
        protected double GetEntityId()
        {
            object value;

            try
            {
                PSDataAdapter dataAdapter = new PSDataAdapter();

                dataAdapter.SetCommandText(ConstantHelper.CGR_GET_ENTITY_BY_ID
                    .Replace(ConstantHelper.TABLE, string.Format("{0}.{1}", mapper.Schema, mapper.TableName)), CommandType.Text);
                value = dataAdapter.ExecuteScalar(false);

          

                dataAdapter.CloseConnection();
            }
            catch (Exception ee)
            {
                traceManager.TraceError(new PSException(5001, "Error GettingIdentity Id", ee), "");
                return 0;
            }

            // Convert.ToInt64 of a null scalar gives 0, so a null result returns -1. A DBNull
            // result throws here, outside the try block.
            return Convert.ToInt64(value) - 1;
        }

        protected void DisableAllTriggers()
        {

            // Replaces the literal "[TABLE]" with the bare table name, without the schema, unlike
            // GetEntityId.
            string query = ConstantHelper.CGR_DISABLE_ALL_TRIGGERS.Replace("[TABLE]", mapper.TableName);

            PSDataAdapter dataAdapter = new PSDataAdapter();
            dataAdapter.SetCommandText(query, CommandType.Text);
            dataAdapter.ExecuteNonQuery(false);
        }

        /// <summary>
        /// Counterpart of DisableAllTriggers. It uses the ConstantHelper.TABLE placeholder and the
        /// bare table name.
        /// </summary>
        protected void EnableAllTriggers()
        {
            string query = ConstantHelper.CGR_ENABLE_ALL_TRIGGERS;
            query = query.Replace(ConstantHelper.TABLE, mapper.TableName);

            PSDataAdapter dataAdapter = new PSDataAdapter();
            dataAdapter.SetCommandText(query, CommandType.Text);
            dataAdapter.ExecuteNonQuery(false);
        }

        /// <summary>
        ///     Mapea un <see cref="IDataReader" /> a multiples instancias de <see cref="TEntity" />.
        /// </summary>
        /// <param name="reader">IDataReader con los valores de los campos de la entidad.</param>
        /// <returns>IEnumerable con instancias de <see cref="TEntity" />.</returns>
        private IEnumerable<TEntity> MapEntities(DbDataReader reader)
        {
            List<TEntity> entities = new List<TEntity>();

            while (reader.Read())
            {
                entities.Add(MapEntity(reader, false));
            }

            return entities;
        }

        /// <summary>
        ///     Persist the <see cref="TEntity" /> into the table.
        /// </summary>
        /// <param name="item">Entity to persist</param>
        /// <returns>True if the operation is sucessfull; elsewhere false.</returns>
        private bool SaveEntotyToDB(TEntity item, bool ignorePrimaryKeyError = false)
        {
            var dataAdapter = new PSDataAdapter();

            try
            {
                StringBuilder builder = new StringBuilder(ConstantHelper.CGR_SAVE_ENTITY_TO_DB);
                // The identity select is appended before the placeholders are replaced, so it must
                // not depend on them and is only added for the Sql provider.
                if (!string.IsNullOrEmpty(mapper.IdentityField) && PSConnection.Provider == PSProvider.Sql)
                    builder.Append(ConstantHelper.CGR_SELECT_SCOPE_IDENTITY);
                EntityMapSettings settings = mapper.GetMapSettings(item,false);

                builder.Replace(ConstantHelper.SCHEMA, mapper.Schema);
                builder.Replace(ConstantHelper.FIELDS, settings.InsertionFields);
                builder.Replace(ConstantHelper.TABLE, mapper.TableName);
                builder.Replace(ConstantHelper.PARAMETERS, settings.InsertionParameters);

                dataAdapter.SetCommandText(builder.ToString(), CommandType.Text);

                foreach (var valuePair in settings.FieldValues)
                {
                    dataAdapter.AddParameterWithValue(valuePair.FieldName, valuePair.FieldValue);
                }

                object newId = dataAdapter.ExecuteScalar(true);
                if (!string.IsNullOrEmpty(mapper.IdentityField))
                {
                    double identityValue = Convert.ToDouble(newId);
                    if (identityValue == 0)
                        identityValue = GetEntityId();
                    // The identity column is translated back to its property name, and the value
                    // is converted to that property's own type. For example, 41.0 becomes 41 for
                    // an int property.
                    item.GetType().GetProperty(mapper.GetColumnPropertyName(mapper.IdentityField))
                        .SetValue(item, Convert.ChangeType(identityValue, item.GetType().GetProperty(mapper.GetColumnPropertyName(mapper.IdentityField)).PropertyType), null);
                }
                item.MarkAsUnchanged();
            }
            catch (Exception ex)
            {
                // A primary key violation is reported as success when the caller asked to ignore
                // it. In that case the item keeps its Added state, because MarkAsUnchanged was
                // skipped.
                if (ex.Message.ToLower().Contains("primary key") && ignorePrimaryKeyError)
                    return true;
                else
                {
                    traceManager.TraceError(new PSException(5002, "Error Adding entity of type : " + typeof(TEntity).ToString(), ex), "");
                    return false;
                }
            }
            finally
            {
                // The connection is closed on every path, including the early return from the
                // catch block.
                dataAdapter.CloseConnection();
            }
            return true;
        }
        #endregion

        /// <summary>
        ///     Modifies the current <see cref="TEntity" /> into the table.
        /// </summary>
        /// <param name="item">Entity to modify</param>
        /// <returns>True if the operation is sucessfull; elsewhere false.</returns>
        private bool ModifyEntityInDB(TEntity item)
        {
            try
            {
                EntityMapSettings settings = mapper.GetMapSettingsForUpdate(item);

                StringBuilder queryBuilder = new StringBuilder(ConstantHelper.CGR_MODIFY_ENTITY_IN_DB);
                queryBuilder.Replace(ConstantHelper.SCHEMA, mapper.Schema);
                queryBuilder.Replace(ConstantHelper.TABLE, mapper.TableName);
                queryBuilder.Replace(ConstantHelper.FIELDS, settings.InsertionFields);
                queryBuilder.Replace(ConstantHelper.PARAMETERS, settings.InsertionParameters);

                PSDataAdapter dataAdapter = new PSDataAdapter();

                dataAdapter.SetCommandText(queryBuilder.ToString(), CommandType.Text);

                foreach (var valuePair in settings.FieldValues)
                {
                    dataAdapter.AddParameterWithValue(valuePair.FieldName, valuePair.FieldValue);
                }

                dataAdapter.ExecuteNonQuery(true);

                item.MarkAsUnchanged();
            }
            catch (Exception ex)
            {
                PSConnection.ErrorMessage = ex.ToString();
                traceManager.TraceError(new PSException(5002, "Error Modifying entity of type : " + typeof(TEntity).ToString(), ex), "");
                return false;
            }
            return true;
        }

        /// <summary>
        ///     Inserts list of item in the Database
        /// </summary>
        /// <param name="items"></param>
        /// <returns></returns>
        private bool SaveItemsToDB(IEnumerable<TEntity> items)
        {
            traceManager.TraceInfo(string.Format("Saving {0} items of type : {1}", items.Count(), typeof(TEntity).Name), "");
            if (PSConnection.Provider == PSProvider.Oracle)
            {
                return OracleArrayInsert(items);
            }
            else
            {
                int step = 0;
                try
                {
                    step = 6;
                    // Column settings are taken from the first item only, so all items are assumed
                    // to map to the same insertion fields.
                    EntityMapSettings settings = mapper.GetMapSettings(items.First(), true);

                    step = 7;
                    DataTable dataTable = new DataTable();
                    foreach (string columnName in settings.InsertionFieldsArray)
                    {
                        step = 8;
                        TEntity entity = items.First();
                        var propertyToCheck = entity.GetType().GetProperty(mapper.GetColumnPropertyName(columnName));
                        // Column types come from the property type's full name. Nullable<DateTime>
                        // contains "System.DateTime" and so matches "date". Any type name without
                        // "date" or "double" gets an untyped column, which DataColumn makes a
                        // string column.
                        if (propertyToCheck.PropertyType.FullName.ToLower().Contains("date"))
                        {
                            dataTable.Columns.Add(new DataColumn(columnName, typeof(DateTime)));

                        }
                        else if (propertyToCheck.PropertyType.FullName.ToLower().Contains("double"))
                        {
                            dataTable.Columns.Add(new DataColumn(columnName, typeof(double)));

                        }
                        else
                        {
                            dataTable.Columns.Add(new DataColumn(columnName));
                        }

                    }
                    step = 9;
                    // The mapper copies the item values into the table rows. The column names
                    // added above must match settings.InsertionFieldsArray for that to line up.
                    mapper.FillDataTable(items, dataTable, settings);

                    // The table is disposed right after the copy whatever the result. A false
                    // result is only traced as a warning here and then returned.
                    bool result = SqlBulkInsert(dataTable);
                    dataTable.Dispose();
                    if (!result)
                    {
                        traceManager.TraceWarning(string.Format("Error Saving {0} items of type : {1}", items.Count(), typeof(TEntity).Name), "");
                    }
                    else
                    {
                        traceManager.TraceInfo(string.Format("Finish successful {0} items of type : {1}", items.Count(), typeof(TEntity).Name), "");
                    }
                    return result;
                }
                catch (Exception e)
                {
                    TraceManager.TraceError(new PSException(4000, string.Format("Error Saving items., step {0}", step), e), "");
                }

                return false;
            }
        }

        /// <summary>
        /// This method implements the Oracle array insert functionality saving by array buffer = 20.000 rows
        /// </summary>
        /// <param name="items"></param>
        /// <returns></returns>
        private bool OracleArrayInsert(IEnumerable<TEntity> items)
        {
            var flag = true;
            if (items == null || items.Count() == 0)
                return true;
            
            try
            {
                var entityListToInsert = items.ToList();
                var entityCount = entityListToInsert.Count;
                var arrayNumMaxToInsert = 20000;
                var NumToInsert = 0;
                var loopCount = 0;
                var entityListByNumToInsert = new List<TEntity>();

                if (entityCount > arrayNumMaxToInsert)
                {
                    NumToInsert = arrayNumMaxToInsert;
                    loopCount = (int)Math.Ceiling((decimal)entityCount / arrayNumMaxToInsert);
                }
                else
                {
                    NumToInsert = entityCount;
                    loopCount = 1;
                }
                for (var i = 0; i < loopCount; i++)
                {
                    if (flag)
                    {
                        // Only the final block can be smaller than the limit, and this resizes
                        // NumToInsert to what is left. For example, 5000 remain on the third pass.
                        if (entityListToInsert.Count < arrayNumMaxToInsert) // Case for last and only array that has lower NumToInsert
                        {
                            NumToInsert = entityListToInsert.Count;
                        }

                        entityListByNumToInsert = entityListToInsert.Take(NumToInsert).ToList();
                        // Rebuilding the remaining list after each Take keeps the next block
                        // starting right after the one just sent.
                        entityListToInsert = entityListToInsert.Skip(NumToInsert).ToList();

                        flag = InsertItemList(entityListByNumToInsert);
                        entityListByNumToInsert.Clear();
                        if (!flag)
                            return flag;

                    }
                }
            }
            catch (Exception e)
            {
                this.traceManager.TraceError(new PSException(2005, "Error storing items", e), "");
                flag = false;
            }
            return flag;
        }
        /// <summary>
        /// Sends one INSERT with every column bound to an array, so the whole list is written in
        /// one round trip. Values are laid out column by column, with preparedValuesToSave[i][j]
        /// holding property i of item j. Returns false on any error after tracing it. It never
        /// throws for database errors.
        /// </summary>
        private bool InsertItemList(List<TEntity> itemsToInsert)
        {
            var flag = true;
            StringBuilder queryBuilder = new StringBuilder();
            queryBuilder.Append(ConstantHelper.CGR_SAVE_ENTITY_TO_DB);
            EntityMapSettings settings = mapper.GetMapSettings(itemsToInsert.First(), true);
            queryBuilder.Replace(ConstantHelper.SCHEMA, mapper.Schema);
            queryBuilder.Replace(ConstantHelper.TABLE, mapper.TableName);
            queryBuilder.Replace(ConstantHelper.FIELDS, settings.InsertionFields);
            queryBuilder.Replace(ConstantHelper.PARAMETERS, settings.InsertionParameters);

            int step = 0;
            var propertiesCount = settings.InsertionPropertiesArray.Count;
            object[][] preparedValuesToSave = new object[settings.InsertionPropertiesArray.Count][];

            try
            {
                step = 1;

                PSDataAdapter dataAdapter = new PSDataAdapter();
                dataAdapter.SetCommandText(queryBuilder.ToString(), CommandType.Text);
                dataAdapter.ArrayInsert = true;
                // ArrayInsertCount must equal the length of every bound array, which is the number
                // of items in this block.
                dataAdapter.ArrayInsertCount = itemsToInsert.Count;

                step = 2;

                for (var i = 0; i < settings.InsertionPropertiesArray.Count; i++)
                {
                    preparedValuesToSave[i] = new object[itemsToInsert.Count];
                }

                for (var i = 0; i < propertiesCount; i++)
                {
                    TEntity entity = itemsToInsert[0];
                    var property = entity.GetType().GetProperty(settings.InsertionPropertiesArray[i]);

                    for (var j = 0; j < itemsToInsert.Count; j++)
                    {
                        var value = property.GetValue(itemsToInsert[j],null);
                        // Boolean values are sent as 1 or 0 integers. Null values pass through
                        // unchanged.
                        if (value != null && value.GetType() == typeof(bool))
                        {
                            preparedValuesToSave[i][j] = Convert.ToInt32(value);
                        }
                        else
                        {
                            preparedValuesToSave[i][j] = value;
                        }

                    }
                }
                step = 3;
                // Parameter i is bound to column array i. This relies on settings.FieldValues
                // listing the same fields, in the same order, as InsertionPropertiesArray.
                for (var i = 0; i < settings.FieldValues.Count; i++)
                {
                    Type type = null;
                    // The parameter type is taken from the first row's value. If that value is
                    // null, no type is passed and the adapter decides.
                    if (preparedValuesToSave[i][0] != null)
                    {
                        type = preparedValuesToSave[i][0].GetType();
                    }
                    dataAdapter.AddParameterWithValue(settings.FieldValues[i].FieldName, preparedValuesToSave[i], type);
                }

                step = 4;

                dataAdapter.ExecuteNonQuery(true);
            }
            catch (OracleException exo)
            {
                // The Oracle error number is kept on PSConnection so callers can inspect it after
                // a false result.
                PSConnection.ErrorNumberOra = exo.Number;
                // For error 24381 with more than one entry, each row-level error is traced with
                // its ArrayBindIndex, which is the position of the failing item within this block.
                // The loop stops at the first entry numbered 1 or 24381, which is traced once as a
                // general failure.
                if (exo.Number == 24381) // Error por itemsToSave con error al guardar
                {
                    if (exo.Errors.Count > 1)
                    {
                        foreach (OracleError error in exo.Errors)
                        {
                            if (error.Number != 1 && error.Number != 24381)
                            {
                                traceManager.TraceError(new PSException(2210, string.Format("Error in : {0}, Message : {1}", error.ArrayBindIndex, error.Message)), "");
                            }
                            else
                            {
                                TraceManager.TraceError(new PSException(2211, string.Format("Error saving Items. of type : {0}, Step {1}", typeof(TEntity).Name, step), exo), "");
                                break;
                            }
                        }
                    }
                    flag = false;
                }
                else
                {
                    TraceManager.TraceError(new PSException(2212, string.Format("Error saving Items. of type : {0}, Step {1}", typeof(TEntity).Name, step), exo), "");
                    flag = false;
                }
            }
            catch (Exception e)
            {
                TraceManager.TraceError(new PSException(2213, string.Format("Error saving Items. of type : {0}, Step {1}", typeof(TEntity).Name, step), e), "");
                flag = false;
            }
            return flag;
        }
        /// <summary>
        /// Writes the DataTable into schema.table in batches of 20000, mapping each column to a
        /// destination column of the same name and using PSConnection.DBCommandTimeOut. A write
        /// error is traced and swallowed; the method has no return value, so callers are not told.
        /// </summary>
        private void OracleBulkInsert(DataTable table)
        {
            var connection = PSConnection.GetConnection();
            // The shared connection is opened only if it is not already open, so an open
            // connection and its state are reused.
            if (connection.State != ConnectionState.Open)
            {
                connection.Open();
            }
            using (OracleBulkCopy oracleBulkCopy = new OracleBulkCopy(connection as OracleConnection))
            {
                oracleBulkCopy.BulkCopyTimeout = PSConnection.DBCommandTimeOut;
                oracleBulkCopy.BatchSize = 20000;
                foreach (DataColumn column in table.Columns)
                {
                    oracleBulkCopy.ColumnMappings.Add(column.ColumnName, column.ColumnName);
                }

                oracleBulkCopy.DestinationTableName = string.Format("{0}.{1}", mapper.Schema, mapper.TableName);

                try
                {
                    oracleBulkCopy.WriteToServer(table);
                }
                catch (Exception ex)
                {
                    traceManager.TraceError(new PSException(5002, "Error In Oracle bulk insert", ex), "");
                }
            }

        }

        /// <summary>
        /// Bulk copies the DataTable into schema.table on the shared connection, inside the current
        /// transaction if there is one, and fires table triggers. Timeouts and deadlocks retry by
        /// calling the method again; other errors return false. Returns true only after
        /// WriteToServer completes.
        /// </summary>
        private bool SqlBulkInsert(DataTable table)
        {
            try
            {
                var connection = PSConnection.GetConnection();
                if (connection.State != ConnectionState.Open)
                {
                    connection.Open();
                }
                SqlTransaction transaction = PSConnection.GetActualTransaction() as SqlTransaction;
                using (SqlBulkCopy sqlBulkCopy = new SqlBulkCopy(connection as SqlConnection, SqlBulkCopyOptions.FireTriggers, transaction as SqlTransaction))
                {
                    sqlBulkCopy.BatchSize = 20000;
                    // BulkCopyTimeout is in seconds, so one attempt may take up to five minutes.
                    sqlBulkCopy.BulkCopyTimeout = 300;

                    foreach (DataColumn column in table.Columns)
                    {
                        sqlBulkCopy.ColumnMappings.Add(column.ColumnName, column.ColumnName);
                    }

                    sqlBulkCopy.DestinationTableName = string.Format("{0}.{1}", mapper.Schema, mapper.TableName);
                    try
                    {
                        sqlBulkCopy.WriteToServer(table);
                        return true;
                    }
                    catch (Exception ex)
                    {
                        // For the CONFIG_VALID_SETTINGS table a primary key violation counts as
                        // success. For every other table and error, the full exception text is
                        // stored in PSConnection.ErrorMessage first.
                        if (ex.Message.ToLower().Contains("primary key") && mapper.TableName == "CONFIG_VALID_SETTINGS") //This table is meant to be modifying frequently
                            return true;
                        else
                            PSConnection.ErrorMessage = ex.ToString();

                        if(ex.Message.ToLower().Contains("timeout"))
                        {
                            // Counts timeouts across recursive calls. For example, three timeouts
                            // retry as 1, 2 and 3 of 3, and a fourth timeout makes the count 4,
                            // which is over the limit, so the counter is reset and false is
                            // returned.
                            timeoutRetry++;
                            if( timeoutRetry > C_MAX_TIME_OUT_RETRIES)
                            {
                                traceManager.TraceError(new PSException(5002, "Error In Sql bulk insert. Maximum timeout retries has been reached", ex), "");
                                timeoutRetry = 0;
                                return false;
                            }
                            else
                            {
                                traceManager.TraceError(new PSException(5002, string.Format("Timeout In Sql bulk insert. Retry {0} of {1}",timeoutRetry,C_MAX_TIME_OUT_RETRIES), ex), "");
                                return SqlBulkInsert(table); // Force retry
                            }
                        }
                        else if(ex.Message.ToLower().Contains("was deadlocked on lock resources with another process"))
                        {
                            // Deadlocks caught at this level retry without raising timeoutRetry,
                            // so the retries go on as long as the deadlock keeps happening.
                            return SqlBulkInsert(table); // Force retry
                        }
                        else
                        {
                            traceManager.TraceError(new PSException(5002, "Error In Sql bulk insert", ex), "");
                            return false;
                        }
                    }

                }
            }
            catch (Exception e)
            {
                // Errors raised outside WriteToServer, such as opening the connection, share the
                // same counter. Here deadlocks do count against the limit, because of the
                // pre-increment.
                if(e.Message.ToLower().Contains("timeout") && ++timeoutRetry <= C_MAX_TIME_OUT_RETRIES)
                {
                    return SqlBulkInsert(table); // Force retry
                }
                else if (e.Message.ToLower().Contains("was deadlocked on lock resources with another process") && ++timeoutRetry <= C_MAX_TIME_OUT_RETRIES)
                {
                    return SqlBulkInsert(table); // Force retry
                }
                else
                {
                    // Reset before giving up so the next call starts with a fresh retry budget.
                    timeoutRetry = 0;
                    this.traceManager.TraceError(new PSException(1002, "Error executing Sql bulk insert", e), "");
                    return false;
                }
            }
        }

        /// <summary>
        /// Runs CGR_ALTER_SEQ for schema.table with [INCREMENT] set to itemsToInsert + 2 (for
        /// example 102 for 100 items), reads the value from CGR_GET_ENTITY_BY_ID, then runs the
        /// template again with increment 1 and returns the value read. Errors are not caught here
        /// and propagate to the caller.
        /// </summary>
        private decimal GetNextSeq(int itemsToInsert)
        {
            string query = ConstantHelper.CGR_ALTER_SEQ.Replace(ConstantHelper.TABLE, string.Format("{0}.{1}", mapper.Schema, mapper.TableName)).Replace("[INCREMENT]", (itemsToInsert + 2).ToString());

            PSDataAdapter dataAdapter = new PSDataAdapter();
            dataAdapter.SetCommandText(query, CommandType.Text);
            dataAdapter.ExecuteNonQuery(false);

            query = ConstantHelper.CGR_GET_ENTITY_BY_ID.Replace(ConstantHelper.TABLE, string.Format("{0}.{1}", mapper.Schema, mapper.TableName));
            dataAdapter.SetCommandText(query, CommandType.Text);
            object value = dataAdapter.ExecuteScalar(false);

            // Commits the shared transaction between reading the value and restoring the
            // increment. This also commits any other pending work on the connection.
            PSConnection.CommitTransaction();

            query = ConstantHelper.CGR_ALTER_SEQ.Replace(ConstantHelper.TABLE, string.Format("{0}.{1}", mapper.Schema, mapper.TableName)).Replace("[INCREMENT]", "1");
            dataAdapter.SetCommandText(query, CommandType.Text);
            dataAdapter.ExecuteNonQuery(false);

            return Convert.ToDecimal(value);
        }

        #endregion

    }
}
