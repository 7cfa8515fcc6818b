using System.Diagnostics;

namespace MobileImportService
{
    /// <summary>
    /// Trace listener of the service: every trace message becomes an entry of the given type in the
    /// Application event log, under the given source (created on first use).
    /// </summary>
    public class PSEventListener : TraceListener
    {
        private readonly EventLogEntryType entryType;
        private readonly string source;

        public PSEventListener(EventLogEntryType entryType, string source)
        {
            this.entryType = entryType;
            this.source = source;
        }

        public override void Write(string message)
        {
            WriteLine(message);
        }

        public override void WriteLine(string message)
        {
            if (!EventLog.SourceExists(source))
                EventLog.CreateEventSource(source, "Application");
            EventLog.WriteEntry(source, message, entryType);
        }
    }
}
