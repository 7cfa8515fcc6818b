/*
 * Numbered sources a file can come from; NONE is zero, the default value.
 */
namespace Meldelia.SynoVan.Application.ImportExport.Core.Helpers
{
    public enum FileOrigin
    {
        NONE =0,
        PRE =1,
        Import = 2,
        PDA=3,
        AutomaticEstimation = 4, 
        EstimationLR = 5,
        ManualEstimation=6,
        PRM=7
    }
}
