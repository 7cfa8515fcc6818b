/*
 * Carries one call schedule entry as plain .NET types and turns it into the CallSchedule entity.
 * The parameterless constructor fills defaults, so an entry built with only a device and a time
 * can still be converted. ToCallSchedule then maps each property, turning bool flags into strings
 * through CallScheduleHelper and splitting NextDateTime into separate date and time fields. Two
 * implicit operators let code pass either type where the other is expected: one goes through
 * ToCallSchedule, the other through the constructor that takes a CallSchedule.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Meldelia.SynoVan.Application.ImportExport.Core.Helpers;
using Meldelia.SynoVan.Domain.MainModule.Entities;

namespace Meldelia.SynoVan.Application.ImportExport.Core.DTOs
{
    public class CallScheduleDTO
    {
        /// <summary>
        /// Sets the values an imported entry gets when the source leaves them out. DeviceId,
        /// Description, TimeZone and the task flags start at their type defaults (null or false),
        /// and the LP, Reg, EV, DR and Sync fields and NewTries start null.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public CallScheduleDTO()
        {
            IsFailed = false;
            // DateTimeStamp and NextDateTime read the local clock separately, so they can differ
            // by a few ticks. Leaving NextDateTime unset makes ToCallSchedule schedule the call
            // for the moment the DTO was built.
            DateTimeStamp = DateTime.Now;
            GroupName = "(none)";
            NextDateTime = DateTime.Now;
            Retries = 3;
            RetryTime = 1;
            Period = 0;
            CallSlaves = false;
            Status = false;
            OwnerX = "UNKNOWN_OWNERX";
            DomainX = "UNKNOWN_DOMAINX";
            // LockingDateTime is nullable, but it gets a fixed date here rather than null, and
            // ToCallSchedule passes it through unchanged.
            LockingDateTime = new DateTime(1899, 12, 30);
            CallStatus = "Pending";
            GroupId = -2;
            IsManual = false;
            Priority = 1;
            CallerEOL = false;
            LastPort = 0;
            HistoryLogReg = 0;
        }

        public CallScheduleDTO(CallSchedule callSchedule)
        {
            
        }

        #region Properties
        public string DeviceId{get;set;}
        public bool IsFailed { get; set; }
        public DateTime DateTimeStamp { get; set; }
        public string GroupName { get; set; }
        public DateTime NextDateTime { get; set; }
        public short Retries { get; set; }
        public short? NewTries { get; set; }
        public short RetryTime { get; set; }
        public short Period { get; set; }
        public bool CallSlaves { get; set; }
        public bool Status { get; set; }
        public short Freq { get; set; }
        public string OwnerX { get; set; }
        public string DomainX { get; set; }
        public string TimeZone { get; set; }
        public DateTime? LockingDateTime { get; set; }
        public string CallStatus { get; set; }
        public bool LoadProfile { get; set; }
        public bool Registers { get; set; }
        public bool PowerQuality { get; set; }
        public bool TimeSync { get; set; }
        public bool RelayControl { get; set; }
        public string RelayAction { get; set; }
        public bool DemandReset { get; set; }
        public bool Programming { get; set; }
        public string Description { get; set; }
        public int GroupId { get; set; }
        public bool IsManual { get; set; }
        public short Priority { get; set; }
        public bool ScheduleFalg { get; set; }
        public string ScheduleGroup { get; set; }
        public DateTime? LPDateTime { get; set; }
        public int? LPPeriod { get; set; }
        public int? LPInterval { get; set; }
        public int? LPMaxTries { get; set; }
        public DateTime? RegDateTime { get; set; }
        public int? RegPeriod { get; set; }
        public int? RegInterval { get; set; }
        public int? RegMaxTries { get; set; }
        public DateTime? EVDateTime { get; set; }
        public int? EVPeriod { get; set; }
        public int? EVInterval { get; set; }
        public int? EVMaxTries { get; set; }
        public DateTime? DRDateTime { get; set; }
        public int? DRPeriod { get; set; }
        public int? DRInterval { get; set; }
        public int? DRMaxTries { get; set; }
        public DateTime? SyncDateTime { get; set; }
        public int? SyncPeriod { get; set; }
        public int? SyncInterval { get; set; }
        public int? SyncMaxTries { get; set; }
        public bool CallerEOL { get; set; }
        public int LastPort { get; set; }
        public string LastOwnerX { get; set; }
        public string LastDomainX { get; set; }
        public short? HistoryLogReg { get; set; } 
        #endregion

        #region Operators

        /// <summary>
        /// Converting a null DTO throws NullReferenceException, because the operator calls
        /// ToCallSchedule on it directly.
        /// </summary>
        public static implicit operator CallSchedule(CallScheduleDTO callSchedule)
        {
            return callSchedule.ToCallSchedule();
        }

        public static implicit operator CallScheduleDTO(CallSchedule callSchedule)
        {
            return new CallScheduleDTO(callSchedule);
        }

        /// <summary>
        /// Builds a new CallSchedule from the current values without changing the DTO. Flags become
        /// strings through two helpers: CallerEOL, IsFailed and Status use GetYNBoolString, while
        /// the other bool flags use GetYesNoBoolString, so the two groups can be stored in
        /// different text forms. ScheduleFalg instead becomes "1" or "0" through Convert.ToInt32.
        /// TimeZone is taken from the machine's local zone, not from this DTO's TimeZone property.
        /// </summary>
        public CallSchedule ToCallSchedule()
        {
            // NextDateTime is spread over DaetTimeNext, DateX (the date at midnight), YearX, MonX,
            // DayX, HourX, MinX and TimeShort. For 2:05 PM, HourX is 14, MinX is 5 and TimeShort
            // is "14:05", because {0:00} pads to two digits. Seconds survive only in DaetTimeNext.
            // Every part fits its short cast, since years stop at 9999.
            var schedule = new CallSchedule
                               {
                                   CallerEOL = CallScheduleHelper.GetYNBoolString(CallerEOL),
                                   CallSlaves = CallScheduleHelper.GetYesNoBoolString(CallSlaves),
                                   CallStatus = CallStatus,
                                   DaetTimeNext = NextDateTime,
                                   DateTimeStamp = DateTimeStamp,
                                   DateX = NextDateTime.Date,
                                   DayX = (short)NextDateTime.Day,
                                   DemandReset = CallScheduleHelper.GetYesNoBoolString(DemandReset),
                                   Description = Description,
                                   DeviceId = DeviceId,
                                   DomainX = DomainX,
                                   DRDateTime = DRDateTime,
                                   DRInterval = DRInterval,
                                   DRMaxTries = DRMaxTries,
                                   DRPeriod = DRPeriod,
                                   EVDateTime = EVDateTime,
                                   EVInterval = EVInterval,
                                   EVMaxTries = EVMaxTries,
                                   EVPeriod = EVPeriod,
                                   Freq = Freq,
                                   GroupId = GroupId,
                                   GroupName = GroupName,
                                   HistoryLogReg = HistoryLogReg,
                                   HourX = (short)NextDateTime.Hour,
                                   IsFailed = CallScheduleHelper.GetYNBoolString(IsFailed),
                                   IsManual = CallScheduleHelper.GetYesNoBoolString(IsManual),
                                   LastDomainX = LastDomainX,
                                   LastOwnerX = LastOwnerX,
                                   LastPort = LastPort,
                                   LoadProfile = CallScheduleHelper.GetYesNoBoolString(LoadProfile),
                                   LockingDateTime = LockingDateTime,
                                   LPDateTime = LPDateTime,
                                   LPInterval = LPInterval,
                                   LPMaxTries = LPMaxTries,
                                   LPPeriod = LPPeriod,
                                   MinX = (short)NextDateTime.Minute,
                                   MonX = (short)NextDateTime.Month,
                                   NewTries = NewTries,
                                   OwnerX = OwnerX,
                                   Period = Period,
                                   PowerQuality = CallScheduleHelper.GetYesNoBoolString(PowerQuality),
                                   Priority = Priority,
                                   Programming = CallScheduleHelper.GetYesNoBoolString(Programming),
                                   RegDateTime = RegDateTime,
                                   RegInterval = RegInterval,
                                   Registers = CallScheduleHelper.GetYesNoBoolString(Registers),
                                   RegMaxTries = RegMaxTries,
                                   RegPeriod = RegPeriod,
                                   RelayControl = CallScheduleHelper.GetYesNoBoolString(RelayControl),
                                   RelayAction = RelayAction,
                                   Retries = Retries,
                                   RetryTime = RetryTime,
                                   ScheduleFalg = Convert.ToInt32(ScheduleFalg).ToString(),
                                   ScheduleGroup = ScheduleGroup,
                                   Status = CallScheduleHelper.GetYNBoolString(Status),
                                   SyncDateTime = SyncDateTime,
                                   SyncInterval = SyncInterval,
                                   SyncMaxTries = SyncMaxTries,
                                   SyncPeriod = SyncPeriod,
                                   TimeShort = string.Format("{0:00}:{1:00}", NextDateTime.Hour, NextDateTime.Minute),
                                   TimeSync = CallScheduleHelper.GetYesNoBoolString(TimeSync),
                                   TimeZone = TimeZoneInfo.Local.ToString(),
                                   YearX = (short)NextDateTime.Year
                               };
            return schedule;
        }

        #endregion
    }

}
