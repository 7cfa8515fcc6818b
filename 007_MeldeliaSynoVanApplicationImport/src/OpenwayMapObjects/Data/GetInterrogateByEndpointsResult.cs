namespace Meldelia.SynoVan.Application.ImportExport.Main.OpenwayMapObjects.Data
{
    using Meldelia.SynoVan.Application.ImportExport.Main.Openway.MapObjects.Common;
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.itron.com/ami/2008/10/data")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.itron.com/ami/2008/10/data", IsNullable=false)]
    public class GetInterrogateByEndpointsResult {
        
        private RequestToken inputField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public RequestToken input {
            get {
                return inputField;
            }
            set {
                inputField = value;
            }
        }
    }
}
