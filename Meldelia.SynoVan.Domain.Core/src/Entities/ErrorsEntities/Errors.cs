namespace Meldelia.SynoVan.Domain.Core.Entities.ErrorsEntities
{
    /// <summary>
    /// PSException codes of the temporary-reading repositories.
    /// </summary>
    public enum Errors
    {
        RememberLastStatusPositionToRead = 2500
    }
}
