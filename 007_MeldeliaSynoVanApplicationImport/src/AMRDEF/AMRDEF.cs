/*
 * Plain classes that XmlSerializer maps an AMRDEF document onto. Properties marked XmlAttribute
 * read attributes, and other properties read the child element of the same name. Attributes and
 * elements that no property maps are skipped, so the empty classes bind their element and drop its
 * content. Absent value-typed attributes keep their default, such as 0 or false. An enum attribute
 * whose text matches no member of its enum makes deserialization fail. Numbers are parsed with XML
 * rules rather than the current culture, so "1.5" reads as 1.5 and "1,5" fails.
 */
namespace Meldelia.SynoVan.Application.ImportExport.Main.AMRDEF
{
    using System;
    using System.Xml.Serialization;

    // Classes of the AMRDEF 7.0 export document, with the members AMRDEFImporter, AMRDEFUtilities and
    // CMSCRFUtilities read. Values are attributes, readings and specs are child elements. The parts the
    // importer deserializes from a single node (ScheduleExecution, ScheduleInfo, MetersNotRead,
    // ErrorSection, MeterReadings) carry that node's name as their XmlRoot.

    [Serializable]
    [XmlRoot("ScheduleExecution", Namespace = "", IsNullable = false)]
    public class ScheduleExecutionType
    {
        /// <summary>
        /// Kept as raw attribute text; no date parsing happens here, so any format passes through
        /// unchanged.
        /// </summary>
        [XmlAttribute]
        public string started { get; set; }
    }

    [Serializable]
    [XmlRoot("ScheduleInfo", Namespace = "", IsNullable = false)]
    public class ScheduleInfoType
    {
        [XmlAttribute]
        public string Name { get; set; }
    }

    /// <summary>
    /// No members, so a MetersRead element binds with all of its content ignored.
    /// </summary>
    [Serializable]
    public class MetersReadType
    {
    }

    [Serializable]
    [XmlRoot("MetersNotRead", Namespace = "", IsNullable = false)]
    public class MetersNotReadType
    {
        /// <summary>
        /// XmlElement on an array reads repeated Meter elements that sit directly under
        /// MetersNotRead, with no wrapper element between them.
        /// </summary>
        [XmlElement("Meter")]
        public MeterStatusType[] Meter { get; set; }
    }

    [Serializable]
    [XmlRoot("ErrorSection", Namespace = "", IsNullable = false)]
    public class ErrorSectionType
    {
        /// <summary>
        /// Same shape as MetersNotRead, so both lists share MeterStatusType and can be read by the
        /// same code.
        /// </summary>
        [XmlElement("Meter")]
        public MeterStatusType[] Meter { get; set; }
    }

    [Serializable]
    public class TamperSectionType
    {
    }

    /// <summary>A meter listed as not read or in error, with the status text of the failure.</summary>
    [Serializable]
    public class MeterStatusType
    {
        [XmlAttribute]
        public string MeterName { get; set; }

        /// <summary>
        /// Reads the child element named Status; its text content arrives through MessageType.Text.
        /// </summary>
        public MessageType Status { get; set; }
    }

    [Serializable]
    public class MessageType
    {
        /// <summary>
        /// XmlText takes the element's text content instead of an attribute, so
        /// &lt;Status&gt;Timeout&lt;/Status&gt; gives Text "Timeout".
        /// </summary>
        [XmlText]
        public string Text { get; set; }
    }

    [Serializable]
    [XmlRoot("MeterReadings", Namespace = "", IsNullable = false)]
    public class MeterReadingsType
    {
        /// <summary>
        /// Reads a single child element named Meter, whose details are all attributes of
        /// ExportMeterType.
        /// </summary>
        public ExportMeterType Meter { get; set; }

        /// <summary>
        /// Each child element's name selects the class that builds it, and the results land in
        /// Items in document order with mixed types. For example,
        /// &lt;Clock/&gt;&lt;IntervalData/&gt; gives Items[0] as ClockType and Items[1] as
        /// IntervalDataType, so readers must test each item's type. A child whose name is not in
        /// this list is skipped.
        /// </summary>
        [XmlElement("Clock", typeof(ClockType))]
        [XmlElement("ConsumptionData", typeof(ConsumptionDataType))]
        [XmlElement("MaxDemandData", typeof(MaxDemandDataType))]
        [XmlElement("CumulativeDemandData", typeof(CumulativeDemandDataType))]
        [XmlElement("CoincidentDemandData", typeof(CoincidentDemandDataType))]
        [XmlElement("PresentDemandData", typeof(PresentDemandDataType))]
        [XmlElement("DemandResetCount", typeof(DemandResetCountType))]
        [XmlElement("IntervalData", typeof(IntervalDataType))]
        [XmlElement("EventData", typeof(EventDataType))]
        [XmlElement("LoadProfileSummary", typeof(LoadProfileSummaryType))]
        [XmlElement("DemandReset", typeof(DemandResetType))]
        [XmlElement("Message", typeof(MessageType))]
        [XmlElement("OutageCountSummary", typeof(OutageCountSummaryType))]
        [XmlElement("RestorationCountSummary", typeof(RestorationCountSummaryType))]
        [XmlElement("ReverseEnergySummary", typeof(ReverseEnergySummaryType))]
        [XmlElement("Statuses", typeof(StatusesType))]
        [XmlElement("InstrumentationValue", typeof(InstrumentationValueType))]
        [XmlElement("ReadingQualityIndicator", typeof(ReadingQualityIndicatorType))]
        [XmlElement("PSRegisterReading", typeof(PSReadingType))]
        public object[] Items { get; set; }

        /// <summary>
        /// Raw text, like every timestamp in these classes; any conversion is left to the code that
        /// reads it.
        /// </summary>
        [XmlAttribute]
        public string CollectionTime { get; set; }
    }

    [Serializable]
    public class ExportMeterType
    {
        [XmlAttribute]
        public string MeterName { get; set; }

        /// <summary>
        /// Enum-typed, so an unknown MeterType value stops the whole document from deserializing.
        /// </summary>
        [XmlAttribute]
        public ExportMeterTypeMeterType MeterType { get; set; }

        [XmlAttribute]
        public string SerialNumber { get; set; }

        [XmlAttribute]
        public string MasterMeterName { get; set; }

        [XmlAttribute]
        public string MasterConcentratorName { get; set; }

        [XmlAttribute]
        public string AccountIdent { get; set; }

        [XmlAttribute]
        public string AccountName { get; set; }

        [XmlAttribute]
        public string Description { get; set; }

        [XmlAttribute]
        public string Location { get; set; }

        [XmlAttribute]
        public string SdpIdent { get; set; }

        [XmlAttribute]
        public string Timezone { get; set; }

        [XmlAttribute]
        public string TimeZoneIndex { get; set; }

        /// <summary>
        /// Parsed as xs:boolean, so "true", "false", "1" and "0" are accepted; if the attribute is
        /// absent the value is false.
        /// </summary>
        [XmlAttribute]
        public bool ObservesDaylightSavings { get; set; }

        [XmlAttribute]
        public string InstallDate { get; set; }

        [XmlAttribute]
        public string RemovalDate { get; set; }

        [XmlAttribute]
        public string MediaType { get; set; }

        [XmlAttribute]
        public string MediaAddress { get; set; }

        [XmlAttribute]
        public string CommAddress { get; set; }
    }

    [Serializable]
    public class ClockType
    {
        [XmlAttribute]
        public string MeterTime { get; set; }
    }

    /// <summary>
    /// One spec class serves consumption, max demand and cumulative demand data, which differ only
    /// in the element name that holds it.
    /// </summary>
    [Serializable]
    public class ConsumptionSpecType
    {
        [XmlAttribute]
        public ConsumptionSpecTypeUOM UOM { get; set; }

        [XmlAttribute]
        public ConsumptionSpecTypeDirection Direction { get; set; }

        [XmlAttribute]
        public ConsumptionSpecTypeTouBucket TouBucket { get; set; }

        [XmlAttribute]
        public ConsumptionSpecTypeMeasurementPeriod MeasurementPeriod { get; set; }

        /// <summary>
        /// Decimal, so an absent Multiplier reads as 0 rather than 1.
        /// </summary>
        [XmlAttribute]
        public decimal Multiplier { get; set; }
    }

    /// <summary>
    /// Adds no members; it exists only so the coincident demand spec has its own type with the same
    /// attributes.
    /// </summary>
    [Serializable]
    public class CoincidentDemandSpecType : ConsumptionSpecType
    {
    }

    [Serializable]
    public class RegisterReadingType
    {
        /// <summary>
        /// Double here, while interval and event values use decimal.
        /// </summary>
        [XmlAttribute]
        public double Value { get; set; }

        [XmlAttribute]
        public string TimeStamp { get; set; }
    }

    [Serializable]
    public class ConsumptionDataType
    {
        public ConsumptionSpecType ConsumptionSpec { get; set; }

        public RegisterReadingType Reading { get; set; }
    }

    [Serializable]
    public class MaxDemandDataType
    {
        /// <summary>
        /// Same spec class as ConsumptionSpec, read from a child named MaxDemandSpec.
        /// </summary>
        public ConsumptionSpecType MaxDemandSpec { get; set; }

        public RegisterReadingType Reading { get; set; }
    }

    [Serializable]
    public class CumulativeDemandDataType
    {
        public ConsumptionSpecType CumulativeDemandSpec { get; set; }

        public RegisterReadingType Reading { get; set; }
    }

    [Serializable]
    public class CoincidentDemandDataType
    {
        public CoincidentDemandSpecType CoincidentDemandSpec { get; set; }

        public RegisterReadingType Reading { get; set; }
    }

    [Serializable]
    public class PresentDemandDataType
    {
    }

    [Serializable]
    public class DemandResetCountType
    {
        /// <summary>
        /// An absent Count reads as 0, the same as a reported zero.
        /// </summary>
        [XmlAttribute]
        public int Count { get; set; }

        [XmlAttribute]
        public string TimeStamp { get; set; }
    }

    [Serializable]
    public class DemandResetType
    {
        [XmlAttribute]
        public string TimeStamp { get; set; }
    }

    /// <summary>
    /// Unlike ConsumptionSpecType, this spec carries Channel and Interval and has no TouBucket or
    /// MeasurementPeriod.
    /// </summary>
    [Serializable]
    public class IntervalSpecType
    {
        [XmlAttribute]
        public ConsumptionSpecTypeUOM UOM { get; set; }

        [XmlAttribute]
        public ConsumptionSpecTypeDirection Direction { get; set; }

        [XmlAttribute]
        public decimal Multiplier { get; set; }

        [XmlAttribute]
        public int Channel { get; set; }

        /// <summary>Interval length in minutes.</summary>
        [XmlAttribute]
        public int Interval { get; set; }
    }

    [Serializable]
    public class IntervalDataType
    {
        public IntervalSpecType IntervalSpec { get; set; }

        /// <summary>
        /// One Reading element per interval, repeated directly under IntervalData.
        /// </summary>
        [XmlElement("Reading")]
        public LoadProfileReadingType[] Reading { get; set; }
    }

    [Serializable]
    public class LoadProfileReadingType
    {
        /// <summary>
        /// Decimal keeps the reading's digits exactly instead of rounding them to binary floating
        /// point.
        /// </summary>
        [XmlAttribute]
        public decimal RawReading { get; set; }

        /// <summary>End of the interval.</summary>
        [XmlAttribute]
        public string TimeStamp { get; set; }

        /// <summary>
        /// A child element rather than an attribute; if it is missing the property stays null.
        /// </summary>
        public QualityFlagsType QualityFlags { get; set; }
    }

    [Serializable]
    public class QualityFlagsType
    {
        [XmlAttribute]
        public bool DST { get; set; }
    }

    [Serializable]
    public class LoadProfileSummaryType
    {
    }

    [Serializable]
    public class EventSpecType
    {
        [XmlAttribute]
        public string Type { get; set; }
    }

    [Serializable]
    public class EventDataType
    {
        public EventSpecType EventSpec { get; set; }

        /// <summary>
        /// Repeated Event elements, all described by the single EventSpec above them.
        /// </summary>
        [XmlElement("Event")]
        public EventType[] Event { get; set; }
    }

    [Serializable]
    public class EventType
    {
        [XmlAttribute]
        public decimal Value { get; set; }

        [XmlAttribute]
        public string State { get; set; }

        [XmlAttribute]
        public string TimeStamp { get; set; }

        [XmlAttribute]
        public string DiscoveredAt { get; set; }
    }

    [Serializable]
    public class OutageCountSummaryType
    {
        /// <summary>
        /// Repeated OutageCount elements directly under the summary, each pairing a current and a
        /// previous count.
        /// </summary>
        [XmlElement("OutageCount")]
        public OutageCountType[] OutageCount { get; set; }
    }

    [Serializable]
    public class OutageCountType
    {
        [XmlAttribute]
        public int Value { get; set; }

        [XmlAttribute]
        public string ReadingTime { get; set; }

        /// <summary>
        /// Ints, so an absent previous count reads as 0.
        /// </summary>
        [XmlAttribute]
        public int PreviousValue { get; set; }

        [XmlAttribute]
        public string PreviousReadingTime { get; set; }
    }

    [Serializable]
    public class RestorationCountSummaryType
    {
    }

    [Serializable]
    public class ReverseEnergySummaryType
    {
        [XmlElement("ReverseEnergy")]
        public ReverseEnergyType[] ReverseEnergy { get; set; }
    }

    [Serializable]
    public class ReverseEnergyType
    {
        /// <summary>
        /// Ints, so a value with a fraction or outside the int range fails deserialization.
        /// </summary>
        [XmlAttribute]
        public int CurrentValue { get; set; }

        [XmlAttribute]
        public int PreviousValue { get; set; }
    }

    [Serializable]
    public class StatusesType
    {
        [XmlElement("Status")]
        public StatusType[] Status { get; set; }
    }

    [Serializable]
    public class StatusType
    {
        [XmlAttribute]
        public string Category { get; set; }

        [XmlAttribute]
        public string Name { get; set; }

        /// <summary>
        /// Enum-typed, so an unknown Type value fails deserialization.
        /// </summary>
        [XmlAttribute]
        public StatusTypeType Type { get; set; }

        [XmlAttribute]
        public string Value { get; set; }
    }

    [Serializable]
    public class InstrumentationValueType
    {
        [XmlAttribute]
        public string Name { get; set; }

        [XmlAttribute]
        public string Phase { get; set; }

        [XmlAttribute]
        public decimal Value { get; set; }

        /// <summary>
        /// XML names are case-sensitive, so this binds "Timestamp", not the "TimeStamp" spelling
        /// the other classes use.
        /// </summary>
        [XmlAttribute]
        public string Timestamp { get; set; }
    }

    [Serializable]
    public class ReadingQualityIndicatorType
    {
        /// <summary>
        /// Enum-typed name; only names declared in ReadingQualityIndicatorTypeName deserialize.
        /// </summary>
        [XmlAttribute]
        public ReadingQualityIndicatorTypeName Name { get; set; }

        [XmlAttribute]
        public string Value { get; set; }
    }
}
