/*
 * Clears every row of the SMCCDExportItem table named by the Mapper's schema and table. Failures
 * are traced with code 10020 and rethrown.
 */
namespace Meldelia.SynoVan.Infrastructure.Data.MainModule.PrimeGuard
{
    using System;

    using CrossCutting.Core.Exceptions;
    using CrossCutting.Core.Tracing;

    using Meldelia.SynoVan.Domain.MainModule.Entities;
    using Meldelia.SynoVan.Domain.MainModule.ImportExport;
    using Meldelia.SynoVan.Infrastructure.Data.Core.Custom;
    using Meldelia.SynoVan.Infrastructure.Data.MainModule.CustomMapping;

    public class SMCCDExportItemCustomRepository : CustomGenericRepository<SMCCDExportItem>, ISMCCDExportItemRepository
    {
        #region Constructors

        public SMCCDExportItemCustomRepository(ITraceManager traceManager) : base(traceManager)
        {
        }

        #endregion

        public void CleanTable()
        {
            try
            {
                // Deletes the whole table without a WHERE clause.
                var command = "DELETE FROM [SCHEMA].[TABLE]"
                              .Replace("[TABLE]", this.Mapper.TableName)
                              .Replace("[SCHEMA]", this.Mapper.Schema);

                var dataAdapter = new PSDataAdapter();
                dataAdapter.SetCommandText(command);
                dataAdapter.ExecuteNonQuery(false);
            }
            catch (Exception exception)
            {
                this.TraceManager.TraceError(new PSException(10020, "Error Cleaning table", exception));
                throw;
            }
        }
    }
}
