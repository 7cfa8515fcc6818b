namespace Meldelia.SynoVan.Domain.Core.Entities
{
    using System;

    /// <summary>
    /// Raised by ObjectChangeTracker before its State takes a new value.
    /// </summary>
    public class ObjectStateChangingEventArgs : EventArgs
    {
        public ObjectState NewState { get; set; }
    }
}
