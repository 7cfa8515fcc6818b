/*
 * Returns every port group assignment row stored for one device. It uses a parameterized query on
 * the mapped table and maps each row through the inherited MapEntity. Errors propagate to the
 * caller, and the reader and connection are released in finally either way.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Meldelia.SynoVan.Domain.Core;
using Meldelia.SynoVan.Domain.MainModule;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Exceptions;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Helpers;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Tracing;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Globalization;
using Meldelia.SynoVan.Infrastructure.Data.Core.Custom;
using Meldelia.SynoVan.Infrastructure.Data.MainModule.CustomMapping;
using Meldelia.SynoVan.Infrastructure.Data.MainModule.CustomRepositories;
using System.Data.Common;
using Meldelia.SynoVan.Domain.MainModule.Entities;
namespace Meldelia.SynoVan.Infrastructure.Data.MainModule.CustomRepositories
{
    /// <summary>
    /// DevicePortGroupsAssignment Custom Repository
    /// </summary>
    public class MeterPortGroupsAssignmentCustomRepository : CustomGenericRepository<Domain.MainModule.Entities.MeterPortGroupsAssignment>, IMeterPortGroupsAssignmentRepository
    {
        public MeterPortGroupsAssignmentCustomRepository(ITraceManager traceManager)
            : base(traceManager)
        {
        }

        public List<MeterPortGroupsAssignment> GetDevicePortGroupsByDeviceId(string deviceId)
        {
            PSDataAdapter dataAdapter = new PSDataAdapter();
            DbDataReader dataReader = null;
            List<MeterPortGroupsAssignment> returnValue = new List<MeterPortGroupsAssignment>();
            string sql = "SELECT * FROM [SCHEMA].[TABLE] WHERE NOINS = @NOINS";
            // The schema and table tokens are replaced with the mapper's values. The device id
            // stays in the @NOINS parameter rather than the SQL text.
            sql = sql.Replace("[SCHEMA]", this.Mapper.Schema).Replace("[TABLE]", this.Mapper.TableName);
            try
            {
                dataAdapter.SetCommandText(sql, CommandType.Text);
                // The parameter name taken from ConstantHelper.NOINS must match the @NOINS
                // placeholder in the statement.
                dataAdapter.AddParameterWithValue(ConstantHelper.NOINS, deviceId);
                dataReader = dataAdapter.ExecuteDataReader();
                while (dataReader.Read())
                {
                    // Each row becomes one entity in query order. A device with no rows yields an
                    // empty list, not null.
                    returnValue.Add(MapEntity(dataReader));
                }
            }
            catch
            {
                // Rethrows unchanged, so callers see the original exception while the finally
                // block still cleans up.
                throw;
            }
            finally
            {
                if (dataReader != null)
                {
                    dataReader.Close();
                    dataReader.Dispose();

                }
                if (dataAdapter != null)
                {
                    dataAdapter.CloseConnection();
                }
            }
            // The list is returned only after the reader and connection have been closed.
            return returnValue;
        }
    }
}
