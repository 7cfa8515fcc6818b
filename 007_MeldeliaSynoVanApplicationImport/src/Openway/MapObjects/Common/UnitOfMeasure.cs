namespace Meldelia.SynoVan.Application.ImportExport.Main.Openway.MapObjects.Common {
    using System;
    using System.Xml.Serialization;
    using System.CodeDom.Compiler;
    
    [GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [SerializableAttribute()]
    [XmlTypeAttribute(Namespace="http://www.itron.com/ami/2008/10/common")]
    [XmlRootAttribute(Namespace="http://www.itron.com/ami/2008/10/common", IsNullable=true)]
    public enum UnitOfMeasure {
        
        /// <remarks/>
        Kilowatts,
        
        /// <remarks/>
        CubicMeter,
        
        /// <remarks/>
        CubicFeet,
        
        /// <remarks/>
        CentumCubicFeet,
        
        /// <remarks/>
        UsGallons,
        
        /// <remarks/>
        ImperialGallons,
        
        /// <remarks/>
        Btu,
        
        /// <remarks/>
        Liters,
        
        /// <remarks/>
        Gauge,
        
        /// <remarks/>
        Absolute,
    }
}
