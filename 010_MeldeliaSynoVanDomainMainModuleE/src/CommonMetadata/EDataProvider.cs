namespace Meldelia.SynoVan.Domain.MainModule.Entities.CommonMetadata
{
    /// <summary>
    /// Database providers offered by Database.Providers.
    /// </summary>
    public enum EDataProvider
    {
        SqlClient,
        OracleClient
    }
}
