namespace Meldelia.SynoVan.Application.ImportExport.Main.IEE
{
    using System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(IntervalChannelElement))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(FormulaElement))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AccountServicePointChannelElement))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AccountElement))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(FormulaChannelElement))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RegisterChannelElement))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MeterElement))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RecordingDeviceElement))]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public abstract class ConfigurationTemporalEntity : ConfigurationEntity
    {
        
        private string effectiveStartDateField;
        
        private string effectiveEndDateField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string EffectiveStartDate
        {
            get
            {
                return this.effectiveStartDateField;
            }
            set
            {
                this.effectiveStartDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string EffectiveEndDate
        {
            get
            {
                return this.effectiveEndDateField;
            }
            set
            {
                this.effectiveEndDateField = value;
            }
        }
    }
}
