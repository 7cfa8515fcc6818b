/*
 * Reads and replaces the last-read records kept per device and variable category.
 * GetDevicesLastReads joins the records with VARIABLE_CATEGORY and attaches a mapped category to
 * each record. GetLastReadByCategoryId returns one device's last read date for a category, or a
 * default date. AddItems deletes every existing row for the devices being saved before the base
 * class inserts the new rows. Read errors propagate to the caller after the reader and connection
 * are released.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Meldelia.SynoVan.Domain.Core;
using Meldelia.SynoVan.Domain.MainModule;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Exceptions;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Helpers;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Tracing;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Globalization;
using Meldelia.SynoVan.Infrastructure.Data.Core.Custom;
using Meldelia.SynoVan.Infrastructure.Data.MainModule.CustomMapping;
using Meldelia.SynoVan.Infrastructure.Data.MainModule.CustomRepositories;
using Meldelia.SynoVan.Domain.MainModule.Entities;
using System.Linq.Expressions;
using System.Data.Common;

namespace Meldelia.SynoVan.Infrastructure.Data.MainModule.CustomRepositories
{
    /// <summary>
    /// DeviceLastRead Custom Repository
    /// </summary>
    public class DeviceLastReadRepository : CustomGenericRepository<Domain.MainModule.Entities.DeviceLastReads>, IDeviceLastReadRepository
    {
        public DeviceLastReadRepository(ITraceManager traceManager) : base(traceManager)
        {
        }

        public List<DeviceLastReads> GetDevicesLastReads(List<string> deviceIds)
        {
            // An empty id list returns an empty result without querying, which also avoids
            // producing an empty IN () clause.
            if (deviceIds.Count == 0)
                return new List<DeviceLastReads>();
            List<string> idsString = new List<string>();
            // Each id is upper-cased, has its single quotes doubled and is wrapped in quotes.
            // Example: ab'c becomes 'AB''C'. Because the match uses UPPER(NOINS), it ignores case.
            deviceIds.ForEach(x => idsString.Add(string.Format("'{0}'", x.ToUpper().Replace("'", "''"))));
            string sql = string.Format("SELECT [TABLE].*, VAR_CATEGORY_NAME, VARIABLE_TYPE FROM [SCHEMA].[TABLE], [SCHEMA].VARIABLE_CATEGORY WHERE [TABLE].VAR_CATEGORY_ID = VARIABLE_CATEGORY.VAR_CATEGORY_ID AND UPPER([TABLE].NOINS) IN ({0})", string.Join(",", idsString));
            // The table token also qualifies the column names in the join, so it must be replaced
            // everywhere the name appears.
            sql = sql.Replace("[SCHEMA]", this.Mapper.Schema).Replace("[TABLE]", this.Mapper.TableName).Replace("[COLUMNS]", this.Mapper.GetEntityFields());
            List<DeviceLastReads> items = new List<DeviceLastReads>();
            PSDataAdapter dataAdapter = new PSDataAdapter();
            DbDataReader dataReader = null;
            // The second repository only maps category columns out of the same reader row. It runs
            // no query of its own.
            VariableCategoryCustomRepository repoVariableCategory = new VariableCategoryCustomRepository(TraceManager);
            try
            {
                dataAdapter.SetCommandText(sql, CommandType.Text);
                dataReader = dataAdapter.ExecuteDataReader();
                if (dataReader != null)
                {
                    while (dataReader.Read())
                    {
                        DeviceLastReads deviceLastReads = MapEntity(dataReader);
                        items.Add(deviceLastReads);
                        // A category is attached only when the join supplied a non-null
                        // VAR_CATEGORY_NAME. Otherwise the record keeps no VariableCategory.
                        if (!(dataReader["VAR_CATEGORY_NAME"] is DBNull))
                        {
                            // The change tracker is set to Added before the category is attached,
                            // and AcceptChanges is called after, bracketing the assignment.
                            deviceLastReads.ChangeTracker.State = Domain.Core.Entities.ObjectState.Added;
                            VariableCategory variableCategory = repoVariableCategory.MapEntity(dataReader);
                            deviceLastReads.VariableCategory = variableCategory;
                            deviceLastReads.ChangeTracker.AcceptChanges();
                        }
                    }
                }
                
            }
            catch
            {
                // The rethrow keeps the original exception, and the finally block still closes the
                // reader and the connection.
                throw;
            }
            finally
            {
                if (dataReader != null)
                {
                    dataReader.Close();
                    dataReader.Dispose();
                    
                }
                dataAdapter.CloseConnection();
            }
            return items;

        }

        public DateTime GetLastReadByCategoryId(string deviceId, short variableCategoryId)
        {
            // Uses 1 January 1990 as the date returned when the device has no row for the
            // category.
            return GetLastReadByCategoryId(deviceId, variableCategoryId, new DateTime(1990, 1, 1));
        }

        public DateTime GetLastReadByCategoryId(string deviceId, short variableCategoryId, DateTime defaultDate)
        {
            // The device id is upper-cased, has its quotes doubled and is embedded as a literal.
            // The category id is embedded as a number. Example: "m1" and 3 give UPPER(...NOINS) =
            // 'M1' AND ...VAR_CATEGORY_ID = 3.
            string sql = string.Format("SELECT [COLUMNS] FROM [SCHEMA].[TABLE] WHERE UPPER([TABLE].NOINS) = '{0}' AND [TABLE].VAR_CATEGORY_ID = {1}", deviceId.ToUpper().Replace("'", "''"), variableCategoryId);
            sql = sql.Replace("[COLUMNS]", this.Mapper.GetEntityFields()).Replace("[SCHEMA]", this.Mapper.Schema).Replace("[TABLE]", this.Mapper.TableName);
            DateTime returnValue = defaultDate;
            PSDataAdapter dataAdapter = new PSDataAdapter();
            DbDataReader dataReader = null;
            try
            {

                dataAdapter.SetCommandText(sql, CommandType.Text);
                dataReader = dataAdapter.ExecuteDataReader();
                // Only the first matching row is read. If there is no row or the reader is null,
                // defaultDate is kept.
                if (dataReader != null && dataReader.Read())
                {
                    DeviceLastReads deviceLastReads = MapEntity(dataReader);
                    returnValue = deviceLastReads.LastReadDate;
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                if (dataReader != null)
                {
                    dataReader.Close();
                    dataReader.Dispose();

                }
                dataAdapter.CloseConnection();
            }
            return returnValue;
        }

        /// <summary>
        /// Replaces rather than appends. Every stored row for each distinct DeviceId in items is
        /// deleted first, then base.AddItems inserts the list. If the delete throws, it is traced
        /// and false is returned without inserting anything.
        /// </summary>
        public virtual bool AddItems(List<DeviceLastReads> items)
        {
            try
            {
                List<string> deviceIds = new List<string>();
                // Duplicate device ids are removed, each id has its quotes doubled and is wrapped
                // in quotes, so the values can go straight into SQL.
                items.Select(i => i.DeviceId).Distinct().ToList().ForEach(x => deviceIds.Add(string.Format("'{0}'", x.Replace("'", "''"))));
                // The column name is resolved from the DeviceId property through the mapper, so
                // the delete follows the entity's mapping instead of a fixed column name.
                PartitionedDelete(Mapper.TableName, Mapper.GetPropertyColumnName(ReflectionHelper.GetPropertyName(() => new DeviceLastReads().DeviceId)), deviceIds);
            }
            catch (Exception ex)
            {
                this.TraceManager.TraceError(new PSException((int)ExceptionCodes.ErrorRemovingDeviceLastRead, "Error removing device last reads", ex), "");
                return false;
            }
            return base.AddItems(items);
            
        }
        
    }
}
