/*
 * Frame kind tags; None is zero, so it is what an unset field holds.
 */
namespace Meldelia.SynoVan.Application.ImportExport.Main.MainFrame.MapObjects
{
    public enum MV90FrameType
    {
        None = 0,
        /// <summary>
        /// Values run 1 to 12 by position; inserting a member shifts every later one.
        /// </summary>
        ChannelHeaderRecord,
        ChannelHeaderRecordMM,
        ChannelHeaderRecordNR,
        ChannelHeaderRecordO,
        ChannelHeaderRecordSD0,
        ChannelHeaderRecordSD1,
        ChannelHeaderRecordSD2,
        CustomerHeaderRecord,
        IntervalDataRecord,
        TrailerRecordLayout0,
        TrailerRecordLayout1,
        TransmissionLog
    }
}
