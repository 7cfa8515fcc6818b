/*
 * Enumerates data formats; SelectDataFormat, being value 0, is what an unset field holds.
 */
namespace Meldelia.SynoVan.Application.ImportExport.Main.IEE
{
    using System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlTypeAttribute(IncludeInSchema=false)]
    public enum DataFormat
    {
        
        SelectDataFormat,

        A,

        B,      
    }
}
