/*
 * Provides the generic repository operations for SMCExportItem plus CleanTable, which deletes
 * every row of the mapped table.
 */
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Exceptions;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Helpers;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Tracing;
using Meldelia.SynoVan.Domain.MainModule.ImportExport;
using Meldelia.SynoVan.Infrastructure.Data.MainModule.CustomMapping;
using Meldelia.SynoVan.Infrastructure.Data.Core.Custom;
using Meldelia.SynoVan.Domain.MainModule.Entities;
using System;

namespace Meldelia.SynoVan.Infrastructure.Data.MainModule.PrimeGuard
{
    public class SMCExportItemCustomRepository : CustomGenericRepository<SMCExportItem>, ISMCExportItemRepository
    {
        public SMCExportItemCustomRepository(ITraceManager traceManager)
            :base(traceManager)
        { }

        public void CleanTable()
        {
            try
            {
                // The statement names only the mapped table, with no schema prefix and no WHERE
                // clause, so all rows are removed.
                var command  = "DELETE FROM [TABLE]".Replace("[TABLE]", Mapper.TableName);
                var psDataAdapter = new PSDataAdapter();
                psDataAdapter.SetCommandText(command, System.Data.CommandType.Text);
                psDataAdapter.ExecuteNonQuery(false);
            }
            catch (Exception ex)
            {
                // A failure is traced as PSException 10020 and then rethrown, so callers still see
                // the original exception.
                TraceManager.TraceError(
                   new PSException(10020, "Error Cleaning table", ex), "");
                throw;
            }
        }
    }
}
