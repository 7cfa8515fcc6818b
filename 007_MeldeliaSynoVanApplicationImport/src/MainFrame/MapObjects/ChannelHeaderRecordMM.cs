/*
 * Holds a channel header variant as plain string properties with no MV90 attributes, so no byte
 * positions are declared for any of them.
 */
using Meldelia.SynoVan.Application.ImportExport.Main.MainFrame.Helper;
using System.Text;

namespace Meldelia.SynoVan.Application.ImportExport.Main.MainFrame.MapObjects
{
    public class ChannelHeaderRecordMM : MV90MainFrame
    {
        /// <summary>
        /// Only the first value is read from the buffer, at bytes 0–1; the second base argument is
        /// the constant 102 rather than bytes 2–3.
        /// </summary>
        public ChannelHeaderRecordMM(byte[] data, Encoding encoding)
            : base(MV90Helper.GetInt16Value(data, 0, 2, true), 102, data, encoding)
        {
        }

        public string CustomerId { get; set; }

        public string RecorderId { get; set; }

        public string GroupId { get; set; }

        public string MeterNumber { get; set; }

        public string RegisterType { get; set; }

        public string StartMeterReading { get; set; }

        public string StopMeterReading { get; set; }

        public string VisualDemand { get; set; }

        public string MeterDialMultiplier { get; set; }

        public string Padding { get; set; }
    }
}
