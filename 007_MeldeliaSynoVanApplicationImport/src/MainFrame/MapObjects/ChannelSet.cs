/*
 * Groups one channel header with the interval records that follow it when CustomerSet writes its
 * bytes.
 */
using Meldelia.SynoVan.Application.ImportExport.Main.MainFrame.Helper;
using System.Collections.Generic;
using System.Text;

namespace Meldelia.SynoVan.Application.ImportExport.Main.MainFrame.MapObjects
{
    public class ChannelSet
    {
        public ChannelSet(Encoding encoding, bool hasCrlf)
        {
            // The blank buffer is 218 bytes when hasCrlf is set and 216 otherwise, two bytes more
            // than the 216 the header fields fill.
            ChannelHeaderRecord = new ChannelHeaderRecord(MV90Helper.GetDataBase(hasCrlf ? (short)218 : (short)216, 10, encoding), encoding);
            ChannelHeaderRecord.HasCrlf = hasCrlf;

            IntervalDataRecordList = new List<IntervalDataRecord>();
        }

        public ChannelHeaderRecord ChannelHeaderRecord { get; set; }

        public List<IntervalDataRecord> IntervalDataRecordList { get; set; }
    }
}
