/*
 * Reads and deletes import log records. Most of the SQL is built from the inherited Mapper's
 * table, schema, column list and the column mapped to ImportDate. The filtered query is assembled
 * by GetCommandByFilter. GetImportLogs(ImportLogFilter) then binds only the parameters that the
 * assembled text refers to, so the two methods must test the same filter conditions. Read errors
 * are rethrown after the reader and connection are closed, while deletions either trace and
 * rethrow or only trace.
 */
namespace Meldelia.SynoVan.Infrastructure.Data.MainModule.ImportExport
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.Common;
    using System.Linq;

    using CrossCutting.Core.Exceptions;
    using CrossCutting.Core.Helpers;
    using CrossCutting.Core.Tracing;

    using Meldelia.SynoVan.Domain.MainModule.Entities;
    using Meldelia.SynoVan.Domain.MainModule.Entities.ImportExport;
    using Meldelia.SynoVan.Domain.MainModule.ImportExport;
    using Meldelia.SynoVan.Infrastructure.Data.Core.Custom;
    using Meldelia.SynoVan.Infrastructure.Data.MainModule.CustomMapping;

    public class ImportLogRepository : CustomGenericRepository<ImportLog>, IImportLogRepository
    {
        #region Constructors

        public ImportLogRepository(ITraceManager traceManager) : base(traceManager)
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// Returns every log whose ImportDate column is on or after startDate, in the order the
        /// database returns them.
        /// </summary>
        public List<ImportLog> GetImportLogs(DateTime startDate)
        {
            var dataAdapter = new PSDataAdapter();
            DbDataReader dataReader = null;
            var importLogs = new List<ImportLog>();
            var GetImportLogs = @"SELECT [COLUMNS] FROM [TABLE] WHERE [DATEFIELD] >= @startDate"
                                .Replace("[TABLE]", this.Mapper.TableName)
                                .Replace("[DATEFIELD]", this.Mapper.GetPropertyColumnName("ImportDate"))
                                .Replace("[COLUMNS]", this.Mapper.GetEntityFields());
            try
            {
                dataAdapter.SetCommandText(GetImportLogs);
                dataAdapter.AddParameterWithValue("startDate", startDate);
                dataReader = dataAdapter.ExecuteDataReader();

                while (dataReader.Read())
                {
                    var importLog = MapEntity(dataReader, false);
                    importLogs.Add(importLog);
                }
            }
            catch {throw;}
            finally { if (dataReader != null) { dataReader.Close(); dataReader.Dispose(); } if (dataAdapter != null) { dataAdapter.CloseConnection(); } }

            return importLogs;
        }

        /// <summary>
        /// Delete a log in table by a persistent days
        /// </summary>
        /// <param name="persistentDays">days ago to delete logs</param>
        public void CleanImportLog(int persistentDays)
        {
            // For example, persistentDays = 30 deletes every log dated 30 days before now or
            // earlier. Zero deletes everything up to the present moment.
            var deleteDate = DateTime.Now.AddDays(-persistentDays);
            // Uses the literal IMPORT_LOG table and IMPORT_DATE column rather than names from the
            // Mapper.
            var Delete = @"DELETE IMPORT_LOG WHERE IMPORT_DATE <= @importDate";
            var dataAdapter = new PSDataAdapter();
            try
            {
                dataAdapter.SetCommandText(Delete);
                dataAdapter.AddParameterWithValue("importDate", deleteDate);
                dataAdapter.ExecuteNonQuery(false);
            }
            catch (Exception exception)
            {
                TraceManager.TraceError(new PSException(13000, "Error cleaning log", exception));
                throw;
            }
            finally { if (dataAdapter != null) dataAdapter.CloseConnection(); }
        }

        /// <summary>
        /// Deletes the given logs by Id, passing the Ids as strings to the inherited
        /// PartitionedDelete. Failures are traced with code 50009 and are not rethrown.
        /// </summary>
        public void RemoveImportLogs(List<ImportLog> importLogs)
        {
            try
            {
                PartitionedDelete(
                    Mapper.TableName,
                    Mapper.GetPropertyColumnName(ReflectionHelper.GetPropertyName(() => new ImportLog().Id)),
                    importLogs.Select(i => i.Id.ToString()).ToList());
            }
            catch (Exception exception)
            {
                TraceManager.TraceError(new PSException(50009, "Error deleting estimation logs", exception));
            }
        }

        public List<ImportLog> GetImportLogs(ImportLogFilter filter)
        {
            var dataAdapter = new PSDataAdapter();
            DbDataReader dataReader = null;
            var importLogs = new List<ImportLog>();
            var GetImportLogs = GetCommandByFilter(filter);
            try
            {
                dataAdapter.SetCommandText(GetImportLogs);
                dataAdapter.AddParameterWithValue("startDate", filter.DateFilter.InitialDate);
                dataAdapter.AddParameterWithValue("endDate", filter.DateFilter.FinalDate);
                // These conditions repeat the ones in GetCommandByFilter, so that every
                // placeholder in the text gets a value and no extra parameter is bound.
                if (filter.Status > 0)
                    dataAdapter.AddParameterWithValue("STATUS", filter.Status == 2);
                if (!string.IsNullOrEmpty(filter.ErrorMessage) && filter.Status == 1)
                    dataAdapter.AddParameterWithValue("MESSAGE", "%" + filter.ErrorMessage + "%");

                dataReader = dataAdapter.ExecuteDataReader();

                while (dataReader.Read())
                {
                    var importLog = MapEntity(dataReader, false);
                    importLogs.Add(importLog);
                }
            }
            catch { throw; }
            finally { if (dataReader != null) { dataReader.Close(); dataReader.Dispose(); } if (dataAdapter != null) { dataAdapter.CloseConnection(); } }

            return importLogs;
        }

        /// <summary>
        /// Builds the SELECT for a filter. It limits the row count to filter.Items, restricts the
        /// date range to a half-open interval [InitialDate, FinalDate), restricts file types, and
        /// optionally filters by status and message. Results are ordered newest first.
        /// </summary>
        private string GetCommandByFilter(ImportLogFilter filter)
        {
            /*Fix 11458: Traer los x importLogs mas recientes en Oracle efectivamente,
             * en importaciones 1.0 no se diferenciaban amr y cmscr y en el filtro si, para que traiga 1000 registros
             * seria necesario filtrar por todos los tipos de archivos. 
             */
            var commandText = string.Empty;
            string fileTypeClause = string.Empty;
            if (filter.ImportType == (int)ImportType.ALL)
            {
                // ALL expands to every ImportType name, for example FILE_TYPE IN ('A','B') for two
                // names.
                fileTypeClause = string.Format("AND FILE_TYPE IN ('{0}')", string.Join("','", Enum.GetNames(typeof(ImportType))));
            }
            else if (filter.ImportType == (int)ImportType.AMR)
            {
                // AMR is matched as the two file types AMRDEF and CMSCRF.
                fileTypeClause = "AND FILE_TYPE IN ('AMRDEF','CMSCRF')";
            }
            else
            {
                // Any other value is written by its enum name. A value with no name is written as
                // its number.
                fileTypeClause = string.Format("AND FILE_TYPE IN ('{0}')", (ImportType)filter.ImportType);
            }

            if (PSConnection.Provider == Core.Custom.PSProvider.Oracle) // "TOP" and "ROWNUM" are different clauses
		    {
                // An inner query orders rows by date, and the outer query applies ROWNUM < Items +
                // 1, so Items = 1000 gives ROWNUM < 1001, at most 1000 rows. The file type clause
                // follows directly after the ROWNUM condition.
                commandText = string.Format(@"SELECT [COLUMNS] FROM (SELECT [COLUMNS] FROM [SCHEMA].[TABLE] ORDER BY [DATEFIELD] DESC) WHERE ROWNUM < {0} {1} AND [DATEFIELD] >= @startDate AND [DATEFIELD] < @endDate", (filter.Items + 1), fileTypeClause);
		    }
		    else
		    {
                commandText = string.Format(@"SELECT TOP({0}) [COLUMNS] FROM [TABLE] WHERE [DATEFIELD] >= @startDate AND [DATEFIELD] < @endDate {1}", filter.Items, fileTypeClause).
                Replace("[TABLE]", this.Mapper.TableName).
                Replace("[DATEFIELD]", this.Mapper.GetPropertyColumnName("ImportDate"));
            }
            // Placeholders are replaced after the provider branch, so the Oracle text, which still
            // contains [SCHEMA] and [COLUMNS], is completed here.
            commandText = commandText.Replace("[SCHEMA]", this.Mapper.Schema).
                Replace("[TABLE]", this.Mapper.TableName).
                Replace("[DATEFIELD]", this.Mapper.GetPropertyColumnName("ImportDate")).
                Replace("[COLUMNS]", this.Mapper.GetEntityFields());
            // Both appended conditions and the final ORDER BY go after the outer WHERE, so on
            // Oracle they apply to the outer query.
            if (filter.Status > 0)
                commandText += " AND STATUS = @STATUS ";
            if (!string.IsNullOrEmpty(filter.ErrorMessage) && filter.Status == 1) //Status = 1 means Error and Warning
            {
                commandText += " AND MESSAGE LIKE @MESSAGE";
            }            

            commandText += " ORDER BY [DATEFIELD] DESC".Replace("[DATEFIELD]", this.Mapper.GetPropertyColumnName("ImportDate"));
            return commandText;
        }

        #endregion
    }
}
