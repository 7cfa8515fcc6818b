using System.Xml.Serialization;

namespace Meldelia.SynoVan.Application.ImportExport.Core.FixedLengthFiles
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class FileMap {
        
        private FileMapField[] fieldField;
        
        [System.Xml.Serialization.XmlElementAttribute("Field")]
        public FileMapField[] Field {
            get {
                return this.fieldField;
            }
            set {
                this.fieldField = value;
            }
        }
    }
}
