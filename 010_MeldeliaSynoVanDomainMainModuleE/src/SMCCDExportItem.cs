/*
 * Holds one cut/reconnect order row as plain text fields, plus an integer key, the matched device
 * id, an error message and three boolean flags. Every setter compares the new value with the
 * stored one. Only a real change goes through OnPropertyChanged, which raises PropertyChanged and
 * moves an unchanged item to Modified. There are no navigation properties, so the change tracker
 * is created without any state-change handler and nothing is cleared on delete. Tracking is
 * enabled after deserialization, and from then on Id is fixed unless the item is in the Added
 * state.
 */
using Meldelia.SynoVan.Domain.Core.Entities;
using System;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Meldelia.SynoVan.Domain.MainModule.Entities
{
    /// <summary>
    /// Row of an SMC cut/reconnect order (the CDSMC file, copied field by field from CDSMCObject), with
    /// the device it was matched to, the error found, and the flags that hand it to the caller and the
    /// unpacker.
    /// </summary>
    public class SMCCDExportItem : IObjectWithChangeTracker, INotifyPropertyChanged
    {
        #region Primitive Properties

        /// <summary>
        /// Id is the key. Example: after deserialization tracking is on and the state is Unchanged,
        /// so setting Id from 3 to 5 throws InvalidOperationException. Setting it to 3 again
        /// returns quietly, because the equality check comes first. On a new item whose tracking is
        /// off, or one marked Added, the key can be changed freely.
        /// </summary>
        public int Id
        {
            get { return _id; }
            set
            {
                if (_id != value)
                {
                    // The guard runs before the field is written, so a rejected key change leaves
                    // both the value and the tracker state untouched.
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'Id' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _id = value;
                    OnPropertyChanged("Id");
                }
            }
        }
        private int _id;

        /// <summary>
        /// Strings compare by value here, so assigning equal text raises no event and keeps the
        /// state. Assigning null over a value, or a value over null, counts as a change.
        /// </summary>
        public string CONTRACTOR
        {
            get { return _cONTRACTOR; }
            set
            {
                if (_cONTRACTOR != value)
                {
                    _cONTRACTOR = value;
                    OnPropertyChanged("CONTRACTOR");
                }
            }
        }
        private string _cONTRACTOR;

        public string ORDERNO
        {
            get { return _oRDERNO; }
            set
            {
                if (_oRDERNO != value)
                {
                    _oRDERNO = value;
                    OnPropertyChanged("ORDERNO");
                }
            }
        }
        private string _oRDERNO;

        public string SVCNO
        {
            get { return _sVCNO; }
            set
            {
                if (_sVCNO != value)
                {
                    _sVCNO = value;
                    OnPropertyChanged("SVCNO");
                }
            }
        }
        private string _sVCNO;

        /// <summary>
        /// The date is kept as text and nothing here parses or checks it, so whatever format the
        /// row carries is stored as it arrives.
        /// </summary>
        public string EMISIONDT
        {
            get { return _eMISIONDT; }
            set
            {
                if (_eMISIONDT != value)
                {
                    _eMISIONDT = value;
                    OnPropertyChanged("EMISIONDT");
                }
            }
        }
        private string _eMISIONDT;

        public string OPTYPE
        {
            get { return _oPTYPE; }
            set
            {
                if (_oPTYPE != value)
                {
                    _oPTYPE = value;
                    OnPropertyChanged("OPTYPE");
                }
            }
        }
        private string _oPTYPE;

        public string ORDSUBTP
        {
            get { return _oRDSUBTP; }
            set
            {
                if (_oRDSUBTP != value)
                {
                    _oRDSUBTP = value;
                    OnPropertyChanged("ORDSUBTP");
                }
            }
        }
        private string _oRDSUBTP;

        public string OPMOTIVE
        {
            get { return _oPMOTIVE; }
            set
            {
                if (_oPMOTIVE != value)
                {
                    _oPMOTIVE = value;
                    OnPropertyChanged("OPMOTIVE");
                }
            }
        }
        private string _oPMOTIVE;

        /// <summary>
        /// Like the other order fields, RATE is stored as given, with no trimming, padding or
        /// validation.
        /// </summary>
        public string RATE
        {
            get { return _rATE; }
            set
            {
                if (_rATE != value)
                {
                    _rATE = value;
                    OnPropertyChanged("RATE");
                }
            }
        }
        private string _rATE;

        public string OWNER
        {
            get { return _oWNER; }
            set
            {
                if (_oWNER != value)
                {
                    _oWNER = value;
                    OnPropertyChanged("OWNER");
                }
            }
        }
        private string _oWNER;

        public string ADDRESS
        {
            get { return _aDDRESS; }
            set
            {
                if (_aDDRESS != value)
                {
                    _aDDRESS = value;
                    OnPropertyChanged("ADDRESS");
                }
            }
        }
        private string _aDDRESS;

        public string LOCALIZATION
        {
            get { return _lOCALIZATION; }
            set
            {
                if (_lOCALIZATION != value)
                {
                    _lOCALIZATION = value;
                    OnPropertyChanged("LOCALIZATION");
                }
            }
        }
        private string _lOCALIZATION;

        public string STATECODE
        {
            get { return _sTATECODE; }
            set
            {
                if (_sTATECODE != value)
                {
                    _sTATECODE = value;
                    OnPropertyChanged("STATECODE");
                }
            }
        }
        private string _sTATECODE;

        public string STATEDESCRIPTION
        {
            get { return _sTATEDESCRIPTION; }
            set
            {
                if (_sTATEDESCRIPTION != value)
                {
                    _sTATEDESCRIPTION = value;
                    OnPropertyChanged("STATEDESCRIPTION");
                }
            }
        }
        private string _sTATEDESCRIPTION;

        public string SLEVEL
        {
            get { return _sLEVEL; }
            set
            {
                if (_sLEVEL != value)
                {
                    _sLEVEL = value;
                    OnPropertyChanged("SLEVEL");
                }
            }
        }
        private string _sLEVEL;

        public string SUCURSAL
        {
            get { return _sUCURSAL; }
            set
            {
                if (_sUCURSAL != value)
                {
                    _sUCURSAL = value;
                    OnPropertyChanged("SUCURSAL");
                }
            }
        }
        private string _sUCURSAL;

        public string CYCLE
        {
            get { return _cYCLE; }
            set
            {
                if (_cYCLE != value)
                {
                    _cYCLE = value;
                    OnPropertyChanged("CYCLE");
                }
            }
        }
        private string _cYCLE;

        public string GROUP
        {
            get { return _gROUP; }
            set
            {
                if (_gROUP != value)
                {
                    _gROUP = value;
                    OnPropertyChanged("GROUP");
                }
            }
        }
        private string _gROUP;

        public string BLOCK
        {
            get { return _bLOCK; }
            set
            {
                if (_bLOCK != value)
                {
                    _bLOCK = value;
                    OnPropertyChanged("BLOCK");
                }
            }
        }
        private string _bLOCK;

        public string CORRELATIVE
        {
            get { return _cORRELATIVE; }
            set
            {
                if (_cORRELATIVE != value)
                {
                    _cORRELATIVE = value;
                    OnPropertyChanged("CORRELATIVE");
                }
            }
        }
        private string _cORRELATIVE;

        public string MODEL
        {
            get { return _mODEL; }
            set
            {
                if (_mODEL != value)
                {
                    _mODEL = value;
                    OnPropertyChanged("MODEL");
                }
            }
        }
        private string _mODEL;

        public string BRAND
        {
            get { return _bRAND; }
            set
            {
                if (_bRAND != value)
                {
                    _bRAND = value;
                    OnPropertyChanged("BRAND");
                }
            }
        }
        private string _bRAND;

        public string NUMBER
        {
            get { return _nUMBER; }
            set
            {
                if (_nUMBER != value)
                {
                    _nUMBER = value;
                    OnPropertyChanged("NUMBER");
                }
            }
        }
        private string _nUMBER;

        /// <summary>
        /// DEBT, DEBTAGE and PRIORITY are strings, so no numeric range is enforced here, and any
        /// ordering or arithmetic on them needs a conversion outside this class.
        /// </summary>
        public string DEBT
        {
            get { return _dEBT; }
            set
            {
                if (_dEBT != value)
                {
                    _dEBT = value;
                    OnPropertyChanged("DEBT");
                }
            }
        }
        private string _dEBT;

        public string DEBTAGE
        {
            get { return _dEBTAGE; }
            set
            {
                if (_dEBTAGE != value)
                {
                    _dEBTAGE = value;
                    OnPropertyChanged("DEBTAGE");
                }
            }
        }
        private string _dEBTAGE;

        public string PRIORITY
        {
            get { return _pRIORITY; }
            set
            {
                if (_pRIORITY != value)
                {
                    _pRIORITY = value;
                    OnPropertyChanged("PRIORITY");
                }
            }
        }
        private string _pRIORITY;

        public string OBSERVATIONS
        {
            get { return _oBSERVATIONS; }
            set
            {
                if (_oBSERVATIONS != value)
                {
                    _oBSERVATIONS = value;
                    OnPropertyChanged("OBSERVATIONS");
                }
            }
        }
        private string _oBSERVATIONS;

        /// <summary>
        /// The error text is an ordinary tracked field. Setting or clearing it marks a tracked,
        /// unchanged item Modified like any other property.
        /// </summary>
        public string ErrorMessage
        {
            get { return _errorMessage; }
            set
            {
                if (_errorMessage != value)
                {
                    _errorMessage = value;
                    OnPropertyChanged("ErrorMessage");
                }
            }
        }
        private string _errorMessage;

        /// <summary>
        /// A plain string with no Device navigation property behind it, so no link to a device
        /// entity is kept or checked when this changes.
        /// </summary>
        public string DeviceId
        {
            get { return _deviceId; }
            set
            {
                if (_deviceId != value)
                {
                    _deviceId = value;
                    OnPropertyChanged("DeviceId");
                }
            }
        }
        private string _deviceId;

        /// <summary>
        /// The three flags start false. Each assignment that flips one raises PropertyChanged under
        /// its own name, which lets listeners tell CallerWait, CallerWait1 and UnpackerWait apart.
        /// </summary>
        public bool CallerWait
        {
            get { return _callerWait; }
            set
            {
                if (_callerWait != value)
                {
                    _callerWait = value;
                    OnPropertyChanged("CallerWait");
                }
            }
        }
        private bool _callerWait;

        public bool CallerWait1
        {
            get { return _callerWait1; }
            set
            {
                if (_callerWait1 != value)
                {
                    _callerWait1 = value;
                    OnPropertyChanged("CallerWait1");
                }
            }
        }
        private bool _callerWait1;

        public bool UnpackerWait
        {
            get { return _unpackerWait; }
            set
            {
                if (_unpackerWait != value)
                {
                    _unpackerWait = value;
                    OnPropertyChanged("UnpackerWait");
                }
            }
        }
        private bool _unpackerWait;
        #endregion

        #region ChangeTracking

        /// <summary>
        /// Shared by every setter. The state check keeps Added and Deleted items as they are, so
        /// editing a row that is about to be inserted or removed does not turn it into an update.
        /// Original values of these primitive fields are not recorded here.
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
        /// Implemented explicitly, so a listener must subscribe through INotifyPropertyChanged.
        /// Handlers are stored in the private _propertyChanged event.
        /// </summary>
        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }
        private event PropertyChangedEventHandler _propertyChanged;

        public ObjectChangeTracker ChangeTracker
        {
            // Created on first access with no event hookup, since this entity has no links to
            // clear. Assigning null just makes the next read create a fresh tracker.
            get { return _changeTracker ?? (_changeTracker = new ObjectChangeTracker()); }
            set { _changeTracker = value; }
        }
        private ObjectChangeTracker _changeTracker;

        [OnDeserialized]
        public void OnDeserializedMethod(StreamingContext context)
        {
            // Runs after all members are restored, so the setters called during deserialization
            // neither throw on the key nor need tracking, and tracking covers only edits made
            // afterwards.
            ChangeTracker.ChangeTrackingEnabled = true;
        }
        #endregion
    }
}
