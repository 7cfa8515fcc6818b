namespace Meldelia.SynoVan.Infrastructure.Data.Core.Custom
{
    /// <summary>
    /// Enum for the Provider used to connect
    /// </summary>
    public enum PSProvider
    {
        /// <summary>
        /// The numbers are fixed because the registry "Prov" value is parsed back into this enum.
        /// </summary>
        Oracle = 0,
        Sql = 1
    }
}
