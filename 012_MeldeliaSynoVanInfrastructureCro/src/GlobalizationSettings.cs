/*
 * Reads and writes the chosen language in the shared settings store under "currentLanguage",
 * converting through PSLanguageHelper on every access.
 */
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Settings;

namespace Meldelia.SynoVan.Infrastructure.CrossCutting.Globalization
{
    internal static class GlobalizationSettings
    {
        public static PSLanguage CurrentLanguage 
        {
            get
            { 
                // If nothing is stored yet, "en" is used, and a stored string that isn't
                // recognized also reads back as English.
                string loadedValue = Settings.GetValue("currentLanguage", "en"); 
                return PSLanguageHelper.GetLanguageFromString(loadedValue); 
            }
            set 
            { 
                Settings.SetValue("currentLanguage", PSLanguageHelper.GetStringFromLanguage(value)); 
            }
        }
    }
}
