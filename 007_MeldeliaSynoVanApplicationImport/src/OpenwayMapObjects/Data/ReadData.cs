/*
 * XmlSerializer shapes for data read from endpoints, all in the data namespace. OpenwayImporter
 * deserializes each ReadData element into them: a ReadData holds RegisterValue and
 * LoadProfileChannel arrays, and each channel holds IntervalValue entries with their profile
 * statuses. Elements marked IsNullable accept a nil element and then yield null, so mapping code
 * must expect null strings, objects and arrays.
 */
namespace Meldelia.SynoVan.Application.ImportExport.Main.OpenwayMapObjects.Data
{
    using System;
    using System.Xml.Serialization;
    using Meldelia.SynoVan.Application.ImportExport.Main.OpenwayMapObjects.Events;

    // The data read from one endpoint, with the members OpenwayUtilities maps: its identifier, its
    // event log, its registers and its load profile channels.

    [SerializableAttribute()]
    [XmlTypeAttribute(Namespace="http://www.itron.com/ami/2008/10/data")]
    [XmlRootAttribute(Namespace="http://www.itron.com/ami/2008/10/data", IsNullable=true)]
    public class ReadData {

        /// <summary>
        /// Null when the element is missing or nil.
        /// </summary>
        [XmlElementAttribute(IsNullable=true)]
        public string Identifier { get; set; }

        [XmlElementAttribute(IsNullable=true)]
        public EventLog EventLog { get; set; }

        /// <summary>
        /// The values sit inside a RegisterValues wrapper, each item element named after its type,
        /// RegisterValue. A missing wrapper leaves the array null.
        /// </summary>
        [XmlArrayAttribute(IsNullable=true)]
        public RegisterValue[] RegisterValues { get; set; }

        [XmlArrayAttribute(IsNullable=true)]
        public LoadProfileChannel[] LoadProfileChannels { get; set; }
    }

    [SerializableAttribute()]
    [XmlTypeAttribute(Namespace="http://www.itron.com/ami/2008/10/data")]
    [XmlRootAttribute(Namespace="http://www.itron.com/ami/2008/10/data", IsNullable=true)]
    public class RegisterValue {

        public RegisterSource Source { get; set; }

        [XmlElementAttribute(IsNullable=true)]
        public string Quantity { get; set; }

        /// <summary>
        /// Timestamp and Value are value types, so an absent element leaves DateTime.MinValue and
        /// 0.
        /// </summary>
        public DateTime Timestamp { get; set; }

        public decimal Value { get; set; }
    }

    /// <summary>
    /// One channel of load profile: its values in time order, the last one ending at TimeDataEnd.
    /// </summary>
    [SerializableAttribute()]
    [XmlTypeAttribute(Namespace="http://www.itron.com/ami/2008/10/data")]
    [XmlRootAttribute(Namespace="http://www.itron.com/ami/2008/10/data", IsNullable=true)]
    public class LoadProfileChannel {

        [XmlElementAttribute(IsNullable=true)]
        public string Quantity { get; set; }

        /// <summary>Interval length in minutes.</summary>
        public int IntervalLength { get; set; }

        /// <summary>
        /// Under the rule in the class summary, a channel with IntervalLength 15 and four values
        /// ending at 12:00 has values ending at 11:15, 11:30, 11:45 and 12:00.
        /// </summary>
        public DateTime TimeDataEnd { get; set; }

        [XmlArrayAttribute(IsNullable=true)]
        public IntervalValue[] IntervalValues { get; set; }
    }

    [SerializableAttribute()]
    [XmlTypeAttribute(Namespace="http://www.itron.com/ami/2008/10/data")]
    [XmlRootAttribute(Namespace="http://www.itron.com/ami/2008/10/data", IsNullable=true)]
    public class IntervalValue {

        /// <summary>
        /// An absent element leaves 0.
        /// </summary>
        public decimal ChannelValue { get; set; }

        /// <summary>
        /// Null when the wrapper element is missing.
        /// </summary>
        [XmlArrayAttribute(IsNullable=true)]
        public ProfileStatus[] ProfileStatuses { get; set; }
    }
}
