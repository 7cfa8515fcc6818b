namespace Meldelia.SynoVan.Application.ImportExport.Main.IEE
{
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ChannelID
    {
        
        private string servicePointChannelIDField;
        
        private string recordingDeviceChannelIDField;
        
        private string intervalChannelIDField;
        
        private string registerChannelIDField;
        
        private string endPointChannelIDField;
        
        private string endPointUOMIDField;
        
        private string recordingDeviceRegisterDecodeNameField;
        
        private string registerChannelDecodeNameTypeIDField;
        
        private string registerChannelDecodeNameTypeDescriptionField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ServicePointChannelID
        {
            get
            {
                return this.servicePointChannelIDField;
            }
            set
            {
                this.servicePointChannelIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RecordingDeviceChannelID
        {
            get
            {
                return this.recordingDeviceChannelIDField;
            }
            set
            {
                this.recordingDeviceChannelIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string IntervalChannelID
        {
            get
            {
                return this.intervalChannelIDField;
            }
            set
            {
                this.intervalChannelIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RegisterChannelID
        {
            get
            {
                return this.registerChannelIDField;
            }
            set
            {
                this.registerChannelIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string EndPointChannelID
        {
            get
            {
                return this.endPointChannelIDField;
            }
            set
            {
                this.endPointChannelIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string EndPointUOMID
        {
            get
            {
                return this.endPointUOMIDField;
            }
            set
            {
                this.endPointUOMIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RecordingDeviceRegisterDecodeName
        {
            get
            {
                return this.recordingDeviceRegisterDecodeNameField;
            }
            set
            {
                this.recordingDeviceRegisterDecodeNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RegisterChannelDecodeNameTypeID
        {
            get
            {
                return this.registerChannelDecodeNameTypeIDField;
            }
            set
            {
                this.registerChannelDecodeNameTypeIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RegisterChannelDecodeNameTypeDescription
        {
            get
            {
                return this.registerChannelDecodeNameTypeDescriptionField;
            }
            set
            {
                this.registerChannelDecodeNameTypeDescriptionField = value;
            }
        }
    }
}
