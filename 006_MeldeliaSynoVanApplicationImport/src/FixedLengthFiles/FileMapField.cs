namespace Meldelia.SynoVan.Application.ImportExport.Core.FixedLengthFiles
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class FileMapField {
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Name { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ushort Start { get; set; }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public byte Length { get; set; }
    }
}
