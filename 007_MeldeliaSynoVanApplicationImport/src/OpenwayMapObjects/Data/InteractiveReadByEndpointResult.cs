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
    public class InteractiveReadByEndpointResult {
        
        private RequestToken requestTokenField;
        
        private string identifierField;
        
        private Result resultField;
        
        private EndpointFailure endpointFailureField;
        
        private ReadData[] readDataCollectionField;
        
        private System.Xml.XmlElement metadataField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public RequestToken RequestToken {
            get {
                return requestTokenField;
            }
            set {
                requestTokenField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Identifier {
            get {
                return identifierField;
            }
            set {
                identifierField = value;
            }
        }
        
        public Result Result {
            get {
                return resultField;
            }
            set {
                resultField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public EndpointFailure EndpointFailure {
            get {
                return endpointFailureField;
            }
            set {
                endpointFailureField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        public ReadData[] ReadDataCollection {
            get {
                return readDataCollectionField;
            }
            set {
                readDataCollectionField = value;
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
