/*
 * Trace texts held as read-only properties, each returning a fixed English literal. No resource
 * lookup happens, so the text is the same whatever the culture. Callers pass the category texts as
 * the trace category, and fill the {0}/{1} texts through string.Format.
 */
namespace Meldelia.SynoVan.Application.ImportExport.Main.Resources
{
    /// <summary>
    /// Texts the importers write to their trace files: the message and, as the second argument, the
    /// category (Process Start, Process End, Summary). Texts with {0}/{1} are format strings.
    /// </summary>
    internal static class Messages
    {
        /// <summary>
        /// Category texts, as opposed to message texts.
        /// </summary>
        internal static string Message_ProcessStart { get { return "Process Start"; } }
        internal static string Message_ProcessEnd { get { return "Process End"; } }
        internal static string Message_Summary { get { return "Summary"; } }
        internal static string Message_StartingImportProcess { get { return "Starting Import Process."; } }
        internal static string Message_ImportProcessFinished { get { return "Import Process Finished."; } }
        internal static string Message_Finished { get { return "Finished"; } }
        internal static string Message_ImportingReadings { get { return "Importing Readings"; } }
        internal static string Message_ImportingErrorSection { get { return "Importing Error Section"; } }
        /// <summary>
        /// {0} takes the process name and {1} the seconds: "Import" and 12 give "Import Done, Time
        /// Ellapsed 12s".
        /// </summary>
        internal static string Message_ProcessFinished { get { return "{0} Done, Time Ellapsed {1}s"; } }
        /// <summary>
        /// Each count text takes one value, so 42 gives "Devices imported: 42".
        /// </summary>
        internal static string Message_DevicesImported { get { return "Devices imported: {0}"; } }
        internal static string Message_SocketsImported { get { return "Sockets imported: {0}"; } }
        internal static string Message_ClientsImported { get { return "Clients imported: {0}"; } }
        internal static string Message_VariablesImported { get { return "Variables imported: {0}"; } }
        internal static string Message_RegistersImported { get { return "Registers imported: {0}"; } }
        internal static string Message_EventsImported { get { return "Events imported: {0}"; } }
        /// <summary>
        /// Callers must use the name with this exact casing.
        /// </summary>
        internal static string MEssage_LoadProfileImported { get { return "Load profile readings imported: {0}"; } }
        /// <summary>
        /// Start and finish texts for the SPL and SCADA imports.
        /// </summary>
        internal static string Message_StartSPLImportProcess { get { return "Starting SPL Import Process."; } }
        internal static string Message_EndSPLImportProcess { get { return "SPL Import Process Finished."; } }
        internal static string Message_SCADAImport_ProcessStart { get { return "Starting SCADA Import Process."; } }
        internal static string Message_SCADAImport_ProcessFinished { get { return "SCADA Import Process Finished."; } }
    }
}
