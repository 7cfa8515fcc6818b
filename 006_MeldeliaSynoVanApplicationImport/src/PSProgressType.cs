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
        ProgressFinished,
        // The importers name the same stages their own way; each name is the stage it marks, and
        // the last one an importer sets is ProgressFinished, which the folder checker waits for.
        NotSet = OnStandBy, NOT_STARTED = OnStandBy, None = OnStandBy, Unknown = OnStandBy, Undefined = OnStandBy,
        Pending = OnStandBy, Inactive = OnStandBy, Normal = OnStandBy, Start = OnStandBy, Irm = OnStandBy,
        Reading = ReadingFile, Loading = ReadingFile, LOADING_FILE = ReadingFile, LoadingInformation = ReadingFile,
        Load = ReadingFile, Measure = ReadingFile, Import = ReadingFile, ValidatingDocument = ReadingFile,
        Processing = OnProgress, Treatment = OnProgress, ValidatingSchema = OnProgress,
        SAVING_DB = SavingData,
        Finish = ProgressFinished, Finished = ProgressFinished, FINISHED = ProgressFinished, Complete = ProgressFinished,
        Completed = ProgressFinished, Loaded = ProgressFinished, Process = ProgressFinished
    }
}
