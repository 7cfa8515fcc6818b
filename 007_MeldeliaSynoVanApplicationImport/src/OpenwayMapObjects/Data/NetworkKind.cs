namespace Meldelia.SynoVan.Application.ImportExport.Main.OpenwayMapObjects.Data {
    using System;
    using System.Xml.Serialization;
    using System.CodeDom.Compiler;
    
    [GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [SerializableAttribute()]
    [XmlTypeAttribute(Namespace="http://www.itron.com/ami/2008/10/data")]
    [XmlRootAttribute(Namespace="http://www.itron.com/ami/2008/10/data", IsNullable=true)]
    public enum NetworkKind {
        
        /// <remarks/>
        Unknown,
        
        /// <remarks/>
        Lan,
        
        /// <remarks/>
        Wan,
        
        /// <remarks/>
        Han,
    }
}
