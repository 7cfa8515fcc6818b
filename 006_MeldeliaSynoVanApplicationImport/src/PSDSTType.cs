/*
 * Four DST type codes from 0 to 3; SS is the default.
 */
namespace Meldelia.SynoVan.Application.ImportExport.Core
{
    public enum PSDSTType
    {
        SS = 0,
        A=1,
        U =2, 
        W = 3
    }
}
