namespace Meldelia.SynoVan.Application.ImportExport.Main.IEE
{
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ReadingElement
    {
        
        private ReadingStatus readingStatusField;
        
        private string valueField;
        
        private string dSTDuplicateReadField;
        
        private string readingTimeField;
        
        public ReadingStatus ReadingStatus
        {
            get
            {
                return this.readingStatusField;
            }
            set
            {
                this.readingStatusField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Value
        {
            get
            {
                return this.valueField;
            }
            set
            {
                this.valueField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string DSTDuplicateRead
        {
            get
            {
                return this.dSTDuplicateReadField;
            }
            set
            {
                this.dSTDuplicateReadField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ReadingTime
        {
            get
            {
                return this.readingTimeField;
            }
            set
            {
                this.readingTimeField = value;
            }
        }
    }
}
