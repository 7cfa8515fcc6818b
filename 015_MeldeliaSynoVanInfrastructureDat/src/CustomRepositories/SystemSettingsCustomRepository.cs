/*
 * Reads single system-setting values with raw SQL. Each of the two query methods runs a fixed
 * query text held in ConstantHelper, loads the result into a DataTable and wraps the SYSTEM_VALUE
 * column of a row in a new SystemSetting. The two methods have the same shape and differ only in
 * the query constant they run. The constructor just hands the trace manager to the generic base.
 */
using Meldelia.SynoVan.Domain.MainModule.Entities;
using Meldelia.SynoVan.Domain.MainModule;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Tracing;
using Meldelia.SynoVan.Infrastructure.Data.Core;
using System;
using System.Data;
using System.Data.Common;
using Meldelia.SynoVan.Infrastructure.Data.Core.Custom;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Exceptions;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Helpers;
using Meldelia.SynoVan.Infrastructure.Data.MainModule.CustomMapping;

namespace Meldelia.SynoVan.Infrastructure.Data.MainModule.CustomRepositories
{
    public class SystemSettingsCustomRepository : CustomGenericRepository<SystemSetting>, ISystemSettingsRepository
    {
        public SystemSettingsCustomRepository(ITraceManager traceManager)
            : base(traceManager)
        {

        }

        /// <summary>
        /// Returns null when the query yields no rows. The Value string is the only property set on
        /// the returned object.
        /// </summary>
        public SystemSetting GetSettigsBeforeLastRead()
        {
            string query = ConstantHelper.GET_SETTINGS_BEFORE_LAST_READ;

            SystemSetting systemSetting = null;
            PSDataAdapter adapter = new PSDataAdapter();

            try
            {
                adapter.SetCommandText(query, System.Data.CommandType.Text);
                DataTable dtResult = adapter.ExecuteDataTable();

                // Each row replaces the object built from the previous row, so with several rows
                // the last one read is returned.
                foreach (DataRow row in dtResult.Rows)
                {
                    systemSetting = new SystemSetting()
                    {
                        Value = row[ConstantHelper.SYSTEM_VALUE].ToString()
                    };

                }
            }
            catch (Exception)
            {
                throw;
            }
            return systemSetting;
        }

        /// <summary>
        /// Same steps as GetSettigsBeforeLastRead, but with the GET_SETTINGS_AFTER_NOW query: null
        /// on zero rows, otherwise the value from the last row.
        /// </summary>
        public SystemSetting GetSettigsAfterNow()
        {
            string query = ConstantHelper.GET_SETTINGS_AFTER_NOW;

            SystemSetting systemSetting = null;
            PSDataAdapter adapter = new PSDataAdapter();

            try
            {
                adapter.SetCommandText(query, System.Data.CommandType.Text);
                DataTable dtResult = adapter.ExecuteDataTable();

                foreach (DataRow row in dtResult.Rows)
                {
                    systemSetting = new SystemSetting()
                    {
                        Value = row[ConstantHelper.SYSTEM_VALUE].ToString()
                    };

                }
            }
            catch (Exception)
            {
                throw;
            }
            return systemSetting;
        }
    }

}
