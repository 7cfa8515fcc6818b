namespace Meldelia.SynoVan.Application.ImportExport.Main.OpenwayMapObjects.Data {
    using System;
    using System.Xml.Serialization;
    using System.CodeDom.Compiler;
    
    [GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [SerializableAttribute()]
    [XmlTypeAttribute(Namespace="http://www.itron.com/ami/2008/10/data")]
    [XmlRootAttribute(Namespace="http://www.itron.com/ami/2008/10/data", IsNullable=true)]
    public enum ProfileStatus {
        
        /// <remarks/>
        Unknown,
        
        /// <remarks/>
        Overflow,
        
        /// <remarks/>
        PartialInterval,
        
        /// <remarks/>
        LongInterval,
        
        /// <remarks/>
        SkippedInterval,
        
        /// <remarks/>
        TestMode,
        
        /// <remarks/>
        DaylightSavingsTime,
        
        /// <remarks/>
        PowerFailure,
        
        /// <remarks/>
        ClockResetForward,
        
        /// <remarks/>
        ClockResetBackwards,
        
        /// <remarks/>
        MinThresholdExceeded,
        
        /// <remarks/>
        MaxThresholdExceeded,
        
        /// <remarks/>
        ConfigurationChanged,
        
        /// <remarks/>
        IntervalRecordingStopped,
        
        /// <remarks/>
        Underflow,
        
        /// <remarks/>
        TimeError,
        
        /// <remarks/>
        Tamper,
        
        /// <remarks/>
        HardwareFailure,
        
        /// <remarks/>
        CommunicationFailure,
        
        /// <remarks/>
        PowerRestored,
    }
}
