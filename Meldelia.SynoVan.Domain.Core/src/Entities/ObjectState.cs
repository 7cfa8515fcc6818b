namespace Meldelia.SynoVan.Domain.Core.Entities
{
    using System;

    /// <summary>
    /// What a save must do with a tracked entity.
    /// </summary>
    [Flags]
    public enum ObjectState
    {
        Unchanged = 1,
        Added = 2,
        Modified = 4,
        Deleted = 8
    }
}
