/*
 * Holds one device variable as a self-tracking entity. Its key is DeviceId, VarType and Channel,
 * and it keeps its links to a Device and a VariableCategory consistent from both sides. Key
 * setters throw once tracking is on and the state isn't Added. Assigning either navigation runs a
 * fixup that moves this object between the related collections, copies the related id into the
 * foreign key and records the original reference. Beyond the tracking members, it converts VarType
 * to and from PSVarType and keeps an in-memory ValidSettings list, which SetDefaultValidSettings
 * fills for VarType "M". Equality and hashing are value-based over the scalar properties.
 */
namespace Meldelia.SynoVan.Domain.MainModule.Entities
{
    using Meldelia.SynoVan.Domain.Core.Entities;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Runtime.Serialization;
    using System.ComponentModel.DataAnnotations;
    using Meldelia.SynoVan.Domain.MainModule.Entities.Metadata;
    using Meldelia.SynoVan.Domain.MainModule.Entities.Custom;

    [MetadataType(typeof(DeviceVariableMetadata))]
    [KnownType(typeof(VariableCategory))]
    [KnownType(typeof(Device))]
    public class DeviceVariable : IObjectWithChangeTracker, INotifyPropertyChanged
    {
        #region Primitive Properties
    
        /// <summary>
        /// Key property and foreign key to Device. When the new value differs from the attached
        /// Device's DeviceId, the reference is dropped unless deserialization is in progress.
        /// </summary>
        public string DeviceId
        {
            get { return _deviceId; }
            set
            {
                if (_deviceId != value)
                {
                    // For example, an entity that is Unchanged with tracking on throws, while one
                    // that is Added or not yet tracked accepts the new value.
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'DeviceId' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    if (!IsDeserializing)
                    {
                        if (this.Device != null && this.Device.DeviceId != value)
                        {
                            this.Device = null;
                        }
                    }
                    _deviceId = value;
                    OnPropertyChanged("DeviceId");
                }
            }
        }
        private string _deviceId;
    
        /// <summary>
        /// Key property. The VariableType setter writes here too, so assigning VariableType is
        /// bound by the same rule.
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
        /// Not guarded as a key, so it can change in any state; SetDefaultValidSettings copies it
        /// into each default setting it creates.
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
        /// Third key property. SetDefaultValidSettings copies it into settings after a cast to
        /// short.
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
        /// A nullable comparison treats two nulls as equal, so setting null over null raises no
        /// event.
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
    
        /// <summary>
        /// Despite its name, this property has no key guard, so it may change after tracking starts
        /// and only flags the row Modified.
        /// </summary>
        public decimal DeviceVariableId
        {
            get { return _deviceVariableId; }
            set
            {
                if (_deviceVariableId != value)
                {
                    _deviceVariableId = value;
                    OnPropertyChanged("DeviceVariableId");
                }
            }
        }
        private decimal _deviceVariableId;
    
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
    
        /// <summary>
        /// Foreign key to VariableCategory. It is not a key of this entity, so it carries no
        /// tracking guard.
        /// </summary>
        public short VariableCategoryId
        {
            get { return _variableCategoryId; }
            set
            {
                if (_variableCategoryId != value)
                {
                    // The old id goes to the tracker before the change, so the previous category
                    // id is available even though this is a plain column.
                    ChangeTracker.RecordOriginalValue("VariableCategoryId", _variableCategoryId);
                    if (!IsDeserializing)
                    {
                        // Drops a loaded category whose id no longer matches the new value, except
                        // during deserialization.
                        if (this.VariableCategory != null && this.VariableCategory.VariableCategoryId != value)
                        {
                            this.VariableCategory = null;
                        }
                    }
                    _variableCategoryId = value;
                    OnPropertyChanged("VariableCategoryId");
                }
            }
        }
        private short _variableCategoryId;
    
        public bool USE_CMEP_EXPORT
        {
            get { return _uSE_CMEP_EXPORT; }
            set
            {
                if (_uSE_CMEP_EXPORT != value)
                {
                    _uSE_CMEP_EXPORT = value;
                    OnPropertyChanged("USE_CMEP_EXPORT");
                }
            }
        }
        private bool _uSE_CMEP_EXPORT;

        #endregion

        #region Navigation Properties
    
        /// <summary>
        /// Principal end of the identifying relationship that supplies DeviceId.
        /// </summary>
        public Device Device
        {
            get { return _device; }
            set
            {
                if (!ReferenceEquals(_device, value))
                {
                    // Once tracked and not Added, only a device with the same DeviceId, or null,
                    // may be assigned.
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added && value != null)
                    {
                        // This the dependent end of an identifying relationship, so the principal end cannot be changed if it is already set,
                        // otherwise it will result in an orphaned dependent.
                        if (DeviceId != value.DeviceId)
                        {
                            throw new InvalidOperationException("The principal end of an identifying relationship can only be changed when the dependent end is in the Added state.");
                        }
                    }
                    var previousValue = _device;
                    _device = value;
                    FixupDevice(previousValue);
                    OnNavigationPropertyChanged("Device");
                }
            }
        }
        private Device _device;
    
        /// <summary>
        /// Category reference with no identifying rule, so it may be reassigned in any state; the
        /// fixup then rewrites VariableCategoryId.
        /// </summary>
        public VariableCategory VariableCategory
        {
            get { return _variableCategory; }
            set
            {
                if (!ReferenceEquals(_variableCategory, value))
                {
                    var previousValue = _variableCategory;
                    _variableCategory = value;
                    FixupVariableCategory(previousValue);
                    OnNavigationPropertyChanged("VariableCategory");
                }
            }
        }
        private VariableCategory _variableCategory;

        #endregion
        #region ChangeTracking
    
        /// <summary>
        /// Primitive setters come here. Added and Deleted are preserved; any other state becomes
        /// Modified.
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
    
        /// <summary>
        /// Navigation and ValidSettings changes notify listeners without changing the state.
        /// </summary>
        protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #region INotifyPropertyChanged Members
    
        private event PropertyChangedEventHandler _propertyChanged;
        /// <summary>
        /// Explicit interface implementation, so listeners must subscribe through an
        /// INotifyPropertyChanged reference.
        /// </summary>
        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }
        #endregion
        #region IObjectWithChangeTracker Members
    
        private ObjectChangeTracker _changeTracker;
        /// <summary>
        /// Gets this object's change tracker, creating it on first access.
        /// </summary>
        public ObjectChangeTracker ChangeTracker
        {
            get
            {
                if (_changeTracker == null)
                {
                    _changeTracker = new ObjectChangeTracker();
                    // The tracker is created lazily with the state handler hooked, so a delete
                    // still clears navigations on an entity that never had a tracker assigned.
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
                return _changeTracker;
            }
            set
            {
                // The handler moves from the old tracker to the new one, so only the current
                // tracker's state changes reach this object.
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
        /// <summary>
        /// Handles object state changing events within the change tracker
        /// if the state of the object is actually changed.
        /// </summary>
        /// <param name="sender">The sender parameter is not used.</param>
        private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            // Entering Deleted clears both navigations, which removes this object from the
            // device's and the category's collections.
            if (e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }
        /// <summary>
        /// Whether this object is currently being deserialized from an Xml or Json stream. 
        /// </summary>
        protected bool IsDeserializing { get; private set; }
        [OnDeserializing]
        public void OnDeserializingMethod(StreamingContext context)
        {
            // Set before members are read so the setters skip relationship fixup while the graph
            // is only partly built.
            IsDeserializing = true;
        }
        [OnDeserialized]
        public void OnDeserializedMethod(StreamingContext context)
        {
            IsDeserializing = false;
            // After deserialization the entity is tracked, so key properties lock unless its state
            // is Added.
            ChangeTracker.ChangeTrackingEnabled = true;
        }
        /// <summary>
        /// When hooked to another object's ObjectStateChanging event, marks this object deleted as
        /// soon as that object enters Deleted.
        /// </summary>
        internal void HandleCascadeDelete(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                this.MarkAsDeleted();
            }
        }
        protected virtual void ClearNavigationProperties()
        {
            // Both references are nulled so each fixup removes this object from the related
            // collection and records the original.
            this.Device = null;
            this.VariableCategory = null;
        }
        #region Association Fixup
    
        /// <summary>
        /// Removes this object from the old device's DeviceVariables, adds it to the new one's and
        /// adopts the new DeviceId. With tracking on, it then records or cancels the original
        /// reference.
        /// </summary>
        private void FixupDevice(Device previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }
            if (previousValue != null && previousValue.DeviceVariables.Contains(this))
            {
                previousValue.DeviceVariables.Remove(this);
            }
            if (this.Device != null)
            {
                if (!this.Device.DeviceVariables.Contains(this))
                {
                    this.Device.DeviceVariables.Add(this);
                }
                // Under tracking and a non-Added state, the setter check has already made the ids
                // equal, so the DeviceId setter does nothing here.
                DeviceId = this.Device.DeviceId;
            }
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                // For example, an original device A, then B, then A again: the second assignment
                // finds the stored A equal to the current value and removes the entry, so the net
                // change is none.
                if (ChangeTracker.OriginalValues.ContainsKey("Device")
                    && (ChangeTracker.OriginalValues["Device"] == this.Device))
                {
                    ChangeTracker.OriginalValues.Remove("Device");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Device", previousValue);
                }
                // Starts tracking on a newly reached device so the graph is tracked as a unit.
                if (this.Device != null && !this.Device.ChangeTracker.ChangeTrackingEnabled)
                {
                    this.Device.StartTracking();
                }
            }
        }
    
        /// <summary>
        /// Same pattern as FixupDevice, applied to the category's CONFIGs collection and
        /// VariableCategoryId.
        /// </summary>
        private void FixupVariableCategory(VariableCategory previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }
            if (previousValue != null && previousValue.CONFIGs.Contains(this))
            {
                previousValue.CONFIGs.Remove(this);
            }
            if (this.VariableCategory != null)
            {
                if (!this.VariableCategory.CONFIGs.Contains(this))
                {
                    this.VariableCategory.CONFIGs.Add(this);
                }
                // For example, moving from a category with id 2 to one with id 4 removes this
                // object from the first CONFIGs, adds it to the second and sets VariableCategoryId
                // from 2 to 4. The setter then sees the matching category and keeps it.
                VariableCategoryId = this.VariableCategory.VariableCategoryId;
            }
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                // Restoring the original category removes the OriginalValues entry instead of
                // recording a second one.
                if (ChangeTracker.OriginalValues.ContainsKey("VariableCategory")
                    && (ChangeTracker.OriginalValues["VariableCategory"] == this.VariableCategory))
                {
                    ChangeTracker.OriginalValues.Remove("VariableCategory");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("VariableCategory", previousValue);
                }
                if (this.VariableCategory != null && !this.VariableCategory.ChangeTracker.ChangeTrackingEnabled)
                {
                    this.VariableCategory.StartTracking();
                }
            }
        }
        #endregion
        #endregion
        #endregion
        #region Derived Properties
    
        /// <summary>
        /// Not stored: each read parses VarType through PSVariableTypeHelper, and each write
        /// replaces VarType, so key-change exceptions can surface here.
        /// </summary>
        public PSVarType VariableType
        {
            get { return PSVariableTypeHelper.GetVarTypeFromString(this.VarType); }
            set { this.VarType = PSVariableTypeHelper.GetStringFromVarType(value); }
        }
    
        /// <summary>
        /// Kept only in memory: no fixup, no tracker state and no OriginalValues entry is involved.
        /// </summary>
        private List<VariableValidSetting> validSettings;
        public List<VariableValidSetting> ValidSettings
        {
            get
            {
                // Created on first read, so callers never see null; assigning null makes the next
                // read start a new empty list.
                if (validSettings == null)
                {
                    validSettings = new List<VariableValidSetting>();
                }
                return validSettings;
            }
            set
            {
                // Only a new list instance raises a notification; adding to or removing from the
                // existing list raises none.
                if (!ReferenceEquals(validSettings, value))
                {
                    this.validSettings = value;
                    OnNavigationPropertyChanged("ValidSettings");
                }
            }
        }
    
        /// <summary>
        /// Plain auto-property with no notification or tracking, so changes to it never mark the
        /// row Modified.
        /// </summary>
        public string VariableCategoryName
        {
            get;
            set;
        }
        #endregion

        #region Domain Behavioral Methods
    
        /// <summary>
        /// Adds the standard set of system validation settings, but only for a variable whose
        /// VarType is "M" and whose ValidSettings list is still empty. A second call therefore adds
        /// nothing.
        /// </summary>
        public void SetDefaultValidSettings()
        {
            // For example, VarType "E" returns at once, and VarType "M" with one existing setting
            // also returns; only "M" with an empty list goes on.
            if (!(this.VarType == "M")
                || ValidSettings.Count > 0) 
            {
                return;
            }
    
    
            // Eight settings follow, with ValidType values 1, 2, 3, 5, 6, 9, 10 and 11. Each
            // copies DeviceId, IdVar and Channel, with Channel narrowed to short, and uses the
            // same ApplyValid, StartDeviceReading and FlagType values. For example, Channel 7
            // yields eight settings that all carry Channel 7.
            this.ValidSettings.Add(new VariableValidSetting()
            {
                DeviceId = this.DeviceId,
                IdVar = this.IdVar,
                Channel = (short)this.Channel,
                ValidType = 1,
                ApplyValid = "Yes",
                StartDeviceReading = 0.0,
                FlagType = "System",
            });
            this.ValidSettings.Add(new VariableValidSetting()
            {
                DeviceId = this.DeviceId,
                IdVar = this.IdVar,
                Channel = (short)this.Channel,
                ValidType = 2,
                ApplyValid = "Yes",
                StartDeviceReading = 0.0,
                FlagType = "System",
            });
            this.ValidSettings.Add(new VariableValidSetting()
            {
                DeviceId = this.DeviceId,
                IdVar = this.IdVar,
                Channel = (short)this.Channel,
                ValidType = 3,
                ApplyValid = "Yes",
                StartDeviceReading = 0.0,
                FlagType = "System",
            });
            this.ValidSettings.Add(new VariableValidSetting()
            {
                DeviceId = this.DeviceId,
                IdVar = this.IdVar,
                Channel = (short)this.Channel,
                ValidType = 5,
                ApplyValid = "Yes",
                StartDeviceReading = 0.0,
                FlagType = "System",
            });
            this.ValidSettings.Add(new VariableValidSetting()
            {
                DeviceId = this.DeviceId,
                IdVar = this.IdVar,
                Channel = (short)this.Channel,
                ValidType = 6,
                ApplyValid = "Yes",
                StartDeviceReading = 0.0,
                FlagType = "System",
            });
            this.ValidSettings.Add(new VariableValidSetting()
            {
                DeviceId = this.DeviceId,
                IdVar = this.IdVar,
                Channel = (short)this.Channel,
                ValidType = 9,
                ApplyValid = "Yes",
                StartDeviceReading = 0.0,
                FlagType = "System",
            });
            this.ValidSettings.Add(new VariableValidSetting()
            {
                DeviceId = this.DeviceId,
                IdVar = this.IdVar,
                Channel = (short)this.Channel,
                ValidType = 10,
                ApplyValid = "Yes",
                StartDeviceReading = 0.0,
                FlagType = "System",
            });
            this.ValidSettings.Add(new VariableValidSetting()
            {
                DeviceId = this.DeviceId,
                IdVar = this.IdVar,
                Channel = (short)this.Channel,
                ValidType = 11,
                ApplyValid = "Yes",
                StartDeviceReading = 0.0,
                FlagType = "System",
            });
        }
        #endregion

        #region Domain Methods

        #region Validation
        /// <summary>
        /// Compares by value over seventeen scalar properties, including the key and all the scaled
        /// numbers; the navigations and ValidSettings take no part.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
    
            DeviceVariable dv = obj as DeviceVariable;
            if (dv == null)
                return false;
    
            // Strings are compared with ==, which is ordinal and treats two nulls as equal;
            // KvaNumber matches when both are null.
            return (this.DeviceId == dv.DeviceId
                && this.VarType == dv.VarType
                && this.IdVar == dv.IdVar
                && this.Channel == dv.Channel
                && this.Ke == dv.Ke
                && this.OptionalKe == dv.OptionalKe
                && this.EnergyAudit == dv.EnergyAudit
                && this.KvaNumber == dv.KvaNumber
                && this.DeviceVariableId == dv.DeviceVariableId
                && this.Description == dv.Description
                && this.UoM == dv.UoM
                && this.CT == dv.CT
                && this.PT == dv.PT
                && this.SF == dv.SF
                && this.DeviceFactor == dv.DeviceFactor
                && this.IS_VALID == dv.IS_VALID
                && this.VariableCategoryId == dv.VariableCategoryId);
        }
    
        /// <summary>
        /// Typed overload with the same seventeen comparisons, chosen without a cast when the
        /// argument is statically a DeviceVariable.
        /// </summary>
        public bool Equals(DeviceVariable dv)
        {
            if (dv == null)
                return false;
    
            return (this.DeviceId == dv.DeviceId
                && this.VarType == dv.VarType
                && this.IdVar == dv.IdVar
                && this.Channel == dv.Channel
                && this.Ke == dv.Ke
                && this.OptionalKe == dv.OptionalKe
                && this.EnergyAudit == dv.EnergyAudit
                && this.KvaNumber == dv.KvaNumber
                && this.DeviceVariableId == dv.DeviceVariableId
                && this.Description == dv.Description
                && this.UoM == dv.UoM
                && this.CT == dv.CT
                && this.PT == dv.PT
                && this.SF == dv.SF
                && this.DeviceFactor == dv.DeviceFactor
                && this.IS_VALID == dv.IS_VALID
                && this.VariableCategoryId == dv.VariableCategoryId);
        }
    
        /// <summary>
        /// Multiplies a running value, starting at 17, by 23 plus each property's hash, and
        /// products wrap silently under C#'s default unchecked arithmetic. For example, a null
        /// DeviceId turns 17 into 17 × 23 = 391. Because the hash is built from mutable properties,
        /// changing one after the object is placed in a hash-based collection leaves it filed under
        /// the old hash.
        /// </summary>
        public override int GetHashCode()
        {
            int hash = 17;
            // Suitable nullity checks etc, of course :)
            hash *= 23 + (DeviceId == null ? 0 : DeviceId.GetHashCode());
            hash *= 23 + (VarType == null ? 0 : VarType.GetHashCode());
            hash *= 23 + (IdVar == null ? 0 : IdVar.GetHashCode());
            hash *= 23 + Channel.GetHashCode();
            hash *= 23 + Ke.GetHashCode();
            hash *= 23 + OptionalKe.GetHashCode();
            hash *= 23 + (EnergyAudit == null ? 0 : EnergyAudit.GetHashCode());
            hash *= 23 + KvaNumber == null ? 0 : KvaNumber.GetHashCode();
            hash *= 23 + DeviceVariableId.GetHashCode();
            hash *= 23 + (Description == null ? 0 : Description.GetHashCode());
            hash *= 23 + (UoM == null ? 0 : UoM.GetHashCode());
            hash *= 23 + CT.GetHashCode();
            hash *= 23 + PT.GetHashCode();
            hash *= 23 + SF.GetHashCode();
            hash *= 23 + DeviceFactor.GetHashCode();
            hash *= 23 + IS_VALID.GetHashCode();
            hash *= 23 + VariableCategoryId.GetHashCode();
            return hash;
        }
        #endregion
    
        #endregion
    }
}
