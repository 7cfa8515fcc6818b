/*
 * Unit codes, with NotSet as the zero default; the values are not bit flags.
 */
namespace Meldelia.SynoVan.Application.ImportExport.Main.MainFrame.Helper
{
    public enum MV90UoMs
    {
        NotSet = 0,
        kwh = 0x01,
        kwr = 0x02,
        kvarh = 0x03,
        kvah = 0x04,
        kqh = 0x08
    }
}
