namespace Meldelia.SynoVan.Application.ImportExport.Core
{
    /// <summary>
    /// Variable categories by their VARIABLE_CATEGORY id; imported variables default to 1.
    /// </summary>
    public enum PSVariableCategory
    {
        Energy = 1
    }
}
