/*
 * Data-bit settings as indexes: D7 is 0 and D8 is 1.
 */
namespace Meldelia.SynoVan.Application.ImportExport.Core
{
    public enum PSDataBits
    {
        D7 = 0,
        D8 = 1
    }
}
