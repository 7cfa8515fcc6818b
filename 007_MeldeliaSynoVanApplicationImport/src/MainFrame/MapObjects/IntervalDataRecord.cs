/*
 * Holds one interval data record: the customer id at bytes 4-23, then from byte 24 a block of
 * readings. The size of that block depends on which status words are present. The header length
 * and record code come from the first four bytes, read big-endian.
 */
using Meldelia.SynoVan.Application.ImportExport.Main.MainFrame.Helper;
using System;
using System.Collections.Generic;
using System.Text;

namespace Meldelia.SynoVan.Application.ImportExport.Main.MainFrame.MapObjects
{
    public class IntervalDataRecord : MV90MainFrame
    {
        public IntervalDataRecord(byte[] data, Encoding encoding)
            : base(MV90Helper.GetInt16Value(data, 0, 2, true),
            MV90Helper.GetInt16Value(data, 2, 2, true), data, encoding)
        {
        }

        [MV90Attribute(Length = 20, StartPosition = 4)]
        public string CustomerId { get; set; }

        public int IntervalDataNumber { get; set; }

        public bool ChannelStatus { get; set; }

        public bool IntervalStatus { get; set; }

        public List<Reading> Readings { get; set; }

        /// <summary>
        /// ChannelStatus and IntervalStatus must be set before this call. Both flags give 32
        /// readings, one flag gives 48 and neither gives 96, each filling 192 bytes from offset 24.
        /// </summary>
        public void GetReadings(DateTime? startOn, int noIntervals)
        {
            if (ChannelStatus && IntervalStatus)
            {
                IntervalDataNumber = 32;
            }
            else
            {
                if (ChannelStatus || IntervalStatus)
                {
                    IntervalDataNumber = 48;
                }
                else
                {
                    IntervalDataNumber = 96;
                }
            }

            Readings = MV90Helper.GetReadigns(IntervalDataNumber, ChannelStatus, IntervalStatus, Data, 24, startOn, noIntervals);
        }
    }
}
