using Meldelia.SynoVan.Infrastructure.CrossCutting.Globalization;


namespace Meldelia.SynoVan.Application.ImportExport.Core
{
    /// <summary>
    /// Declared order follows an import's stages, from standby to finished.
    /// </summary>
    public enum PSProgressType
    {
        OnStandBy,
        ReadingFile,
        OnProgress,
        SavingData,
        ProgressFinished
    }
}
