namespace Meldelia.SynoVan.Application.ImportExport.Main.AMRDEF {
    using System.Xml.Serialization;


    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public enum ConsumptionSpecTypeDirection {
        
        /// <remarks/>
        Delivered,
        
        /// <remarks/>
        Received,
        
        /// <remarks/>
        Sum,
        
        /// <remarks/>
        Net,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("(Q1+Q2)")]
        Q1Q2,
        
        /// <remarks/>
        Q2Q3,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("(Q2+Q3)")]
        Q2Q31,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("(Q3-Q2)")]
        Q3Q2,
        
        /// <remarks/>
        Q1Q4,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("(Q1+Q4)")]
        Q1Q41,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("(Q1-Q4)")]
        Q1Q42,
        
        /// <remarks/>
        Q1,
        
        /// <remarks/>
        Q2,
        
        /// <remarks/>
        Q3,
        
        /// <remarks/>
        Q4,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("")]
        Item,
        
        /// <remarks/>
        Unknown,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public enum ConsumptionSpecTypeMeasurementPeriod {
        
        /// <remarks/>
        Current,
        
        /// <remarks/>
        Previous,
        
        /// <remarks/>
        PreviousSeason,
        
        /// <remarks/>
        ConfigChangeCopy,
        
        /// <remarks/>
        NodeUnregisteredPreviousSeason,
        
        /// <remarks/>
        NodeUnregisteredPrevious,
        
        /// <remarks/>
        EndOfIntervalSnapshot,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public enum ConsumptionSpecTypeTouBucket {
        
        /// <remarks/>
        TierA,
        
        /// <remarks/>
        TierB,
        
        /// <remarks/>
        TierC,
        
        /// <remarks/>
        TierD,
        
        /// <remarks/>
        TierE,
        
        /// <remarks/>
        Total,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public enum ConsumptionSpecTypeUOM {
        
        /// <remarks/>
        kW,
        
        /// <remarks/>
        kWh,
        
        /// <remarks/>
        kVAR,
        
        /// <remarks/>
        kVARh,
        
        /// <remarks/>
        kVA,
        
        /// <remarks/>
        kVAh,
        
        /// <remarks/>
        kQ,
        
        /// <remarks/>
        kQh,
        
        /// <remarks/>
        PowerFactor,
        
        /// <remarks/>
        Volts,
        
        /// <remarks/>
        Amperes,
        
        /// <remarks/>
        CCF,
        
        /// <remarks/>
        Gal,
        
        /// <remarks/>
        cgal,
        
        /// <remarks/>
        m3,
        
        /// <remarks/>
        ft3,
        
        /// <remarks/>
        in3,
        
        /// <remarks/>
        yd3,
        
        /// <remarks/>
        IG,
        
        /// <remarks/>
        L,
        
        /// <remarks/>
        af,
        
        /// <remarks/>
        Each,
        
        /// <remarks/>
        None,
        
        /// <remarks/>
        Unknown,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public enum ExportMeterTypeMeterType {
        
        /// <remarks/>
        A3,
        
        /// <remarks/>
        REX,
        
        /// <remarks/>
        A3_Collector,
        
        /// <remarks/>
        Alpha,
        
        /// <remarks/>
        EAWater,
        
        /// <remarks/>
        EAGas,
        
        /// <remarks/>
        A3_ILN,
        
        /// <remarks/>
        EXA_SINGLE_PHASE,
        
        /// <remarks/>
        EXA_BIPHASIC,
        
        /// <remarks/>
        EXA_THREE_PHASE,
        
        /// <remarks/>
        ELO2106,
        
        /// <remarks/>
        COMPLANT_645,
        
        /// <remarks/>
        COMPLANT_MULTIUSER,
        
        /// <remarks/>
        COMPLANT_SLD16,
        
        /// <remarks/>
        COMPLANT_SSC16,
        
        /// <remarks/>
        COMPLANT_MULTIUSER_8,
        
        /// <remarks/>
        COMPLANT_CCE16,
        
        /// <remarks/>
        COMPLANT_MULTIUSER_GEN,
        
        /// <remarks/>
        AGN,
        
        /// <remarks/>
        AGF,
        
        /// <remarks/>
        A100C_SINGLE,
        
        /// <remarks/>
        A100C_BIPHASIC,
        
        /// <remarks/>
        A100C_THREE_PHASE,
        
        /// <remarks/>
        A102C,
        
        /// <remarks/>
        A102C_BIPHASIC,
        
        /// <remarks/>
        A102C_THREE_PHASE,
        
        /// <remarks/>
        A200L3_SINGLE_PHASE,
        
        /// <remarks/>
        A200L3_BIPHASIC,
        
        /// <remarks/>
        DRACON,
    }
}
