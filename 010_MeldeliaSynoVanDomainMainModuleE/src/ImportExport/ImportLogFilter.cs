namespace Meldelia.SynoVan.Domain.MainModule.Entities.ImportExport
{
    /// <summary>
    /// Query of the import and meter sync logs: at most Items rows in DateFilter's range, of one
    /// ImportType (as int), with Status and an ErrorMessage text to match.
    /// </summary>
    public class ImportLogFilter
    {
        public DateFilter DateFilter { get; set; }
        public int ImportType { get; set; }
        public int Status { get; set; }
        public string ErrorMessage { get; set; }
        public int Items { get; set; }
    }
}
