namespace Meldelia.SynoVan.Application.ImportExport.Main.AMRDEF
{
  using System;
  using System.Xml.Serialization;
    
  /// <remarks/>
  [System.SerializableAttribute()]
  [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
  public enum StatusTypeType {
    
    /// <remarks/>
    @bool,
    
    /// <remarks/>
    @int,
    
    /// <remarks/>
    real,
  }
}
