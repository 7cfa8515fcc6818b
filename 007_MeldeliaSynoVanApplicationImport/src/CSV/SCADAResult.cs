namespace Meldelia.SynoVan.Application.ImportExport.Main.CSV
{
    /// <summary>
    /// Outcome for one device of a SCADA file; SCADAImporter writes one import log per result.
    /// </summary>
    public class SCADAResult
    {
        public string Device { get; set; }

        public string ErrorMessage { get; set; }

        public bool Status { get; set; }

        /// <summary>Seconds spent until the result was recorded.</summary>
        public double TimeEllapsed { get; set; }
    }
}
