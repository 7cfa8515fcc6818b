namespace Meldelia.SynoVan.Domain.Core.Entities
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Change record of one entity: its state, the original values of changed references and
    /// keys, and the objects added to or removed from its collection properties. Records are
    /// kept only while ChangeTrackingEnabled is on; State may be set at any time.
    /// </summary>
    public class ObjectChangeTracker
    {
        private ObjectState _state = ObjectState.Added;
        private readonly Dictionary<string, object> _originalValues = new Dictionary<string, object>();
        private readonly Dictionary<string, List<object>> _added = new Dictionary<string, List<object>>();
        private readonly Dictionary<string, List<object>> _removed = new Dictionary<string, List<object>>();

        public event EventHandler<ObjectStateChangingEventArgs> ObjectStateChanging;

        public bool ChangeTrackingEnabled { get; set; }

        /// <summary>
        /// A new entity starts Added. Handlers of ObjectStateChanging hear a change before it is
        /// made, and only while tracking is on.
        /// </summary>
        public ObjectState State
        {
            get { return _state; }
            set
            {
                if (_state == value)
                    return;
                if (ChangeTrackingEnabled)
                {
                    EventHandler<ObjectStateChangingEventArgs> handler = ObjectStateChanging;
                    if (handler != null)
                        handler(this, new ObjectStateChangingEventArgs { NewState = value });
                }
                _state = value;
            }
        }

        /// <summary>Property name to the value it had when tracking began.</summary>
        public Dictionary<string, object> OriginalValues
        {
            get { return _originalValues; }
        }

        /// <summary>Collection property name to the objects taken out of it.</summary>
        public Dictionary<string, List<object>> ObjectsRemovedFromCollectionProperties
        {
            get { return _removed; }
        }

        /// <summary>
        /// Keeps the first value seen for the property; later changes keep that original.
        /// </summary>
        public void RecordOriginalValue(string propertyName, object value)
        {
            if (ChangeTrackingEnabled && _state != ObjectState.Added && !_originalValues.ContainsKey(propertyName))
                _originalValues[propertyName] = value;
        }

        /// <summary>
        /// An object added back after being removed only cancels its removal.
        /// </summary>
        public void RecordAdditionToCollectionProperties(string propertyName, object value)
        {
            if (ChangeTrackingEnabled && !Take(_removed, propertyName, value))
                Put(_added, propertyName, value);
        }

        /// <summary>
        /// An object removed after being added in this session only cancels its addition.
        /// </summary>
        public void RecordRemovalFromCollectionProperties(string propertyName, object value)
        {
            if (ChangeTrackingEnabled && !Take(_added, propertyName, value))
                Put(_removed, propertyName, value);
        }

        /// <summary>
        /// Forgets every record: the entity now matches the store.
        /// </summary>
        public void AcceptChanges()
        {
            _originalValues.Clear();
            _added.Clear();
            _removed.Clear();
            State = ObjectState.Unchanged;
        }

        private static void Put(Dictionary<string, List<object>> records, string propertyName, object value)
        {
            List<object> list;
            if (!records.TryGetValue(propertyName, out list))
                records[propertyName] = list = new List<object>();
            if (!list.Contains(value))
                list.Add(value);
        }

        private static bool Take(Dictionary<string, List<object>> records, string propertyName, object value)
        {
            List<object> list;
            if (!records.TryGetValue(propertyName, out list) || !list.Remove(value))
                return false;
            if (list.Count == 0)
                records.Remove(propertyName);
            return true;
        }
    }
}
