namespace Meldelia.SynoVan.Application.ImportExport.Main.IEE
{
    using System;
    using System.Xml.Serialization;

    // The remaining element classes of the IEE xsd that Channel, ExportHeader, ImportExportParameters
    // and the configuration entities name. The bases follow the XmlInclude lists on ConfigurationEntity
    // and ConfigurationTemporalEntity; only attributes that code reads are declared.

    /// <summary>
    /// How the reading timestamps of the document are given; IEEImporter moves Utc ones to the
    /// device's time zone.
    /// </summary>
    [Serializable]
    public class DataFormat
    {
        [XmlAttribute]
        public ReadingTimestampType ReadingTimestampType { get; set; }
    }

    [Serializable]
    public class MeterElement : ConfigurationTemporalEntity
    {
    }

    [Serializable]
    public class FormulaElement : ConfigurationTemporalEntity
    {
    }

    [Serializable]
    public class FormulaChannelElement : ConfigurationTemporalEntity
    {
    }

    [Serializable]
    public class IntervalChannelElement : ConfigurationTemporalEntity
    {
    }

    [Serializable]
    public class CustomerElement : ConfigurationEntity
    {
    }

    [Serializable]
    public class RouteElement : ConfigurationEntity
    {
    }

    [Serializable]
    public class ServicePointElement : ConfigurationEntity
    {
    }

    [Serializable]
    public class ServicePointChannelElement : ConfigurationEntity
    {
    }

    [Serializable]
    public class UserDefinedAttribute
    {
    }

    [Serializable]
    public class RegisterEngineeringUnits
    {
    }

    [Serializable]
    public class Creation_DatetimeElement
    {
    }

    [Serializable]
    public class PathElement
    {
    }

    [Serializable]
    public class Export_TemplateElement
    {
    }

    [Serializable]
    public class CorrelationIDElement
    {
    }
}
