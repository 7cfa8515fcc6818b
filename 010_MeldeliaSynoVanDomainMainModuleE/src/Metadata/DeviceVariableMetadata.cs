namespace Meldelia.SynoVan.Domain.MainModule.Entities.Metadata
{
    /// <summary>
    /// Metadata carrier named by DeviceVariable's MetadataType attribute. No code reads column
    /// metadata of device variables, so it describes no properties.
    /// </summary>
    public class DeviceVariableMetadata
    {
    }
}
