namespace Meldelia.SynoVan.Application.ImportExport.Main.IEE
{
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class AccountServicePointChannelElement : ConfigurationTemporalEntity
    {
        
        private int channelNumberField;
        
        private bool channelNumberFieldSpecified;
        
        private string reasonCodeField;
        
        private string chargeTypeField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int ChannelNumber
        {
            get
            {
                return this.channelNumberField;
            }
            set
            {
                this.channelNumberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ChannelNumberSpecified
        {
            get
            {
                return this.channelNumberFieldSpecified;
            }
            set
            {
                this.channelNumberFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ReasonCode
        {
            get
            {
                return this.reasonCodeField;
            }
            set
            {
                this.reasonCodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ChargeType
        {
            get
            {
                return this.chargeTypeField;
            }
            set
            {
                this.chargeTypeField = value;
            }
        }
    }
}
