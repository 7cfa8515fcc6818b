namespace Meldelia.SynoVan.Application.ImportExport.Main.AMRDEF
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml.Serialization;
    [Serializable]
    [GeneratedCode("xsd", "4.0.30319.1")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    public class PSReadingType
    {
        [System.Xml.Serialization.XmlAttribute()]
        public string VariableName { get; set; }

        [System.Xml.Serialization.XmlAttribute("")]
        public ConsumptionSpecTypeUOM UOM { get; set; }

        [System.Xml.Serialization.XmlElement("PSReading", typeof(RegisterReadingType))]
        public RegisterReadingType[] PSReading { get; set; }
    }
}
