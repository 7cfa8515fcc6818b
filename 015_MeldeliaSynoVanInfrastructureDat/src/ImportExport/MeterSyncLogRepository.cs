/*
 * Reads and purges meter synchronisation log rows. Both read methods build their SELECT text from
 * the entity Mapper, filling in the table name, the column mapped to ImportDate and the full field
 * list, then map each reader row with MapEntity. The filtered read takes its SQL from
 * GetCommandByFilter, which picks a row-limit syntax for Oracle or for other providers and appends
 * a newest-first ORDER BY. Old rows are purged by age with CleanMeterSyncLog or removed by id
 * through PartitionedDelete.
 */
using Meldelia.SynoVan.Domain.MainModule;
using Meldelia.SynoVan.Domain.MainModule.Entities;
using Meldelia.SynoVan.Domain.MainModule.Entities.ImportExport;
using Meldelia.SynoVan.Domain.MainModule.ImportExport;
using Meldelia.SynoVan.Domain.Core.Entities;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Exceptions;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Helpers;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Tracing;
using Meldelia.SynoVan.Infrastructure.Data.Core;
using Meldelia.SynoVan.Infrastructure.Data.Core.Custom;
using Meldelia.SynoVan.Infrastructure.Data.MainModule.CustomMapping;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Linq.Expressions;

namespace Meldelia.SynoVan.Infrastructure.Data.MainModule.ImportExport
{
    public class MeterSyncLogRepository : CustomGenericRepository<MeterSyncLog>, IMeterSyncLogRepository
    {
        public MeterSyncLogRepository(ITraceManager traceManager)
            : base(traceManager)
        {
        }

        /// <summary>
        /// Returns every row whose import date is at or after startDate. Only the bare mapped table
        /// name is used here, with no schema placeholder.
        /// </summary>
        public List<MeterSyncLog> GetMeterSyncLogs(DateTime startDate)
        {
            PSDataAdapter adapter = new PSDataAdapter();
            DbDataReader reader = null;
            List<MeterSyncLog> lstLog = new List<MeterSyncLog>();
            string command = "SELECT [COLUMNS] FROM [TABLE] WHERE [DATEFIELD] >= @startDate".Replace("[TABLE]", Mapper.TableName).
            Replace("[DATEFIELD]", Mapper.GetPropertyColumnName("ImportDate")).
            Replace("[COLUMNS]", Mapper.GetEntityFields());
            try
            {
                adapter.SetCommandText(command, CommandType.Text);
                adapter.AddParameterWithValue("startDate", startDate);

                reader = adapter.ExecuteDataReader();

                while (reader.Read())
                {
                    MeterSyncLog log = MapEntity(reader, false);
                    // Rows are added without a null check, so whatever MapEntity returns lands in
                    // the list.
                    lstLog.Add(log);
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                    reader.Dispose();
                }
                if (adapter != null)
                {
                    adapter.CloseConnection();
                }
            }
            return lstLog;
        }

        /// <summary>
        /// Cleans the Meter Sync Log after X persistent days
        /// </summary>
        /// <param name="persistentDays"></param>
        public void CleanMeterSyncLog(int persistentDays)
        {
            // The cutoff keeps the time of day. With persistentDays = 7, rows imported at or
            // before exactly seven days ago are deleted.
            DateTime date = DateTime.Now.AddDays(-persistentDays);

            // The table and column names are written out here rather than taken from the mapper.
            string command = "DELETE METERSYNC_LOG WHERE IMPORT_DATE <= @importDate";

            PSDataAdapter adapter = new PSDataAdapter();
            try
            {
                adapter.SetCommandText(command, CommandType.Text);

                adapter.AddParameterWithValue("importDate", date);
                adapter.ExecuteNonQuery(false);
            }
            catch (Exception ex)
            {
                TraceManager.TraceError(new PSException(13000, "Error cleaning log", ex));
                // Traced with code 13000 and rethrown; the connection is still closed in finally.
                throw;
            }
            finally
            {
                if (adapter != null)
                {
                    adapter.CloseConnection();
                }
            }
        }

        public void RemoveMeterSyncLogs(List<MeterSyncLog> MeterSyncLogs)
        {
            try
            {
                // Deletes by the column mapped to the Id property. The id values go to
                // PartitionedDelete as a list of strings.
                PartitionedDelete(Mapper.TableName, Mapper.GetPropertyColumnName(
                    ReflectionHelper.GetPropertyName(() => new MeterSyncLog().Id))
                    , MeterSyncLogs.Select(i => i.Id.ToString()).ToList());
            }
            catch (Exception ex)
            {
                // Failures are traced with code 50009 and not rethrown, so callers are not told
                // whether the rows were removed.
                TraceManager.TraceError(new PSException(50009, "Error deleting meter sync logs", ex));
            }
        }

        public List<MeterSyncLog> GetMeterSyncLogs(Domain.MainModule.Entities.ImportExport.ImportLogFilter filter)
        {
            PSDataAdapter adapter = new PSDataAdapter();
            DbDataReader reader = null;
            List<MeterSyncLog> lstLog = new List<MeterSyncLog>();

            string command = GetCommandByFilter(filter);

            try
            {
                adapter.SetCommandText(command, CommandType.Text);

                // The range is half-open: rows at startDate are included and rows at endDate are
                // not, as built in GetCommandByFilter.
                adapter.AddParameterWithValue("startDate", filter.DateFilter.InitialDate);
                adapter.AddParameterWithValue("endDate", filter.DateFilter.FinalDate);

                reader = adapter.ExecuteDataReader();
                while (reader.Read())
                {
                    MeterSyncLog log = MapEntity(reader, false);

                    lstLog.Add(log);
                }
            }
            catch (Exception ex)
            {
                // Unlike in RemoveMeterSyncLogs, a read failure is traced with code 50010 and then
                // rethrown.
                TraceManager.TraceError(new PSException(50010, "Error getting meter sync logs", ex));
                throw;
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                    reader.Dispose();
                }
                if (adapter != null)
                {
                    adapter.CloseConnection();
                }
            }
            return lstLog;
        }


        private string GetCommandByFilter(Domain.MainModule.Entities.ImportExport.ImportLogFilter filter)
        {
            string query = string.Empty;

            #region filter validation cases
            string filterString = string.Empty;
            // Status 0 to 3 selects all, fail, pass or no_change results. Any other value leaves
            // the filter empty, so it behaves like 0.
            switch (filter.Status)
            {
                case 0://"All";
                    filterString = "";
                    break;
                case 1://"Fail"
                    filterString = " AND RESULT = 'fail' ";
                    break;
                case 2://"Pass"
                    filterString = " AND RESULT = 'pass' ";
                    break;
                case 3://"NoChanges"
                    filterString = " AND RESULT = 'no_change' ";
                    break;
            }
            #endregion

            if (PSConnection.Provider == PSProvider.Oracle)
            {
                // Oracle path: the inner query sorts newest first, and ROWNUM < Items + 1 caps the
                // count. For example, Items = 50 gives ROWNUM <51 and at most 50 rows. The status
                // filter string is not added in this branch.
                query = string.Format("SELECT [COLUMNS] FROM (SELECT [COLUMNS] FROM [SCHEMA].[TABLE] ORDER BY [DATEFIELD] DESC) WHERE ROWNUM <{0} AND [DATEFIELD] >= @startDate AND [DATEFIELD] < @endDate", (filter.Items + 1));
            }
            else
            {
                // Other providers use TOP(Items) with the date range and the status filter. For
                // example, Items = 100 and Status = 1 give TOP(100) ... AND RESULT = 'fail'.
                query = string.Format("SELECT TOP({0}) [COLUMNS] FROM [TABLE] WHERE {1} {2}", filter.Items, " [DATEFIELD] >= @startDate AND [DATEFIELD] < @endDate ", filterString).Replace("[DATEFIELD]", Mapper.GetPropertyColumnName("ImportDate"));
            }

            // Placeholders are resolved for both branches here. [SCHEMA] occurs only in the Oracle
            // text, and [DATEFIELD] is already filled in the other branch, so the second replace
            // changes nothing there.
            query = query.Replace("[SCHEMA]", Mapper.Schema).Replace("[TABLE]", Mapper.TableName);
            query = query.Replace("[DATEFIELD]", Mapper.GetPropertyColumnName("ImportDate"));
            query = query.Replace("[COLUMNS]", Mapper.GetEntityFields());
            // Both branches end with a newest-first sort on the import-date column; in the Oracle
            // text this sorts the outer query again.
            query += " ORDER BY [DATEFIELD] DESC".Replace("[DATEFIELD]", Mapper.GetPropertyColumnName("ImportDate"));

            return query;
        }



    }
}
