/*
 * Exposes fixed column header labels for SPL data as static read-only string properties.
 */
namespace Meldelia.SynoVan.Application.ImportExport.Main.SPL.Helpers
{
    public class SPLHeader
    {
        public static string Device { get { return "Device Id"; } }
        public static string Channel { get { return "Channel N°"; } }
        public static string InitialDate { get { return "Initial Date"; } }
        public static string FinalDate { get { return "Final Date"; } }
        public static string Consumption { get { return "Consumption"; } }
    }
}
