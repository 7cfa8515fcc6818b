/*
 * Represents a work-order entry tied to one LocalBox and keeps that tie consistent from both ends.
 * Assigning LocalBox calls FixupLocalBox, which removes the entry from the prior box's
 * WORKORDER_VS_LOCAL_BOX and adds it to the new box's collection if it is absent. With tracking
 * enabled, it also records or clears the original LocalBox and starts tracking the new box. When
 * the tracker turns Deleted, LocalBox is cleared, detaching the entry. The change raises
 * PropertyChanged but does not alter the tracked state.
 */
using Meldelia.SynoVan.Domain.Core.Entities;
using System;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Meldelia.SynoVan.Domain.MainModule.Entities
{
    /// <summary>
    /// Link of a work order to a local box (LocalBox.WORKORDER_VS_LOCAL_BOX).
    /// </summary>
    [KnownType(typeof(LocalBox))]
    public class WorkorderLocalBox : IObjectWithChangeTracker, INotifyPropertyChanged
    {
        #region Primitive Properties


        #endregion

        #region Navigation Properties

        public LocalBox LocalBox
        {
            get { return _localBox; }
            set
            {
                // Identity check: an equal but distinct LocalBox instance still counts as a
                // change.
                if (!ReferenceEquals(_localBox, value))
                {
                    var previousValue = _localBox;
                    _localBox = value;
                    FixupLocalBox(previousValue);
                    OnNavigationPropertyChanged("LocalBox");
                }
            }
        }
        private LocalBox _localBox;

        #endregion

        #region ChangeTracking

        /// <summary>
        /// Marks the tracker Modified unless it is Added or Deleted, then notifies listeners; the
        /// LocalBox setter uses OnNavigationPropertyChanged instead, which only notifies.
        /// </summary>
        protected virtual void OnPropertyChanged(String propertyName)
        {
            if (ChangeTracker.State != ObjectState.Added && ChangeTracker.State != ObjectState.Deleted)
            {
                ChangeTracker.State = ObjectState.Modified;
            }
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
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
            get
            {
                if (_changeTracker == null)
                {
                    _changeTracker = new ObjectChangeTracker();
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
                return _changeTracker;
            }
            set
            {
                // Unsubscribing from the outgoing tracker before storing the new one means only
                // the current tracker's change to Deleted clears LocalBox.
                if (_changeTracker != null)
                {
                    _changeTracker.ObjectStateChanging -= HandleObjectStateChanging;
                }
                _changeTracker = value;
                if (_changeTracker != null)
                {
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
            }
        }
        private ObjectChangeTracker _changeTracker;

        private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }

        protected virtual void ClearNavigationProperties()
        {
            LocalBox = null;
        }

        /// <summary>
        /// Set by the serialization callbacks below; it is true only between OnDeserializingMethod
        /// and OnDeserializedMethod.
        /// </summary>
        protected bool IsDeserializing { get; private set; }

        [OnDeserializing]
        public void OnDeserializingMethod(StreamingContext context)
        {
            IsDeserializing = true;
        }

        [OnDeserialized]
        public void OnDeserializedMethod(StreamingContext context)
        {
            IsDeserializing = false;
            // Clears IsDeserializing before enabling tracking, so the next LocalBox assignment
            // runs the full fixup and records its original value.
            ChangeTracker.ChangeTrackingEnabled = true;
        }

        #endregion

        #region Association Fixup

        private void FixupLocalBox(LocalBox previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }

            // Containment is checked before removing and before adding, so an entry that is absent
            // from the old box, or already in the new one, is left as it is.
            if (previousValue != null && previousValue.WORKORDER_VS_LOCAL_BOX.Contains(this))
            {
                previousValue.WORKORDER_VS_LOCAL_BOX.Remove(this);
            }

            if (LocalBox != null)
            {
                if (!LocalBox.WORKORDER_VS_LOCAL_BOX.Contains(this))
                {
                    LocalBox.WORKORDER_VS_LOCAL_BOX.Add(this);
                }
            }

            if (ChangeTracker.ChangeTrackingEnabled)
            {
                // Example: an entry moved from box X to box Y records X. Reassigning X matches the
                // stored original and removes it, so no LocalBox change remains recorded.
                if (ChangeTracker.OriginalValues.ContainsKey("LocalBox")
                    && ChangeTracker.OriginalValues["LocalBox"] == LocalBox)
                {
                    ChangeTracker.OriginalValues.Remove("LocalBox");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("LocalBox", previousValue);
                }
                if (LocalBox != null && !LocalBox.ChangeTracker.ChangeTrackingEnabled)
                {
                    LocalBox.StartTracking();
                }
            }
        }

        #endregion
    }
}
