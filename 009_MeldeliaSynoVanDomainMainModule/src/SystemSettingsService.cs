/*
 * Service over the system-settings repository that pairs each write with a Commit and logs
 * failures as PSException 12001 through the trace manager. The one code covers loading, saving,
 * removing and updating, so only the message tells them apart. GetSystemSettings never passes a
 * repository error on. It logs the error and returns an empty list, so an empty result can mean
 * either no settings or a failed read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Meldelia.SynoVan.Domain.MainModule.Entities;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Tracing;
using Meldelia.SynoVan.Domain.Core;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Exceptions;

namespace Meldelia.SynoVan.Domain.MainModule
{
    /// <summary>
    /// Single-item add and remove log a failure under 12001 and swallow it; single-item modify and
    /// the list modify log it and rethrow. The list insert and the two lookups rethrow without
    /// logging.
    /// </summary>
    public class SystemSettingsService : ISystemSettingsService
    {
        private ISystemSettingsRepository repository;
        private ITraceManager traceManager;

        public SystemSettingsService(ISystemSettingsRepository repository, ITraceManager traceManager)
        {
            this.repository = repository;
            this.traceManager = traceManager;
        }

        public List<SystemSetting> GetSystemSettings()
        {
            try
            {
                return repository.GetAll().ToList();
            }
            catch (Exception ex)
            {
                traceManager.TraceError(new PSException(12001, "Error loading system settings", ex), "");
                // A new empty list rather than null, so callers can iterate without a null check.
                return new List<SystemSetting>();
            }

        }

        public void AddSystemSettings(SystemSetting systemSettings)
        {
            try
            {
                repository.Add(systemSettings);
                // Commit runs only after Add succeeds, so a failed Add leaves nothing to commit
                // here.
                repository.Commit();
            }
            catch (Exception ex)
            {
                traceManager.TraceError(new PSException(12001, "Error saving system settings", ex), "");
            }
        }

        public void RemoveSystemSettings(SystemSetting systemSettings)
        {
            try
            {
                repository.Remove(systemSettings);
                repository.Commit();
            }
            catch (Exception ex)
            {
                traceManager.TraceError(new PSException(12001, "Error removing system settings", ex), "");
            }
        }

        public void ModifySystemSettings(SystemSetting systemSettings)
        {
            try
            {
                repository.Modify(systemSettings);
                // After logging, throw; passes on the original exception with its stack trace, so
                // callers can react, unlike add and remove.
                repository.Commit();
            }
            catch (Exception ex)
            {
                traceManager.TraceError(new PSException(12001, "Error updating system settings", ex), "");
                throw;
            }
        }

        /// <summary>
        /// All changes are committed once, after the whole loop. If one Modify throws, Commit is
        /// skipped and the error is logged and rethrown.
        /// </summary>
        public void ModifySystemSettingsList(List<SystemSetting> systemSettings)
        {
            try
            {
                foreach (var setting in systemSettings)
                {
                    repository.Modify(setting);
                }
                repository.Commit();
            }
            catch (Exception ex)
            {
                traceManager.TraceError(new PSException(12001, "Error updating system settings", ex), "");
                throw;
            }
        }

        /// <summary>
        /// Unlike the single-item add, failures here propagate to the caller without being
        /// logged.
        /// </summary>
        public void AddSystemSettings(List<SystemSetting> systemSettings)
        {
            try
            {
                // If AddItems throws, Commit is skipped and the exception passes out unchanged.
                repository.AddItems(systemSettings);
                repository.Commit();
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns the repository's single result directly, with no commit here.
        /// </summary>
        public SystemSetting GetSettigsBeforeLastRead()
        {
            try
            {
                return repository.GetSettigsBeforeLastRead();
            }
            catch
            {
                throw;
            }
        }

        public SystemSetting GetSettigsAfterNow()
        {
            try
            {
                return repository.GetSettigsAfterNow();
            }
            catch
            {
                throw;
            }
        }
    }
}
