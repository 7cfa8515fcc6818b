/*
 * Valid-setting contract: list all settings and add, modify or remove one.
 */
using System.Collections.Generic;
using Meldelia.SynoVan.Domain.MainModule.Entities;

namespace Meldelia.SynoVan.Domain.MainModule.ValidSettings
{
    public interface IValidSettingService
    {
        List<ValidSetting> GetValidSettings();
        void AddValidSetting(ValidSetting validSetting);
        void RemoveValidSetting(ValidSetting validSetting);
        void ModifyValidSetting(ValidSetting validSetting);
    }
}
