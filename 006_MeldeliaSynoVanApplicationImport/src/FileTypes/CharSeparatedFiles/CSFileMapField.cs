namespace Meldelia.SynoVan.Application.ImportExport.Core.FileTypes.CharSeparatedFiles
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class CSFileMapField {
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Name { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Length { get; set; }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Position { get; set; }
    }
}
