namespace Meldelia.SynoVan.Application.ImportExport.Main.IEE {
    using System;
    using System.Xml.Serialization;
    using System.CodeDom.Compiler;
    
    [GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [Serializable()]
    public enum ReadingTimestampType {
        
        /// <remarks/>
        Utc,
        
        /// <remarks/>
        MeterDefault,
        
        /// <remarks/>
        MeterLocalDst,
        
        /// <remarks/>
        MeterLocalStandard,
    }
    
    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [Serializable()]
    public enum SourceValidationStatusType {
        
        /// <remarks/>
        Uninitialized,
        
        /// <remarks/>
        Unknown,
        
        /// <remarks/>
        NV,
        
        /// <remarks/>
        Failed,
        
        /// <remarks/>
        Warning,
        
        /// <remarks/>
        Accepted,
        
        /// <remarks/>
        ManAccepted,
        
        /// <remarks/>
        Passed,
    }
    
    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [Serializable()]
    public enum DSTTransitionType {
        
        /// <remarks/>
        NIST_Compliant,
        
        /// <remarks/>
        ITRON_Compliant,
    }
    
    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [Serializable()]
    public enum MarketType {
        
        /// <remarks/>
        Undefined,
        
        /// <remarks/>
        Electric,
        
        /// <remarks/>
        Water,
        
        /// <remarks/>
        Gas,
    }
}
