/*
 * Holds one scheduled task as a self-tracking entity. Every primitive setter ignores an equal
 * value; otherwise it stores the field and calls OnPropertyChanged, which moves the lazily created
 * ObjectChangeTracker to Modified and raises PropertyChanged. The one navigation property,
 * EXPORT_SCHEDULE, goes through FixupEXPORT_SCHEDULE instead, which rewires cascade-delete
 * handlers, sets the schedule's back-reference, records the original value and can mark a replaced
 * schedule deleted. Serialization callbacks flag the object while it is being read so the fixup
 * skips its bookkeeping, then switch tracking on. The hand-written part packs frequency and period
 * into the Frequency string and derives NextExecutionDate from ExecutionDate, the current clock
 * and that frequency.
 */
using Meldelia.SynoVan.Domain.Core.Entities;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.Serialization;

namespace Meldelia.SynoVan.Domain.MainModule.Entities
{
    /// <summary>
    /// Lets the data contract serializer accept an ExportSchedule instance reached through
    /// EXPORT_SCHEDULE when a task is written or read.
    /// </summary>
    [KnownType(typeof(ExportSchedule))]
    public class CommonTask : IObjectWithChangeTracker, INotifyPropertyChanged
    {
        #region Primitive Properties
    
        /// <summary>
        /// Key property: once tracking is enabled, a different Id is accepted only while the state
        /// is Added, otherwise the setter throws before storing; assigning the current value does
        /// nothing because the equality check comes first.
        /// </summary>
        public int Id
        {
            get { return _id; }
            set
            {
                if (_id != value)
                {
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
        /// Anchor for scheduling: GetCurrentExecution counts whole periods from this instant, so
        /// changing it shifts every NextExecutionDate computed afterwards.
        /// </summary>
        public System.DateTime ExecutionDate
        {
            get { return _executionDate; }
            set
            {
                if (_executionDate != value)
                {
                    _executionDate = value;
					OnPropertyChanged("ExecutionDate");
                }
            }
        }
        private System.DateTime _executionDate;
    
        public System.DateTime NextExecutionDate
        {
            get { return _nextExecutionDate; }
            set
            {
                if (_nextExecutionDate != value)
                {
                    _nextExecutionDate = value;
					OnPropertyChanged("NextExecutionDate");
                }
            }
        }
        private System.DateTime _nextExecutionDate;
    
        public int RetryNo
        {
            get { return _retryNo; }
            set
            {
                if (_retryNo != value)
                {
                    _retryNo = value;
					OnPropertyChanged("RetryNo");
                }
            }
        }
        private int _retryNo;
    
        public int RetryPeriod
        {
            get { return _retryPeriod; }
            set
            {
                if (_retryPeriod != value)
                {
                    _retryPeriod = value;
					OnPropertyChanged("RetryPeriod");
                }
            }
        }
        private int _retryPeriod;
    
        public bool IsRepetitive
        {
            get { return _isRepetitive; }
            set
            {
                if (_isRepetitive != value)
                {
                    _isRepetitive = value;
					OnPropertyChanged("IsRepetitive");
                }
            }
        }
        private bool _isRepetitive;
    
        /// <summary>
        /// Packed as "Name:Period", for example "Week:2"; PSFrequency and Period parse and rewrite
        /// this string, and writing through them raises a change notification only for "Frequency".
        /// </summary>
        public string Frequency
        {
            get { return _frequency; }
            set
            {
                if (_frequency != value)
                {
                    _frequency = value;
					OnPropertyChanged("Frequency");
                }
            }
        }
        private string _frequency;
    
        public bool OnExecution
        {
            get { return _onExecution; }
            set
            {
                if (_onExecution != value)
                {
                    _onExecution = value;
					OnPropertyChanged("OnExecution");
                }
            }
        }
        private bool _onExecution;
    
        public Nullable<int> Priority
        {
            get { return _priority; }
            set
            {
                if (_priority != value)
                {
                    _priority = value;
					OnPropertyChanged("Priority");
                }
            }
        }
        private Nullable<int> _priority;
    
        public int TaskTypeId
        {
            get { return _taskTypeId; }
            set
            {
                if (_taskTypeId != value)
                {
                    _taskTypeId = value;
					OnPropertyChanged("TaskTypeId");
                }
            }
        }
        private int _taskTypeId;

        public int MaxDuration
        {
            get { return _maxDuration; }
            set
            {
                if (_maxDuration != value)
                {
                    _maxDuration = value;
                    OnPropertyChanged("MaxDuration");
                }
            }
        }
        private int _maxDuration;
    
        public int CurrentRetry
        {
            get { return _currentRetry; }
            set
            {
                if (_currentRetry != value)
                {
                    _currentRetry = value;
					OnPropertyChanged("CurrentRetry");
                }
            }
        }
        private int _currentRetry;
    
        public System.DateTime? StartDate
        {
            get { return _startDate; }
            set
            {
                if (_startDate != value)
                {
                    _startDate = value;
					OnPropertyChanged("StartDate");
                }
            }
        }
        private System.DateTime? _startDate;
    
        public string OwnerX
        {
            get { return _ownerX; }
            set
            {
                if (_ownerX != value)
                {
                    _ownerX = value;
					OnPropertyChanged("OwnerX");
                }
            }
        }
        private string _ownerX;
    
        public bool IsActive
        {
            get { return _isActive; }
            set
            {
                if (_isActive != value)
                {
                    _isActive = value;
					OnPropertyChanged("IsActive");
                }
            }
        }
        private bool _isActive;
    
        /// <summary>
        /// The setter compares references, so assigning another instance with equal content still
        /// runs the fixup; the notification it raises leaves the tracker state alone, unlike
        /// OnPropertyChanged.
        /// </summary>
        public ExportSchedule EXPORT_SCHEDULE
        {
            get { return _eXPORT_SCHEDULE; }
            set
            {
                if (!ReferenceEquals(_eXPORT_SCHEDULE, value))
                {
                    // The old value has to be captured before the field is overwritten, because
                    // the fixup needs both the old and the new schedule to move handlers and
                    // back-references.
                    var previousValue = _eXPORT_SCHEDULE;
                    _eXPORT_SCHEDULE = value;
                    FixupEXPORT_SCHEDULE(previousValue);
				    OnNavigationPropertyChanged("EXPORT_SCHEDULE");
                }
            }
        }
        private ExportSchedule _eXPORT_SCHEDULE;

        #endregion

        #region Property Changed
    
        /// <summary>
        /// Unchanged or Modified entities become Modified, while Added and Deleted keep their state
        /// so a pending insert or delete is not turned into an update; the check ignores
        /// ChangeTrackingEnabled, and reading ChangeTracker creates a tracker if there is none.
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
        /// Raises the event only; navigation changes are recorded through OriginalValues in the
        /// fixup instead of through the tracker state.
        /// </summary>
        protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        
        // This is the implementation of INotifyPropertyChanged
        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }
        /// <summary>
        /// Backing delegate for the explicitly implemented event, so subscribers need an
        /// INotifyPropertyChanged reference; with no subscribers the null checks skip raising.
        /// </summary>
        private event PropertyChangedEventHandler _propertyChanged;

        #endregion

        #region ChangeTracking
        
        #region ChangeTracker
    
        /// <summary>
        /// Created on first read and subscribed to HandleObjectStateChanging; the setter moves that
        /// subscription from the old tracker to the new one, and assigning null lets the next read
        /// build a fresh tracker.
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
        private ObjectChangeTracker _changeTracker;
    
        #endregion
        
        #region ObjectState Management
        
        /// <summary>
        /// A switch to Deleted nulls EXPORT_SCHEDULE through its setter, so the full fixup runs
        /// with a null new value.
        /// </summary>
        private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }

        /// <summary>
        /// True only between the two serialization callbacks below; FixupEXPORT_SCHEDULE reads it
        /// to skip back-reference and original-value work while the object is being read.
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
            // Tracking is switched on once the object is complete, so later edits, including any
            // change to the Id key, follow the tracking rules.
            IsDeserializing = false;
            ChangeTracker.ChangeTrackingEnabled = true;
        }

        /// <summary>
        /// Virtual so a subclass can clear more references; here it nulls the only navigation
        /// property.
        /// </summary>
        protected virtual void ClearNavigationProperties()
        {
            EXPORT_SCHEDULE = null;
        }

        #endregion
        
        #region Association Fixup
        
        /// <summary>
        /// Order matters: handler wiring runs even during deserialization, so a loaded schedule
        /// still hears this task's state changes, and only after that can the method return early.
        /// </summary>
        private void FixupEXPORT_SCHEDULE(ExportSchedule previousValue)
        {
            if (previousValue != null)
            {
                // Unhooks the previous schedule so a later state change on this task no longer
                // reaches its HandleCascadeDelete.
                ChangeTracker.ObjectStateChanging -= previousValue.HandleCascadeDelete;
            }
    
            if (EXPORT_SCHEDULE != null)
            {
                ChangeTracker.ObjectStateChanging += EXPORT_SCHEDULE.HandleCascadeDelete;
            }
    
            if (IsDeserializing)
            {
                return;
            }

            // The ReferenceEquals check leaves the old schedule alone if it already points at a
            // different task.
            if (previousValue != null && ReferenceEquals(previousValue.CommonTask, this))
            {
                previousValue.CommonTask = null;
            }
    
            if (EXPORT_SCHEDULE != null)
            {
                EXPORT_SCHEDULE.CommonTask = this;
            }

            if (ChangeTracker.ChangeTrackingEnabled)
            {
                // Setting the schedule back to the recorded original drops the entry, so switching
                // A to B and back to A leaves no pending navigation change.
                if (ChangeTracker.OriginalValues.ContainsKey("EXPORT_SCHEDULE")
                    && ChangeTracker.OriginalValues["EXPORT_SCHEDULE"] == EXPORT_SCHEDULE)
                {
                    // Original value is the same as the new value, so revert back to the un-modified state
                    ChangeTracker.OriginalValues.Remove("EXPORT_SCHEDULE");
                }
                else
                {
                    // Store the original value if it hasn't been set already and the original value is different from the new value
                    ChangeTracker.RecordOriginalValue("EXPORT_SCHEDULE", previousValue);
                    // Replacing or clearing a schedule that is not in Added state marks that old
                    // schedule deleted; a schedule still in Added is not marked.
                    if (previousValue != null && previousValue.ChangeTracker.State != ObjectState.Added)
                    {
                        previousValue.MarkAsDeleted();
                    }
                }
                // A newly attached schedule that is not yet tracked starts tracking, so its own
                // later edits are recorded too.
                if (EXPORT_SCHEDULE != null && !EXPORT_SCHEDULE.ChangeTracker.ChangeTrackingEnabled)
                {
                    EXPORT_SCHEDULE.StartTracking();
                }
            }
        }

        #endregion
        #endregion
        
        #region Hand-Entered Code
        /// <summary>
        /// Casts without validation, so a TaskTypeId with no matching TaskType member comes back as
        /// an unnamed enum value instead of throwing.
        /// </summary>
        public TaskType Type
        {
            get { return (TaskType)this.TaskTypeId; }
            set { this.TaskTypeId = (int)value; }
        }

        /// <summary>
        /// Reads the name before the first colon; null, blank, no colon or an unparsable name all
        /// give Day. "Week:2" gives Week, but "Week" alone gives Day because the period part is
        /// missing.
        /// </summary>
        public Frequency PSFrequency
        {
            get 
            {
                if(this.Frequency == null || this.Frequency.Trim() == string.Empty)
                {
                    return Meldelia.SynoVan.Domain.MainModule.Entities.Frequency.Day;
                }
                string[] values = this.Frequency.Split(':');
                if(values.Length < 2)
                {
                    return Meldelia.SynoVan.Domain.MainModule.Entities.Frequency.Day;
                }
                Frequency result;
                // This TryParse overload is case-sensitive and also accepts numeric text, so
                // "week:2" falls back to Day while a digit string maps to the member with that
                // value.
                if (!System.Enum.TryParse<Frequency>(values[0], out result)) result = Meldelia.SynoVan.Domain.MainModule.Entities.Frequency.Day;
                return result;
            }
            set 
            {
                // Rebuilds the string with the current Period, so changing the frequency keeps the
                // period; on an empty string that period is 1.
                this.Frequency = string.Format("{0}:{1}", value, Period);
            }
        }

        /// <summary>
        /// Parses the number after the first colon and defaults to 1 when the string is blank or
        /// has no colon; extra parts, as in "Day:2:9", are ignored, and non-numeric text makes
        /// int.Parse throw FormatException.
        /// </summary>
        public int Period
        {
            get
            {
                if (this.Frequency == null || this.Frequency.Trim() == string.Empty)
                {
                    return 1;
                }
                string[] values = this.Frequency.Split(':');
                if (values.Length < 2)
                {
                    return 1;
                }
                return int.Parse(values[1]);
            }
            set
            {
                // Keeps the current PSFrequency; because an empty Frequency reads as Day, setting
                // Period to 3 on a new task yields "Day:3".
                this.Frequency = string.Format("{0}:{1}", PSFrequency, value);
            }
        }

        /// <summary>
        /// First finds the slot GetCurrentExecution derives from now, then adds one period, so a
        /// daily task with ExecutionDate at 08:00 and now 2 days 10 hours later gets 08:00 three
        /// days after ExecutionDate. Each assignment raises its own change when the value differs.
        /// </summary>
        public void SetNextExecutionDate()
        {
            this.NextExecutionDate = GetCurrentExecution();
            this.NextExecutionDate = CalculateNextDate(this.NextExecutionDate);
        }

        /// <summary>
        /// Moves ExecutionDate by a whole number of periods toward now; months use calendar
        /// arithmetic, every other frequency a fixed tick length from GetTimeSpan.
        /// </summary>
        private DateTime GetCurrentExecution()
        {
            if(PSFrequency == Meldelia.SynoVan.Domain.MainModule.Entities.Frequency.Month)
            {
                // Months are counted as Year*12+Month. With a period of 1, an execution in month 3
                // with now in month 5 of the same year adds 2 months, or 1 if that day is still
                // ahead, and keeps the day and time of day. AddMonths clamps the day, so the 31st
                // becomes the 30th in a 30-day month. The month count is rounded down to a whole
                // number of periods.
                int executionMonth = ExecutionDate.Year * 12 + ExecutionDate.Month;
                int currentMonth = DateTime.Now.Year * 12 + DateTime.Now.Month;
                int months = currentMonth - executionMonth;
                // The double modulo keeps the remainder non-negative, so negative counts also
                // round down: with Period 3, months 5 becomes 3 and months -1 becomes -3. A Period
                // of 0 or less skips both this rounding and the step-back below.
                if (Period > 0) months -= ((months % Period) + Period) % Period;
                DateTime anchor = this.ExecutionDate.AddMonths(months);
                // When the rounded month still lands after now, as with the same month but a later
                // day or time, one more period is taken off so the anchor falls behind the clock.
                if (anchor > DateTime.Now && Period > 0) anchor = this.ExecutionDate.AddMonths(months - Period);
                return anchor;
            }
            else
            {
                // Long division truncates toward zero before Math.Floor sees it, so an
                // ExecutionDate 1.5 periods ahead gives multiplier -1, leaving the anchor half a
                // period after now; a Period of 0 gives a zero-tick span and the division throws
                // DivideByZeroException.
                TimeSpan difference = DateTime.Now - ExecutionDate;
                TimeSpan period = GetTimeSpan();
                int multiplier = (int)Math.Floor((double)(difference.Ticks / period.Ticks));
                return ExecutionDate.AddTicks(period.Ticks * multiplier);
            }
        }

        /// <summary>
        /// One period as a fixed length for the non-month branch; an unrecognized frequency falls
        /// back to Period minutes.
        /// </summary>
        private TimeSpan GetTimeSpan()
        {
            switch (PSFrequency)
            {
                case Meldelia.SynoVan.Domain.MainModule.Entities.Frequency.Minute:
                    return new TimeSpan(0, Period, 0);
                case Meldelia.SynoVan.Domain.MainModule.Entities.Frequency.Hour:
                    return new TimeSpan(Period, 0, 0);
                case Meldelia.SynoVan.Domain.MainModule.Entities.Frequency.Day:
                    return new TimeSpan(Period, 0, 0, 0);
                case Meldelia.SynoVan.Domain.MainModule.Entities.Frequency.Week:
                    return new TimeSpan(Period * 7, 0, 0, 0);
                case Meldelia.SynoVan.Domain.MainModule.Entities.Frequency.Month:
                    return new TimeSpan(Period * 30, 0, 0, 0);
                default:
                    return new TimeSpan(0, Period, 0);
            }
        }

        /// <summary>
        /// Adds exactly one period; months use AddMonths, so the day clamps at month end, and an
        /// unrecognized frequency adds Period hours, whereas GetTimeSpan falls back to minutes.
        /// </summary>
        public DateTime CalculateNextDate(DateTime initialDate)
        {
            switch (PSFrequency)
            {
                case Meldelia.SynoVan.Domain.MainModule.Entities.Frequency.Minute:
                    return initialDate.AddMinutes(Period);
                case Meldelia.SynoVan.Domain.MainModule.Entities.Frequency.Hour:
                    return initialDate.AddHours(Period);
                case Meldelia.SynoVan.Domain.MainModule.Entities.Frequency.Day:
                    return initialDate.AddDays(Period);
                case Meldelia.SynoVan.Domain.MainModule.Entities.Frequency.Week:
                    return initialDate.AddDays(Period * 7);
                case Meldelia.SynoVan.Domain.MainModule.Entities.Frequency.Month:
                    return initialDate.AddMonths(Period);
                default:
                    return initialDate.AddHours(Period);
            }
        }
        #endregion
    }
}
