namespace Meldelia.SynoVan.Domain.MainModule.Entities.CommonMetadata
{
    /// <summary>
    /// Id and caption of one choice in a setup list (providers, baud rates).
    /// </summary>
    public class WildCard
    {
        public string Description { get; set; }
        public int Id { get; set; }
    }
}
