using System.IO;

namespace Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Tracing
{
    public static class TraceHelper
    {
        /// <summary>
        /// A trail writer for the file. A name without a folder goes into the Trails folder of the
        /// program (PSCache.ApplicationPath); no name gives Trails\ApplicationTrace.xml.
        /// </summary>
        public static ITraceManager GetTraceManager(string fileName, long maximumFileSize = 2000000L, int rolloverFileCount = 2)
        {
            if (string.IsNullOrEmpty(fileName))
                fileName = "ApplicationTrace.xml";
            if (!fileName.Contains("\\") && !fileName.Contains("/"))
                fileName = string.Format("{0}\\Trails\\{1}", PSCache.ApplicationPath, fileName);
            return new TraceManager(fileName, maximumFileSize, rolloverFileCount);
        }
    }
}
