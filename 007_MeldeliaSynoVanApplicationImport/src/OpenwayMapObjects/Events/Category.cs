namespace Meldelia.SynoVan.Application.ImportExport.Main.OpenwayMapObjects.Events {
    using System;
    using System.Xml.Serialization;
    using System.CodeDom.Compiler;
    
    [GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [SerializableAttribute()]
    [XmlTypeAttribute(Namespace="http://www.itron.com/ami/2008/10/events")]
    [XmlRootAttribute(Namespace="http://www.itron.com/ami/2008/10/events", IsNullable=true)]
    public enum Category {
        
        /// <remarks/>
        Unknown,
        
        /// <remarks/>
        Configuration,
        
        /// <remarks/>
        StatusEvent,
        
        /// <remarks/>
        BillingEvent,
        
        /// <remarks/>
        CommonOperation,
        
        /// <remarks/>
        PowerOutageOrRestoration,
        
        /// <remarks/>
        Communication,
        
        /// <remarks/>
        HanDeviceEvent,
    }
}
