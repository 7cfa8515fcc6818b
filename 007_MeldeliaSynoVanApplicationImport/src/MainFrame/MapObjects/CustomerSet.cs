/*
 * Assembles one customer's block of output bytes: a customer header, then each channel header
 * followed by its interval records. Both header types start from blank buffers of 218 bytes with
 * CRLF and 216 without.
 */
using Meldelia.SynoVan.Application.ImportExport.Main.MainFrame.Helper;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Meldelia.SynoVan.Application.ImportExport.Main.MainFrame.MapObjects
{
    public class CustomerSet
    {
        public CustomerSet(Encoding encoding, bool hasCrlf)
        {
            CustomerHeaderRecord = new CustomerHeaderRecord(MV90Helper.GetDataBase(hasCrlf? (short)218 : (short)216, 1, encoding), encoding);
            CustomerHeaderRecord.HasCrlf = hasCrlf;

            ChannelSetList = new List<ChannelSet>();
        }

        public CustomerHeaderRecord CustomerHeaderRecord { get; set; }

        public List<ChannelSet> ChannelSetList { get; set; }

        /// <summary>
        /// MapToBytes must run on each record before its Data is read; the chunks are then joined
        /// in list order. For example, two channels with three interval records each give 1 + 2 + 6
        /// = 9 records in the result.
        /// </summary>
        public byte[] GetCustomerSetBytes()
        {
            var byteList = new List<byte[]>();
            CustomerHeaderRecord.MapToBytes();
            byteList.Add(CustomerHeaderRecord.Data);

            foreach (var channelSet in ChannelSetList)
            {
                channelSet.ChannelHeaderRecord.MapToBytes();
                byteList.Add(channelSet.ChannelHeaderRecord.Data);

                foreach (var intervalDataRecord in channelSet.IntervalDataRecordList)
                {
                    intervalDataRecord.MapToBytes();
                    byteList.Add(intervalDataRecord.Data);
                }
            }

            return byteList.SelectMany(a => a).ToArray();
        }
    }
}
