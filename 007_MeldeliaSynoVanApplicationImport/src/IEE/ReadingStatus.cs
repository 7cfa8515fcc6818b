namespace Meldelia.SynoVan.Application.ImportExport.Main.IEE
{
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ReadingStatus
    {      
       private UnencodedStatus unencodedStatusField;
        private string encodedStatusField;
        public UnencodedStatus UnencodedStatus
        {
            get
            {
                return this.unencodedStatusField;
            }
            set
            {
                this.unencodedStatusField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string EncodedStatus
        {
            get
            {
                return this.encodedStatusField;
            }
            set
            {
                this.encodedStatusField = value;
            }
        }
    }
}
