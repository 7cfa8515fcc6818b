/*
 * Reads and writes the UI style name under the "CurrentStyle" key in Settings, passing "Money
 * Twins" to GetValue as its default.
 */
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Settings;

namespace Meldelia.SynoVan.Winforms.Core.Helpers
{
    public static class UISettings
    {
        public static string CurrentStyle
        {
            get { return Settings.GetValue("CurrentStyle", "Money Twins"); }
            set { Settings.SetValue("CurrentStyle", value); }
        }
    }
}
