/*
 * Holds a double Value under a four-part key made of QualityId, Code, DateTime and Microseconds,
 * as a self-tracking entity with no references to other entities. Each setter ignores unchanged
 * values and then calls OnPropertyChanged. That call sets the ObjectChangeTracker to Modified
 * unless the entity is Added or Deleted, and it raises PropertyChanged. Once tracking is on, the
 * four key setters throw unless the entity is Added, while Value stays editable in any state.
 * Tracking is switched on when deserialization ends.
 */
namespace Meldelia.SynoVan.Domain.MainModule.Entities
{
    #region Primitive Properties
    
    public class QualityReport : global::System.ComponentModel.INotifyPropertyChanged, Meldelia.SynoVan.Domain.Core.Entities.IObjectWithChangeTracker
    {
        private decimal _qualityId;

        public decimal QualityId
        {
            get { return _qualityId; }
            set
            {
                if (_qualityId != value)
                {
                    // The key check runs before the field changes, so a rejected assignment leaves
                    // both the value and State as they were. An untracked entity accepts any key.
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != global::Meldelia.SynoVan.Domain.Core.Entities.ObjectState.Added)
                        throw new global::System.InvalidOperationException("The property 'QualityId' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
        
                    _qualityId = value;
                    OnPropertyChanged("QualityId");
                }
            }
        }
        private string _code;

        public string Code
        {
            get { return _code; }
            set
            {
                if (_code != value)
                {
                    // Code is a key part too, so the same Added-only rule applies. Strings are
                    // compared by value with !=.
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != global::Meldelia.SynoVan.Domain.Core.Entities.ObjectState.Added)
                        throw new global::System.InvalidOperationException("The property 'Code' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
        
                    _code = value;
                    OnPropertyChanged("Code");
                }
            }
        }
        private System.DateTime _dateTime;

        public System.DateTime DateTime
        {
            get { return _dateTime; }
            set
            {
                if (_dateTime != value)
                {
                    // Example: giving a tracked Unchanged report a new DateTime throws and keeps
                    // the old value. The same change while the entity is Added is stored, and the
                    // state stays Added.
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != global::Meldelia.SynoVan.Domain.Core.Entities.ObjectState.Added)
                        throw new global::System.InvalidOperationException("The property 'DateTime' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
        
                    _dateTime = value;
                    OnPropertyChanged("DateTime");
                }
            }
        }
        private double _value;

        public double Value
        {
            get { return _value; }
            set
            {
                // With double, NaN is never equal to itself. Assigning NaN over NaN therefore
                // still passes this check, raises PropertyChanged and marks the entity Modified.
                if (_value != value)
                {
                    _value = value;
                    OnPropertyChanged("Value");
                }
            }
        }
        private int _microseconds;

        public int Microseconds
        {
            get { return _microseconds; }
            set
            {
                if (_microseconds != value)
                {
                    // Microseconds is the fourth key part, and its check matches the other three.
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != global::Meldelia.SynoVan.Domain.Core.Entities.ObjectState.Added)
                        throw new global::System.InvalidOperationException("The property 'Microseconds' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
        
                    _microseconds = value;
                    OnPropertyChanged("Microseconds");
                }
            }
        }

        #endregion

        #region ChangeTracking

        protected virtual void OnPropertyChanged(string propertyName)
        {
            // Added and Deleted are kept, so only entities in other states become Modified on a
            // change, including a change to Value.
            if (ChangeTracker.State != global::Meldelia.SynoVan.Domain.Core.Entities.ObjectState.Added && ChangeTracker.State != global::Meldelia.SynoVan.Domain.Core.Entities.ObjectState.Deleted)
            {
                ChangeTracker.State = global::Meldelia.SynoVan.Domain.Core.Entities.ObjectState.Modified;
            }
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    
        /// <summary>
        /// No property here calls this method. It is kept for a subclass that adds references and
        /// wants to raise the event without changing State.
        /// </summary>
        protected virtual void OnNavigationPropertyChanged(string propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Handlers can subscribe only through INotifyPropertyChanged and are held in the private
        /// _propertyChanged delegate.
        /// </summary>
        event global::System.ComponentModel.PropertyChangedEventHandler global::System.ComponentModel.INotifyPropertyChanged.PropertyChanged
        {
            add
            {
                _propertyChanged += value;
            }
            remove
            {
                _propertyChanged -= value;
            }
        }
        private event global::System.ComponentModel.PropertyChangedEventHandler _propertyChanged;

        private global::Meldelia.SynoVan.Domain.Core.Entities.ObjectChangeTracker _changeTracker;

        public global::Meldelia.SynoVan.Domain.Core.Entities.ObjectChangeTracker ChangeTracker
        {
            get
            {
                // The tracker is created on first access and hooked to state changes, so reading
                // ChangeTracker never returns null.
                if (_changeTracker == null)
                {
                    _changeTracker = new global::Meldelia.SynoVan.Domain.Core.Entities.ObjectChangeTracker();
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
                return _changeTracker;
            }
            set
            {
                // The old tracker is unhooked before the swap, so only the current tracker calls
                // HandleObjectStateChanging.
                if(_changeTracker != null)
                {
                    _changeTracker.ObjectStateChanging -= HandleObjectStateChanging;
                }
                _changeTracker = value;
                if(_changeTracker != null)
                {
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
            }
        }

        private void HandleObjectStateChanging(object sender, global::Meldelia.SynoVan.Domain.Core.Entities.ObjectStateChangingEventArgs e)
        {
            // Deleting calls ClearNavigationProperties, which does nothing here unless a subclass
            // overrides it.
            if (e.NewState == global::Meldelia.SynoVan.Domain.Core.Entities.ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }

        protected bool IsDeserializing { get; private set; }

        [global::System.Runtime.Serialization.OnDeserializingAttribute]
        public void OnDeserializingMethod(global::System.Runtime.Serialization.StreamingContext context)
        {
            // The flag is set for the whole deserialization and cleared in OnDeserializedMethod.
            IsDeserializing = true;
        }
    
        [global::System.Runtime.Serialization.OnDeserializedAttribute]
        public void OnDeserializedMethod(global::System.Runtime.Serialization.StreamingContext context)
        {
            IsDeserializing = false;
            // Tracking starts only after every key part has been read, so the key setters do not
            // reject values while deserialization fills them.
            ChangeTracker.ChangeTrackingEnabled = true;
        }
    
        /// <summary>
        /// Empty because this entity has no references, and virtual so a subclass can clear its own
        /// references on delete.
        /// </summary>
        protected virtual void ClearNavigationProperties()
        {
        }

        #endregion

    }
}
