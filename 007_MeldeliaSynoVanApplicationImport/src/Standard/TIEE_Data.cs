namespace Meldelia.SynoVan.Application.ImportExport.Main.Standard
{
    //  DST-Field VEEStatus
    public enum TDstInUse
    {
        /// <summary>
        /// Zero is the unknown state, so a default or unset field reads as unknown.
        /// </summary>
        diuUnknow = 0,
        diuYes = 1,
        diuNo = 2
    }

    /// <summary>
    /// Zero means unknown, as in the other DST lists; 3 to 5 choose how readings are handled when
    /// the clock changes at the end of DST.
    /// </summary>
    public enum TDstEndBehavior
    {
        debUnknown = 0,         // the DST Behavior is unknown
        debClockAndDataNone = 1,         // Clock and Data no change
        debClockChangeAndDataNone = 2,         // Clock change but Data no change
        debClockChangeAndRepeatData = 3,         // Clock change and the data is repeated
        debClockChangeAndBackwardData = 4,         // Clock change and data shifted backward
        debClockChangeAndOverwriteData = 5,         // Clock change and data overwritten
    }

    /// <summary>
    /// Zero means unknown; 3 to 5 choose whether readings at the start of DST are left empty,
    /// filled with zeros or shifted forward.
    /// </summary>
    public enum TDstIniBehavior
    {
        dibUnknown = 0,         // the DST Behavior is unknown
        dibClockNoneAndDataNone = 1,         // Clock and Data no change
        dibClockChangeAndDataNone = 2,         // Clock change but Data no change
        dibClockChangeAndDataHole = 3,         // Clock change and no data or emty
        dibClockChangeAndDataCeroFill = 4,         // Clock change and data is completed with zeros
        dibClockChangeAndForwardData = 5          // Clock change and data shifted forward
    }

}
