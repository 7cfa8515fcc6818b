/*
 * Declares SystemSetting operations: read all, add, modify and remove, plus the two single-setting
 * lookups also found on ISystemSettingsRepository.
 */
namespace Meldelia.SynoVan.Domain.MainModule
{
    using System.Collections.Generic;
    using Meldelia.SynoVan.Domain.MainModule.Entities;

    public interface ISystemSettingsService
    {
        List<SystemSetting> GetSystemSettings();
        void AddSystemSettings(SystemSetting systemSettings);
        /// <summary>
        /// AddSystemSettings is overloaded for one setting or a list. The list form of modify
        /// instead has its own name, ModifySystemSettingsList.
        /// </summary>
        void AddSystemSettings(List<SystemSetting> systemSettings);
        void ModifySystemSettings(SystemSetting systemSettings);
        void ModifySystemSettingsList(List<SystemSetting> systemSettings);
        void RemoveSystemSettings(SystemSetting systemSettings);
        SystemSetting GetSettigsBeforeLastRead();
        SystemSetting GetSettigsAfterNow();
    }

}
