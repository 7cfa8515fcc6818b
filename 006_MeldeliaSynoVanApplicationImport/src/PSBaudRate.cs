/*
 * Baud rates are stored as indexes 0 to 6, not as the rates.
 */
namespace Meldelia.SynoVan.Application.ImportExport.Core
{
    public enum PSBaudRate
    {
        B300 = 0,   
        B1200=1,
        B2400=2,
        B4800=3,
        B9600=4,
        B14400=5,
        B19200=6
        
    }
}
