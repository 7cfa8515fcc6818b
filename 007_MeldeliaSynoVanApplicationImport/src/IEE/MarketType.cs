/*
 * Lists market types; SelectMarketType is value 0, so an unassigned MarketType field reads as it.
 */
namespace Meldelia.SynoVan.Application.ImportExport.Main.IEE
{
    using System.Xml.Serialization;


    [System.Xml.Serialization.XmlTypeAttribute(IncludeInSchema=false)]
    public enum MarketType
    {
        
        SelectMarketType,
        
        ElectricUtility,

        Water,
        
        Gas,
    }
}
