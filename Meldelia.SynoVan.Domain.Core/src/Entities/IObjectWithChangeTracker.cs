namespace Meldelia.SynoVan.Domain.Core.Entities
{
    /// <summary>
    /// An entity that carries its own change tracker.
    /// </summary>
    public interface IObjectWithChangeTracker
    {
        ObjectChangeTracker ChangeTracker { get; }
    }

    /// <summary>
    /// State changes callers make on a tracked entity. Each one switches tracking on, so the
    /// change is recorded and reaches the cascade handlers hooked to the tracker.
    /// </summary>
    public static class ObjectWithChangeTrackerExtensions
    {
        public static void StartTracking(this IObjectWithChangeTracker trackingItem)
        {
            Tracker(trackingItem).ChangeTrackingEnabled = true;
        }

        public static void MarkAsDeleted(this IObjectWithChangeTracker trackingItem)
        {
            SetState(trackingItem, ObjectState.Deleted);
        }

        public static void MarkAsUnchanged(this IObjectWithChangeTracker trackingItem)
        {
            SetState(trackingItem, ObjectState.Unchanged);
        }

        private static void SetState(IObjectWithChangeTracker trackingItem, ObjectState state)
        {
            ObjectChangeTracker tracker = Tracker(trackingItem);
            tracker.ChangeTrackingEnabled = true;
            tracker.State = state;
        }

        private static ObjectChangeTracker Tracker(IObjectWithChangeTracker trackingItem)
        {
            if (trackingItem == null)
                throw new System.ArgumentNullException("trackingItem");
            return trackingItem.ChangeTracker;
        }
    }
}
