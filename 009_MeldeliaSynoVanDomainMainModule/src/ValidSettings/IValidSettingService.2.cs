/*
 * Declares list, add, modify and remove operations for ValidSetting; unlike the neighbouring Valid
 * services, there is no bulk add.
 */
using System.Collections.Generic;
using Meldelia.SynoVan.Domain.MainModule.Entities;

namespace Meldelia.SynoVan.Domain.MainModule.ValidSettings
{
    public interface IValidSettingService
    {
        List<ValidSetting> GetValidSettings();
        void AddValidSetting(ValidSetting validSetting);
        void ModifyValidSetting(ValidSetting validSetting);
        void RemoveValidSetting(ValidSetting validSetting);
    }
}
