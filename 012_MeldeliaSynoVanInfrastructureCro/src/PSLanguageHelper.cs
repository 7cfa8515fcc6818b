/*
 * Maps PSLanguage values to the culture names used by settings and CultureInfo, and maps those
 * names back, using the same three pairs in each direction.
 */
namespace Meldelia.SynoVan.Infrastructure.CrossCutting.Globalization
{
    internal static class PSLanguageHelper
    {
        public static PSLanguage GetLanguageFromString(string loadedValue)
        {
            switch (loadedValue)
            {
                case "en":
                    return PSLanguage.English;
                case "es":
                    return PSLanguage.Spanish;
                case "pt-BR":
                    return PSLanguage.Portugues;
            }

            // Null, unknown or differently cased input, such as "EN", falls through the switch to
            // English rather than failing.
            return PSLanguage.English;
        }

        public static string GetStringFromLanguage(PSLanguage language)
        {
            switch (language)
            {
                case PSLanguage.English:
                    return "en";
                case PSLanguage.Spanish:
                    return "es";
                case PSLanguage.Portugues:
                    return "pt-BR";
            }

            // Any enum value without a case maps to "en".
            return "en";
        }
    }
}
