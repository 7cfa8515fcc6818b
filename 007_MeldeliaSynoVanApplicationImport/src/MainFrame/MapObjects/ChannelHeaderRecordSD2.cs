/*
 * Holds a channel header variant with only plain string properties. Lacking MV90 attributes, they
 * declare no byte offsets or lengths, even for the numeric-looking readings.
 */
using Meldelia.SynoVan.Application.ImportExport.Main.MainFrame.Helper;
using System.Text;

namespace Meldelia.SynoVan.Application.ImportExport.Main.MainFrame.MapObjects
{
    public class ChannelHeaderRecordSD2 : MV90MainFrame
    {
        /// <summary>
        /// The two values passed to the base are read from the buffer at bytes 0–1 and 2–3.
        /// </summary>
        public ChannelHeaderRecordSD2(byte[] data, Encoding encoding)
            : base(MV90Helper.GetInt16Value(data, 0, 2, true), MV90Helper.GetInt16Value(data, 2, 2, true), data, encoding)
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
