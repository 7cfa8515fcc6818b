/*
 * Repository for AlternativeEvents entities that inherits the generic operations. It adds one
 * cleanup that clears category 8 rows from the TMP_READINGS_EV staging table.
 */
using System;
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
using Meldelia.SynoVan.Domain.MainModule.Entities;
using System.Data.Common;

namespace Meldelia.SynoVan.Infrastructure.Data.MainModule.CustomRepositories
{
    /// <summary>
    /// AlternativeEvents Custom Repository
    /// </summary>
    public class AlternativeEventsCustomRepository : CustomGenericRepository<Domain.MainModule.Entities.AlternativeEvents>
    {
        public AlternativeEventsCustomRepository(ITraceManager traceManager)
            : base(traceManager)
        {
        }

        public bool RemoveTMP_Events()
        {
            PSDataAdapter dataAdapter = new PSDataAdapter();            
            try
            {
                // The table name is written into the statement instead of coming from the mapper.
                // This delete always targets TMP_READINGS_EV, and it removes only rows whose
                // CATEGORY is 8.
                string sql = "DELETE FROM TMP_READINGS_EV WHERE CATEGORY = 8";
                dataAdapter.SetCommandText(sql, CommandType.Text);                
                // The value from ExecuteNonQuery is ignored, so true means only that no exception
                // was thrown, even when zero rows matched.
                dataAdapter.ExecuteNonQuery(true);
                return true;
            }
            catch (Exception ex)
            {
                // Failures are traced with the fixed code 2020 and reported as false.
                this.TraceManager.TraceError(new PSException(2020, "Error Delete Temporary Events.", ex), "");
                return false;
            }
            finally
            {
                // The connection is closed in finally, so it is released on both the success path
                // and the failure path.
                dataAdapter.CloseConnection();
            }
        }
    }
}
