/*
 * Channel status masks, each a single distinct bit from 0x0002 to 0x0100; bit 0x0001 has no name
 * and no member is zero.
 */
namespace Meldelia.SynoVan.Application.ImportExport.Main.MainFrame.MapObjects
{
    public enum MV90ChannelStatusFlags
    { 
        EnergyType = 0x0100,
        Parity = 0x0080,
        ExcludedData = 0x0040,
        DataOutOfLimits = 0x0020,
        PulseOverFlow = 0x0010,
        EstimatedInterval = 0x0008,
        ReplacedInterval = 0x0004,
        AddedInterval = 0x0002
    }
}
