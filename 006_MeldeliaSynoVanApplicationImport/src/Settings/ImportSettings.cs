/*
 * Holds the process-wide IsMobileLicense switch read by the import code.
 */
namespace Meldelia.SynoVan.Application.ImportExport.Core.Settings
{
    public class ImportSettings
    {
        public static bool IsMobileLicense;
    }
}
