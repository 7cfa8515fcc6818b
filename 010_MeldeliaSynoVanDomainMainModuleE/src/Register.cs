/*
 * Ties a register to its device type through the INSTYPE navigation property and keeps both ends
 * of that link in step. Setting INSTYPE runs FixupINSTYPE, which moves the register between the
 * old and new type's REGISTERS1 collections and records the prior value in the change tracker.
 * When the tracker moves to Deleted, INSTYPE is cleared, so a deleted register also leaves its
 * type's collection. During deserialization IsDeserializing suppresses fixup, and tracking is
 * switched on only after it ends.
 */
using Meldelia.SynoVan.Domain.Core.Entities;
using System;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Meldelia.SynoVan.Domain.MainModule.Entities
{
    /// <summary>
    /// Register of a device type (DeviceType.REGISTERS1); deleted with its type.
    /// </summary>
    [KnownType(typeof(DeviceType))]
    public class Register : IObjectWithChangeTracker, INotifyPropertyChanged
    {
        #region Primitive Properties


        #endregion

        #region Navigation Properties

        /// <summary>
        /// Assigning the same instance does nothing because of the ReferenceEquals check. Otherwise
        /// the field is stored before FixupINSTYPE runs, so the fixup reads the new value through
        /// INSTYPE and the old one from its argument.
        /// </summary>
        public DeviceType INSTYPE
        {
            get { return _iNSTYPE; }
            set
            {
                if (!ReferenceEquals(_iNSTYPE, value))
                {
                    var previousValue = _iNSTYPE;
                    _iNSTYPE = value;
                    FixupINSTYPE(previousValue);
                    OnNavigationPropertyChanged("INSTYPE");
                }
            }
        }
        private DeviceType _iNSTYPE;

        #endregion

        #region ChangeTracking

        protected virtual void OnPropertyChanged(String propertyName)
        {
            // Added and Deleted are kept as they are, and any other state, such as Unchanged,
            // becomes Modified.
            if (ChangeTracker.State != ObjectState.Added && ChangeTracker.State != ObjectState.Deleted)
            {
                ChangeTracker.State = ObjectState.Modified;
            }
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Raises PropertyChanged only and leaves the tracker state alone, so reassigning INSTYPE
        /// does not by itself mark the register Modified.
        /// </summary>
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
                // Created lazily and hooked to HandleObjectStateChanging straight away, so a
                // delete is seen even when no tracker was ever assigned.
                if (_changeTracker == null)
                {
                    _changeTracker = new ObjectChangeTracker();
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
                return _changeTracker;
            }
            set
            {
                // The old tracker is unhooked before the new one is hooked, so only the current
                // tracker's state changes can clear INSTYPE.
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
            INSTYPE = null;
        }

        protected bool IsDeserializing { get; private set; }

        [OnDeserializing]
        public void OnDeserializingMethod(StreamingContext context)
        {
            IsDeserializing = true;
        }

        [OnDeserialized]
        public void OnDeserializedMethod(StreamingContext context)
        {
            // IsDeserializing is cleared before tracking is enabled, so later assignments run
            // fixup and record original values normally.
            IsDeserializing = false;
            ChangeTracker.ChangeTrackingEnabled = true;
        }

        // Hooked by the owning entity's fixup: deleting the owner deletes this entity too.
        internal void HandleCascadeDelete(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                this.MarkAsDeleted();
            }
        }

        #endregion

        #region Association Fixup

        private void FixupINSTYPE(DeviceType previousValue)
        {
            // While the graph is being rebuilt, neither REGISTERS1 nor the original values are
            // touched.
            if (IsDeserializing)
            {
                return;
            }

            if (previousValue != null && previousValue.REGISTERS1.Contains(this))
            {
                previousValue.REGISTERS1.Remove(this);
            }

            if (INSTYPE != null)
            {
                if (!INSTYPE.REGISTERS1.Contains(this))
                {
                    INSTYPE.REGISTERS1.Add(this);
                }
            }

            if (ChangeTracker.ChangeTrackingEnabled)
            {
                // Example: INSTYPE goes from A to B, so A is recorded. Going back from B to A
                // finds A stored and equal to the current value, so the entry is removed and the
                // link reads as unchanged.
                if (ChangeTracker.OriginalValues.ContainsKey("INSTYPE")
                    && ChangeTracker.OriginalValues["INSTYPE"] == INSTYPE)
                {
                    ChangeTracker.OriginalValues.Remove("INSTYPE");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("INSTYPE", previousValue);
                }
                // A newly linked type that is not yet tracking is started, so its own changes are
                // tracked along with this register.
                if (INSTYPE != null && !INSTYPE.ChangeTracker.ChangeTrackingEnabled)
                {
                    INSTYPE.StartTracking();
                }
            }
        }

        #endregion
    }
}
