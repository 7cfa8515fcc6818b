/*
 * Deletes every call schedule row stored for one device from the table that the mapper assigns to
 * CallSchedule. The statement is parameterized. Any failure is traced and reported to the caller
 * as false rather than thrown.
 */
using System;
using System.Data;
using Meldelia.SynoVan.Domain.Core;
using Meldelia.SynoVan.Domain.MainModule;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Exceptions;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Tracing;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Globalization;
using Meldelia.SynoVan.Infrastructure.Data.Core.Custom;
using Meldelia.SynoVan.Infrastructure.Data.MainModule.CustomMapping;
using System.Data.Common;
using Meldelia.SynoVan.Domain.MainModule.Caller;
using Meldelia.SynoVan.Infrastructure.Data.MainModule.Caller;
namespace Meldelia.SynoVan.Infrastructure.Data.MainModule.Caller
{
    public class CallScheduleCustomRepository : CustomGenericRepository<Domain.MainModule.Entities.CallSchedule>, ICallScheduleRepository
    {
        public CallScheduleCustomRepository(ITraceManager traceManager)
            : base(traceManager)
        {
        }

        public bool DeleteCallSchedules(string deviceId)
        {
            string sql = "DELETE FROM [SCHEMA].[TABLE] WHERE NOINS = @noins";
            // The schema and table tokens are filled from the mapper, so the statement follows the
            // entity's mapping. The device id stays out of the SQL text and is bound through
            // @noins.
            sql = sql.Replace("[SCHEMA]", this.Mapper.Schema).Replace("[TABLE]", this.Mapper.TableName);
            PSDataAdapter dataAdapter = new PSDataAdapter();
            try
            {
                
                dataAdapter.SetCommandText(sql, CommandType.Text);
                dataAdapter.AddParameterWithValue("noins", deviceId);
                return dataAdapter.ExecuteNonQuery(true);
            }
            catch (Exception ex)
            {
                // Any exception is traced with the ErrorDeletingCallSchedules code and the device
                // id, and the caller gets false. Callers cannot tell a failed delete from
                // ExecuteNonQuery reporting false.
                this.TraceManager.TraceError(new PSException((int)ExceptionCodes.ErrorDeletingCallSchedules, "Error deleting call schedules fro device " + deviceId, ex), "");
                return false;
            }            
        }       
    }
}
