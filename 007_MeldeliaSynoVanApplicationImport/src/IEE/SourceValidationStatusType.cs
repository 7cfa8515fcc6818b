/*
 * Lists source validation states; SelectSourceValidationStatusType is value 0, the default of an
 * unset field.
 */
namespace Meldelia.SynoVan.Application.ImportExport.Main.IEE
{
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// IncludeInSchema=false leaves this type out of generated schemas.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(IncludeInSchema=false)]
    public enum SourceValidationStatusType
    {
        
        SelectSourceValidationStatusType,
        
        Unverified,
        
        VEE,
    }
}
