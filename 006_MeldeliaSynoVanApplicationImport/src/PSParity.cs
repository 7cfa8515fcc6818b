/*
 * None is 2 and zero is Even, so a default value reads as Even.
 */
namespace Meldelia.SynoVan.Application.ImportExport.Core
{
    public enum PSParity
    {
        Even=0,
        Odd=1,
        None=2
    }
}
