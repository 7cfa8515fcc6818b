using Meldelia.SynoVan.Infrastructure.CrossCutting.Globalization;


namespace Meldelia.SynoVan.Application.ImportExport.Core
{
    /// <summary>
    /// Possible categories of a meter
    /// </summary>
    public enum PSDeviceCategory
    {        
        /// <summary>
        /// Numbering starts at 1, so a zero value matches no category.
        /// </summary>
        Energy = 1,
        Water = 2,
        Gas = 3,
        Electric = Energy
    }
}
