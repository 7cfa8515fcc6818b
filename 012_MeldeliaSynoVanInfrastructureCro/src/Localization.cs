/*
 * Keeps one cached CultureInfo built from the persisted language and hands it to callers and
 * threads. The static constructor builds it on first use. SetCurrentLanguage writes the setting
 * and then rebuilds the cache, so later calls to ApplyLanguage get the new culture.
 */
using System.Globalization;
using System.Threading;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Settings;

namespace Meldelia.SynoVan.Infrastructure.CrossCutting.Globalization
{
    public static class Localization
    {
        private static CultureInfo currentCulture;

        static Localization()
        {
            ApplyCurrentLanguage();
        }

        public static CultureInfo GetCurrentCulture()
        {
            return currentCulture;
        }

        public static void ApplyLanguage(Thread thread)
        {
            // Only this call updates a thread, so a thread given the old culture keeps it until
            // ApplyLanguage runs again.
            thread.CurrentCulture = currentCulture;
            thread.CurrentUICulture = currentCulture;
        }

        public static void SetCurrentLanguage(PSLanguage language)
        {
            GlobalizationSettings.CurrentLanguage = language;

            // The cache is rebuilt by reading back from settings, which is why the write must come
            // first.
            ApplyCurrentLanguage();
        }

        public static PSLanguage GetCurrentLanguage()
        {
            return GlobalizationSettings.CurrentLanguage;
        }

        private static void ApplyCurrentLanguage()
        {
            currentCulture = new CultureInfo(PSLanguageHelper.GetStringFromLanguage(GlobalizationSettings.CurrentLanguage));
        }
    }
}
