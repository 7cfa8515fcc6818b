/*
 * Lays out one fixed-width channel header record over a byte buffer. The constructor passes
 * MV90MainFrame two 16-bit values, read from bytes 0–1 and 2–3, along with the buffer and
 * encoding. Each MV90 attribute below places a field at a StartPosition with a Length. The fields
 * run from offset 4 to the one-byte Padding at 215, so together they fill 216 bytes. Most
 * properties are plain storage. UnitOfMeasureCode and the two Has… flags are views over the string
 * fields PrimaryUOMDescription, ChannelStatusPresent and IntervalStatusPresent.
 */
using Meldelia.SynoVan.Application.ImportExport.Main.MainFrame.Helper;
using System;
using System.Text;

namespace Meldelia.SynoVan.Application.ImportExport.Main.MainFrame.MapObjects
{
    public class ChannelHeaderRecord : MV90MainFrame
    {
        /// <summary>
        /// The first four bytes supply the two header values for the base, which is why the first
        /// mapped field starts at offset 4.
        /// </summary>
        public ChannelHeaderRecord(byte[] data, Encoding encoding)
            : base(MV90Helper.GetInt16Value(data, 0, 2, true), MV90Helper.GetInt16Value(data, 2, 2, true), data, encoding)
        {
        }

        [MV90(Length = 20, StartPosition = 4)]
        public string CustomerId { get; set; }

        [MV90(Length = 14, StartPosition = 24)]
        public string RecorderId { get; set; }

        [MV90(Length = 6, StartPosition = 38)]
        public string GroupId { get; set; }

        [MV90(Length = 12, StartPosition = 44)]
        public string MeterNumber { get; set; }

        /// <summary>
        /// Date fields span Length plus SecondLength bytes. Here 6 + 4 = 10, so StartDateTime
        /// covers 56–65 and StopDateTime begins at 66; DSTDateTime likewise ends at 85.
        /// </summary>
        [MV90(Length = 6, StartPosition = 56, HasSecondLength = true, SecondLength = 4)]
        public DateTime? StartDateTime { get; set; }

        [MV90(Length = 6, StartPosition = 66, HasSecondLength = true, SecondLength = 4)]
        public DateTime? StopDateTime { get; set; }

        [MV90(Length = 6, StartPosition = 76, HasSecondLength = true, SecondLength = 4)]
        public DateTime? DSTDateTime { get; set; }

        [MV90(Length = 1, StartPosition = 86)]
        public string DSTDateType { get; set; }

        [MV90(Length = 2, StartPosition = 87)]
        public Int16 PhysicalChannelNumber { get; set; }

        [MV90(Length = 2, StartPosition = 89)]
        public Int16 LogicalChannelNumber { get; set; }

        /// <summary>
        /// Has no storage of its own. The getter returns 0 for a null or empty
        /// PrimaryUOMDescription. Otherwise it parses the lowercased description as an MV90UoMs
        /// name, case-sensitively since no ignoreCase is passed, and returns the numeric value, or
        /// 0 on failure; numeric text such as "3" also parses. The setter writes the enum name for
        /// a defined value and null for any other value. A set name therefore reads back only if
        /// the member name is lowercase.
        /// </summary>
        [MV90(Length = 2, StartPosition = 91)]
        public Int16 UnitOfMeasureCode
        {
            get
            {
                MV90UoMs unitOfMeasureCode = MV90UoMs.NotSet;
                if (String.IsNullOrEmpty(PrimaryUOMDescription))
                    return 0;
                PrimaryUOMDescription.ToLowerInvariant();
                Enum.TryParse<MV90UoMs>(PrimaryUOMDescription.ToLowerInvariant(), out unitOfMeasureCode);
                if (!String.IsNullOrEmpty(PrimaryUOMDescription.ToLower()) && Enum.TryParse<MV90UoMs>(PrimaryUOMDescription.ToLowerInvariant(), out unitOfMeasureCode))
                    return (Int16)unitOfMeasureCode;
                else
                    return 0;
            }
            set
            {
                if (Enum.IsDefined(typeof(MV90UoMs), value))
                {
                    PrimaryUOMDescription = ((MV90UoMs)value).ToString();
                }
                else
                {
                    PrimaryUOMDescription = null;
                }
            }
        }

        [MV90(Length = 1, StartPosition = 93)]
        public string ChannelStatusPresent { get; set; }

        /// <summary>
        /// True only for exactly "Y"; null, lowercase "y" or a blank all read as false. The setter
        /// writes "Y" or "N" into the one-byte ChannelStatusPresent field.
        /// </summary>
        public bool HasChannelStatus
        {
            get { return ChannelStatusPresent == "Y" ? true : false; }
            set { ChannelStatusPresent = value == true ? "Y" : "N"; }
        }

        [MV90(Length = 1, StartPosition = 94)]
        public string IntervalStatusPresent { get; set; }

        /// <summary>
        /// Same rule over IntervalStatusPresent: only "Y" reads as true.
        /// </summary>
        public bool HasIntervalStatus
        {
            get { return IntervalStatusPresent == "Y" ? true : false; }
            set { IntervalStatusPresent = value == true ? "Y" : "N"; }
        }

        [MV90(Length = 1, StartPosition = 95)]
        public string RegisterType { get; set; }

        /// <summary>
        /// For these readings each next field starts 10 bytes later (96, 106, 116 … 156). Their
        /// width is Length alone, so SecondLength adds no bytes here as it does for the dates.
        /// </summary>
        [MV90(Length = 10, StartPosition = 96, HasSecondLength = true, SecondLength = 0)]
        public double StartMeterReading { get; set; }

        [MV90(Length = 10, StartPosition = 106, HasSecondLength = true, SecondLength = 0)]
        public double StopMeterReading { get; set; }

        [MV90(Length = 10, StartPosition = 116, HasSecondLength = true, SecondLength = 2)]
        public double VisualDemand { get; set; }

        [MV90(Length = 10, StartPosition = 126, HasSecondLength = true, SecondLength = 3)]
        public double MeterDialMultiplier { get; set; }

        [MV90(Length = 10, StartPosition = 136, HasSecondLength = true, SecondLength = 5)]
        public double PulseMultiplier { get; set; }

        [MV90(Length = 10, StartPosition = 146, HasSecondLength = true, SecondLength = 4)]
        public double PulseOffSet { get; set; }

        [MV90(Length = 10, StartPosition = 156, HasSecondLength = true, SecondLength = 4)]
        public double PTRatio { get; set; }

        [MV90(Length = 1, StartPosition = 166)]
        public string ServType { get; set; }

        [MV90(Length = 10, StartPosition = 167)]
        public int TotalPulses { get; set; }

        [MV90(Length = 2, StartPosition = 177)]
        public Int16 IntervalsPerHour { get; set; }

        /// <summary>
        /// This six-byte unit text also backs UnitOfMeasureCode, so writing either property changes
        /// what the other returns.
        /// </summary>
        [MV90(Length = 6, StartPosition = 179)]
        public string PrimaryUOMDescription { get; set; }

        [MV90(Length = 6, StartPosition = 185)]
        public string SecondaryUOMDescription { get; set; }

        [MV90(Length = 2, StartPosition = 191)]
        public Int16 FileSegmentNumber { get; set; }

        [MV90(Length = 2, StartPosition = 193)]
        public Int16 StatusCode { get; set; }

        [MV90(Length = 8, StartPosition = 195)]
        public string RecorderSerialNumber { get; set; }

        /// <summary>
        /// Unlike the other dates, SecondLength is 0 and the next field starts at 209, so this date
        /// occupies only 6 bytes.
        /// </summary>
        [MV90(Length = 6, StartPosition = 203, HasSecondLength = true, SecondLength = 0)]
        public DateTime? TranslationDate { get; set; }

        [MV90(Length = 1, StartPosition = 209)]
        public Int16 NumberOfDials { get; set; }

        [MV90(Length = 1, StartPosition = 210)]
        public string PowerFlowDirection { get; set; }

        [MV90(Length = 2, StartPosition = 211)]
        public Int16 SetNumber { get; set; }

        [MV90(Length = 2, StartPosition = 213)]
        public string OriginOfData { get; set; }

        [MV90(Length = 1, StartPosition = 215)]
        public string Padding { get; set; }
    }
}
