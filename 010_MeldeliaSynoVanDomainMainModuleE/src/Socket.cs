/*
 * Holds one socket record as an observable entity that tracks its own changes. Each scalar setter
 * stores a value only when it differs from the current one, then calls OnPropertyChanged, which
 * moves the shared ChangeTracker to Modified unless it is Added or Deleted, and raises
 * PropertyChanged. The SocketDevices collection is created on first read and wired to
 * FixupSocketDevices. Each item added to it gets its Socket back-reference set, is recorded with
 * the tracker when tracking is on, and is hooked to this object's ObjectStateChanging; removal
 * reverses this. When the tracker moves to Deleted, HandleObjectStateChanging empties the
 * collection. After deserialization tracking is switched on, which blocks key edits outside the
 * Added state and blocks replacing the collection.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using System.Collections.Specialized;
using Meldelia.SynoVan.Domain.Core.Entities;
using Meldelia.SynoVan.Domain.MainModule.Entities.Metadata;
namespace Meldelia.SynoVan.Domain.MainModule.Entities
{
    // Socket
    [MetadataType(typeof(SocketMetadata))]
    [KnownType(typeof(SocketDevices))]
    public class Socket : IObjectWithChangeTracker, INotifyPropertyChanged
    {
    	#region Primitive Properties
    
    	/// <summary>
    	/// Backing field for the key. Unlike every other scalar here, its setter can refuse a new
    	/// value, depending on the tracker's state.
    	/// </summary>
    	private string _socketId;
    	///<summary>
    	///Unique identification for the socket
    	///</summary>
        public string SocketId
        {
            get { return _socketId; }
            set
            {
                // String inequality compares contents ordinally, so assigning the same text again
                // does nothing. Assigning "abc" over "ABC" counts as a change.
                if (_socketId != value)
                {
                    // Key guard. If tracking is off, any new value is accepted. If tracking is on
                    // and the state is Added, the value is also accepted. If tracking is on and
                    // the state is, for example, Unchanged or Modified, the setter throws and the
                    // old key stays. After deserialization tracking is on, so a loaded socket can
                    // only be re-keyed once tracking has been turned off again.
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'SocketId' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    // The field is assigned before notifying, so handlers that read SocketId back
                    // see the new key. On an Added object, OnPropertyChanged leaves the state as
                    // Added.
                    _socketId = value;
                    OnPropertyChanged("SocketId");
                }
            }
        }
    	/// <summary>
    	/// Free-text field with no format rule in this class. It follows the plain compare, store
    	/// and notify pattern.
    	/// </summary>
    	private string _description;
    	///<summary>
    	///description of the socket
    	///</summary>
        public string Description
        {
            get { return _description; }
            set
            {
                // A change from null to "" is a change here, because null and an empty string are
                // unequal. It marks the object Modified.
                if (_description != value)
                {
                    _description = value;
                    OnPropertyChanged("Description");
                }
            }
        }
    	/// <summary>
    	/// Owner link, held as a plain string. No lookup or validation of the referenced module or
    	/// client happens in this class.
    	/// </summary>
    	private string _clientId;
    	///<summary>
    	///links to the module or client considered the owner of this information
    	///</summary>
        public string ClientId
        {
            get { return _clientId; }
            set
            {
                if (_clientId != value)
                {
                    _clientId = value;
                    OnPropertyChanged("ClientId");
                }
            }
        }
    	/// <summary>
    	/// First of the numbered UserDefined string slots, UserDefined01 through UserDefined100.
    	/// Each stores any string, including null, and shares the same compare, store and notify
    	/// logic. No code in this class reads them apart from their own getters, so their meaning
    	/// rests with callers.
    	/// </summary>
    	private string _userDefined01;
        public string UserDefined01
        {
            get { return _userDefined01; }
            set
            {
                // Example: the field holds "abc". Assigning "abc" stops at this check, with no
                // state change and no event. Assigning "ABC" passes, because the comparison is
                // case-sensitive.
                if (_userDefined01 != value)
                {
                    _userDefined01 = value;
                    OnPropertyChanged("UserDefined01");
                }
            }
        }
    	/// <summary>
    	/// Each slot is independent. Writing this one never touches the other slots or the tracker
    	/// state of related objects.
    	/// </summary>
    	private string _userDefined02;
        public string UserDefined02
        {
            get { return _userDefined02; }
            set
            {
                if (_userDefined02 != value)
                {
                    _userDefined02 = value;
                    // The name passed to OnPropertyChanged must match the property name exactly,
                    // including the zero padding up to 09. Listeners that refresh by name would
                    // otherwise update the wrong property or none.
                    OnPropertyChanged("UserDefined02");
                }
            }
        }
    	/// <summary>
    	/// No trimming happens, so " x" and "x" are different values and switching between them
    	/// raises a change.
    	/// </summary>
    	private string _userDefined03;
        public string UserDefined03
        {
            get { return _userDefined03; }
            set
            {
                if (_userDefined03 != value)
                {
                    // The store happens before OnPropertyChanged, so a handler reading
                    // UserDefined03 sees the new value rather than the old one.
                    _userDefined03 = value;
                    OnPropertyChanged("UserDefined03");
                }
            }
        }
    	/// <summary>
    	/// The notification carries only the property name, not the old or new value. Listeners
    	/// must read the property again to learn what changed.
    	/// </summary>
    	private string _userDefined04;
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
    	/// <summary>
    	/// On an object in the Added state, writing this slot keeps the state as Added while still
    	/// raising PropertyChanged for UserDefined05.
    	/// </summary>
    	private string _userDefined05;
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
    	/// <summary>
    	/// On an object already in the Deleted state, the state stays Deleted but PropertyChanged
    	/// is still raised. Edits to a deleted socket are therefore visible to bound listeners.
    	/// </summary>
    	private string _userDefined06;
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
    	/// <summary>
    	/// The setter enforces no length or format. Rules attached through SocketMetadata apply
    	/// only when some validator reads that metadata, not on assignment.
    	/// </summary>
    	private string _userDefined07;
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
    	/// <summary>
    	/// Returning to an earlier value does not restore Unchanged. Writing "a", then "b", then
    	/// "a" raises two events and leaves the state Modified.
    	/// </summary>
    	private string _userDefined08;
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
    	/// <summary>
    	/// OnPropertyChanged does not check ChangeTrackingEnabled. Even on an untracked object, a
    	/// real change moves the tracker state to Modified unless it is Added or Deleted.
    	/// </summary>
    	private string _userDefined09;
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
    	/// <summary>
    	/// The getter has no side effects: reading a slot neither creates the ChangeTracker nor
    	/// raises an event.
    	/// </summary>
    	private string _userDefined10;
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
    	/// <summary>
    	/// A real change reaches ChangeTracker inside OnPropertyChanged. On a fresh object, the
    	/// first such write is what creates the tracker and subscribes HandleObjectStateChanging.
    	/// </summary>
    	private string _userDefined11;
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
    	/// <summary>
    	/// Handlers run synchronously inside the setter. If one throws, the exception reaches the
    	/// caller after the field has already been assigned and the state already moved to
    	/// Modified.
    	/// </summary>
    	private string _userDefined12;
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
    	/// <summary>
    	/// If a PropertyChanged handler writes this same slot with the value just stored, the
    	/// inequality check stops it at once. A different value raises a nested notification.
    	/// </summary>
    	private string _userDefined13;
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
    	/// <summary>
    	/// OnPropertyChanged is virtual. A derived class that overrides it changes the behaviour of
    	/// every scalar setter, this one included.
    	/// </summary>
    	private string _userDefined14;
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
    	/// <summary>
    	/// Strings are immutable, so the stored value cannot be altered by the caller after
    	/// assignment. Only another call to this setter changes it.
    	/// </summary>
    	private string _userDefined15;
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
    	/// <summary>
    	/// Without the inequality check, every write, even of an identical value, would mark the
    	/// object Modified and raise an event.
    	/// </summary>
    	private string _userDefined16;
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
    	/// <summary>
    	/// Worked trace: the state is Unchanged and the field is null. Assigning "x" passes the
    	/// check, stores "x", moves the state to Modified and raises PropertyChanged with
    	/// "UserDefined17".
    	/// </summary>
    	private string _userDefined17;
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
    	/// <summary>
    	/// Repeating that same assignment of "x" stops at the inequality check, so the state and
    	/// listeners see nothing new.
    	/// </summary>
    	private string _userDefined18;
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
    	/// <summary>
    	/// Unlike SocketId, this slot is not guarded by tracking state. It may be changed in any
    	/// state, including after deserialization has enabled tracking.
    	/// </summary>
    	private string _userDefined19;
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
    	/// <summary>
    	/// PropertyChanged is raised after the state update, so a handler reading
    	/// ChangeTracker.State inside the callback already sees Modified.
    	/// </summary>
    	private string _userDefined20;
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
    	/// <summary>
    	/// Comparison is ordinal and culture-free. An accented letter and its unaccented form
    	/// differ, and so do strings that look alike but use different Unicode code points.
    	/// </summary>
    	private string _userDefined21;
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
    	/// <summary>
    	/// Setting the slot to null from a value is a change and marks the object Modified. Setting
    	/// null when it is already null is ignored.
    	/// </summary>
    	private string _userDefined22;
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
    	/// <summary>
    	/// No event is raised at all unless some handler has been added through the
    	/// INotifyPropertyChanged interface. The tracker state still changes regardless.
    	/// </summary>
    	private string _userDefined23;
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
    	/// <summary>
    	/// Scalar edits like this one go through OnPropertyChanged. Replacing the SocketDevices
    	/// collection goes through OnNavigationPropertyChanged and does not change the state.
    	/// </summary>
    	private string _userDefined24;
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
    	/// <summary>
    	/// A whitespace-only string is stored as given and is unequal to "", so switching between
    	/// the two counts as an edit.
    	/// </summary>
    	private string _userDefined25;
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
    	/// <summary>
    	/// If the object is later deleted, HandleObjectStateChanging clears only the navigation
    	/// collection. Values in these slots stay as they were.
    	/// </summary>
    	private string _userDefined26;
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
    	/// <summary>
    	/// Deserialization writes through these same setters only if the serializer uses
    	/// properties. Any state change made while loading is separate from the tracking that
    	/// OnDeserializedMethod switches on afterwards.
    	/// </summary>
    	private string _userDefined27;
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
    	/// <summary>
    	/// A derived class may extend the setter pattern by overriding OnPropertyChanged. This
    	/// property itself is not virtual and cannot be overridden.
    	/// </summary>
    	private string _userDefined28;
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
    	/// <summary>
    	/// The event name string is hard-coded rather than derived, so renaming the property also
    	/// requires changing this literal.
    	/// </summary>
    	private string _userDefined29;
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
    	/// <summary>
    	/// Identical text arriving as a new string instance still compares equal, because string !=
    	/// compares contents rather than references.
    	/// </summary>
    	private string _userDefined30;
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
    	/// <summary>
    	/// Example on an Added object: assigning "y" stores "y", leaves the state Added and raises
    	/// PropertyChanged with "UserDefined31".
    	/// </summary>
    	private string _userDefined31;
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
    	/// <summary>
    	/// Example on a Deleted object: assigning "z" stores "z", leaves the state Deleted and
    	/// still notifies listeners.
    	/// </summary>
    	private string _userDefined32;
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
    	/// <summary>
    	/// Writes from several callers interleave without any locking in this class. The last
    	/// completed assignment is the one kept.
    	/// </summary>
    	private string _userDefined33;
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
    	/// <summary>
    	/// No normalization of line endings or case happens, so "A\r\n" and "A\n" are different
    	/// values.
    	/// </summary>
    	private string _userDefined34;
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
    	/// <summary>
    	/// The getter returns exactly what was stored, with no defaulting. A slot never written
    	/// returns null.
    	/// </summary>
    	private string _userDefined35;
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
    	/// <summary>
    	/// The state goes to Modified for any real change to any slot. Nothing records which slot
    	/// changed beyond the single PropertyChanged name.
    	/// </summary>
    	private string _userDefined36;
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
    	/// <summary>
    	/// A handler attached after a write does not see that earlier change; notifications are not
    	/// replayed.
    	/// </summary>
    	private string _userDefined37;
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
    	/// <summary>
    	/// Setting a value and then setting it back within one handler callback still produces two
    	/// state checks and two events.
    	/// </summary>
    	private string _userDefined38;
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
    	/// <summary>
    	/// As with every other scalar here, storing a value does not validate ClientId, SocketId or
    	/// any other field.
    	/// </summary>
    	private string _userDefined39;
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
    	/// <summary>
    	/// This slot has no summary of its own. The shared pattern described at UserDefined01
    	/// applies unchanged.
    	/// </summary>
    	private string _userDefined40;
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
    	/// <summary>
    	/// The null check on _propertyChanged in OnPropertyChanged means a change with no listeners
    	/// only updates the field and the state.
    	/// </summary>
    	private string _userDefined41;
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
    	/// <summary>
    	/// Equal strings differing only in Unicode normalization form are unequal here, because the
    	/// comparison is ordinal.
    	/// </summary>
    	private string _userDefined42;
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
    	/// <summary>
    	/// A change marks the whole entity Modified. Whatever persists it sees an entity-level
    	/// state, not per-slot flags.
    	/// </summary>
    	private string _userDefined43;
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
    	/// <summary>
    	/// Writes made before any ChangeTracker exists still create one through OnPropertyChanged,
    	/// because the getter builds it lazily.
    	/// </summary>
    	private string _userDefined44;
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
    	/// <summary>
    	/// Reading then writing back the same value, for example obj.UserDefined45 =
    	/// obj.UserDefined45, never marks the object Modified.
    	/// </summary>
    	private string _userDefined45;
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
    	/// <summary>
    	/// A handler that unsubscribes itself during the callback affects only later notifications,
    	/// not the current one.
    	/// </summary>
    	private string _userDefined46;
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
    	/// <summary>
    	/// Empty and null remain distinct throughout: the slot returns whichever was last assigned.
    	/// </summary>
    	private string _userDefined47;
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
    	/// The setter raises at most one PropertyChanged per call, and only for this property's
    	/// name.
    	/// </summary>
    	private string _userDefined48;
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
    	/// <summary>
    	/// If OnPropertyChanged is overridden to throw, the field assignment above it has already
    	/// happened and is not rolled back.
    	/// </summary>
    	private string _userDefined49;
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
    	/// <summary>
    	/// The stored text is not checked against any list of allowed values; any string is kept.
    	/// </summary>
    	private string _userDefined50;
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
    	/// <summary>
    	/// Assigning the same value as the current one is a complete no-op, including for listeners
    	/// that expect an echo.
    	/// </summary>
    	private string _userDefined51;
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
    	/// <summary>
    	/// A long string is stored whole. Any truncation to a column size happens, if at all,
    	/// outside this class.
    	/// </summary>
    	private string _userDefined52;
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
    	/// <summary>
    	/// Key protection applies only to SocketId. This slot may change even while the object is
    	/// tracked and Unchanged.
    	/// </summary>
    	private string _userDefined53;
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
    	/// <summary>
    	/// PropertyChanged fires on the thread that performs the assignment. Bound listeners
    	/// receive it on that thread.
    	/// </summary>
    	private string _userDefined54;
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
    	/// <summary>
    	/// The state transition depends only on the current state: Unchanged or Modified become
    	/// Modified, while Added and Deleted stay as they are.
    	/// </summary>
    	private string _userDefined55;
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
    	/// <summary>
    	/// Writing to this slot does not mark any SocketDevices item as changed; only this socket's
    	/// tracker is touched.
    	/// </summary>
    	private string _userDefined56;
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
    	/// <summary>
    	/// The slot's value survives a change of the ChangeTracker instance, because it is held in
    	/// this object's own field.
    	/// </summary>
    	private string _userDefined57;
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
    	/// <summary>
    	/// Changes made while tracking is disabled still move the state to Modified, so a later
    	/// StartTracking-style enablement may begin from Modified.
    	/// </summary>
    	private string _userDefined58;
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
    	/// <summary>
    	/// As elsewhere, the comparison uses the field value, so a value changed through the field
    	/// directly would bypass notification.
    	/// </summary>
    	private string _userDefined59;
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
    	/// <summary>
    	/// Every write path for this slot goes through this setter. There is no bulk-assign method
    	/// that skips notification.
    	/// </summary>
    	private string _userDefined60;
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
    	/// <summary>
    	/// An empty string assigned over null marks the object Modified, which can matter if
    	/// callers treat both as blank.
    	/// </summary>
    	private string _userDefined61;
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
    	/// <summary>
    	/// Handlers added several times receive several callbacks per change, because multicast
    	/// delegates keep duplicates.
    	/// </summary>
    	private string _userDefined62;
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
    	/// <summary>
    	/// The event sender is always this socket instance, so one handler can serve several
    	/// sockets and tell them apart by sender.
    	/// </summary>
    	private string _userDefined63;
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
    	/// <summary>
    	/// Assigning through reflection by name still runs this setter and its checks, unlike
    	/// writing the backing field directly.
    	/// </summary>
    	private string _userDefined64;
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
    	/// <summary>
    	/// The state change and the event happen only when the value differs. Callers cannot force
    	/// a notification by reassigning the same value.
    	/// </summary>
    	private string _userDefined65;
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
    	/// <summary>
    	/// Trailing spaces are kept, so "x " and "x" count as different values.
    	/// </summary>
    	private string _userDefined66;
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
    	/// <summary>
    	/// The stored reference is returned as-is; callers receive the same string object that was
    	/// assigned.
    	/// </summary>
    	private string _userDefined67;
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
    	/// <summary>
    	/// Changing this slot on a deleted socket keeps it Deleted, so the edit alone does not
    	/// revive the record.
    	/// </summary>
    	private string _userDefined68;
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
    	/// <summary>
    	/// A PropertyChanged handler may read other slots safely; they are plain fields with no
    	/// side effects on read.
    	/// </summary>
    	private string _userDefined69;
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
    	/// <summary>
    	/// The slot keeps its value after ClearNavigationProperties runs on delete, because only
    	/// SocketDevices is emptied.
    	/// </summary>
    	private string _userDefined70;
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
    	/// <summary>
    	/// Assignment order between slots does not matter: each write is handled independently and
    	/// the final state is the same.
    	/// </summary>
    	private string _userDefined71;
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
    	/// <summary>
    	/// The event argument is created fresh for each notification and holds only the property
    	/// name.
    	/// </summary>
    	private string _userDefined72;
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
    	/// <summary>
    	/// Writes that arrive while the object is being deserialized still reach OnPropertyChanged.
    	/// IsDeserializing only affects collection fixup.
    	/// </summary>
    	private string _userDefined73;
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
    	/// <summary>
    	/// Slot values are compared before the tracker is consulted, so an unchanged write never
    	/// creates a tracker.
    	/// </summary>
    	private string _userDefined74;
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
    	/// <summary>
    	/// The slot has no default value. A newly constructed socket returns null until it is
    	/// assigned.
    	/// </summary>
    	private string _userDefined75;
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
    	/// <summary>
    	/// Raising PropertyChanged with a name that no listener binds to is harmless; the state
    	/// change still happens.
    	/// </summary>
    	private string _userDefined76;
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
    	/// <summary>
    	/// The Modified state set here is not cleared by this class. Any reset back to Unchanged is
    	/// left to other code.
    	/// </summary>
    	private string _userDefined77;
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
    	/// <summary>
    	/// A value containing commas or other separators is kept whole. No splitting happens here,
    	/// unlike how EMail is described.
    	/// </summary>
    	private string _userDefined78;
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
    	/// <summary>
    	/// Case-only edits such as "abc" to "Abc" count as changes and mark the object Modified.
    	/// </summary>
    	private string _userDefined79;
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
    	/// <summary>
    	/// Two consecutive different writes raise two events. Listeners are not coalesced or
    	/// batched.
    	/// </summary>
    	private string _userDefined80;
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
    	/// <summary>
    	/// This setter is the only place this backing field is written in the class, so the
    	/// notification cannot be skipped by other members.
    	/// </summary>
    	private string _userDefined81;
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
    	/// The key check used by SocketId is absent here, so this slot can change even during
    	/// tracking in any state.
    	/// </summary>
    	private string _userDefined82;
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
    	/// <summary>
    	/// As with all slots, a change is announced with this slot's own name, never with a shared
    	/// or generic name.
    	/// </summary>
    	private string _userDefined83;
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
    	/// <summary>
    	/// Handlers that throw stop later handlers in the multicast chain from running for this
    	/// change.
    	/// </summary>
    	private string _userDefined84;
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
    	/// <summary>
    	/// A null assignment is accepted without error and is treated like any other value for
    	/// comparison.
    	/// </summary>
    	private string _userDefined85;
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
    	/// <summary>
    	/// Reading the slot never affects tracking, so bindings that poll the getter do not mark
    	/// the object dirty.
    	/// </summary>
    	private string _userDefined86;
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
    	/// <summary>
    	/// Strings with different lengths are always unequal, so even one extra character triggers
    	/// the change path.
    	/// </summary>
    	private string _userDefined87;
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
    	/// <summary>
    	/// This slot is not part of the key and is not referenced by FixupSocketDevices or the
    	/// cascade-delete hooks.
    	/// </summary>
    	private string _userDefined88;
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
    	/// <summary>
    	/// Assigning within an OnPropertyChanged override for another property re-enters this
    	/// setter normally, with its own checks.
    	/// </summary>
    	private string _userDefined89;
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
    	/// <summary>
    	/// Like the earlier slots, this one relies on the virtual OnPropertyChanged for both state
    	/// and event handling.
    	/// </summary>
    	private string _userDefined90;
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
    	/// <summary>
    	/// Repeated identical writes in a loop cost only one string comparison each and produce no
    	/// events.
    	/// </summary>
    	private string _userDefined91;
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
    	/// <summary>
    	/// The value is not copied or transformed; the field holds exactly the reference passed in.
    	/// </summary>
    	private string _userDefined92;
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
    	/// <summary>
    	/// A Deleted object still stores the new value, so reading it back shows the edit even
    	/// though the state does not change.
    	/// </summary>
    	private string _userDefined93;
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
    	/// <summary>
    	/// Nothing enforces that slots are filled in order. Any slot may be set or left null
    	/// independently of the rest.
    	/// </summary>
    	private string _userDefined94;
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
    	/// <summary>
    	/// Where several slots change together, each raises its own notification in the order the
    	/// assignments run.
    	/// </summary>
    	private string _userDefined95;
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
    	/// <summary>
    	/// The setter runs no validation attributes itself, even if the metadata type declares some
    	/// for this property.
    	/// </summary>
    	private string _userDefined96;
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
    	/// <summary>
    	/// Setting an empty string over an empty string is ignored, because the two compare equal.
    	/// </summary>
    	private string _userDefined97;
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
    	/// <summary>
    	/// An Added object stays Added after this write, so whatever saves it continues to treat it
    	/// as new.
    	/// </summary>
    	private string _userDefined98;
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
    	/// <summary>
    	/// The tracker state and the event are updated only after the field already holds the new
    	/// value.
    	/// </summary>
    	private string _userDefined99;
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
    	/// <summary>
    	/// Last numbered slot, with three digits in its name. The event literal must match
    	/// "UserDefined100" exactly.
    	/// </summary>
    	private string _userDefined100;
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
    	/// DateTime is a value type, so this field starts as DateTime.MinValue until assigned.
    	/// DateTime equality compares ticks only and ignores Kind, so a Utc value and a Local value
    	/// with the same ticks count as equal and raise no change.
    	/// </summary>
    	private DateTime _insertedDateTime;
    	///<summary>
    	///date the record first inserted into the database
    	///</summary>
        public DateTime InsertedDateTime
        {
            get { return _insertedDateTime; }
            set
            {
                // Example: the field holds MinValue. Assigning any later time passes this check,
                // stores it, marks the object Modified unless Added or Deleted, and notifies.
                if (_insertedDateTime != value)
                {
                    _insertedDateTime = value;
                    OnPropertyChanged("InsertedDateTime");
                }
            }
        }
    	/// <summary>
    	/// The three address lines are separate fields. Editing each raises its own change, and
    	/// nothing joins or reorders them.
    	/// </summary>
    	private string _locationAddress1;
    	///<summary>
    	///first line of the installation address of the socket
    	///</summary>
        public string LocationAddress1
        {
            get { return _locationAddress1; }
            set
            {
                if (_locationAddress1 != value)
                {
                    _locationAddress1 = value;
                    OnPropertyChanged("LocationAddress1");
                }
            }
        }
    	/// <summary>
    	/// An empty second or third line is kept as given; no line is shifted up when an earlier
    	/// one is cleared.
    	/// </summary>
    	private string _locationAddress2;
    	///<summary>
    	///second line of the installation address of the socket
    	///</summary>
        public string LocationAddress2
        {
            get { return _locationAddress2; }
            set
            {
                if (_locationAddress2 != value)
                {
                    _locationAddress2 = value;
                    OnPropertyChanged("LocationAddress2");
                }
            }
        }
    	private string _locationAddress3;
    	///<summary>
    	///third line of the installation address of the socket
    	///</summary>
        public string LocationAddress3
        {
            get { return _locationAddress3; }
            set
            {
                if (_locationAddress3 != value)
                {
                    _locationAddress3 = value;
                    OnPropertyChanged("LocationAddress3");
                }
            }
        }
    	/// <summary>
    	/// City text is stored as given, with no case folding, so "Paris" and "paris" count as
    	/// different values.
    	/// </summary>
    	private string _city;
    	///<summary>
    	///city of the socket installation address
    	///</summary>
        public string City
        {
            get { return _city; }
            set
            {
                if (_city != value)
                {
                    _city = value;
                    OnPropertyChanged("City");
                }
            }
        }
    	/// <summary>
    	/// This address-state string is separate from ChangeTracker.State. Inside this class, bare
    	/// State means this text, while tracking state is always read through ChangeTracker.
    	/// </summary>
    	private string _state;
    	///<summary>
    	///state of the socket installation address
    	///</summary>
        public string State
        {
            get { return _state; }
            set
            {
                if (_state != value)
                {
                    _state = value;
                    OnPropertyChanged("State");
                }
            }
        }
    	/// <summary>
    	/// Although the summary allows several comma-delimited addresses, the setter keeps the
    	/// whole string and neither splits nor checks the addresses.
    	/// </summary>
    	private string _eMail;
    	///<summary>
    	///email address to whom the socket employee or general alerts should be sent to.  Can be single or comma delimited multiple e-mails
    	///</summary>
        public string EMail
        {
            get { return _eMail; }
            set
            {
                if (_eMail != value)
                {
                    _eMail = value;
                    OnPropertyChanged("EMail");
                }
            }
        }
    	/// <summary>
    	/// Free-text comment field following the plain compare, store and notify pattern.
    	/// </summary>
    	private string _addressComments;
    	///<summary>
    	///any comments regarding socket installation location railings for instance
    	///</summary>
        public string AddressComments
        {
            get { return _addressComments; }
            set
            {
                if (_addressComments != value)
                {
                    _addressComments = value;
                    OnPropertyChanged("AddressComments");
                }
            }
        }
    	/// <summary>
    	/// Coordinates are kept as text and never parsed, so "12.50" and "12.5" are unequal and
    	/// count as a change even though the numbers match.
    	/// </summary>
    	private string _gPSLatitude;
        public string GPSLatitude
        {
            get { return _gPSLatitude; }
            set
            {
                if (_gPSLatitude != value)
                {
                    _gPSLatitude = value;
                    OnPropertyChanged("GPSLatitude");
                }
            }
        }
    	/// <summary>
    	/// Latitude and longitude are set independently. Updating a position takes two assignments
    	/// and raises two events, with no pairing between them.
    	/// </summary>
    	private string _gPSLongitude;
    	///<summary>
    	///gps calculation
    	///</summary>
        public string GPSLongitude
        {
            get { return _gPSLongitude; }
            set
            {
                if (_gPSLongitude != value)
                {
                    _gPSLongitude = value;
                    OnPropertyChanged("GPSLongitude");
                }
            }
        }
    	/// <summary>
    	/// Altitude is text as well, so units or formatting are whatever the caller supplies.
    	/// </summary>
    	private string _altitude;
    	///<summary>
    	///altitude calculation
    	///</summary>
        public string Altitude
        {
            get { return _altitude; }
            set
            {
                if (_altitude != value)
                {
                    _altitude = value;
                    OnPropertyChanged("Altitude");
                }
            }
        }
    	/// <summary>
    	/// Nullable DateTime uses lifted comparison: null against null is equal and ignored, null
    	/// against a value is unequal, and two values compare by ticks. Clearing it from a value to
    	/// null therefore marks the object Modified.
    	/// </summary>
    	private Nullable<DateTime> _uPDATE_DATETIME;
    	///<summary>
    	///last date/time this record was uploaded/updated by an external system system.  used in data syncronization to ensure back and forth equality between databases.  It is almost always modified external to the SynoVan set of databases via EDI or interface functions.
    	///</summary>
        public Nullable<DateTime> UPDATE_DATETIME
        {
            get { return _uPDATE_DATETIME; }
            set
            {
                if (_uPDATE_DATETIME != value)
                {
                    _uPDATE_DATETIME = value;
                    OnPropertyChanged("UPDATE_DATETIME");
                }
            }
        }
        #endregion
    
        #region Navigation Properties
    
    	/// <summary>
    	/// Null until the getter or setter first supplies a collection. Every consumer goes through
    	/// the property, so the fixup handler is always attached before items arrive.
    	/// </summary>
    	private TrackableCollection<SocketDevices> _socketDevices;
        public TrackableCollection<SocketDevices> SocketDevices
        {
            get
            {
                // Lazy creation subscribes FixupSocketDevices immediately, so every later add or
                // remove on the new collection is fixed up.
                if (_socketDevices == null)
                {
                    _socketDevices = new TrackableCollection<SocketDevices>();
                    _socketDevices.CollectionChanged += FixupSocketDevices;
                }
                return _socketDevices;
            }
            set
            {
                // Assigning the same collection instance is a no-op and does not throw, even while
                // tracking is on.
                if (!ReferenceEquals(_socketDevices, value))
                {
                    // Replacing the collection while tracking is on would bypass the per-item
                    // recording done in FixupSocketDevices, so it is refused outright.
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                
                    // The old collection is detached first: its change handler is removed and each
                    // item's HandleCascadeDelete is unsubscribed from this tracker, so later
                    // deletes of this socket no longer reach those items.
                    if (_socketDevices != null)
                    {
                       _socketDevices.CollectionChanged -= FixupSocketDevices;
                        foreach (var item in _socketDevices)
                        {
                            ChangeTracker.ObjectStateChanging -= item.HandleCascadeDelete;
                        }
                    }
                    _socketDevices = value;
                    // The new collection's items are hooked for cascade delete. FixupSocketDevices
                    // does not run for them here, so their Socket properties are left as they
                    // were.
                    if (_socketDevices != null)
                    {
                        _socketDevices.CollectionChanged += FixupSocketDevices;
                        foreach (var item in _socketDevices)
                        {
                            ChangeTracker.ObjectStateChanging += item.HandleCascadeDelete;
                        }
                    }
                    // Collection replacement raises PropertyChanged but leaves the tracker state
                    // untouched, unlike scalar edits.
                    OnNavigationPropertyChanged("SocketDevices");
                }
            }
        }
    
        #endregion
        #region Change Tracking
    
        /// <summary>
        /// Example: the state is Unchanged, so it becomes Modified. If it is Added it stays Added;
        /// if Deleted, it stays Deleted. In every case the event is then raised. Touching
        /// ChangeTracker here creates it on first use.
        /// </summary>
        protected virtual void OnPropertyChanged(String propertyName)
        {
            if (ChangeTracker.State != ObjectState.Added && ChangeTracker.State != ObjectState.Deleted)
            {
                ChangeTracker.State = ObjectState.Modified;
            }
            // Listeners are reached only through the private delegate behind the explicit
            // interface event.
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    
        /// <summary>
        /// Used for collection replacement, so only listeners hear of it and the entity's persisted
        /// state is unaffected.
        /// </summary>
        protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    
        /// <summary>
        /// The event is implemented explicitly, so subscribers must go through an
        /// INotifyPropertyChanged reference. Their handlers land in _propertyChanged.
        /// </summary>
        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }
        private event PropertyChangedEventHandler _propertyChanged;
        /// <summary>
        /// Created on demand by the getter. It is replaced only through the setter, which moves the
        /// state-change subscription to the new instance.
        /// </summary>
        private ObjectChangeTracker _changeTracker;
    
        public ObjectChangeTracker ChangeTracker
        {
            get
            {
                // The lazy path wires HandleObjectStateChanging at creation, so a tracker obtained
                // through this property always notifies this socket of state changes.
                if (_changeTracker == null)
                {
                    _changeTracker = new ObjectChangeTracker();
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
                return _changeTracker;
            }
            // The old tracker is unsubscribed before the swap, so only the current tracker can
            // clear navigation on delete. Assigning null is allowed, and the next read then builds
            // a fresh tracker.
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
        /// Reacts only to a move to Deleted. Other transitions pass through without effect.
        /// </summary>
        private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                // Emptying SocketDevices on delete detaches the devices from this socket through
                // whatever removal notifications the collection raises.
                ClearNavigationProperties();
            }
        }
    
        #endregion
    
        #region Association Fixup
        
        /// <summary>
        /// True only between the serializer's OnDeserializing and OnDeserialized callbacks. While
        /// it is true, FixupSocketDevices does nothing.
        /// </summary>
        protected bool IsDeserializing { get; private set; }
        
        /// <summary>
        /// Called by serializers that honour OnDeserializing before members are filled. Setting the
        /// flag keeps items loaded into SocketDevices from being re-parented or recorded as new
        /// additions.
        /// </summary>
        [OnDeserializing]
        public void OnDeserializingMethod(StreamingContext context)
        {
            IsDeserializing = true;
        }
        
        /// <summary>
        /// Called after members are filled. Clearing the flag restores fixup for later edits.
        /// </summary>
        [OnDeserialized]
        public void OnDeserializedMethod(StreamingContext context)
        {
            IsDeserializing = false;
            // Tracking starts for every deserialized socket. From here on, changing SocketId
            // throws unless the state is Added, and replacing SocketDevices throws.
            ChangeTracker.ChangeTrackingEnabled = true;
        }
        
        /// <summary>
        /// Virtual, so a derived type with more navigation properties can clear them too. Here only
        /// the device collection is emptied.
        /// </summary>
        protected virtual void ClearNavigationProperties()
        {
            SocketDevices.Clear();
        }
    
    	/// <summary>
    	/// Runs on each CollectionChanged of SocketDevices. New items are processed before old
    	/// ones, so a replace first attaches the incoming item and then detaches the outgoing one.
    	/// </summary>
    	private void FixupSocketDevices(object sender, NotifyCollectionChangedEventArgs e)
            {
                // Skipping fixup while loading leaves the serialized links and tracking records as
                // they were stored.
                if (IsDeserializing)
                {
                    return;
                }
                if (e.NewItems != null)
                {
                    foreach (SocketDevices item in e.NewItems)
                    {
                        // Each added device is pointed back at this socket before any tracking
                        // work, so the link exists even when tracking is off.
                        item.Socket = this;
                        // With tracking on, an untracked device is started first, then the
                        // addition is recorded under the name SocketDevices. With tracking off,
                        // neither step happens.
                        if (ChangeTracker.ChangeTrackingEnabled)
                        {
                            if (!item.ChangeTracker.ChangeTrackingEnabled)
                            {
                                item.StartTracking();
                            }
                            ChangeTracker.RecordAdditionToCollectionProperties("SocketDevices", item);
                        }
                        // Each added device is hooked to this socket's ObjectStateChanging,
                        // whatever the tracking state, so deleting the socket reaches its
                        // HandleCascadeDelete.
                        ChangeTracker.ObjectStateChanging += item.HandleCascadeDelete;
                    }
                }
    
                if (e.OldItems != null)
                {
                    foreach (SocketDevices item in e.OldItems)
                    {
                        // The back-reference is cleared only if it still points here. A device
                        // already moved to another socket keeps its new link.
                        if (ReferenceEquals(item.Socket, this))
                        {
                            item.Socket = null;
                        }
                        // With tracking on, the removal is recorded and a device not in the Added
                        // state is marked deleted. A device added since tracking began is only
                        // recorded as removed.
                        if (ChangeTracker.ChangeTrackingEnabled)
                        {
                            ChangeTracker.RecordRemovalFromCollectionProperties("SocketDevices", item);
                            if (item.ChangeTracker.State != ObjectState.Added)
                            {
                                item.MarkAsDeleted();
                            }
                        }
                        // The cascade-delete hook is removed for every departing device, so a
                        // later delete of this socket no longer reaches it.
                        ChangeTracker.ObjectStateChanging -= item.HandleCascadeDelete;
                    }
                }
            }
        #endregion
    }
}
