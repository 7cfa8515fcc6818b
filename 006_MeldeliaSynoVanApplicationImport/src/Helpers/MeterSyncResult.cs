/*
 * Nothing, Passed and Failed alias no_change, pass and fail.
 */
namespace Meldelia.SynoVan.Application.ImportExport.Core.Helpers
{
    public enum MeterSyncResult
    {
        no_change=0, 
        pass=1,
        fail=2,
        Nothing = no_change, Passed = pass, Failed = fail
    }
}
