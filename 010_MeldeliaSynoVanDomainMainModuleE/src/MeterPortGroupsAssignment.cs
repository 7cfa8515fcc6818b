/*
 * Holds a two-part key, Noins plus PortGroupId, and a modem string, all with change notification.
 * Both key parts are locked once tracking is on unless the entity is Added, while IdModemStr may
 * change in any state. Every accepted change marks the lazily created tracker Modified, keeping
 * Added and Deleted, and raises PropertyChanged. Deserialization turns tracking on, and that is
 * when the key lock starts.
 */
using Meldelia.SynoVan.Domain.Core.Entities;
using System;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Meldelia.SynoVan.Domain.MainModule.Entities
{
    /// <summary>
    /// Port group a meter is assigned to (METER_PORTGROUPS_ASSIGNMENT), with its modem string.
    /// </summary>
    public class MeterPortGroupsAssignment : IObjectWithChangeTracker, INotifyPropertyChanged
    {
        #region Primitive Properties

        public string Noins
        {
            get { return _noins; }
            set
            {
                // Equal strings, null included, skip both the guard and the event, so re-assigning
                // the same key to a tracked entity is allowed.
                if (_noins != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'Noins' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _noins = value;
                    OnPropertyChanged("Noins");
                }
            }
        }
        private string _noins;

        public string PortGroupId
        {
            get { return _portGroupId; }
            set
            {
                if (_portGroupId != value)
                {
                    // Each key part is checked on its own. In a tracked, non-Added entity,
                    // changing either Noins or PortGroupId throws, even if the other part stays
                    // the same.
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'PortGroupId' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _portGroupId = value;
                    OnPropertyChanged("PortGroupId");
                }
            }
        }
        private string _portGroupId;

        public string IdModemStr
        {
            get { return _idModemStr; }
            set
            {
                // IdModemStr is not part of the key, so a tracked entity may change it, and the
                // change moves the state to Modified.
                if (_idModemStr != value)
                {
                    _idModemStr = value;
                    OnPropertyChanged("IdModemStr");
                }
            }
        }
        private string _idModemStr;
        #endregion

        #region ChangeTracking

        protected virtual void OnPropertyChanged(String propertyName)
        {
            // Example: an Added assignment whose IdModemStr changes stays Added, and one in
            // Modified stays Modified.
            if (ChangeTracker.State != ObjectState.Added && ChangeTracker.State != ObjectState.Deleted)
            {
                ChangeTracker.State = ObjectState.Modified;
            }
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }
        private event PropertyChangedEventHandler _propertyChanged;

        public ObjectChangeTracker ChangeTracker
        {
            get { return _changeTracker ?? (_changeTracker = new ObjectChangeTracker()); }
            set { _changeTracker = value; }
        }
        private ObjectChangeTracker _changeTracker;

        [OnDeserialized]
        public void OnDeserializedMethod(StreamingContext context)
        {
            ChangeTracker.ChangeTrackingEnabled = true;
        }
        #endregion
    }
}
