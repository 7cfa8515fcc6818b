namespace Meldelia.SynoVan.Application.ImportExport.Main.IEE
{
    using System.Xml.Serialization;

    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class UnencodedStatus
    {
        
        private string[] statusCodesField;
        
        private SourceValidationStatusType sourceValidationField;
        
        [System.Xml.Serialization.XmlArrayItemAttribute("Code")]
        public string[] StatusCodes
        {
            get
            {
                return this.statusCodesField;
            }
            set
            {
                this.statusCodesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public SourceValidationStatusType SourceValidation
        {
            get
            {
                return this.sourceValidationField;
            }
            set
            {
                this.sourceValidationField = value;
            }
        }
    }
}
