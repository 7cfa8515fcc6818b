namespace Meldelia.SynoVan.Application.ImportExport.Main.IEE
{
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ImportExportParameters
    {
        
        private DataFormat dataFormatField;
        
        private bool createResubmitFileField;
        
        private bool createResubmitFileFieldSpecified;
        
        private bool createReadingGroupForRegisterReadsField;
        
        private bool createReadingGroupForRegisterReadsFieldSpecified;
        
        public DataFormat DataFormat
        {
            get
            {
                return this.dataFormatField;
            }
            set
            {
                this.dataFormatField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool CreateResubmitFile
        {
            get
            {
                return this.createResubmitFileField;
            }
            set
            {
                this.createResubmitFileField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CreateResubmitFileSpecified
        {
            get
            {
                return this.createResubmitFileFieldSpecified;
            }
            set
            {
                this.createResubmitFileFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool CreateReadingGroupForRegisterReads
        {
            get
            {
                return this.createReadingGroupForRegisterReadsField;
            }
            set
            {
                this.createReadingGroupForRegisterReadsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CreateReadingGroupForRegisterReadsSpecified
        {
            get
            {
                return this.createReadingGroupForRegisterReadsFieldSpecified;
            }
            set
            {
                this.createReadingGroupForRegisterReadsFieldSpecified = value;
            }
        }
    }
}
