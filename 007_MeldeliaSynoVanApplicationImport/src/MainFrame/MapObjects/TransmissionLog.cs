/*
 * Holds a transmission log's string fields, with the same field set as the trailer record layout.
 * Construction forwards the data and encoding to the base class along with two 16-bit values read
 * from its start.
 */
namespace Meldelia.SynoVan.Application.ImportExport.Main.MainFrame.MapObjects
{
    using Meldelia.SynoVan.Application.ImportExport.Main.MainFrame.Helper;

    public class TransmissionLog : MV90MainFrame
    {
        /// <summary>
        /// With offsets 0 and 2 and length 2, the values come from bytes 0–1 and 2–3.
        /// </summary>
        public TransmissionLog(byte[] data, System.Text.Encoding encoding)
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
