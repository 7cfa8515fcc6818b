namespace Meldelia.SynoVan.Application.ImportExport.Main.Openway.MapObjects.Common {
    using System;
    using System.Xml.Serialization;
    using System.CodeDom.Compiler;
    
    [GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [SerializableAttribute()]
    [XmlTypeAttribute(Namespace="http://www.itron.com/ami/2008/10/common")]
    [XmlRootAttribute(Namespace="http://www.itron.com/ami/2008/10/common", IsNullable=true)]
    public enum FailureReason {
        
        /// <remarks/>
        Unspecified,
        
        /// <remarks/>
        TargetNotRegistered,
        
        /// <remarks/>
        TargetNotFound,
        
        /// <remarks/>
        CommunicationError,
        
        /// <remarks/>
        SecurityFailure,
        
        /// <remarks/>
        ConfigurationError,
        
        /// <remarks/>
        OperationNotSupported,
        
        /// <remarks/>
        ErrorResponse,
        
        /// <remarks/>
        NoResponse,
        
        /// <remarks/>
        InvalidIdentifier,
        
        /// <remarks/>
        InvalidTargetState,
        
        /// <remarks/>
        PublishingError,
        
        /// <remarks/>
        TooManyRequests,
        
        /// <remarks/>
        TargetConfigUpToDate,
    }
}
