/*
 * Holds one record made of an integer key, many free-text fields, two boolean flags, a try counter
 * and a device identifier, and tracks its own edits. Every property setter stores a value only
 * when it differs from the current one and then calls OnPropertyChanged. That call marks the
 * attached ObjectChangeTracker as Modified unless the object is Added or Deleted, and then raises
 * PropertyChanged. The tracker is created on first access and its state-changing event is wired to
 * a handler that clears navigation properties on deletion. Serialization callbacks flag
 * deserialization in progress and switch change tracking on once it completes.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using Meldelia.SynoVan.Domain.Core.Entities;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core;
using System.ComponentModel.DataAnnotations;
using System.Security;


namespace Meldelia.SynoVan.Domain.MainModule.Entities
{
    /// <summary>
    /// The PropertyChanged event is implemented explicitly, so subscribers reach it only through an
    /// INotifyPropertyChanged reference. Every edit made through a property setter goes through
    /// OnPropertyChanged, which keeps the tracker state and the notifications in step.
    /// </summary>
    public  class SMCExportItem: IObjectWithChangeTracker, INotifyPropertyChanged
    {
        #region Primitive Properties
    
    	/// <summary>
    	/// Key property, and the only setter here that can throw. Once tracking is enabled, the key
    	/// may change only while the object is in the Added state.
    	/// </summary>
    	public int Id 
    	{
    	    get { return _id; }
            set
            {
                // The equality check comes before the guard, so assigning the current key to a
                // tracked object is a harmless no-op. For example, with Id 5 on a tracked object
                // that is not Added, setting 5 does nothing, while setting 6 throws.
                if (_id != value)
                {
                    // Reading ChangeTracker here creates and wires up a tracker if none exists
                    // yet, so this check never sees a null tracker.
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'Id' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
    
                    // Reached only when tracking is off or the object is Added. In the Added case
                    // the following notification leaves the state at Added.
                    _id = value;
                    OnPropertyChanged("Id");
                }
            }
    	}
    	private int _id;
    	
    	/// <summary>
    	/// Same pattern as every other text property below: compare, store, notify. No length,
    	/// format or null checks are made, so any string, including null, is accepted.
    	/// </summary>
    	public string NCUENTA 
    	{
    	    get { return _nCUENTA; }
            set
            {
                // String inequality compares contents ordinally, so reassigning an equal string
                // raises nothing. Null and "" count as different, so replacing null with "" is
                // treated as a change.
                if (_nCUENTA != value)
                {
                    // The field is stored before notifying, so handlers of PropertyChanged read
                    // the new value through the getter.
                    _nCUENTA = value;
                    OnPropertyChanged("NCUENTA");
                }
            }
    	}
    	private string _nCUENTA;
    	
    	public string MANZANA 
    	{
    	    get { return _mANZANA; }
            set
            {
                if (_mANZANA != value)
                {
                    _mANZANA = value;
                    OnPropertyChanged("MANZANA");
                }
            }
    	}
    	private string _mANZANA;
    	
    	public string PROGRESO 
    	{
    	    get { return _pROGRESO; }
            set
            {
                if (_pROGRESO != value)
                {
                    _pROGRESO = value;
                    OnPropertyChanged("PROGRESO");
                }
            }
    	}
    	private string _pROGRESO;
    	
    	public string DIRECCION 
    	{
    	    get { return _dIRECCION; }
            set
            {
                if (_dIRECCION != value)
                {
                    _dIRECCION = value;
                    OnPropertyChanged("DIRECCION");
                }
            }
    	}
    	private string _dIRECCION;
    	
    	public string LOCALIZACION 
    	{
    	    get { return _lOCALIZACION; }
            set
            {
                if (_lOCALIZACION != value)
                {
                    _lOCALIZACION = value;
                    OnPropertyChanged("LOCALIZACION");
                }
            }
    	}
    	private string _lOCALIZACION;
    	
    	public string NOMBRE 
    	{
    	    get { return _nOMBRE; }
            set
            {
                if (_nOMBRE != value)
                {
                    _nOMBRE = value;
                    OnPropertyChanged("NOMBRE");
                }
            }
    	}
    	private string _nOMBRE;
    	
    	public string TAR 
    	{
    	    get { return _tAR; }
            set
            {
                if (_tAR != value)
                {
                    _tAR = value;
                    OnPropertyChanged("TAR");
                }
            }
    	}
    	private string _tAR;
    	
    	public string CONTAD 
    	{
    	    get { return _cONTAD; }
            set
            {
                if (_cONTAD != value)
                {
                    _cONTAD = value;
                    OnPropertyChanged("CONTAD");
                }
            }
    	}
    	private string _cONTAD;
    	
    	public string NDIG 
    	{
    	    get { return _nDIG; }
            set
            {
                if (_nDIG != value)
                {
                    _nDIG = value;
                    OnPropertyChanged("NDIG");
                }
            }
    	}
    	private string _nDIG;
    	
    	public string FACTO 
    	{
    	    get { return _fACTO; }
            set
            {
                if (_fACTO != value)
                {
                    _fACTO = value;
                    OnPropertyChanged("FACTO");
                }
            }
    	}
    	private string _fACTO;
    	
    	public string DUMMY 
    	{
    	    get { return _dUMMY; }
            set
            {
                if (_dUMMY != value)
                {
                    _dUMMY = value;
                    OnPropertyChanged("DUMMY");
                }
            }
    	}
    	private string _dUMMY;
    	
    	public string ACUMCC 
    	{
    	    get { return _aCUMCC; }
            set
            {
                if (_aCUMCC != value)
                {
                    _aCUMCC = value;
                    OnPropertyChanged("ACUMCC");
                }
            }
    	}
    	private string _aCUMCC;
    	
    	public string UBICACI 
    	{
    	    get { return _uBICACI; }
            set
            {
                if (_uBICACI != value)
                {
                    _uBICACI = value;
                    OnPropertyChanged("UBICACI");
                }
            }
    	}
    	private string _uBICACI;
    	
    	public string ESTRA 
    	{
    	    get { return _eSTRA; }
            set
            {
                if (_eSTRA != value)
                {
                    _eSTRA = value;
                    OnPropertyChanged("ESTRA");
                }
            }
    	}
    	private string _eSTRA;
    	
    	public string CARG 
    	{
    	    get { return _cARG; }
            set
            {
                if (_cARG != value)
                {
                    _cARG = value;
                    OnPropertyChanged("CARG");
                }
            }
    	}
    	private string _cARG;
    	
    	public string NSE 
    	{
    	    get { return _nSE; }
            set
            {
                if (_nSE != value)
                {
                    _nSE = value;
                    OnPropertyChanged("NSE");
                }
            }
    	}
    	private string _nSE;
    	
    	public string MARCA 
    	{
    	    get { return _mARCA; }
            set
            {
                if (_mARCA != value)
                {
                    _mARCA = value;
                    OnPropertyChanged("MARCA");
                }
            }
    	}
    	private string _mARCA;
    	
    	public string TARIFA 
    	{
    	    get { return _tARIFA; }
            set
            {
                if (_tARIFA != value)
                {
                    _tARIFA = value;
                    OnPropertyChanged("TARIFA");
                }
            }
    	}
    	private string _tARIFA;
    	
    	public string CIIU 
    	{
    	    get { return _cIIU; }
            set
            {
                if (_cIIU != value)
                {
                    _cIIU = value;
                    OnPropertyChanged("CIIU");
                }
            }
    	}
    	private string _cIIU;
    	
    	public string DESVIACION 
    	{
    	    get { return _dESVIACION; }
            set
            {
                if (_dESVIACION != value)
                {
                    _dESVIACION = value;
                    OnPropertyChanged("DESVIACION");
                }
            }
    	}
    	private string _dESVIACION;
    	
    	public string FOTO 
    	{
    	    get { return _fOTO; }
            set
            {
                if (_fOTO != value)
                {
                    _fOTO = value;
                    OnPropertyChanged("FOTO");
                }
            }
    	}
    	private string _fOTO;
    	
    	public string CERTIFICAR 
    	{
    	    get { return _cERTIFICAR; }
            set
            {
                if (_cERTIFICAR != value)
                {
                    _cERTIFICAR = value;
                    OnPropertyChanged("CERTIFICAR");
                }
            }
    	}
    	private string _cERTIFICAR;
    	
    	public string BARRIO 
    	{
    	    get { return _bARRIO; }
            set
            {
                if (_bARRIO != value)
                {
                    _bARRIO = value;
                    OnPropertyChanged("BARRIO");
                }
            }
    	}
    	private string _bARRIO;
    	
    	public string ESTLEC 
    	{
    	    get { return _eSTLEC; }
            set
            {
                if (_eSTLEC != value)
                {
                    _eSTLEC = value;
                    OnPropertyChanged("ESTLEC");
                }
            }
    	}
    	private string _eSTLEC;
    	
    	public string NOTESPE 
    	{
    	    get { return _nOTESPE; }
            set
            {
                if (_nOTESPE != value)
                {
                    _nOTESPE = value;
                    OnPropertyChanged("NOTESPE");
                }
            }
    	}
    	private string _nOTESPE;
    	
    	public string LACTUAL 
    	{
    	    get { return _lACTUAL; }
            set
            {
                if (_lACTUAL != value)
                {
                    _lACTUAL = value;
                    OnPropertyChanged("LACTUAL");
                }
            }
    	}
    	private string _lACTUAL;
    	
    	/// <summary>
    	/// Kept as raw text like the fields around it; nothing in this class parses or validates
    	/// its contents.
    	/// </summary>
    	public string FHLACTUINI 
    	{
    	    get { return _fHLACTUINI; }
            set
            {
                if (_fHLACTUINI != value)
                {
                    _fHLACTUINI = value;
                    OnPropertyChanged("FHLACTUINI");
                }
            }
    	}
    	private string _fHLACTUINI;
    	
    	public string FHLACTUFIN 
    	{
    	    get { return _fHLACTUFIN; }
            set
            {
                if (_fHLACTUFIN != value)
                {
                    _fHLACTUFIN = value;
                    OnPropertyChanged("FHLACTUFIN");
                }
            }
    	}
    	private string _fHLACTUFIN;
    	
    	public string NUMINTEN 
    	{
    	    get { return _nUMINTEN; }
            set
            {
                if (_nUMINTEN != value)
                {
                    _nUMINTEN = value;
                    OnPropertyChanged("NUMINTEN");
                }
            }
    	}
    	private string _nUMINTEN;
    	
    	public string CODANOM 
    	{
    	    get { return _cODANOM; }
            set
            {
                if (_cODANOM != value)
                {
                    _cODANOM = value;
                    OnPropertyChanged("CODANOM");
                }
            }
    	}
    	private string _cODANOM;
    	
    	public string DUMMY2 
    	{
    	    get { return _dUMMY2; }
            set
            {
                if (_dUMMY2 != value)
                {
                    _dUMMY2 = value;
                    OnPropertyChanged("DUMMY2");
                }
            }
    	}
    	private string _dUMMY2;
    	
    	public string ZONA 
    	{
    	    get { return _zONA; }
            set
            {
                if (_zONA != value)
                {
                    _zONA = value;
                    OnPropertyChanged("ZONA");
                }
            }
    	}
    	private string _zONA;
    	
    	public string GRUPO 
    	{
    	    get { return _gRUPO; }
            set
            {
                if (_gRUPO != value)
                {
                    _gRUPO = value;
                    OnPropertyChanged("GRUPO");
                }
            }
    	}
    	private string _gRUPO;
    	
    	public string SUBGRUP 
    	{
    	    get { return _sUBGRUP; }
            set
            {
                if (_sUBGRUP != value)
                {
                    _sUBGRUP = value;
                    OnPropertyChanged("SUBGRUP");
                }
            }
    	}
    	private string _sUBGRUP;
    	
    	public string OBSERVACION 
    	{
    	    get { return _oBSERVACION; }
            set
            {
                if (_oBSERVACION != value)
                {
                    _oBSERVACION = value;
                    OnPropertyChanged("OBSERVACION");
                }
            }
    	}
    	private string _oBSERVACION;
    	
    	public string OBSADICIONAL 
    	{
    	    get { return _oBSADICIONAL; }
            set
            {
                if (_oBSADICIONAL != value)
                {
                    _oBSADICIONAL = value;
                    OnPropertyChanged("OBSADICIONAL");
                }
            }
    	}
    	private string _oBSADICIONAL;
    	
    	public string BANDERA 
    	{
    	    get { return _bANDERA; }
            set
            {
                if (_bANDERA != value)
                {
                    _bANDERA = value;
                    OnPropertyChanged("BANDERA");
                }
            }
    	}
    	private string _bANDERA;
    	
    	public string DESVPORC 
    	{
    	    get { return _dESVPORC; }
            set
            {
                if (_dESVPORC != value)
                {
                    _dESVPORC = value;
                    OnPropertyChanged("DESVPORC");
                }
            }
    	}
    	private string _dESVPORC;
    	
    	public string CFACT 
    	{
    	    get { return _cFACT; }
            set
            {
                if (_cFACT != value)
                {
                    _cFACT = value;
                    OnPropertyChanged("CFACT");
                }
            }
    	}
    	private string _cFACT;
    	
    	public string CRITPORC 
    	{
    	    get { return _cRITPORC; }
            set
            {
                if (_cRITPORC != value)
                {
                    _cRITPORC = value;
                    OnPropertyChanged("CRITPORC");
                }
            }
    	}
    	private string _cRITPORC;
    	
    	public string PREMEN 
    	{
    	    get { return _pREMEN; }
            set
            {
                if (_pREMEN != value)
                {
                    _pREMEN = value;
                    OnPropertyChanged("PREMEN");
                }
            }
    	}
    	private string _pREMEN;
    	
    	public string CODMEN 
    	{
    	    get { return _cODMEN; }
            set
            {
                if (_cODMEN != value)
                {
                    _cODMEN = value;
                    OnPropertyChanged("CODMEN");
                }
            }
    	}
    	private string _cODMEN;
    	
    	public string EPICA 
    	{
    	    get { return _ePICA; }
            set
            {
                if (_ePICA != value)
                {
                    _ePICA = value;
                    OnPropertyChanged("EPICA");
                }
            }
    	}
    	private string _ePICA;
    	
    	public string RESERVA 
    	{
    	    get { return _rESERVA; }
            set
            {
                if (_rESERVA != value)
                {
                    _rESERVA = value;
                    OnPropertyChanged("RESERVA");
                }
            }
    	}
    	private string _rESERVA;
    	
    	/// <summary>
    	/// Both flags start as false. Toggling either one goes through OnPropertyChanged like the
    	/// text fields, so on an object that is neither Added nor Deleted it marks the entity
    	/// Modified.
    	/// </summary>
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
    	
    	/// <summary>
    	/// Starts at 0 and has no range check, so negative values are accepted. An increment such
    	/// as CurrentTry++ reads then writes, raising one notification and possibly one state
    	/// change.
    	/// </summary>
    	public int CurrentTry 
    	{
    	    get { return _currentTry; }
            set
            {
                if (_currentTry != value)
                {
                    _currentTry = value;
                    OnPropertyChanged("CurrentTry");
                }
            }
    	}
    	private int _currentTry;
    	
    	/// <summary>
    	/// Compared and notified like the other strings; assigning null over a non-null id counts
    	/// as a change.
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

        #endregion

        #region Navigation Properties

        #endregion
        #region ChangeTracking

        /// <summary>
        /// The state is updated before handlers run, so a PropertyChanged subscriber already sees
        /// Modified. Added and Deleted objects keep their state, so editing a new or deleted object
        /// does not turn it into a modified one.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (ChangeTracker.State != ObjectState.Added && ChangeTracker.State != ObjectState.Deleted)
            {
                ChangeTracker.State = ObjectState.Modified;
            }
            // With no subscribers the delegate is null and only the state update happens.
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Raises the notification without touching the tracker state, unlike OnPropertyChanged, so
        /// a change reported this way does not by itself mark the entity Modified.
        /// </summary>
        protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #region INotifyPropertyChanged Members

        /// <summary>
        /// Explicit implementation that forwards subscriptions to the private delegate below; both
        /// OnPropertyChanged and OnNavigationPropertyChanged invoke that delegate.
        /// </summary>
        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }

        /// <summary>
        /// Null until the first subscriber is added and again after the last one is removed, which
        /// is why both raising methods check it first.
        /// </summary>
        private event PropertyChangedEventHandler _propertyChanged;

        #endregion

        /// <summary>
        /// The getter never returns null: the first read creates a tracker and hooks
        /// HandleObjectStateChanging. The setter unhooks the old tracker before storing the new
        /// one, so the handler stays attached only to the current tracker. Assigning null is
        /// allowed, and the next read then builds a fresh tracker.
        /// </summary>
        public ObjectChangeTracker ChangeTracker
        {
            get
            {
                // Lazy creation means any setter call, including the Id guard, produces a tracker
                // on first use even if none was ever assigned.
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
                    // Without this unsubscription, a replaced tracker would still hold a reference
                    // to this object and could clear its navigation properties on a later
                    // deletion.
                    _changeTracker.ObjectStateChanging -= HandleObjectStateChanging;
                }
                _changeTracker = value;
                // Checked separately because the incoming value may be null, in which case no
                // handler is attached until the getter creates a new tracker.
                if(_changeTracker != null)
                {
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
            }
        }
        private ObjectChangeTracker _changeTracker;

        /// <summary>
        /// Reacts only to a transition into Deleted; every other state change is ignored here. It
        /// runs from the tracker's ObjectStateChanging event, so clearing happens as the state
        /// changes.
        /// </summary>
        private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }

        #endregion

        #region Foreign Keys

        #endregion
        /// <summary>
        /// True only between the two serialization callbacks below. Derived code can read it to
        /// tell restoration apart from ordinary edits; only this class sets it.
        /// </summary>
        protected bool IsDeserializing { get; private set; }

        /// <summary>
        /// Runs before the serializer fills in members, so IsDeserializing is already true while
        /// values are being restored.
        /// </summary>
        [OnDeserializing]
        public void OnDeserializingMethod(StreamingContext context)
        {
            IsDeserializing = true;
        }

        /// <summary>
        /// Runs after all members are restored. It clears the flag first, then switches tracking
        /// on.
        /// </summary>
        [OnDeserialized]
        public void OnDeserializedMethod(StreamingContext context)
        {
            IsDeserializing = false;
            // Reading ChangeTracker creates a tracker if none was deserialized. From here on, the
            // key guard applies, so Id can no longer change unless the state is Added.
            ChangeTracker.ChangeTrackingEnabled = true;
        }

        /// <summary>
        /// Empty hook called from HandleObjectStateChanging when the object becomes Deleted. A
        /// derived class can override it to drop related references; here there are none to clear.
        /// </summary>
        protected virtual void ClearNavigationProperties()
        {
        }
    }

}
