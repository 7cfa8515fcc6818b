/*
 * Device codes that fit in one byte; the values are sparse, so casting other bytes gives unnamed
 * values.
 */
namespace Meldelia.SynoVan.Application.ImportExport.Main.SMC.Helpers
{
    public enum PsCMSDevice
    {
        LANDIS = 0x13,
        NANSEN = 0x31,
        EMH = 0x46,
        COMPLANT = 0x4A,
        ACTARIS = 0x65,
        HOLLEY = 0x67,
        ELSTER = 0x68,
        EMETER = 0x6E,
        TECUN = 0x80,
        ITRON = 0x83
    }
}
