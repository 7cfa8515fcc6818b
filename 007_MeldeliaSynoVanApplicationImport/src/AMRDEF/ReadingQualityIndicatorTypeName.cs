namespace Meldelia.SynoVan.Application.ImportExport.Main.AMRDEF
{
  using System;
  using System.Xml.Serialization;
  using System.CodeDom.Compiler;

  /// <remarks/>
  [GeneratedCode("xsd", "4.0.30319.1")]
  [Serializable]
  [XmlType(AnonymousType=true)]
    public enum ReadingQualityIndicatorTypeName {
    
    /// <remarks/>
    [XmlEnum("Meter Health")]
    MeterHealth,
    
    /// <remarks/>
    [XmlEnum("Tamper Alert")]
    TamperAlert,
    
    /// <remarks/>
    [XmlEnum("none")]
    None,
  }
}
