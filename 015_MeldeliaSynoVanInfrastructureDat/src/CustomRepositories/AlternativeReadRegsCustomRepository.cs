/*
 * Deletes the category 8 rows from TMP_READINGS_RG with a direct SQL delete and reports the
 * outcome as a boolean instead of throwing. Each call creates its own data adapter, and its
 * connection is closed on every exit path.
 */
using Meldelia.SynoVan.Domain.MainModule;
using Meldelia.SynoVan.Domain.MainModule.Entities;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Exceptions;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Tracing;

using Meldelia.SynoVan.Infrastructure.Data.Core.Custom;
using Meldelia.SynoVan.Infrastructure.Data.MainModule.CustomMapping;

using System;
using System.Data;
using System.Linq.Expressions;
using Meldelia.SynoVan.Domain.Core.Entities.ErrorsEntities;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Globalization;
using Oracle.DataAccess.Client;


namespace Meldelia.SynoVan.Infrastructure.Data.MainModule.CustomRepositories
{
    public class AlternativeReadRegsCustomRepository : CustomGenericRepository<AlternativeReadRegs>
    {

        public AlternativeReadRegsCustomRepository(ITraceManager traceManager) : base(traceManager)
        {

        } 

        /// <summary>
        /// Returns true once the delete has run and false if any exception is raised. The failure
        /// is traced and not rethrown, so callers must check the result.
        /// </summary>
        public bool RemoveTMP_Registers()
        {
            PSDataAdapter oPSData = new PSDataAdapter();
            try
            {
                string sqlCommand = @"DELETE FROM TMP_READINGS_RG WHERE CATEGORY = 8";
                oPSData.SetCommandText(sqlCommand, CommandType.Text);
                oPSData.ExecuteNonQuery(true);
                return true;
            }
            catch (Exception exGeneral)
            {
                TraceManager.TraceError(new PSException((int)Errors.RememberLastStatusPositionToRead, "Error Delete Temporary Registers.", exGeneral), "");
                return false;
            }
            finally
            {
                // Runs after both the return and the catch, so the connection is released
                // whichever branch runs.
                oPSData.CloseConnection();
            }
        }
    }
}
