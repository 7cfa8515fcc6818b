/*
 * Turns one raw record into its typed frame object. It reads the record code from bytes 2-3
 * big-endian, classifies it with MV90Helper.GetFrameType and constructs the matching record class
 * over the same data and encoding. The channel and interval status flags only matter for interval
 * data records, because their reading layout depends on them. The factory does not fill Readings,
 * so callers must call GetReadings on the returned interval record, with a start time and interval
 * count.
 */
using Meldelia.SynoVan.Application.ImportExport.Main.MainFrame.Helper;
using System.Text;

namespace Meldelia.SynoVan.Application.ImportExport.Main.MainFrame.MapObjects
{
    public static class MV90FrameFactory
    {
        /// <summary>
        /// The status flags default to false, which makes an interval record use the 96-reading
        /// layout without status words.
        /// </summary>
        public static MV90MainFrame GetFrameRecord(byte[] data, Encoding encoding, bool channelStatus = false, bool intervalStatus = false)
        {
            int recordCode = MV90Helper.GetInt16Value(data, 2, 2, true);
            MV90FrameType frameType = MV90Helper.GetFrameType(recordCode);
            switch (frameType)
            {
                case MV90FrameType.ChannelHeaderRecord:
                    return new ChannelHeaderRecord(data, encoding);

                case MV90FrameType.ChannelHeaderRecordMM:
                    return new ChannelHeaderRecordMM(data, encoding);

                case MV90FrameType.ChannelHeaderRecordNR:
                    return new ChannelHeaderRecordNR(data, encoding);

                case MV90FrameType.ChannelHeaderRecordO:
                    return new ChannelHeaderRecordO(data, encoding);

                case MV90FrameType.ChannelHeaderRecordSD0:
                    return new ChannelHeaderRecordSD0(data, encoding);

                case MV90FrameType.ChannelHeaderRecordSD1:
                    return new ChannelHeaderRecordSD1(data, encoding);

                case MV90FrameType.ChannelHeaderRecordSD2:
                    return new ChannelHeaderRecordSD2(data, encoding);

                case MV90FrameType.CustomerHeaderRecord:
                    return new CustomerHeaderRecord(data, encoding);

                case MV90FrameType.IntervalDataRecord:

                    IntervalDataRecord intervalDataRecord = new IntervalDataRecord(data, encoding)
                    {
                        ChannelStatus = channelStatus,
                        IntervalStatus = intervalStatus
                    };

                    return intervalDataRecord;

                case MV90FrameType.TrailerRecordLayout0:
                    return new TrailerRecordLayout0(data, encoding);

                case MV90FrameType.TrailerRecordLayout1:
                    return new TrailerRecordLayout1(data, encoding);

                case MV90FrameType.TransmissionLog:
                    return new TransmissionLog(data, encoding);

                // Codes classified as None, outside 1, 10, 101-999, 1001-9998 and 9999, return
                // null. Callers therefore need a null check before using the frame.
                default:
                    return null;
            }
        }
    }
}
