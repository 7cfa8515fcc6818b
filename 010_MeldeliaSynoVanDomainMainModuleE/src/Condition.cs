/*
 * Holds a condition's link to one Workflow and keeps both sides of that link in step. Setting
 * WORKFLOW stores the new reference first. FixupWORKFLOW then moves this condition from the old
 * workflow's Conditions to the new one's and, while tracking is on, records the old workflow as
 * the original value. The change tracker is created lazily and wired to HandleObjectStateChanging,
 * so a move to Deleted clears the link. During deserialization the fixup is skipped, and tracking
 * is switched on once deserialization ends.
 */
using Meldelia.SynoVan.Domain.Core.Entities;
using System;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Meldelia.SynoVan.Domain.MainModule.Entities
{
    /// <summary>
    /// Condition of a workflow (Workflow.Conditions).
    /// </summary>
    [KnownType(typeof(Workflow))]
    public class Condition : IObjectWithChangeTracker, INotifyPropertyChanged
    {
        #region Primitive Properties


        #endregion

        #region Navigation Properties

        /// <summary>
        /// Only a different reference counts as a change. The field is written before the fixup so
        /// that FixupWORKFLOW reads the new workflow through the property. Only PropertyChanged is
        /// raised here; the tracker state is left as it is.
        /// </summary>
        public Workflow WORKFLOW
        {
            get { return _wORKFLOW; }
            set
            {
                if (!ReferenceEquals(_wORKFLOW, value))
                {
                    var previousValue = _wORKFLOW;
                    _wORKFLOW = value;
                    FixupWORKFLOW(previousValue);
                    OnNavigationPropertyChanged("WORKFLOW");
                }
            }
        }
        private Workflow _wORKFLOW;

        #endregion

        #region ChangeTracking

        protected virtual void OnPropertyChanged(String propertyName)
        {
            // Added and Deleted keep their state; any other state becomes Modified on a change.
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

        /// <summary>
        /// The getter creates a tracker on first use and subscribes to it. The setter unsubscribes
        /// from the old tracker before subscribing to the new one, so the handler stays on one
        /// tracker at a time. Setting null is allowed, and the next get then creates a fresh
        /// tracker.
        /// </summary>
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

        /// <summary>
        /// Goes through the WORKFLOW setter rather than the field, so the fixup also removes this
        /// condition from the workflow's Conditions.
        /// </summary>
        protected virtual void ClearNavigationProperties()
        {
            WORKFLOW = null;
        }

        protected bool IsDeserializing { get; private set; }

        /// <summary>
        /// While IsDeserializing is true, FixupWORKFLOW returns at once, so links set by the
        /// serializer touch no collection and record no original value.
        /// </summary>
        [OnDeserializing]
        public void OnDeserializingMethod(StreamingContext context)
        {
            IsDeserializing = true;
        }

        [OnDeserialized]
        public void OnDeserializedMethod(StreamingContext context)
        {
            IsDeserializing = false;
            // Deserialized conditions therefore always come back with tracking enabled.
            ChangeTracker.ChangeTrackingEnabled = true;
        }

        #endregion

        #region Association Fixup

        private void FixupWORKFLOW(Workflow previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }

            // The Contains checks make the move repeatable: a condition already in the new
            // workflow's Conditions is not added a second time, and a missing one is not removed.
            if (previousValue != null && previousValue.Conditions.Contains(this))
            {
                previousValue.Conditions.Remove(this);
            }

            if (WORKFLOW != null)
            {
                if (!WORKFLOW.Conditions.Contains(this))
                {
                    WORKFLOW.Conditions.Add(this);
                }
            }

            if (ChangeTracker.ChangeTrackingEnabled)
            {
                // Example: moving from workflow A to B records A as the original. Moving back to A
                // finds A stored as the original and drops the entry, so the link no longer counts
                // as changed.
                if (ChangeTracker.OriginalValues.ContainsKey("WORKFLOW")
                    && ChangeTracker.OriginalValues["WORKFLOW"] == WORKFLOW)
                {
                    ChangeTracker.OriginalValues.Remove("WORKFLOW");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("WORKFLOW", previousValue);
                }
                // Turns tracking on for the newly linked workflow when it is off.
                if (WORKFLOW != null && !WORKFLOW.ChangeTracker.ChangeTrackingEnabled)
                {
                    WORKFLOW.StartTracking();
                }
            }
        }

        #endregion
    }
}
