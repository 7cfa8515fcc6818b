using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Settings;

namespace ImportExport.Net.Helpers
{
    /// <summary>
    /// Settings of the window kept in the program's local settings store.
    /// </summary>
    public static class IOSettings
    {
        public static string CurrentStyle
        {
            // Falls back to "Money Twins" when no skin has been saved.
            get { return Settings.GetValue("CurrentStyle", "Money Twins"); }
        }
    }
}
