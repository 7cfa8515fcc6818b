using Meldelia.SynoVan.Domain.Core.Entities;

namespace Meldelia.SynoVan.Domain.MainModule.Entities
{
    /// <summary>
    /// Self-tracking entity of the EF set VALCALENDARITEMS. Its callers only pass it between services and
    /// repositories, so it carries no columns, only its change tracker.
    /// </summary>
    public class ValCalendarItem : IObjectWithChangeTracker
    {
        public ObjectChangeTracker ChangeTracker
        {
            get { return _changeTracker ?? (_changeTracker = new ObjectChangeTracker()); }
            set { _changeTracker = value; }
        }
        private ObjectChangeTracker _changeTracker;
    }
}
