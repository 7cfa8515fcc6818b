/*
 * Keeps daylight saving settings as change-tracked primitive properties and also exposes
 * DstBehaviourId as the DSTBehaviour enum. Each setter stores only a value that differs and calls
 * OnPropertyChanged, which moves the tracker to Modified unless the entity is Added or Deleted,
 * then notifies listeners. The enum property reads and writes through the integer property, so it
 * is tracked in the same way. Tracking is switched on after deserialization.
 */
using Meldelia.SynoVan.Domain.Core.Entities;
using System;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Meldelia.SynoVan.Domain.MainModule.Entities
{
    /// <summary>
    /// Daylight saving settings of the system time zone: the DST window and bias copied to devices, and
    /// what an import does with readings that carry DST.
    /// </summary>
    public class TimeZoneDST : IObjectWithChangeTracker, INotifyPropertyChanged
    {
        #region Primitive Properties

        /// <summary>
        /// Enabled is a short, not a bool, and no range is checked, so any short is stored as
        /// given, unlike ObservesDST, which is a real bool.
        /// </summary>
        public short Enabled
        {
            get { return _enabled; }
            set
            {
                if (_enabled != value)
                {
                    _enabled = value;
                    OnPropertyChanged("Enabled");
                }
            }
        }
        private short _enabled;

        /// <summary>
        /// DSTIni, DSTEnd and DSTSettings are plain strings; nothing here parses or checks their
        /// format, so null and empty values are accepted.
        /// </summary>
        public string DSTIni
        {
            get { return _dSTIni; }
            set
            {
                if (_dSTIni != value)
                {
                    _dSTIni = value;
                    OnPropertyChanged("DSTIni");
                }
            }
        }
        private string _dSTIni;

        public string DSTEnd
        {
            get { return _dSTEnd; }
            set
            {
                if (_dSTEnd != value)
                {
                    _dSTEnd = value;
                    OnPropertyChanged("DSTEnd");
                }
            }
        }
        private string _dSTEnd;

        public short Bias
        {
            get { return _bias; }
            set
            {
                if (_bias != value)
                {
                    _bias = value;
                    OnPropertyChanged("Bias");
                }
            }
        }
        private short _bias;

        public string DSTSettings
        {
            get { return _dSTSettings; }
            set
            {
                if (_dSTSettings != value)
                {
                    _dSTSettings = value;
                    OnPropertyChanged("DSTSettings");
                }
            }
        }
        private string _dSTSettings;

        public bool ObservesDST
        {
            get { return _observesDST; }
            set
            {
                if (_observesDST != value)
                {
                    _observesDST = value;
                    OnPropertyChanged("ObservesDST");
                }
            }
        }
        private bool _observesDST;

        public int DstBehaviourId
        {
            get { return _dstBehaviourId; }
            set
            {
                if (_dstBehaviourId != value)
                {
                    _dstBehaviourId = value;
                    OnPropertyChanged("DstBehaviourId");
                }
            }
        }
        private int _dstBehaviourId;
        #endregion

        #region ChangeTracking

        /// <summary>
        /// The state changes before the event is raised, so PropertyChanged handlers already see
        /// the Modified state.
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
        /// An explicit interface event: subscribers must go through INotifyPropertyChanged, because
        /// the backing _propertyChanged is private.
        /// </summary>
        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }
        private event PropertyChangedEventHandler _propertyChanged;

        public ObjectChangeTracker ChangeTracker
        {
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

        #region Hand-Entered Code

        /// <summary>
        /// Casts both ways between DSTBehaviour and DstBehaviourId with no range check, so an id
        /// that matches no enum member reads back as an unnamed DSTBehaviour value. Setting this
        /// property raises the change event for DstBehaviourId, not for DstBehaviour.
        /// </summary>
        public DSTBehaviour DstBehaviour
        {
            get { return (DSTBehaviour)this.DstBehaviourId; }
            set { this.DstBehaviourId = (int)value; }
        }
        #endregion
    }
}
