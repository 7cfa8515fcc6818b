/*
 * Holds one workflow id and reports changes to it in two ways: every real change marks the lazily
 * created change tracker Modified, unless the entity is already Added or Deleted, and then raises
 * PropertyChanged for listeners attached through the interface. Deserialization ends by turning
 * tracking on.
 */
using Meldelia.SynoVan.Domain.Core.Entities;
using System;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Meldelia.SynoVan.Domain.MainModule.Entities
{
    /// <summary>
    /// Last run date of a workflow; Workflow.LastWorkFlowDate copies its key into WorkflowId.
    /// </summary>
    public class LastWorkflowDate : IObjectWithChangeTracker, INotifyPropertyChanged
    {
        #region Primitive Properties

        public int WorkflowId
        {
            get { return _workflowId; }
            set
            {
                // Equal values return early, so re-assigning the current id neither raises an
                // event nor touches the tracker state. This setter has no guard against tracked
                // changes, so the id may change in any state.
                if (_workflowId != value)
                {
                    _workflowId = value;
                    OnPropertyChanged("WorkflowId");
                }
            }
        }
        private int _workflowId;

        #endregion

        #region ChangeTracking

        protected virtual void OnPropertyChanged(String propertyName)
        {
            // Added and Deleted win over Modified: an entity not yet saved, or one marked for
            // deletion, keeps that state when a value changes.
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
            // The tracker is created on first read, so OnPropertyChanged never sees a null
            // tracker.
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
