/*
 * Loads call logs dated on or after a start date. The query's table and date column come from the
 * inherited mapping, and each row is mapped to a CallLog by the base repository.
 */
#region Usings

using System;
using System.Collections.Generic;
using System.Data.Common;
using Meldelia.SynoVan.Domain.MainModule.Caller;
using Meldelia.SynoVan.Domain.MainModule.Entities;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Tracing;
using Meldelia.SynoVan.Infrastructure.Data.Core.Custom;
using Meldelia.SynoVan.Infrastructure.Data.MainModule.CustomMapping;

#endregion

namespace Meldelia.SynoVan.Infrastructure.Data.MainModule.Caller
{
    #region Call Log

    public class CallLogCustomRepository : CustomGenericRepository<CallLog>, ICallLogRepository
    {


        #region Constructor


        public CallLogCustomRepository(ITraceManager traceManager)
            : base(traceManager)
        {
        }

        #endregion

        #region Methods

        /// <summary>
        ///     Method for getting call logs
        /// </summary>
        /// <param name="startDate">Earliest date of the call logs</param>
        /// <returns>Call logs</returns>
        public List<CallLog> GetCallLogs(DateTime startDate)
        {         
            var dataAdapter = new PSDataAdapter();
            DbDataReader dataReader = null;
            var callLogs = new List<CallLog>();


            string guery = "SELECT * FROM [TABLE] WHERE [DATEFIELD] >= @startDate";
            // The table and column names are substituted as text from the mapping. Only the date
            // value is passed as a parameter.
            string sql = guery.Replace("[TABLE]", Mapper.TableName).Replace("[DATEFIELD]", Mapper.GetPropertyColumnName("DateTimeStamp"));

            

            try
            {
                dataAdapter.SetCommandText(sql, System.Data.CommandType.Text);
                // This name must match the @startDate placeholder in the query text.
                dataAdapter.AddParameterWithValue("startDate",startDate);

                dataReader = dataAdapter.ExecuteDataReader();
                while (dataReader.Read())
                {
                    // Each row becomes one CallLog. If no rows match, an empty list is returned.
                    CallLog callLog = MapEntity(dataReader, false);
                    callLogs.Add(callLog);
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                // The reader is still null if execution threw, so it is checked before closing.
                // The connection is closed whether or not reading succeeded.
                if (dataReader != null)
                {
                    dataReader.Close();
                }

                if (dataAdapter != null)
                {
                    dataAdapter.CloseConnection();
                }
            }

            return callLogs;
        }

        #endregion
    }
    #endregion
}
