namespace Meldelia.SynoVan.Application.ImportExport.Main.AMRDEF
{
    using System;
    using System.IO;
    using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Tracing;

    /// <summary>
    /// Importer implmentation for cms converter files, which mainly contains registers only
    /// </summary>
    public class CMSCRFImporter : AMRDEFImporter
    {
        #region Constructors
        /// <summary>
        /// Constructor for the CMSCRFImporter class
        /// </summary>
        /// <param name="filePath">path to the file to read</param>
        public CMSCRFImporter(string filePath) : base(filePath)
        {
            // The XML root is overridden to "PRIMEDEF" rather than the base default used by AMRDEF
            // files.
            RootNode = "PRIMEDEF";
            string fileName = Path.GetFileNameWithoutExtension(path);
            // Each file gets its own trace log named after the file, e.g. "CMSCRF_X12345678.xml"
            // for file X12345678.
            traceManager = TraceHelper.GetTraceManager(String.Format("CMSCRF_{0}.xml", fileName), 2000000, 2);
        }
        #endregion
    }
}
