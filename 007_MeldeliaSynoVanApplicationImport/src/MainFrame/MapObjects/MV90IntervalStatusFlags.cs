/*
 * Interval status masks, each a distinct power of two from 1 to 4096, so OR-ed values can be
 * tested bit by bit.
 */
namespace Meldelia.SynoVan.Application.ImportExport.Main.MainFrame.MapObjects
{
    public enum MV90IntervalStatusFlags
    {
        LoadControl = 4096,
        TestMode = 2048,
        TimeResetOcurred = 1024,
        WatchDogTimeOut = 512,
        ResetOcurred = 256,
        ClockError = 128,
        DataMissing = 64,
        ROMChecksumError = 32,
        RAMChecksumError = 16,
        CRCError = 8,
        LongInterval = 4,
        ShortInterval = 2,
        PowerOutage = 1,
    }
}
