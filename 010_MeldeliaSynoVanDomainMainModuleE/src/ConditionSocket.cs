using Meldelia.SynoVan.Domain.Core.Entities;

namespace Meldelia.SynoVan.Domain.MainModule.Entities
{
    /// <summary>
    /// Self-tracking entity of the EF set ConditionSockets. Only the EF context names it, so it carries no
    /// columns, only its change tracker.
    /// </summary>
    public class ConditionSocket : IObjectWithChangeTracker
    {
        public ObjectChangeTracker ChangeTracker
        {
            get { return _changeTracker ?? (_changeTracker = new ObjectChangeTracker()); }
            set { _changeTracker = value; }
        }
        private ObjectChangeTracker _changeTracker;
    }
}
