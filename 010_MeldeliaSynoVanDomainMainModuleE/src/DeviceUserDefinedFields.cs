/*
 * Holds one hundred free-form string slots keyed by DeviceId and keeps them linked to a single
 * Device as a self-tracking entity. Each setter compares the old and new values, stores the new
 * one and calls OnPropertyChanged, which moves the ChangeTracker to Modified unless the entity is
 * Added or Deleted, then raises PropertyChanged. The Device navigation property and FixupDevice
 * keep both ends of the link in step: a new Device gets its DeviceUserDefinedFields back-reference
 * set and lends its DeviceId, a replaced one is detached, and the prior Device is recorded in the
 * tracker's OriginalValues. Key and relationship changes are refused once tracking is on and the
 * entity is not Added. While data-contract deserialization runs, IsDeserializing turns the fixup
 * logic off, and the OnDeserialized callback switches tracking on afterwards.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Runtime;
using System.Runtime.Serialization;

using Meldelia.SynoVan.Domain.Core.Entities;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core;
using Meldelia.SynoVan.Domain.MainModule.Entities;
namespace Meldelia.SynoVan.Domain.MainModule.Entities
{
    /// <summary>
    /// Registers Device as a known type, so data-contract serialization of this entity's graph can
    /// carry the Device instance held in the Device property.
    /// </summary>
    [KnownType(typeof(Device))]
    public class DeviceUserDefinedFields : IObjectWithChangeTracker, INotifyPropertyChanged
    {
        #region Primitive Properties
    
        /// <summary>
        /// Key of the entity and the value shared with the linked Device. It may change freely
        /// while tracking is off or the entity is Added; any other tracked state makes a real
        /// change throw.
        /// </summary>
        public string DeviceId
        {
            get { return _deviceId; }
            set
            {
                // String inequality compares text, not references. Assigning the same text is
                // therefore a no-op: no exception, no event and no state change, even on a tracked
                // Unchanged entity. Null and the empty string count as different values.
                if (_deviceId != value)
                {
                    // Example: tracking on, state Unchanged, DeviceId "A", assign "B", and this
                    // throws before anything is stored, so the old key and Device stay intact.
                    // With state Added, or tracking off, the same assignment goes through.
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'DeviceId' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    // During deserialization members are restored one at a time. Skipping this
                    // block keeps a Device that was already restored from being dropped just
                    // because DeviceId has not been filled in yet.
                    if (!IsDeserializing)
                    {
                        // A linked Device whose key no longer matches is cut loose. Example:
                        // Device.DeviceId is "A" and "B" is assigned, so Device becomes null. That
                        // runs the Device setter and FixupDevice, which clear the old Device's
                        // back-reference and record it as an original value. Passing null never
                        // trips the Device setter's guard.
                        if (Device != null && Device.DeviceId != value)
                        {
                            Device = null;
                        }
                    }
                    // The key is stored only after the guard and the detach step have run, so a
                    // thrown exception leaves the old value in place.
                    _deviceId = value;
                    // Routed through OnPropertyChanged rather than the plain event, so a key
                    // change also marks an Unchanged entity as Modified.
                    OnPropertyChanged("DeviceId");
                }
            }
        }
        /// <summary>
        /// Backing field for DeviceId. It stays null until it is assigned directly or copied from a
        /// Device in FixupDevice.
        /// </summary>
        private string _deviceId;
    
        /// <summary>
        /// First of the free-form slots. None of these slots touch the key or the Device link, so
        /// they can be set in any tracker state without throwing.
        /// </summary>
        public string UserDefined01
        {
            get { return _userDefined01; }
            set
            {
                // Same-value assignments, including null to null, return early. Rebinding a UI
                // with unchanged text does not turn an Unchanged entity into Modified.
                if (_userDefined01 != value)
                {
                    // The field is written before notifying, so PropertyChanged handlers that read
                    // the property back see the new value.
                    _userDefined01 = value;
                    // Example: the entity is Unchanged and "x" replaces null. OnPropertyChanged
                    // sets the state to Modified and then raises PropertyChanged with the name
                    // "UserDefined01".
                    OnPropertyChanged("UserDefined01");
                }
            }
        }
        private string _userDefined01;
    
        /// <summary>
        /// Unlike DeviceId, this setter has no ChangeTrackingEnabled or state check. It behaves the
        /// same whether the entity is tracked or not.
        /// </summary>
        public string UserDefined02
        {
            get { return _userDefined02; }
            set
            {
                if (_userDefined02 != value)
                {
                    // Each slot has its own backing field. Changing one slot raises the event only
                    // for that slot's name, so a listener filtering on names gets one event per
                    // changed slot.
                    _userDefined02 = value;
                    // The name passed here must match the property name exactly, because binding
                    // frameworks match PropertyChangedEventArgs.PropertyName against it.
                    OnPropertyChanged("UserDefined02");
                }
            }
        }
        private string _userDefined02;
    
        public string UserDefined03
        {
            get { return _userDefined03; }
            set
            {
                if (_userDefined03 != value)
                {
                    _userDefined03 = value;
                    OnPropertyChanged("UserDefined03");
                }
            }
        }
        private string _userDefined03;
    
        public string UserDefined04
        {
            get { return _userDefined04; }
            set
            {
                if (_userDefined04 != value)
                {
                    _userDefined04 = value;
                    OnPropertyChanged("UserDefined04");
                }
            }
        }
        private string _userDefined04;
    
        public string UserDefined05
        {
            get { return _userDefined05; }
            set
            {
                if (_userDefined05 != value)
                {
                    _userDefined05 = value;
                    OnPropertyChanged("UserDefined05");
                }
            }
        }
        private string _userDefined05;
    
        public string UserDefined06
        {
            get { return _userDefined06; }
            set
            {
                if (_userDefined06 != value)
                {
                    _userDefined06 = value;
                    OnPropertyChanged("UserDefined06");
                }
            }
        }
        private string _userDefined06;
    
        public string UserDefined07
        {
            get { return _userDefined07; }
            set
            {
                if (_userDefined07 != value)
                {
                    _userDefined07 = value;
                    OnPropertyChanged("UserDefined07");
                }
            }
        }
        private string _userDefined07;
    
        public string UserDefined08
        {
            get { return _userDefined08; }
            set
            {
                if (_userDefined08 != value)
                {
                    _userDefined08 = value;
                    OnPropertyChanged("UserDefined08");
                }
            }
        }
        private string _userDefined08;
    
        public string UserDefined09
        {
            get { return _userDefined09; }
            set
            {
                if (_userDefined09 != value)
                {
                    _userDefined09 = value;
                    OnPropertyChanged("UserDefined09");
                }
            }
        }
        private string _userDefined09;
    
        public string UserDefined10
        {
            get { return _userDefined10; }
            set
            {
                if (_userDefined10 != value)
                {
                    _userDefined10 = value;
                    OnPropertyChanged("UserDefined10");
                }
            }
        }
        private string _userDefined10;
    
        public string UserDefined11
        {
            get { return _userDefined11; }
            set
            {
                if (_userDefined11 != value)
                {
                    _userDefined11 = value;
                    OnPropertyChanged("UserDefined11");
                }
            }
        }
        private string _userDefined11;
    
        public string UserDefined12
        {
            get { return _userDefined12; }
            set
            {
                if (_userDefined12 != value)
                {
                    _userDefined12 = value;
                    OnPropertyChanged("UserDefined12");
                }
            }
        }
        private string _userDefined12;
    
        public string UserDefined13
        {
            get { return _userDefined13; }
            set
            {
                if (_userDefined13 != value)
                {
                    _userDefined13 = value;
                    OnPropertyChanged("UserDefined13");
                }
            }
        }
        private string _userDefined13;
    
        public string UserDefined14
        {
            get { return _userDefined14; }
            set
            {
                if (_userDefined14 != value)
                {
                    _userDefined14 = value;
                    OnPropertyChanged("UserDefined14");
                }
            }
        }
        private string _userDefined14;
    
        public string UserDefined15
        {
            get { return _userDefined15; }
            set
            {
                if (_userDefined15 != value)
                {
                    _userDefined15 = value;
                    OnPropertyChanged("UserDefined15");
                }
            }
        }
        private string _userDefined15;
    
        public string UserDefined16
        {
            get { return _userDefined16; }
            set
            {
                if (_userDefined16 != value)
                {
                    _userDefined16 = value;
                    OnPropertyChanged("UserDefined16");
                }
            }
        }
        private string _userDefined16;
    
        public string UserDefined17
        {
            get { return _userDefined17; }
            set
            {
                if (_userDefined17 != value)
                {
                    _userDefined17 = value;
                    OnPropertyChanged("UserDefined17");
                }
            }
        }
        private string _userDefined17;
    
        public string UserDefined18
        {
            get { return _userDefined18; }
            set
            {
                if (_userDefined18 != value)
                {
                    _userDefined18 = value;
                    OnPropertyChanged("UserDefined18");
                }
            }
        }
        private string _userDefined18;
    
        public string UserDefined19
        {
            get { return _userDefined19; }
            set
            {
                if (_userDefined19 != value)
                {
                    _userDefined19 = value;
                    OnPropertyChanged("UserDefined19");
                }
            }
        }
        private string _userDefined19;
    
        public string UserDefined20
        {
            get { return _userDefined20; }
            set
            {
                if (_userDefined20 != value)
                {
                    _userDefined20 = value;
                    OnPropertyChanged("UserDefined20");
                }
            }
        }
        private string _userDefined20;
    
        public string UserDefined21
        {
            get { return _userDefined21; }
            set
            {
                if (_userDefined21 != value)
                {
                    _userDefined21 = value;
                    OnPropertyChanged("UserDefined21");
                }
            }
        }
        private string _userDefined21;
    
        public string UserDefined22
        {
            get { return _userDefined22; }
            set
            {
                if (_userDefined22 != value)
                {
                    _userDefined22 = value;
                    OnPropertyChanged("UserDefined22");
                }
            }
        }
        private string _userDefined22;
    
        public string UserDefined23
        {
            get { return _userDefined23; }
            set
            {
                if (_userDefined23 != value)
                {
                    _userDefined23 = value;
                    OnPropertyChanged("UserDefined23");
                }
            }
        }
        private string _userDefined23;
    
        public string UserDefined24
        {
            get { return _userDefined24; }
            set
            {
                if (_userDefined24 != value)
                {
                    _userDefined24 = value;
                    OnPropertyChanged("UserDefined24");
                }
            }
        }
        private string _userDefined24;
    
        public string UserDefined25
        {
            get { return _userDefined25; }
            set
            {
                if (_userDefined25 != value)
                {
                    _userDefined25 = value;
                    OnPropertyChanged("UserDefined25");
                }
            }
        }
        private string _userDefined25;
    
        public string UserDefined26
        {
            get { return _userDefined26; }
            set
            {
                if (_userDefined26 != value)
                {
                    _userDefined26 = value;
                    OnPropertyChanged("UserDefined26");
                }
            }
        }
        private string _userDefined26;
    
        public string UserDefined27
        {
            get { return _userDefined27; }
            set
            {
                if (_userDefined27 != value)
                {
                    _userDefined27 = value;
                    OnPropertyChanged("UserDefined27");
                }
            }
        }
        private string _userDefined27;
    
        public string UserDefined28
        {
            get { return _userDefined28; }
            set
            {
                if (_userDefined28 != value)
                {
                    _userDefined28 = value;
                    OnPropertyChanged("UserDefined28");
                }
            }
        }
        private string _userDefined28;
    
        public string UserDefined29
        {
            get { return _userDefined29; }
            set
            {
                if (_userDefined29 != value)
                {
                    _userDefined29 = value;
                    OnPropertyChanged("UserDefined29");
                }
            }
        }
        private string _userDefined29;
    
        public string UserDefined30
        {
            get { return _userDefined30; }
            set
            {
                if (_userDefined30 != value)
                {
                    _userDefined30 = value;
                    OnPropertyChanged("UserDefined30");
                }
            }
        }
        private string _userDefined30;
    
        public string UserDefined31
        {
            get { return _userDefined31; }
            set
            {
                if (_userDefined31 != value)
                {
                    _userDefined31 = value;
                    OnPropertyChanged("UserDefined31");
                }
            }
        }
        private string _userDefined31;
    
        public string UserDefined32
        {
            get { return _userDefined32; }
            set
            {
                if (_userDefined32 != value)
                {
                    _userDefined32 = value;
                    OnPropertyChanged("UserDefined32");
                }
            }
        }
        private string _userDefined32;
    
        public string UserDefined33
        {
            get { return _userDefined33; }
            set
            {
                if (_userDefined33 != value)
                {
                    _userDefined33 = value;
                    OnPropertyChanged("UserDefined33");
                }
            }
        }
        private string _userDefined33;
    
        public string UserDefined34
        {
            get { return _userDefined34; }
            set
            {
                if (_userDefined34 != value)
                {
                    _userDefined34 = value;
                    OnPropertyChanged("UserDefined34");
                }
            }
        }
        private string _userDefined34;
    
        public string UserDefined35
        {
            get { return _userDefined35; }
            set
            {
                if (_userDefined35 != value)
                {
                    _userDefined35 = value;
                    OnPropertyChanged("UserDefined35");
                }
            }
        }
        private string _userDefined35;
    
        public string UserDefined36
        {
            get { return _userDefined36; }
            set
            {
                if (_userDefined36 != value)
                {
                    _userDefined36 = value;
                    OnPropertyChanged("UserDefined36");
                }
            }
        }
        private string _userDefined36;
    
        public string UserDefined37
        {
            get { return _userDefined37; }
            set
            {
                if (_userDefined37 != value)
                {
                    _userDefined37 = value;
                    OnPropertyChanged("UserDefined37");
                }
            }
        }
        private string _userDefined37;
    
        public string UserDefined38
        {
            get { return _userDefined38; }
            set
            {
                if (_userDefined38 != value)
                {
                    _userDefined38 = value;
                    OnPropertyChanged("UserDefined38");
                }
            }
        }
        private string _userDefined38;
    
        public string UserDefined39
        {
            get { return _userDefined39; }
            set
            {
                if (_userDefined39 != value)
                {
                    _userDefined39 = value;
                    OnPropertyChanged("UserDefined39");
                }
            }
        }
        private string _userDefined39;
    
        public string UserDefined40
        {
            get { return _userDefined40; }
            set
            {
                if (_userDefined40 != value)
                {
                    _userDefined40 = value;
                    OnPropertyChanged("UserDefined40");
                }
            }
        }
        private string _userDefined40;
    
        public string UserDefined41
        {
            get { return _userDefined41; }
            set
            {
                if (_userDefined41 != value)
                {
                    _userDefined41 = value;
                    OnPropertyChanged("UserDefined41");
                }
            }
        }
        private string _userDefined41;
    
        public string UserDefined42
        {
            get { return _userDefined42; }
            set
            {
                if (_userDefined42 != value)
                {
                    _userDefined42 = value;
                    OnPropertyChanged("UserDefined42");
                }
            }
        }
        private string _userDefined42;
    
        public string UserDefined43
        {
            get { return _userDefined43; }
            set
            {
                if (_userDefined43 != value)
                {
                    _userDefined43 = value;
                    OnPropertyChanged("UserDefined43");
                }
            }
        }
        private string _userDefined43;
    
        public string UserDefined44
        {
            get { return _userDefined44; }
            set
            {
                if (_userDefined44 != value)
                {
                    _userDefined44 = value;
                    OnPropertyChanged("UserDefined44");
                }
            }
        }
        private string _userDefined44;
    
        public string UserDefined45
        {
            get { return _userDefined45; }
            set
            {
                if (_userDefined45 != value)
                {
                    _userDefined45 = value;
                    OnPropertyChanged("UserDefined45");
                }
            }
        }
        private string _userDefined45;
    
        public string UserDefined46
        {
            get { return _userDefined46; }
            set
            {
                if (_userDefined46 != value)
                {
                    _userDefined46 = value;
                    OnPropertyChanged("UserDefined46");
                }
            }
        }
        private string _userDefined46;
    
        public string UserDefined47
        {
            get { return _userDefined47; }
            set
            {
                if (_userDefined47 != value)
                {
                    _userDefined47 = value;
                    OnPropertyChanged("UserDefined47");
                }
            }
        }
        /// <summary>
        /// The setters in this region do no length, format or content checks. Any string, including
        /// null or the empty string, is stored as given.
        /// </summary>
        private string _userDefined47;
    
        public string UserDefined48
        {
            get { return _userDefined48; }
            set
            {
                if (_userDefined48 != value)
                {
                    _userDefined48 = value;
                    OnPropertyChanged("UserDefined48");
                }
            }
        }
        private string _userDefined48;
    
        public string UserDefined49
        {
            get { return _userDefined49; }
            set
            {
                if (_userDefined49 != value)
                {
                    _userDefined49 = value;
                    OnPropertyChanged("UserDefined49");
                }
            }
        }
        private string _userDefined49;
    
        public string UserDefined50
        {
            get { return _userDefined50; }
            set
            {
                if (_userDefined50 != value)
                {
                    _userDefined50 = value;
                    OnPropertyChanged("UserDefined50");
                }
            }
        }
        private string _userDefined50;
    
        public string UserDefined51
        {
            get { return _userDefined51; }
            set
            {
                if (_userDefined51 != value)
                {
                    _userDefined51 = value;
                    OnPropertyChanged("UserDefined51");
                }
            }
        }
        private string _userDefined51;
    
        public string UserDefined52
        {
            get { return _userDefined52; }
            set
            {
                if (_userDefined52 != value)
                {
                    _userDefined52 = value;
                    OnPropertyChanged("UserDefined52");
                }
            }
        }
        private string _userDefined52;
    
        public string UserDefined53
        {
            get { return _userDefined53; }
            set
            {
                if (_userDefined53 != value)
                {
                    _userDefined53 = value;
                    OnPropertyChanged("UserDefined53");
                }
            }
        }
        private string _userDefined53;
    
        public string UserDefined54
        {
            get { return _userDefined54; }
            set
            {
                if (_userDefined54 != value)
                {
                    _userDefined54 = value;
                    OnPropertyChanged("UserDefined54");
                }
            }
        }
        private string _userDefined54;
    
        public string UserDefined55
        {
            get { return _userDefined55; }
            set
            {
                if (_userDefined55 != value)
                {
                    _userDefined55 = value;
                    OnPropertyChanged("UserDefined55");
                }
            }
        }
        private string _userDefined55;
    
        public string UserDefined56
        {
            get { return _userDefined56; }
            set
            {
                if (_userDefined56 != value)
                {
                    _userDefined56 = value;
                    OnPropertyChanged("UserDefined56");
                }
            }
        }
        private string _userDefined56;
    
        public string UserDefined57
        {
            get { return _userDefined57; }
            set
            {
                if (_userDefined57 != value)
                {
                    _userDefined57 = value;
                    OnPropertyChanged("UserDefined57");
                }
            }
        }
        private string _userDefined57;
    
        public string UserDefined58
        {
            get { return _userDefined58; }
            set
            {
                if (_userDefined58 != value)
                {
                    _userDefined58 = value;
                    OnPropertyChanged("UserDefined58");
                }
            }
        }
        private string _userDefined58;
    
        public string UserDefined59
        {
            get { return _userDefined59; }
            set
            {
                if (_userDefined59 != value)
                {
                    _userDefined59 = value;
                    OnPropertyChanged("UserDefined59");
                }
            }
        }
        private string _userDefined59;
    
        public string UserDefined60
        {
            get { return _userDefined60; }
            set
            {
                if (_userDefined60 != value)
                {
                    _userDefined60 = value;
                    OnPropertyChanged("UserDefined60");
                }
            }
        }
        private string _userDefined60;
    
        public string UserDefined61
        {
            get { return _userDefined61; }
            set
            {
                if (_userDefined61 != value)
                {
                    _userDefined61 = value;
                    OnPropertyChanged("UserDefined61");
                }
            }
        }
        private string _userDefined61;
    
        public string UserDefined62
        {
            get { return _userDefined62; }
            set
            {
                if (_userDefined62 != value)
                {
                    _userDefined62 = value;
                    OnPropertyChanged("UserDefined62");
                }
            }
        }
        private string _userDefined62;
    
        public string UserDefined63
        {
            get { return _userDefined63; }
            set
            {
                if (_userDefined63 != value)
                {
                    _userDefined63 = value;
                    OnPropertyChanged("UserDefined63");
                }
            }
        }
        private string _userDefined63;
    
        public string UserDefined64
        {
            get { return _userDefined64; }
            set
            {
                if (_userDefined64 != value)
                {
                    _userDefined64 = value;
                    OnPropertyChanged("UserDefined64");
                }
            }
        }
        private string _userDefined64;
    
        public string UserDefined65
        {
            get { return _userDefined65; }
            set
            {
                if (_userDefined65 != value)
                {
                    _userDefined65 = value;
                    OnPropertyChanged("UserDefined65");
                }
            }
        }
        private string _userDefined65;
    
        public string UserDefined66
        {
            get { return _userDefined66; }
            set
            {
                if (_userDefined66 != value)
                {
                    _userDefined66 = value;
                    OnPropertyChanged("UserDefined66");
                }
            }
        }
        private string _userDefined66;
    
        public string UserDefined67
        {
            get { return _userDefined67; }
            set
            {
                if (_userDefined67 != value)
                {
                    _userDefined67 = value;
                    OnPropertyChanged("UserDefined67");
                }
            }
        }
        private string _userDefined67;
    
        public string UserDefined68
        {
            get { return _userDefined68; }
            set
            {
                if (_userDefined68 != value)
                {
                    _userDefined68 = value;
                    OnPropertyChanged("UserDefined68");
                }
            }
        }
        private string _userDefined68;
    
        public string UserDefined69
        {
            get { return _userDefined69; }
            set
            {
                if (_userDefined69 != value)
                {
                    _userDefined69 = value;
                    OnPropertyChanged("UserDefined69");
                }
            }
        }
        private string _userDefined69;
    
        public string UserDefined70
        {
            get { return _userDefined70; }
            set
            {
                if (_userDefined70 != value)
                {
                    _userDefined70 = value;
                    OnPropertyChanged("UserDefined70");
                }
            }
        }
        private string _userDefined70;
    
        public string UserDefined71
        {
            get { return _userDefined71; }
            set
            {
                if (_userDefined71 != value)
                {
                    _userDefined71 = value;
                    OnPropertyChanged("UserDefined71");
                }
            }
        }
        private string _userDefined71;
    
        public string UserDefined72
        {
            get { return _userDefined72; }
            set
            {
                if (_userDefined72 != value)
                {
                    _userDefined72 = value;
                    OnPropertyChanged("UserDefined72");
                }
            }
        }
        private string _userDefined72;
    
        public string UserDefined73
        {
            get { return _userDefined73; }
            set
            {
                if (_userDefined73 != value)
                {
                    _userDefined73 = value;
                    OnPropertyChanged("UserDefined73");
                }
            }
        }
        private string _userDefined73;
    
        public string UserDefined74
        {
            get { return _userDefined74; }
            set
            {
                if (_userDefined74 != value)
                {
                    _userDefined74 = value;
                    OnPropertyChanged("UserDefined74");
                }
            }
        }
        private string _userDefined74;
    
        public string UserDefined75
        {
            get { return _userDefined75; }
            set
            {
                if (_userDefined75 != value)
                {
                    _userDefined75 = value;
                    OnPropertyChanged("UserDefined75");
                }
            }
        }
        private string _userDefined75;
    
        public string UserDefined76
        {
            get { return _userDefined76; }
            set
            {
                if (_userDefined76 != value)
                {
                    _userDefined76 = value;
                    OnPropertyChanged("UserDefined76");
                }
            }
        }
        private string _userDefined76;
    
        public string UserDefined77
        {
            get { return _userDefined77; }
            set
            {
                if (_userDefined77 != value)
                {
                    _userDefined77 = value;
                    OnPropertyChanged("UserDefined77");
                }
            }
        }
        private string _userDefined77;
    
        public string UserDefined78
        {
            get { return _userDefined78; }
            set
            {
                if (_userDefined78 != value)
                {
                    _userDefined78 = value;
                    OnPropertyChanged("UserDefined78");
                }
            }
        }
        private string _userDefined78;
    
        public string UserDefined79
        {
            get { return _userDefined79; }
            set
            {
                if (_userDefined79 != value)
                {
                    _userDefined79 = value;
                    OnPropertyChanged("UserDefined79");
                }
            }
        }
        private string _userDefined79;
    
        public string UserDefined80
        {
            get { return _userDefined80; }
            set
            {
                if (_userDefined80 != value)
                {
                    _userDefined80 = value;
                    OnPropertyChanged("UserDefined80");
                }
            }
        }
        private string _userDefined80;
    
        public string UserDefined81
        {
            get { return _userDefined81; }
            set
            {
                if (_userDefined81 != value)
                {
                    _userDefined81 = value;
                    OnPropertyChanged("UserDefined81");
                }
            }
        }
        /// <summary>
        /// A change while the entity is Deleted still stores the value and raises the event, but
        /// OnPropertyChanged leaves the state at Deleted.
        /// </summary>
        private string _userDefined81;
    
        public string UserDefined82
        {
            get { return _userDefined82; }
            set
            {
                if (_userDefined82 != value)
                {
                    _userDefined82 = value;
                    OnPropertyChanged("UserDefined82");
                }
            }
        }
        private string _userDefined82;
    
        public string UserDefined83
        {
            get { return _userDefined83; }
            set
            {
                if (_userDefined83 != value)
                {
                    _userDefined83 = value;
                    OnPropertyChanged("UserDefined83");
                }
            }
        }
        private string _userDefined83;
    
        public string UserDefined84
        {
            get { return _userDefined84; }
            set
            {
                if (_userDefined84 != value)
                {
                    _userDefined84 = value;
                    OnPropertyChanged("UserDefined84");
                }
            }
        }
        private string _userDefined84;
    
        public string UserDefined85
        {
            get { return _userDefined85; }
            set
            {
                if (_userDefined85 != value)
                {
                    _userDefined85 = value;
                    OnPropertyChanged("UserDefined85");
                }
            }
        }
        private string _userDefined85;
    
        public string UserDefined86
        {
            get { return _userDefined86; }
            set
            {
                if (_userDefined86 != value)
                {
                    _userDefined86 = value;
                    OnPropertyChanged("UserDefined86");
                }
            }
        }
        private string _userDefined86;
    
        public string UserDefined87
        {
            get { return _userDefined87; }
            set
            {
                if (_userDefined87 != value)
                {
                    _userDefined87 = value;
                    OnPropertyChanged("UserDefined87");
                }
            }
        }
        private string _userDefined87;
    
        public string UserDefined88
        {
            get { return _userDefined88; }
            set
            {
                if (_userDefined88 != value)
                {
                    _userDefined88 = value;
                    OnPropertyChanged("UserDefined88");
                }
            }
        }
        private string _userDefined88;
    
        public string UserDefined89
        {
            get { return _userDefined89; }
            set
            {
                if (_userDefined89 != value)
                {
                    _userDefined89 = value;
                    OnPropertyChanged("UserDefined89");
                }
            }
        }
        private string _userDefined89;
    
        public string UserDefined90
        {
            get { return _userDefined90; }
            set
            {
                if (_userDefined90 != value)
                {
                    _userDefined90 = value;
                    OnPropertyChanged("UserDefined90");
                }
            }
        }
        private string _userDefined90;
    
        public string UserDefined91
        {
            get { return _userDefined91; }
            set
            {
                if (_userDefined91 != value)
                {
                    _userDefined91 = value;
                    OnPropertyChanged("UserDefined91");
                }
            }
        }
        private string _userDefined91;
    
        public string UserDefined92
        {
            get { return _userDefined92; }
            set
            {
                if (_userDefined92 != value)
                {
                    _userDefined92 = value;
                    OnPropertyChanged("UserDefined92");
                }
            }
        }
        private string _userDefined92;
    
        public string UserDefined93
        {
            get { return _userDefined93; }
            set
            {
                if (_userDefined93 != value)
                {
                    _userDefined93 = value;
                    OnPropertyChanged("UserDefined93");
                }
            }
        }
        private string _userDefined93;
    
        public string UserDefined94
        {
            get { return _userDefined94; }
            set
            {
                if (_userDefined94 != value)
                {
                    _userDefined94 = value;
                    OnPropertyChanged("UserDefined94");
                }
            }
        }
        private string _userDefined94;
    
        public string UserDefined95
        {
            get { return _userDefined95; }
            set
            {
                if (_userDefined95 != value)
                {
                    _userDefined95 = value;
                    OnPropertyChanged("UserDefined95");
                }
            }
        }
        private string _userDefined95;
    
        public string UserDefined96
        {
            get { return _userDefined96; }
            set
            {
                if (_userDefined96 != value)
                {
                    _userDefined96 = value;
                    OnPropertyChanged("UserDefined96");
                }
            }
        }
        private string _userDefined96;
    
        public string UserDefined97
        {
            get { return _userDefined97; }
            set
            {
                if (_userDefined97 != value)
                {
                    _userDefined97 = value;
                    OnPropertyChanged("UserDefined97");
                }
            }
        }
        private string _userDefined97;
    
        public string UserDefined98
        {
            get { return _userDefined98; }
            set
            {
                if (_userDefined98 != value)
                {
                    _userDefined98 = value;
                    OnPropertyChanged("UserDefined98");
                }
            }
        }
        private string _userDefined98;
    
        public string UserDefined99
        {
            get { return _userDefined99; }
            set
            {
                if (_userDefined99 != value)
                {
                    _userDefined99 = value;
                    OnPropertyChanged("UserDefined99");
                }
            }
        }
        private string _userDefined99;
    
        /// <summary>
        /// Last of the one hundred slots, handled exactly like the others. A slot added later needs
        /// its own backing field and matching name string to take part in change tracking.
        /// </summary>
        public string UserDefined100
        {
            get { return _userDefined100; }
            set
            {
                if (_userDefined100 != value)
                {
                    _userDefined100 = value;
                    OnPropertyChanged("UserDefined100");
                }
            }
        }
        /// <summary>
        /// Backing field for the final slot. It is null until assigned, like all the slot fields.
        /// </summary>
        private string _userDefined100;

        #endregion 
        #region Navigation Properties
    
        /// <summary>
        /// Navigation to the principal Device of an identifying relationship. Setting it fixes up
        /// the other end and DeviceId, and the change is recorded through the tracker's original
        /// values rather than through the entity's Modified state.
        /// </summary>
        public Device Device
        {
            get { return _device; }
            set
            {
                // Reference comparison: assigning the same instance does nothing. If the Device's
                // own back-reference logic assigns this same instance back here, the check also
                // keeps the fixup from running twice.
                if (!ReferenceEquals(_device, value))
                {
                    // Example: tracking on, state Unchanged, DeviceId "A", and a Device whose
                    // DeviceId is "B" is assigned, so this throws. A Device with DeviceId "A"
                    // passes, and assigning null always passes, so the link can be cleared in any
                    // state.
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added && value != null && DeviceId != value.DeviceId)
                    {
                        throw new InvalidOperationException("The principal end of an identifying relationship can only be changed when the dependent end is in the Added state.");
                    }
                    // The outgoing Device is captured before the field is overwritten, because
                    // FixupDevice needs it both to detach it and to record it as the original
                    // value.
                    var previousValue = _device;
                    _device = value;
                    // Fixup runs before notification, so PropertyChanged handlers observe both
                    // ends of the link and DeviceId already consistent.
                    FixupDevice(previousValue);
                    // Uses OnNavigationPropertyChanged, so swapping the Device raises the event
                    // without moving the entity to Modified. The relationship change lives in
                    // OriginalValues instead.
                    OnNavigationPropertyChanged("Device");
                }
            }
        }
        /// <summary>
        /// Backing field for Device, null until assigned. It is compared by reference in the
        /// setter.
        /// </summary>
        private Device _device;

        #endregion

        #region ChangeTracking
    
        /// <summary>
        /// Shared by every scalar setter. It marks the entity as changed and then notifies.
        /// Overrides should keep the state update, or edits will stop being tracked.
        /// </summary>
        protected virtual void OnPropertyChanged(String propertyName)
        {
            // State transitions: Unchanged or Modified becomes Modified, while Added and Deleted
            // stay as they are. An entity that is new, or scheduled for removal, is not downgraded
            // to a plain update.
            if (ChangeTracker.State != ObjectState.Added && ChangeTracker.State != ObjectState.Deleted)
            {
                ChangeTracker.State = ObjectState.Modified;
            }
            // The private event is null when nobody has subscribed, so raising it only happens
            // after this check.
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    
        /// <summary>
        /// Raises PropertyChanged for navigation changes only. The tracker state is left alone,
        /// unlike OnPropertyChanged.
        /// </summary>
        protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    
        /// <summary>
        /// Explicit interface implementation: a subscriber must hold the object as
        /// INotifyPropertyChanged to attach. Handlers are forwarded into the private
        /// _propertyChanged event.
        /// </summary>
        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }
        /// <summary>
        /// Holds every PropertyChanged subscriber. It is invoked from OnPropertyChanged and
        /// OnNavigationPropertyChanged.
        /// </summary>
        private event PropertyChangedEventHandler _propertyChanged;
        /// <summary>
        /// Created on first access through ChangeTracker or supplied through its setter. Whichever
        /// instance it holds carries this entity's subscription to ObjectStateChanging.
        /// </summary>
        private ObjectChangeTracker _changeTracker;
    
        /// <summary>
        /// The getter never returns null. The first read creates a tracker and wires
        /// HandleObjectStateChanging to it, so every setter that queries ChangeTracker works even
        /// on a fresh instance.
        /// </summary>
        public ObjectChangeTracker ChangeTracker
        {
            get
            {
                if (_changeTracker == null)
                {
                    _changeTracker = new ObjectChangeTracker();
                    // Subscribing here means a move to Deleted on the tracker clears the Device
                    // link through HandleObjectStateChanging.
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
                return _changeTracker;
            }
            // Replacing the tracker moves the subscription from the old instance to the new one.
            // Assigning null is allowed, and the next read of the getter then builds a fresh
            // tracker.
            set
            {
                if (_changeTracker != null)
                {
                    // Without this, state changes on a discarded tracker would still clear this
                    // entity's navigation properties.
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
        /// Reacts to the tracker's ObjectStateChanging event. Only a transition to Deleted does
        /// anything; every other state is ignored.
        /// </summary>
        private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                // Dropping the Device on delete detaches this entity from the Device's
                // back-reference through FixupDevice. Setting null never hits the Device setter's
                // exception.
                ClearNavigationProperties();
            }
        }
    
        /// <summary>
        /// True only between the OnDeserializing and OnDeserialized callbacks. The DeviceId setter
        /// and FixupDevice check it to skip link maintenance while members are half restored.
        /// </summary>
        protected bool IsDeserializing { get; private set; }
        
        [OnDeserializing]
        public void OnDeserializingMethod(StreamingContext context)
        {
            // Set before any member is restored, so property setters invoked by the serializer
            // skip the fixup and detach logic.
            IsDeserializing = true;
        }
        
        [OnDeserialized]
        public void OnDeserializedMethod(StreamingContext context)
        {
            // Cleared once the graph is fully restored, so later assignments run the normal fixup.
            IsDeserializing = false;
            // Deserialized entities come back with tracking enabled, so key changes on them are
            // guarded. The guard applies unless their restored state is Added.
            ChangeTracker.ChangeTrackingEnabled = true;
        }
    
        /// <summary>
        /// Has the same signature as an ObjectStateChanging handler. When the sender's new state is
        /// Deleted, it calls MarkAsDeleted on this entity; other states are ignored.
        /// </summary>
        internal void HandleCascadeDelete(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                this.MarkAsDeleted();
            }
        }

        #endregion
        #region Association Fixup
    
        /// <summary>
        /// Virtual so derived types can clear more links. Setting Device to null never throws, so
        /// this is always possible on delete.
        /// </summary>
        protected virtual void ClearNavigationProperties()
        {
            Device = null;
        }
    
        /// <summary>
        /// Keeps the Device link consistent after the Device field changes. It detaches the
        /// previous Device, attaches the new one and copies its key, and records the previous
        /// Device as an original value while tracking is on.
        /// </summary>
        private void FixupDevice(Device previousValue)
        {
            // While deserializing, both ends are restored from the stream, so back-references and
            // original values are left untouched.
            if (IsDeserializing)
            {
                return;
            }
    
            // The old Device's back-reference is cleared only if it still points at this instance.
            // A Device already linked to another DeviceUserDefinedFields keeps that link.
            if (previousValue != null && ReferenceEquals(previousValue.DeviceUserDefinedFields, this))
            {
                previousValue.DeviceUserDefinedFields = null;
            }
    
            // No attach work happens when the link is being cleared. Only the detach step and the
            // original-value bookkeeping apply then.
            if (Device != null)
            {
                // Makes the link two-way, so code navigating from the Device reaches this entity.
                Device.DeviceUserDefinedFields = this;
                // Copies the key through the DeviceId setter. When the ids already match, that
                // setter does nothing. When they differ, the Device setter has already ensured
                // that tracking is off or the state is Added, so the copy cannot throw.
                DeviceId = Device.DeviceId;
            }
    
            // Original values are recorded only under tracking, so untracked or freshly
            // deserialized graphs carry no relationship history.
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                // Handles a revert. Example: the original Device is D1, and assigning D2 records
                // D1. Assigning D1 again finds D1 stored and equal to Device, so the entry is
                // removed and the link reads as unchanged.
                if (ChangeTracker.OriginalValues.ContainsKey("Device")
                    && ChangeTracker.OriginalValues["Device"] == Device)
                {
                    ChangeTracker.OriginalValues.Remove("Device");
                }
                else
                {
                    // Records the previous Device, which may be null, under the key "Device" when
                    // the new value does not return the link to its stored original.
                    ChangeTracker.RecordOriginalValue("Device", previousValue);
                }
                // A Device attached to a tracked entity gets tracking started as well, so later
                // changes on the Device side are recorded too.
                if (Device != null && !Device.ChangeTracker.ChangeTrackingEnabled)
                {
                    Device.StartTracking();
                }
            }
        }

        #endregion
    }
}
