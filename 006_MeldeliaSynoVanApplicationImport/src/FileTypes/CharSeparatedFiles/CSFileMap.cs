using System.Xml.Serialization;

namespace Meldelia.SynoVan.Application.ImportExport.Core.FileTypes.CharSeparatedFiles
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class CSFileMap {
        
        private CSFileMapField[] fieldField;
        
        [System.Xml.Serialization.XmlElementAttribute("Field")]
        public CSFileMapField[] Field {
            get {
                return this.fieldField;
            }
            set {
                this.fieldField = value;
            }
        }


        public string Delimiter { get; set; }
    }
}
