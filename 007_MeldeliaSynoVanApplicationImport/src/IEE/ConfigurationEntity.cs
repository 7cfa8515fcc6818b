namespace Meldelia.SynoVan.Application.ImportExport.Main.IEE
{
    using System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(IntervalChannelElement))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(FormulaElement))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AccountElement))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AccountServicePointChannelElement))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(FormulaChannelElement))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RouteElement))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ServicePointElement))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CustomerElement))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RegisterChannelElement))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ServicePointChannelElement))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MeterElement))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RecordingDeviceElement))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ConfigurationTemporalEntity))]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public abstract class ConfigurationEntity : RequestEntity
    {
        
        private UserDefinedAttribute[] uDAField;
        
        [System.Xml.Serialization.XmlElementAttribute("UDA")]
        public UserDefinedAttribute[] UDA
        {
            get
            {
                return this.uDAField;
            }
            set
            {
                this.uDAField = value;
            }
        }
    }
}
