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
    public class ContingencyReadByEndpointsRequest {
        
        private EndpointCollectionRequest endpointCollectionRequestField;
        
        private ContingencyReadParameters parametersField;
        
        private System.Xml.XmlElement metadataField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public EndpointCollectionRequest EndpointCollectionRequest {
            get {
                return endpointCollectionRequestField;
            }
            set {
                endpointCollectionRequestField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public ContingencyReadParameters Parameters {
            get {
                return parametersField;
            }
            set {
                parametersField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAnyElementAttribute(Name="Metadata", Namespace="http://www.itron.com/ami/2008/10/data")]
        public System.Xml.XmlElement Metadata {
            get {
                return metadataField;
            }
            set {
                metadataField = value;
            }
        }
    }
}
