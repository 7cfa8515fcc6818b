using System;

namespace Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Tracing
{
    /// <summary>
    /// Writes the trail of a program or an import: errors, warnings and information, each with an
    /// optional title.
    /// </summary>
    public interface ITraceManager : IDisposable
    {
        void TraceError(Exception exception, string title = "");

        void TraceWarning(string message, string title = "");

        void TraceInfo(string message, string title = "");
    }
}
