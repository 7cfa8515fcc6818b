/*
 * Reconciles daylight-saving time between a standard import file's header and the target time zone
 * for one device's readings. The constructor converts the header's DST start and end from Delphi
 * dates. ApplyDST then uses the header's start and end behaviours to decide whether the file holds
 * DST, either flagging readings already in DST time or shifting them into it. ApplySystemSettings
 * then applies the time zone's DST behaviour, which may undo the shift, drop the readings or
 * re-shift them by the device's own DST window. DstBias is counted in minutes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Meldelia.SynoVan.Application.ImportExport.Core.DTOs;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Tracing;
using Meldelia.SynoVan.Domain.MainModule.Entities;
using Meldelia.SynoVan.Infrastructure.CrossCutting.IoC;
using Meldelia.SynoVan.Domain.MainModule;

namespace Meldelia.SynoVan.Application.ImportExport.Main.Standard.Helpers
{
    /// <summary>
    /// Works on one header and one device id; ErrorMessage stays empty unless readings were
    /// dropped.
    /// </summary>
    public class DSTManager
    {
        private TStdHeader header;
        private ITraceManager traceManager;
        private string deviceId;
        
        /// <summary>
        /// DstBias is taken from the header as is; the window boundaries come through
        /// DelphiDateHelper.
        /// </summary>
        public DSTManager(TStdHeader header, ITraceManager traceManager,DeviceDTO device)
        {
            this.header = header;
            DstBias = this.header.DSTBias;
            DstEnd = DelphiDateHelper.GetNetDateFromDelphiDate(this.header.DstEnd);
            DstStart = DelphiDateHelper.GetNetDateFromDelphiDate(this.header.DSTIni);
            this.traceManager = traceManager;
            ErrorMessage = string.Empty;
            this.deviceId = device.DeviceId;
        }

        /// <summary>
        /// Set only where ApplySystemSettings clears the readings, so an empty value means nothing
        /// was dropped.
        /// </summary>
        public string ErrorMessage { get; private set; }

        public DateTime DstStart { get; set; }
        public DateTime DstEnd { get; set; }
        public int DstBias { get; set; }

        /// <summary>
        /// Nothing is flagged or shifted unless the raw header start and end differ and the two
        /// behaviours form one of the two pairs below; any other pair leaves FileHasDST false.
        /// </summary>
        public void ApplyDST(List<ReadingDTO> list,TimeZoneDST timeZoneDST)
        {
            bool FileHasDST = false;
            WriteDSTSettingsToTrace();
            // Ordered by reading date before the DST window tests.
            list = list.OrderBy(x => x.ReadingDate).ToList();
            if (header.DstEnd != header.DSTIni)
            {
                if (header.DSTIniBehavior == TDstIniBehavior.dibClockChangeAndDataHole
                    && (header.DSTEndBehavior == TDstEndBehavior.debClockChangeAndRepeatData))
                {
                    FileHasDST = true;
                    foreach (ReadingDTO reading in list)
                    {
                        // The readings are only flagged, not shifted, because the file already
                        // holds clock-changed times. A window whose start is after its end wraps
                        // past the new year and uses OR.
                        if (DstStart < DstEnd
                            ? (reading.ReadingDate > DstStart && reading.ReadingDate < DstEnd)
                            : (reading.ReadingDate > DstStart || reading.ReadingDate < DstEnd))
                        {
                            reading.DstApplied = true;
                        }
                    }
                }
                else if (header.DSTIniBehavior == TDstIniBehavior.dibClockNoneAndDataNone
                    && (header.DSTEndBehavior == TDstEndBehavior.debClockAndDataNone))
                {
                    FileHasDST = true;
                    ApplyDstToReadings(list);
                }
            }
            // Runs even when the file has no DST, because IgnoreData can still drop readings for a
            // zone without DST.
            ApplySystemSettings(timeZoneDST, FileHasDST, list);
        }

        /// <summary>
        /// If the zone observes DST and the file has DST, ObserveDST undoes the shift and
        /// IgnoreData drops the readings. If the zone does not observe DST but the file has it,
        /// action is taken only when the device's stored window differs: IgnoreData drops the
        /// readings and ShiftToStandardTime re-shifts them. If neither has DST, IgnoreData drops
        /// the readings. Every other combination leaves the readings untouched.
        /// </summary>
        private void ApplySystemSettings(TimeZoneDST timeZoneDST, bool hasDST, List<ReadingDTO> list)
        {
            if (timeZoneDST.ObservesDST)
            {
                if (hasDST)
                {
                    if (timeZoneDST.DstBehaviour == DSTBehaviour.ObserveDST)
                    {
                        UndoDST(list);
                        return;
                    }
                    if (timeZoneDST.DstBehaviour == DSTBehaviour.IgnoreData)
                    {
                        this.ErrorMessage = "Device has DST configured, Ignoring Data";
                        list.Clear();
                        traceManager.TraceWarning(this.ErrorMessage, "");
                        return;
                    }
                }
            }
            else
            {
                if (hasDST)
                {
                    // The device's own DST window is loaded through the IoC container only in this
                    // branch.
                    Device device = IoCFactory.Resolve<IDeviceService>().GetDeviceForStandardImport(deviceId);
                    DstSettings deviceDstSettings = new DstSettings(device.DstIni, device.DstEnd);
                    if (!CompareDST(deviceDstSettings))
                    {
                        if (timeZoneDST.DstBehaviour == DSTBehaviour.IgnoreData)
                        {
                            this.ErrorMessage = "Device has Different DST configured, Ignoring Data";
                            list.Clear();
                            traceManager.TraceWarning(this.ErrorMessage, "");
                            return;
                        }
                        if (timeZoneDST.DstBehaviour == DSTBehaviour.ShiftToStandardTime)
                        {
                            ShiftDST(list, deviceDstSettings);
                            return;
                        }
                    }
                }
                else
                {
                    if (timeZoneDST.DstBehaviour == DSTBehaviour.IgnoreData)
                    {
                        this.ErrorMessage = "Device has no DST configured, Ignoring Data";
                        list.Clear();
                        traceManager.TraceWarning(this.ErrorMessage, "");
                        return;
                    }               
                }
            }            
        }

        /// <summary>
        /// Removes the file's DST first, then adds the header's DstBias to readings inside the
        /// device window, both ends included. With DstBias 60, a reading exactly at the window
        /// start moves one hour later and is flagged.
        /// </summary>
        private void ShiftDST(List<ReadingDTO> list, DstSettings deviceDstSettings)
        {
            UndoDST(list);
            foreach (ReadingDTO reading in list)
            {
                if (reading.ReadingDate >= deviceDstSettings.InitialDst.DstDate
                    && reading.ReadingDate <= deviceDstSettings.FinalDst.DstDate)
                {
                    reading.DstApplied = true;
                    reading.ReadingDate = reading.ReadingDate.AddMinutes(DstBias);
                }
            }
        }

        /// <summary>
        /// Both boundaries must match exactly, including time of day; the first mismatch is traced
        /// and returns false.
        /// </summary>
        private bool CompareDST(DstSettings deviceDstSettings)
        {
            if (deviceDstSettings.InitialDst.DstDate != DstStart)
            {
                traceManager.TraceWarning(string.Format("DST Setting Different, Initial Date : Device {0}, Application {1}"
                    , DstStart, deviceDstSettings.InitialDst.DstDate), "");
                return false;
            }
            if (deviceDstSettings.FinalDst.DstDate != DstEnd)
            {
                traceManager.TraceWarning(string.Format("DST Setting Different, Final Date : Device {0}, Application {1}"
                    , DstEnd, deviceDstSettings.FinalDst.DstDate), "");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Subtracts DstBias only from flagged readings and clears their flag, so a second run
        /// subtracts nothing.
        /// </summary>
        private void UndoDST(List<ReadingDTO> list)
        {
            foreach (ReadingDTO reading in list)
            {
                if (reading.DstApplied)
                {
                    reading.ReadingDate = reading.ReadingDate.AddMinutes(-DstBias);
                    reading.DstApplied = false;
                }
            }
        }

        private void WriteDSTSettingsToTrace()
        {
            traceManager.TraceInfo("Device DST Settings", "Summary");
            traceManager.TraceInfo(string.Format("Device DST Ini : {0}", this.DstStart), "Summary");
            traceManager.TraceInfo(string.Format("Device DST End : {0}", this.DstEnd), "Summary");
            traceManager.TraceInfo(string.Format("Device DST Bias : {0}", this.DstBias), "Summary");
            traceManager.TraceInfo(string.Format("Device DST Ini Behaviour : {0}", this.header.DSTIniBehavior), "Summary");
            traceManager.TraceInfo(string.Format("Device DST End Behaviour : {0}", this.header.DSTEndBehavior), "Summary");
        }
	
        /// <summary>
        /// Projects the DST start and end onto each reading's own year, so one window definition
        /// serves readings from several years. A reading inside the window moves DstBias minutes
        /// later and is flagged, and any other reading is unflagged. The end is pulled back before
        /// comparing, so readings just before the end stay in standard time.
        /// </summary>
        private void ApplyDstToReadings(List<ReadingDTO> readingList)
        {
            DateTime DstIni;
            // This local hides the DstEnd property, which is why the property is read as
            // this.DstEnd below.
            DateTime DstEnd;
            foreach (ReadingDTO reading in readingList)
            {
                DstIni = new DateTime(reading.ReadingDate.Year, this.DstStart.Month, this.DstStart.Day, this.DstStart.Hour, this.DstStart.Minute, this.DstStart.Second);
                DstEnd = new DateTime(reading.ReadingDate.Year, this.DstEnd.Month, this.DstEnd.Day, this.DstEnd.Hour, this.DstEnd.Minute, this.DstEnd.Second);
                // A start month after the end month means the window wraps past the new year: a
                // reading counts when it is at or after the start or before the end, here pulled
                // back by DstBias.
                if (this.DstStart.Month > this.DstEnd.Month)
                {
                    if (reading.ReadingDate >= DstIni || reading.ReadingDate < DstEnd.AddMinutes(-this.DstBias))
                    {
                        reading.ReadingDate = reading.ReadingDate.AddMinutes(DstBias);
                        reading.DstApplied = true;
                        // Second is refreshed from the shifted date so the two fields stay in
                        // step.
                        reading.Second = reading.ReadingDate.Second;
                    }
                    else
                    {
                        reading.DstApplied = false;
                    }
                }
                else
                {
                    // Within one month, a start day after the end day also wraps and uses OR;
                    // otherwise both bounds must hold, with the end pulled back by 60 minutes.
                    if (this.DstStart.Month == this.DstEnd.Month)
                    {
                        if (this.DstStart.Day > this.DstEnd.Day)
                        {
                            if (reading.ReadingDate >= DstIni || reading.ReadingDate < DstEnd.AddMinutes(-60))
                            {
                                reading.ReadingDate = reading.ReadingDate.AddMinutes(DstBias);
                                reading.DstApplied = true;
                                reading.Second = reading.ReadingDate.Second;
                            }
                            else
                            {
                                reading.DstApplied = false;
                            }
                        }
                        else
                        {
                            if (reading.ReadingDate >= DstIni && reading.ReadingDate < DstEnd.AddMinutes(-60))
                            {
                                reading.ReadingDate = reading.ReadingDate.AddMinutes(DstBias);
                                reading.DstApplied = true;
                                reading.Second = reading.ReadingDate.Second;
                            }
                            else
                            {
                                reading.DstApplied = false;
                            }
                        }
                    }
                    else
                    {
                        // An ordinary window inside one year. For example, with a window from
                        // March 02:00 to November 02:00 and a bias of 60, a July noon reading
                        // moves to 13:00, while one at 01:30 on the end day stays unchanged
                        // because it is not before 01:00.
                        if (reading.ReadingDate >= DstIni && reading.ReadingDate < DstEnd.AddMinutes(-60))
                        {
                            reading.ReadingDate = reading.ReadingDate.AddMinutes(DstBias);
                            reading.DstApplied = true;
                            reading.Second = reading.ReadingDate.Second;
                        }
                        else
                        {
                            reading.DstApplied = false;
                        }
                    }
                }
            }
        }	
    }
}
