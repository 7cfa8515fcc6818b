namespace Meldelia.SynoVan.Domain.MainModule.Entities
{
    /// <summary>
    /// File naming and header codes of an export schedule; ExportFileSetting stores it as XML.
    /// The indexes are positions in the PSApplicationCode and PSTransmissionType lists.
    /// </summary>
    public class FileSettings
    {
        public string Prefix { get; set; }
        public string Suffix { get; set; }
        public int ApplicationCodeIndex { get; set; }
        public int TransmissionTypeIndex { get; set; }
    }
}
