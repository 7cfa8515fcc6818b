/*
 * Attaches a group to a Workflow and keeps the link two-sided. The Workflow setter calls
 * FixupWorkflow, which takes the group out of the previous workflow's SorkFlowGroups and puts it
 * in the new one's. With tracking on, it also notes the prior reference in
 * ChangeTracker.OriginalValues. The navigation change raises PropertyChanged but leaves the
 * tracked state alone. A tracker switching to Deleted clears Workflow through
 * HandleObjectStateChanging, detaching the group from its workflow, and the fixup is bypassed
 * while deserializing.
 */
using Meldelia.SynoVan.Domain.Core.Entities;
using System;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Meldelia.SynoVan.Domain.MainModule.Entities
{
    /// <summary>
    /// Group a workflow applies to (Workflow.SorkFlowGroups).
    /// </summary>
    [KnownType(typeof(Workflow))]
    public class WorkflowGroup : IObjectWithChangeTracker, INotifyPropertyChanged
    {
        #region Primitive Properties


        #endregion

        #region Navigation Properties

        public Workflow Workflow
        {
            get { return _workflow; }
            set
            {
                // Only a different instance counts as a change; the previous value is captured
                // before the assignment so the fixup can detach the group from it.
                if (!ReferenceEquals(_workflow, value))
                {
                    var previousValue = _workflow;
                    _workflow = value;
                    FixupWorkflow(previousValue);
                    OnNavigationPropertyChanged("Workflow");
                }
            }
        }
        private Workflow _workflow;

        #endregion

        #region ChangeTracking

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
                // A lazily created tracker gets the Deleted handler at once. The setter below
                // moves the handler from the old tracker to the new one, which keeps a discarded
                // tracker from clearing this group's Workflow later.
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
        /// Setting Workflow to null goes through the setter, so the group is also removed from the
        /// old workflow's SorkFlowGroups and, with tracking on, the old workflow is recorded as the
        /// original.
        /// </summary>
        protected virtual void ClearNavigationProperties()
        {
            Workflow = null;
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
            IsDeserializing = false;
            ChangeTracker.ChangeTrackingEnabled = true;
        }

        #endregion

        #region Association Fixup

        private void FixupWorkflow(Workflow previousValue)
        {
            // While deserializing, only the field is set; collections and original values are left
            // as they were read.
            if (IsDeserializing)
            {
                return;
            }

            if (previousValue != null && previousValue.SorkFlowGroups.Contains(this))
            {
                previousValue.SorkFlowGroups.Remove(this);
            }

            if (Workflow != null)
            {
                // The Contains check keeps a group from appearing twice in SorkFlowGroups.
                if (!Workflow.SorkFlowGroups.Contains(this))
                {
                    Workflow.SorkFlowGroups.Add(this);
                }
            }

            if (ChangeTracker.ChangeTrackingEnabled)
            {
                // Example: a group moved from A to B records A as the original. Setting it back to
                // A finds the stored original equal to the current value and drops the entry,
                // rather than keeping a change that does nothing.
                if (ChangeTracker.OriginalValues.ContainsKey("Workflow")
                    && ChangeTracker.OriginalValues["Workflow"] == Workflow)
                {
                    ChangeTracker.OriginalValues.Remove("Workflow");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Workflow", previousValue);
                }
                if (Workflow != null && !Workflow.ChangeTracker.ChangeTrackingEnabled)
                {
                    Workflow.StartTracking();
                }
            }
        }

        #endregion
    }
}
