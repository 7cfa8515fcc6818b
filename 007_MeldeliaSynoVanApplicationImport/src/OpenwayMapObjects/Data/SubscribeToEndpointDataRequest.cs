namespace Meldelia.SynoVan.Application.ImportExport.Main.OpenwayMapObjects.Data
{
    using Meldelia.SynoVan.Application.ImportExport.Main.Openway.MapObjects.Common;
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.itron.com/ami/2008/10/data")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.itron.com/ami/2008/10/data", IsNullable=true)]
    public class SubscribeToEndpointDataRequest {
        
        private SubscriberRequest subscriberRequestField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public SubscriberRequest SubscriberRequest {
            get {
                return subscriberRequestField;
            }
            set {
                subscriberRequestField = value;
            }
        }
    }
}
