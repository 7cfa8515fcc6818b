/*
 * Writes trace entries as XML TraceRecord elements appended to one file, and rotates the file into
 * numbered backups once it has grown past maximumFileSize. The three public Trace methods pass a
 * severity to Write, which builds the element. Under a lock, Write then rolls the file over if
 * needed and appends the entry.
 */
using System;
using System.IO;
using System.Xml.Linq;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Exceptions;

namespace Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Tracing
{
    /// <summary>
    /// Appends one XML element per entry to a trail file. When the file passes maximumFileSize it is
    /// rolled over to "file.1" … "file.N" (rolloverFileCount), the oldest dropped.
    /// </summary>
    public class TraceManager : ITraceManager
    {
        /// <summary>
        /// Per-instance lock: it serializes writes within this TraceManager only.
        /// </summary>
        private readonly object sync = new object();
        private readonly string fileName;
        private readonly long maximumFileSize;
        private readonly int rolloverFileCount;

        public TraceManager(string fileName, long maximumFileSize, int rolloverFileCount)
        {
            this.fileName = fileName;
            this.maximumFileSize = maximumFileSize;
            this.rolloverFileCount = rolloverFileCount;
        }

        public void TraceError(Exception exception, string title = "")
        {
            PSException psException = exception as PSException;
            // The Code attribute appears only when the exception is a PSException.
            Write("Error", title, PSException.CompleteMessage(exception), psException == null ? (int?)null : psException.Code);
        }

        public void TraceWarning(string message, string title = "")
        {
            Write("Warning", title, message, null);
        }

        public void TraceInfo(string message, string title = "")
        {
            Write("Information", title, message, null);
        }

        private void Write(string level, string title, string message, int? code)
        {
            XElement entry = new XElement("TraceRecord",
                new XAttribute("Severity", level),
                new XAttribute("Time", DateTime.Now.ToString("o")),
                new XElement("Title", title ?? string.Empty),
                new XElement("Message", message ?? string.Empty));
            if (code.HasValue)
                entry.Add(new XAttribute("Code", code.Value));
            lock (sync)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(fileName)));
                FileInfo file = new FileInfo(fileName);
                // Checked with > before appending, so the file can end up larger than the limit by
                // the last entry, and a file exactly at the limit is not rolled.
                if (file.Exists && file.Length > maximumFileSize)
                    RollOver();
                File.AppendAllText(fileName, entry + Environment.NewLine);
            }
        }

        private void RollOver()
        {
            // Example with rolloverFileCount 3: file.2 replaces file.3, file.1 replaces file.2,
            // then the live file becomes file.1, and the next append starts a new file. With 0 the
            // loop does nothing and the live file is simply deleted.
            for (int i = rolloverFileCount; i > 0; i--)
            {
                string older = string.Format("{0}.{1}", fileName, i);
                string newer = i == 1 ? fileName : string.Format("{0}.{1}", fileName, i - 1);
                if (File.Exists(older))
                    File.Delete(older);
                if (File.Exists(newer))
                    File.Move(newer, older);
            }
            if (File.Exists(fileName))
                File.Delete(fileName);
        }

        public void Dispose()
        {
        }
    }
}
