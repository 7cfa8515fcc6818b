/*
 * Holds one device-variable record as a bindable, change-tracked object and converts it to and
 * from DeviceVariable. Every property setter ignores an unchanged value. Otherwise it calls
 * OnPropertyChanged, which marks the ObjectChangeTracker as Modified unless it is Added or
 * Deleted, and then raises PropertyChanged. DeviceId, VarType and Channel form the key: they
 * refuse new values once tracking is enabled and the state is not Added. The tracker is created
 * lazily, and the setters, the delete handler and the deserialization hooks all share it.
 * OnDeserialized switches tracking on when deserialization ends, so the key guards apply from then
 * on.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using Meldelia.SynoVan.Domain.Core.Entities;
using System.Runtime.Serialization;

namespace Meldelia.SynoVan.Domain.MainModule.Entities
{
    public class AlternativeDeviceVariable : IObjectWithChangeTracker, INotifyPropertyChanged
    {
        #region Primitive Properties
    
        /// <summary>
        /// Key member. The equality test comes before the guard, so assigning the current value to
        /// a tracked object does nothing and does not throw. A real change throws while tracking is
        /// enabled and the state is anything but Added. Because the check comes before the
        /// assignment, the field keeps its old value when it throws.
        /// </summary>
        public string DeviceId
        {
            get { return _deviceId; }
            set
            {
                if (_deviceId != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'DeviceId' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _deviceId = value;
                    OnPropertyChanged("DeviceId");
                }
            }
        }
        private string _deviceId;
    
        /// <summary>
        /// Second key member, guarded exactly like DeviceId.
        /// </summary>
        public string VarType
        {
            get { return _varType; }
            set
            {
                if (_varType != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'VarType' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _varType = value;
                    OnPropertyChanged("VarType");
                }
            }
        }
        private string _varType;
    
        /// <summary>
        /// Not part of the key, so it can change on a tracked object. The change then moves the
        /// tracker to Modified through OnPropertyChanged.
        /// </summary>
        public string IdVar
        {
            get { return _idVar; }
            set
            {
                if (_idVar != value)
                {
                    _idVar = value;
                    OnPropertyChanged("IdVar");
                }
            }
        }
        private string _idVar;
    
        /// <summary>
        /// Third key member. It is held as int here, although the conversion to DeviceVariable
        /// narrows it to short.
        /// </summary>
        public int Channel
        {
            get { return _channel; }
            set
            {
                if (_channel != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'Channel' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _channel = value;
                    OnPropertyChanged("Channel");
                }
            }
        }
        private int _channel;
    
        /// <summary>
        /// Double inequality. If the field holds NaN and NaN is assigned again, NaN != NaN is true,
        /// so each such assignment counts as a change and raises PropertyChanged.
        /// </summary>
        public double Ke
        {
            get { return _ke; }
            set
            {
                if (_ke != value)
                {
                    _ke = value;
                    OnPropertyChanged("Ke");
                }
            }
        }
        private double _ke;
    
        public string EnergyAudit
        {
            get { return _energyAudit; }
            set
            {
                if (_energyAudit != value)
                {
                    _energyAudit = value;
                    OnPropertyChanged("EnergyAudit");
                }
            }
        }
        private string _energyAudit;
    
        /// <summary>
        /// Lifted comparison: null to null is no change, while null to 0 is a change and raises
        /// PropertyChanged.
        /// </summary>
        public Nullable<int> KvaNumber
        {
            get { return _kvaNumber; }
            set
            {
                if (_kvaNumber != value)
                {
                    _kvaNumber = value;
                    OnPropertyChanged("KvaNumber");
                }
            }
        }
        private Nullable<int> _kvaNumber;
    
        public string Description
        {
            get { return _description; }
            set
            {
                if (_description != value)
                {
                    _description = value;
                    OnPropertyChanged("Description");
                }
            }
        }
        private string _description;
    
        public string UoM
        {
            get { return _uoM; }
            set
            {
                if (_uoM != value)
                {
                    _uoM = value;
                    OnPropertyChanged("UoM");
                }
            }
        }
        private string _uoM;
    
        public double CT
        {
            get { return _cT; }
            set
            {
                if (_cT != value)
                {
                    _cT = value;
                    OnPropertyChanged("CT");
                }
            }
        }
        private double _cT;
    
        public double PT
        {
            get { return _pT; }
            set
            {
                if (_pT != value)
                {
                    _pT = value;
                    OnPropertyChanged("PT");
                }
            }
        }
        private double _pT;
    
        public double SF
        {
            get { return _sF; }
            set
            {
                if (_sF != value)
                {
                    _sF = value;
                    OnPropertyChanged("SF");
                }
            }
        }
        private double _sF;
    
        public double DeviceFactor
        {
            get { return _deviceFactor; }
            set
            {
                if (_deviceFactor != value)
                {
                    _deviceFactor = value;
                    OnPropertyChanged("DeviceFactor");
                }
            }
        }
        private double _deviceFactor;
    
        /// <summary>
        /// Neither the copy constructor nor the conversion to DeviceVariable copies this value, so
        /// an object built by conversion holds the default false here.
        /// </summary>
        public bool IS_VALID
        {
            get { return _iS_VALID; }
            set
            {
                if (_iS_VALID != value)
                {
                    _iS_VALID = value;
                    OnPropertyChanged("IS_VALID");
                }
            }
        }
        private bool _iS_VALID;
    
        public short VariableCategoryId
        {
            get { return _variableCategoryId; }
            set
            {
                if (_variableCategoryId != value)
                {
                    _variableCategoryId = value;
                    OnPropertyChanged("VariableCategoryId");
                }
            }
        }
        private short _variableCategoryId;
    
        public double OptionalKe
        {
            get { return _optionalKe; }
            set
            {
                if (_optionalKe != value)
                {
                    _optionalKe = value;
                    OnPropertyChanged("OptionalKe");
                }
            }
        }
        private double _optionalKe;

        #endregion

        #region Change Tracking
    
        /// <summary>
        /// Shared hook for every primitive setter. Added and Deleted are left as they are, so an
        /// edit does not overwrite them; any other state becomes Modified. Reading ChangeTracker
        /// here also creates the tracker if none exists yet.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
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
    
        /// <summary>
        /// Raises PropertyChanged without touching the tracker state, unlike OnPropertyChanged.
        /// </summary>
        protected virtual void OnNavigationPropertyChanged(string propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    
        /// <summary>
        /// Explicit interface implementation, so handlers can only be attached through an
        /// INotifyPropertyChanged reference.
        /// </summary>
        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }
        private event PropertyChangedEventHandler _propertyChanged;
        private ObjectChangeTracker _changeTracker;
    
        /// <summary>
        /// The getter builds a tracker on first use and subscribes HandleObjectStateChanging to it.
        /// The setter unsubscribes from the old tracker before swapping, so the old tracker stops
        /// calling into this object. Null is accepted, and the next get then creates a fresh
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

        /// <summary>
        /// Called as the tracker is about to change state. Only a move to Deleted acts, and it
        /// calls ClearNavigationProperties, which has an empty body in this class.
        /// </summary>
        private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }

        #endregion

        #region Deserialization

        /// <summary>
        /// True only between the OnDeserializing and OnDeserialized callbacks.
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
            // Enables tracking once deserialization has finished, so from here on the key setters
            // throw on changes outside the Added state.
            ChangeTracker.ChangeTrackingEnabled = true;
        }
        #endregion

        #region Pseudo navigation properties

        protected virtual void ClearNavigationProperties()
        {
        }

        #endregion

        #region copy constructors

        public AlternativeDeviceVariable()
        {            
        }

        /// <summary>
        /// Copies through the public setters, so each value passes the key guard and
        /// OnPropertyChanged. A null source throws NullReferenceException on the first read.
        /// IS_VALID is not copied.
        /// </summary>
        public AlternativeDeviceVariable(DeviceVariable source)
        {
            this.DeviceId = source.DeviceId;
            this.VarType = source.VarType;
            this.IdVar = source.IdVar;
            this.Channel = source.Channel;
            this.Ke = source.Ke;
            this.EnergyAudit = source.EnergyAudit;
            this.KvaNumber = source.KvaNumber;
            this.Description = source.Description;
            this.UoM = source.UoM;
            this.CT = source.CT;
            this.PT = source.PT;
            this.SF = source.SF;
            this.DeviceFactor = source.DeviceFactor;
            this.VariableCategoryId = source.VariableCategoryId;
            this.OptionalKe = source.OptionalKe;
        }

        /// <summary>
        /// Builds a new DeviceVariable from this object. Channel is narrowed to short; in the
        /// default unchecked context a value of 40000 becomes -25536. IS_VALID is not carried over.
        /// A null source throws on the first member read.
        /// </summary>
        public static implicit operator DeviceVariable(AlternativeDeviceVariable source)
        {
            DeviceVariable item;

            item = new DeviceVariable
            {
                DeviceId = source.DeviceId,
                VarType = source.VarType,
                IdVar = source.IdVar,
                Channel = (short)source.Channel,
                Ke = source.Ke,
                EnergyAudit = source.EnergyAudit,
                KvaNumber = source.KvaNumber,
                Description = source.Description,
                UoM = source.UoM,
                CT = source.CT,
                PT = source.PT,
                SF = source.SF,
                DeviceFactor = source.DeviceFactor,
                VariableCategoryId = source.VariableCategoryId,
                OptionalKe = source.OptionalKe,
            };

            return item;
        }

        /// <summary>
        /// Delegates to the copy constructor, so it shares that constructor's behaviour on null and
        /// its skipping of IS_VALID.
        /// </summary>
        public static implicit operator AlternativeDeviceVariable(DeviceVariable source)
        {
            return new AlternativeDeviceVariable(source);
        }

        #endregion
    }
}
