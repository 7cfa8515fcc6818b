/*
 * Turns an AMR export of meters and readings into the application's device, socket and reading
 * DTOs. MapMeter builds a DeviceDTO from one exported meter and can copy password, client and
 * serial-port settings from a master device fetched through the device service. MapSocket then
 * wraps that device in a socket keyed by its account number and writes the socket id back onto the
 * device. MapReadings walks a meter-readings block item by item, sends each item by runtime type
 * to a private mapper, and drops the null results. Each mapper finds or creates a
 * DeviceVariableDTO in the device's Variables list, so that list is shared state that grows across
 * calls, and converts UTC timestamps to meter-local time with UpdateReadingDate. Mappers catch
 * their own exceptions, trace them with a numeric error code and return null instead of throwing.
 */
using Meldelia.SynoVan.Application.Core;
using Meldelia.SynoVan.Application.ImportExport.Core;
using Meldelia.SynoVan.Application.ImportExport.Core.DTOs;
using Meldelia.SynoVan.Application.ImportExport.Core.Helpers;
using Meldelia.SynoVan.Domain.MainModule;
using Meldelia.SynoVan.Domain.MainModule.Entities;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Exceptions;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Tracing;
using Meldelia.SynoVan.Infrastructure.CrossCutting.IoC;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Meldelia.SynoVan.Application.ImportExport.Main.AMRDEF
{
    /// <summary>
    /// Holds only static methods and no fields. All state lives in the DTOs passed in, chiefly
    /// DeviceDTO.Variables and DeviceDTO.ReadingsIgnored, which the reading mappers change as they
    /// run.
    /// </summary>
    public static class AMRDEFUtilities
    {
        /// <summary>
        /// Builds the device for one exported meter. MapSocket reads AccountNo, ClientId, DeviceId,
        /// DeviceType and InstallationDate from the result, so MapMeter must run first. Returns
        /// null, with error code 10007 traced, when any step throws: an install date not in
        /// GetDateTime's format, a TimeZoneIndex that is not a whole number, or a master whose
        /// serial settings have fewer than four fields. Callers therefore have to check for null
        /// before building the socket.
        /// </summary>
        public static DeviceDTO MapMeter(ExportMeterType meter, ITraceManager traceManager)
        {
            // A missing AccountIdent is taken as empty, so it falls back to the meter name below.
            string accountNo = (meter.AccountIdent ?? string.Empty).Trim();
            try
            {
                // A missing account, or one made only of whitespace, falls back to the meter
                // name. This keeps AccountNo non-empty, and it later becomes the socket id.
                if (string.IsNullOrEmpty(accountNo))
                {
                    accountNo = meter.MeterName;
                }

                // Without an install date the device is stamped with the machine's current local
                // time. With no install date but a removal date, the fixed early date below is
                // used, so that meter gets a date in the past rather than the import time.
                DateTime installDate = DateTime.Now;
                if (!string.IsNullOrEmpty(meter.InstallDate))
                {
                    // The export time is read as UTC and then shifted by the meter zone's base
                    // offset. For a Timezone of "(GMT+01:00) ..." an install at 23:30 becomes
                    // 00:30 of the next day.
                    installDate = GetDateTime(meter.InstallDate);
                    installDate = UtcToLocalTime(installDate, MapMeterTimeZone(meter.Timezone));
                }
                else if (!string.IsNullOrEmpty(meter.RemovalDate))
                {
                    installDate = new DateTime(1900, 1, 1);
                }

                // The master id falls back to the meter's own name, so a meter with no master name
                // is recorded as its own master.
                string masterId = meter.MasterMeterName;
                if (string.IsNullOrEmpty(masterId))
                {
                    masterId = meter.MeterName;
                }

                // AccountName feeds ClientId, Description and Client.ClientId together. SdpIdent
                // is stored twice, as Location.City here and as UserDefined05 below. Timezone is
                // kept verbatim in MeterTimeZone, and UpdateReadingDate parses that text again for
                // every reading of this device.
                var result = new DeviceDTO
                {
                    AccountNo = accountNo,
                    ClientId = meter.AccountName,
                    Description = meter.AccountName,
                    DeviceId = meter.MeterName,
                    MasterId = masterId,
                    DeviceType = MapDeviceType(meter.MeterType),
                    DstSettings = new DSTSettingsDTO
                    {
                        Enabled = Convert.ToBoolean(meter.ObservesDaylightSavings),
                        Bias = 0
                    },
                    InstallationDate = installDate,
                    Location = new LocationDTO
                    {
                        LocationAddress1 = meter.Location,
                        LocationAddress2 = meter.Description,
                        MeterTimeZone = MapMeterTimeZone(meter.Timezone),
                        TimeZoneIndex = MapTimeZoneId(meter.TimeZoneIndex),
                        City = meter.SdpIdent
                    },
                    SerialNo = meter.SerialNumber,
                    Client = new ClientDTO
                    {
                        ClientId = meter.AccountName
                    },
                    Comments = meter.Description
                };

                result.DateTime = installDate;
                // The category is derived from the device type already mapped above. An EAWater
                // meter gives Water, EAGas gives Gas, and every other type, including the
                // BasicMeter fallback, gives Electric.
                result.DeviceCategory = GetDeviceCategory(result.DeviceType);

                // An empty AccountName leaves Description empty, so the meter name takes its place
                // and both client ids become the literal "<blank>". This step runs before the
                // master lookup, so when a master is found, its ClientId replaces "<blank>".
                if (string.IsNullOrEmpty(result.Description))
                {
                    result.Description = meter.MeterName;
                    result.ClientId = "<blank>";
                    result.Client.ClientId = "<blank>";
                }

                // Only meters that name a master take settings from one. The connection type id
                // and the parsed connection type come from MediaType, and the device service is
                // resolved from the IoC container on each lookup.
                if (!string.IsNullOrEmpty(meter.MasterMeterName))
                {
                    result.ConnectionSettings.ConnectionTypeID = meter.MediaType;
                    result.ConnectionSettings.ConnectionType = ConnectionSettingsHelper.GetConnectionTypeFromString(meter.MediaType);

                    // The master is looked up first by MasterMeterName and, if that gives no
                    // device, by MasterConcentratorName. When neither exists, the device keeps the
                    // values set so far and only an info trace is written, so the mapping still
                    // succeeds.
                    Device deviceMaster = IoCFactory.Resolve<IDeviceService>().GetDeviceById(meter.MasterMeterName);
                    if (deviceMaster == null)
                    {
                        deviceMaster = IoCFactory.Resolve<IDeviceService>().GetDeviceById(meter.MasterConcentratorName);
                    }
                    if (deviceMaster != null)
                        GetMasterSettings(ref result, deviceMaster);
                    else
                        traceManager.TraceInfo("IoCFactory.Resolve<IDeviceService>().GetDeviceById return empty device on CMS", "");
                }

                // An enabled DST flag becomes a fixed 60-minute bias. A disabled flag keeps the
                // bias of 0 set in the initializer.
                if (result.DstSettings.Enabled)
                    result.DstSettings.Bias = 60;

                // The fields object is created only when it is null, so the SdpIdent assignment
                // below never dereferences null and any fields the DTO already carries are kept.
                if (result.UserDefinedFields == null)
                {
                    result.UserDefinedFields = new UserDefinedFieldsDTO();
                }
                result.UserDefinedFields.UserDefined05 = meter.SdpIdent;

                // A non-empty MediaAddress sets ConnectionTypeID from MediaType again and is
                // stored as IPPhone. When MediaAddress is empty, IPPhone is left as the DTO or the
                // master copy set it.
                if (!string.IsNullOrEmpty(meter.MediaAddress))
                {
                    result.ConnectionSettings.ConnectionTypeID = meter.MediaType;
                    if (!string.IsNullOrEmpty(meter.MediaAddress))
                    {
                        result.ConnectionSettings.IPPhone = meter.MediaAddress;
                    }
                }

                // CommAddress is copied only when it is non-empty, so an empty export value never
                // overwrites whatever the DTO already holds.
                if (!string.IsNullOrEmpty(meter.CommAddress))
                {
                    result.CommAddress = meter.CommAddress;
                }
                return result;
            }
            catch (Exception ex)
            {
                traceManager.TraceError(new PSException(
                    10007, "Error mapping Meter", ex), "");
                return null;
            }
        }

        /// <summary>
        /// Copies a master device's link settings onto the result. Serial fields are parsed only
        /// when the master's ConnectionId contains "RS-232" or "Modem" (a case-sensitive check).
        /// They come from a comma-separated Setting whose first four fields are, in order, baud
        /// rate, parity, data bits and stop bits. Fewer than four fields, or a stop-bit field that
        /// is not a number, throws here without being caught. Inside MapMeter that makes the whole
        /// meter map to null.
        /// </summary>
        public static void GetConnectionSettingsMaster(ref DeviceDTO result, Device deviceMaster)
        {
            String[] lstOfConnectionSettings;

            if (deviceMaster.ConnectionId.IndexOf("RS-232") != -1 || deviceMaster.ConnectionId.IndexOf("Modem") != -1)
            {
                lstOfConnectionSettings = deviceMaster.Setting.Split(',');
                result.ConnectionSettings.BaudRate = ConnectionSettingsHelper.GetBaudRateFromString(lstOfConnectionSettings[0]);
                result.ConnectionSettings.Parity = ConnectionSettingsHelper.GetParityFromString(lstOfConnectionSettings[1]);
                result.ConnectionSettings.DataBits = ConnectionSettingsHelper.GetDataBitsFromString(lstOfConnectionSettings[2]);
                // Convert.ToInt16 parses the fourth field as a plain integer, so text such as "1"
                // gives 1 and "1.5" throws FormatException.
                result.ConnectionSettings.StopBit = Convert.ToInt16(lstOfConnectionSettings[3]);
                // CD, DTR and RTS each become true only for the exact text "Yes". Any other
                // non-empty text, including "yes", gives false, and an empty or missing value
                // leaves the current flag alone.
                if (!string.IsNullOrEmpty(deviceMaster.CD))
                {
                    result.ConnectionSettings.CD = ((deviceMaster.CD == "Yes") ? 1 : 0) != 0;
                }

                if (!string.IsNullOrEmpty(deviceMaster.DTR))
                {
                    result.ConnectionSettings.DTR = ((deviceMaster.DTR == "Yes") ? 1 : 0) != 0;
                }

                if (!string.IsNullOrEmpty(deviceMaster.RTS))
                {
                    result.ConnectionSettings.RTS = ((deviceMaster.RTS == "Yes") ? 1 : 0) != 0;
                }
            }

            // The timeout and tries are copied only when the master has them, so the device
            // defaults stay otherwise.
            if (deviceMaster.TimeOut.HasValue)
                result.ConnectionSettings.TimeOut = deviceMaster.TimeOut.Value;
            if (deviceMaster.Tries.HasValue)
                result.ConnectionSettings.Tries = deviceMaster.Tries.Value;
        }

        /// <summary>
        /// Parses every timestamp in the export. The format is fixed, with a 24-hour clock and
        /// seconds required: "13:05:00"-style times parse, while a T separator, fractional seconds
        /// or a zone suffix throws FormatException, and null throws ArgumentNullException. The null
        /// provider means the current culture's format info is used. The result has Kind
        /// Unspecified, and callers store it as a UTC value.
        /// </summary>
        public static DateTime GetDateTime(string dateString)
        {
            return DateTime.ParseExact(dateString, "yyyy-MM-dd HH:mm:ss", null);
        }

        /// <summary>
        /// Maps one meter-readings block. Items are handled in document order, and a ClockType item
        /// sets clockDate only for the items after it, so statuses and reverse-energy summaries
        /// listed before the clock still use the collection time. Readings from every mapper go
        /// into one list, and the nulls left by skipped or failed items are removed at the end. A
        /// CollectionTime that GetDateTime cannot parse, or any other exception, makes the whole
        /// call return null with code 10010. endOfInterval is passed only to the interval-data
        /// mapper.
        /// </summary>
        public static IEnumerable<ReadingDTO> MapReadings(MeterReadingsType meterReading, DeviceDTO device, ITraceManager traceManager, bool endOfInterval)
        {
            // The year-one date marks "no clock seen". The status, reverse-energy and
            // quality-indicator mappers compare against exactly this value to decide whether a
            // clock time exists.
            DateTime clockDate = new DateTime(1, 1, 1);
            try
            {
                List<ReadingDTO> readings = new List<ReadingDTO>();
                // With no items, the method returns an empty list rather than null, and
                // CollectionTime is never parsed.
                if (meterReading.Items != null)
                {
                    // CollectionTime is the fallback date handed to several mappers. The
                    // consumption, instrumentation, outage-count and demand-reset mappers do not
                    // receive it and need their own timestamps.
                    DateTime collectionTime = GetDateTime(meterReading.CollectionTime);
                    foreach (object obj in meterReading.Items)
                    {
                        if (obj is ClockType)
                        {
                            // A later ClockType item replaces the earlier clock time, and a clock
                            // item without MeterTime resets clockDate to the year-one date.
                            clockDate = MapClockReading(obj as ClockType, device);
                        }
                        else if (obj is ConsumptionDataType)
                        {
                            // The consumption mapper returns null for skipped readings. That null
                            // is added here and cleared by the RemoveAll after the loop.
                            readings.Add(MapConsumptionDataReading(obj as ConsumptionDataType, device, traceManager));
                        }
                        else if (obj is MaxDemandDataType)
                        {
                            var maxDemandDataReading = MapMaxDemandDataReading(obj as MaxDemandDataType, device, collectionTime, traceManager);
                            if (maxDemandDataReading != null)
                                readings.Add(maxDemandDataReading);
                        }
                        else if (obj is CumulativeDemandDataType)
                        {
                            readings.Add(MapCumulativeDemandDataReading(obj as CumulativeDemandDataType, device, collectionTime, traceManager));
                        }
                        else if (obj is CoincidentDemandDataType)
                        {
                            var coincidentDemandReading = MapCoincidentDemandSpecReading(obj as CoincidentDemandDataType, device, collectionTime, traceManager);
                            if (coincidentDemandReading != null)
                                readings.Add(coincidentDemandReading);
                        }
                        else if (obj is PresentDemandDataType)
                        {
                            readings.Add(MapPresentDemandDataReading(obj as PresentDemandDataType, device, collectionTime));
                        }
                        else if (obj is DemandResetCountType)
                        {
                            readings.Add(MapDemandResetCountReading(obj as DemandResetCountType, device, collectionTime, traceManager));
                        }
                        else if (obj is IntervalDataType)
                        {
                            // When the interval mapper skips a block, it returns an empty list
                            // rather than null, which AddRange accepts as adding nothing.
                            readings.AddRange(MapIntervalDataReading(obj as IntervalDataType, device, traceManager, endOfInterval));
                        }
                        else if (obj is EventDataType)
                        {
                            readings.AddRange(MapEventReading(obj as EventDataType, device, collectionTime, traceManager));
                        }
                        else if (obj is LoadProfileSummaryType)
                        {
                            readings.Add(MapLoadProfileSummaryReading(obj as LoadProfileReadingType, device, collectionTime));
                        }
                        else if (obj is DemandResetType)
                        {
                            readings.Add(MapDemandResetReading(obj as DemandResetType, device, traceManager));
                        }
                        else if (obj is MessageType)
                        {
                            readings.Add(MapMessageReading(obj as MessageType, device, collectionTime));
                        }
                        else if (obj is OutageCountSummaryType)
                        {
                            // The outage-count list can contain null entries for readings without
                            // a reading time. The RemoveAll after the loop clears them.
                            readings.AddRange(MapOutageCountSummaryReading(obj as OutageCountSummaryType, device, traceManager));
                        }
                        else if (obj is ReverseEnergySummaryType)
                        {
                            readings.AddRange(MapReverseEnergySummaryReading(obj as ReverseEnergySummaryType,
                                                                            device,
                                                                            collectionTime,
                                                                            clockDate,
                                                                            traceManager));
                        }
                        else if (obj is StatusesType)
                        {
                            readings.AddRange(MapStatusesReading(obj as StatusesType,
                                                                 device,
                                                                 collectionTime,
                                                                 clockDate,
                                                                 traceManager));
                        }
                        else if (obj is InstrumentationValueType)
                        {
                            readings.Add(MapInstrumentationValueReading(obj as InstrumentationValueType,
                                                                        device,
                                                                        traceManager));
                        }
                        else if (obj is ReadingQualityIndicatorType)
                        {
                            readings.Add(MapReadingQualityIndicatorReading(obj as ReadingQualityIndicatorType,
                                                                        device,
                                                                        collectionTime,
                                                                        clockDate,
                                                                        traceManager));
                        }
                        else if (obj is RestorationCountSummaryType)
                        {
                            readings.Add(MapRestorationCountSummaryReading(obj as RestorationCountSummaryType,
                                                                        device,
                                                                        collectionTime));
                        }
                        else if (obj is PSReadingType)
                        {
                            readings.AddRange(CMSCRFUtilities.MapPSRegisterReading(obj as PSReadingType, device, traceManager));
                        }
                    }
                }
                // Each mapper reports a skipped or failed reading as null instead of throwing, so
                // this one pass keeps null entries out of the returned list.
                readings.RemoveAll(i => i == null);

                return readings;
            }
            catch (Exception ex)
            {
                traceManager.TraceError(new PSException(
                    10010, "Error mapping Reading", ex), "Reading Mapping");
                return null;
            }
        }

        /// <summary>
        /// Fills ReadingDate and ReadingEndDate from the UTC fields, using the zone text stored in
        /// device.Location.MeterTimeZone. The zone is chosen by matching the text between the
        /// parentheses against system time-zone display names, first with GMT rewritten as UTC and
        /// then, if nothing matched, in its GMT form. If neither search finds a zone, the machine's
        /// local zone supplies the offset. Every reading mapper calls this last, so UTCDate,
        /// UTCEndDate and DstApplied must already hold their final values.
        /// </summary>
        public static void UpdateReadingDate(ReadingDTO newReading, DeviceDTO device)
        {
            // Search for the device Timezone
            TimeZoneInfo meterTimeZone = TimeZoneInfo.Local;
            // The start and length arithmetic assume the opening parenthesis is the first
            // character. For "(GMT-05:00) Eastern Time" the start is 1 and the length is 10 - 1 =
            // 9, which gives "GMT-05:00"; the Replace then turns it into "UTC-05:00".
            string readerTimeZone = device.Location.MeterTimeZone.Substring(device.Location.MeterTimeZone.IndexOf("(") + 1,
                device.Location.MeterTimeZone.IndexOf(")") - 1).Replace("GMT", "UTC");
            bool bFound = false;
            // The first zone whose display name contains the text wins. Several zones can share an
            // offset, but only BaseUtcOffset is read below, so any matching zone with the same
            // base offset gives the same result.
            foreach (TimeZoneInfo timeZoneInfo in TimeZoneInfo.GetSystemTimeZones())
            {
                if (timeZoneInfo.DisplayName.Contains(readerTimeZone))
                {
                    bFound = true;
                    meterTimeZone = timeZoneInfo;
                    break;
                }
            }

            // The second search tries the GMT form of the same offset text, for display names
            // written that way.
            if (!bFound)
            {
                readerTimeZone = readerTimeZone.Replace("UTC", "GMT");
                foreach (TimeZoneInfo timeZoneInfo in TimeZoneInfo.GetSystemTimeZones())
                {
                    if (timeZoneInfo.DisplayName.Contains(readerTimeZone))
                    {
                        bFound = true;
                        meterTimeZone = timeZoneInfo;
                        break;
                    }
                }
            }

            // The zone's whole base offset is added, minutes included, and daylight saving rules
            // of the zone are not consulted. A zone of +05:30 moves the reading by 5:30, and
            // -03:30 moves it by -3:30. The UTC fields stay untouched, so this method can run again
            // on the same reading and give the same result.
            newReading.ReadingDate = newReading.UTCDate.AddMinutes(meterTimeZone.BaseUtcOffset.TotalMinutes);
            newReading.ReadingEndDate = newReading.UTCEndDate.AddMinutes(meterTimeZone.BaseUtcOffset.TotalMinutes);
            // DstApplied adds one hour on top of the base offset. A UTC time of 08:00 in a -05:00
            // zone becomes 03:00, or 04:00 when DstApplied is set. In this class only the interval
            // mapper sets the flag, from the export's quality flags.
            if (newReading.DstApplied)
            {
                newReading.ReadingDate = newReading.ReadingDate.AddMinutes(60);
                newReading.ReadingEndDate = newReading.ReadingEndDate.AddMinutes(60);
            }
        }

        /// <summary>
        /// Wraps a device built by MapMeter in a socket whose id and description are the device's
        /// AccountNo, which MapMeter fills with the meter name when the account is blank. The
        /// socket gets one socket-device entry that refers to the device only through a new
        /// DeviceDTO holding its DeviceId. The device's SocketId is written back as a side effect,
        /// so the caller's device object changes. Any exception is traced with code 10007 and gives
        /// null.
        /// </summary>
        internal static SocketDTO MapSocket(DeviceDTO device, ExportMeterType meter, ITraceManager traceManager, ScheduleExecutionType scheduleExecution)
        {
            try
            {
                SocketDTO socket = new SocketDTO()
                {
                    SocketId = device.AccountNo,
                    Description = device.AccountNo,
                    ClientId = device.ClientId
                };
                DateTime startDate = DateTime.Now;
                // With a schedule execution, the start date is its started time read as UTC and
                // shifted into the meter's zone. Without one, the device's installation date is
                // used unchanged, and a null InstallationDate throws InvalidOperationException
                // into the catch.
                if (scheduleExecution != null)
                {
                    startDate = GetDateTime(scheduleExecution.started);
                    startDate = UtcToLocalTime(startDate, MapMeterTimeZone(meter.Timezone));
                }
                else
                {
                    startDate = device.InstallationDate.Value;
                }

                // The entry copies the device type from the mapped device, so the socket and
                // device agree on type without sharing the device object.
                SocketDeviceDTO socketDevice = new SocketDeviceDTO()
                {
                    Device = new DeviceDTO { DeviceId = device.DeviceId },
                    StartDate = startDate,
                    DeviceType = device.DeviceType
                };

                // This write-back links the device to its socket. Code that later saves the device
                // sees the socket id only if this method ran first.
                device.SocketId = socket.SocketId;
                socket.Devices.Add(socketDevice);
                return socket;
            }
            catch (Exception ex)
            {
                traceManager.TraceError(new PSException(
                    10007, "Error mapping socket", ex), "");
                return null;
            }
        }

        /// <summary>
        /// Copies the password and client id from the master, replacing the AccountName-based or
        /// "&lt;blank&gt;" client ids that MapMeter set earlier, and then copies the connection
        /// settings. A serial-settings parse failure in GetConnectionSettingsMaster passes up
        /// through here into MapMeter's catch.
        /// </summary>
        private static void GetMasterSettings(ref DeviceDTO result, Device deviceMaster)
        {
            result.Password = deviceMaster.Password;
            result.ClientId = deviceMaster.ClientId;
            result.Client.ClientId = deviceMaster.ClientId;
            GetConnectionSettingsMaster(ref result, deviceMaster);
        }

        /// <summary>
        /// Only the two non-electric types are told apart. Every other PSDeviceType value falls to
        /// Electric.
        /// </summary>
        private static PSDeviceCategory GetDeviceCategory(PSDeviceType deviceType)
        {
            switch (deviceType)
            {
                case PSDeviceType.EAWater:
                    return PSDeviceCategory.Water;
                case PSDeviceType.EAGas:
                    return PSDeviceCategory.Gas;
                default:
                    return PSDeviceCategory.Electric;
            }
        }

        /// <summary>
        /// Convert.ToInt32 returns 0 for a null string, so a missing TimeZoneIndex gives 0. An
        /// empty string or text that is not a whole number throws FormatException and makes
        /// MapMeter return null.
        /// </summary>
        private static int MapTimeZoneId(string timeZoneIndex)
        {
            return Convert.ToInt32(timeZoneIndex);
        }

        /// <summary>
        /// Returns the zone text unchanged. Both UtcToLocalTime and UpdateReadingDate expect it to
        /// start with a parenthesised offset such as "(GMT+02:00)".
        /// </summary>
        private static string MapMeterTimeZone(string timeZone)
        {
            return timeZone;
        }

        /// <summary>
        /// Most export types map to the platform type of the same name. The exceptions are REX,
        /// which becomes BasicMeter, and AGN and AGF, which become GenericMeterNics and
        /// GenericMeterFp. Any export value without its own case also becomes BasicMeter, which
        /// GetDeviceCategory then files as Electric.
        /// </summary>
        private static PSDeviceType MapDeviceType(ExportMeterTypeMeterType exportMeterTypeMeterType)
        {
            switch (exportMeterTypeMeterType)
            {
                case ExportMeterTypeMeterType.A3:
                    return PSDeviceType.A3;
                case ExportMeterTypeMeterType.REX:
                    return PSDeviceType.BasicMeter;
                case ExportMeterTypeMeterType.A3_Collector:
                    return PSDeviceType.A3_Collector;
                case ExportMeterTypeMeterType.Alpha:
                    return PSDeviceType.Alpha;
                case ExportMeterTypeMeterType.EAWater:
                    return PSDeviceType.EAWater;
                case ExportMeterTypeMeterType.EAGas:
                    return PSDeviceType.EAGas;
                case ExportMeterTypeMeterType.A3_ILN:
                    return PSDeviceType.A3_ILN;
                case ExportMeterTypeMeterType.EXA_BIPHASIC:
                    return PSDeviceType.EXA_BIPHASIC;
                case ExportMeterTypeMeterType.EXA_SINGLE_PHASE:
                    return PSDeviceType.EXA_SINGLE_PHASE;
                case ExportMeterTypeMeterType.EXA_THREE_PHASE:
                    return PSDeviceType.EXA_THREE_PHASE;
                case ExportMeterTypeMeterType.ELO2106:
                    return PSDeviceType.ELO2106;
                case ExportMeterTypeMeterType.COMPLANT_645:
                    return PSDeviceType.COMPLANT_645;
                case ExportMeterTypeMeterType.COMPLANT_CCE16:
                    return PSDeviceType.COMPLANT_CCE16;
                case ExportMeterTypeMeterType.COMPLANT_MULTIUSER:
                    return PSDeviceType.COMPLANT_MULTIUSER;
                case ExportMeterTypeMeterType.COMPLANT_MULTIUSER_GEN:
                    return PSDeviceType.COMPLANT_MULTIUSER_GEN;
                case ExportMeterTypeMeterType.COMPLANT_MULTIUSER_8:
                    return PSDeviceType.COMPLANT_MULTIUSER_8;
                case ExportMeterTypeMeterType.COMPLANT_SLD16:
                    return PSDeviceType.COMPLANT_SLD16;
                case ExportMeterTypeMeterType.COMPLANT_SSC16:
                    return PSDeviceType.COMPLANT_SSC16;
                case ExportMeterTypeMeterType.AGN:
                    return PSDeviceType.GenericMeterNics;
                case ExportMeterTypeMeterType.AGF:
                    return PSDeviceType.GenericMeterFp;
                case ExportMeterTypeMeterType.A100C_SINGLE:
                    return PSDeviceType.A100C_SINGLE;
                case ExportMeterTypeMeterType.A100C_BIPHASIC:
                    return PSDeviceType.A100C_BIPHASIC;
                case ExportMeterTypeMeterType.A100C_THREE_PHASE:
                    return PSDeviceType.A100C_THREE_PHASE;
                case ExportMeterTypeMeterType.A102C:
                    return PSDeviceType.A102C;
                case ExportMeterTypeMeterType.A102C_BIPHASIC:
                    return PSDeviceType.A102C_BIPHASIC;
                case ExportMeterTypeMeterType.A102C_THREE_PHASE:
                    return PSDeviceType.A102C_THREE_PHASE;
                case ExportMeterTypeMeterType.A200L3_SINGLE_PHASE:
                    return PSDeviceType.A200L3_SINGLE_PHASE;
                case ExportMeterTypeMeterType.A200L3_BIPHASIC:
                    return PSDeviceType.A200L3_BIPHASIC;
                case ExportMeterTypeMeterType.DRACON:
                    return PSDeviceType.DRACON;
                default:
                    return PSDeviceType.BasicMeter;
            }
        }

        /// <summary>
        /// Produces one status reading whose value is the export's reset count. A missing TimeStamp
        /// sets ReadingsIgnored on the device and returns null, so the collection time passed as
        /// defaultDate is only a starting value that the parsed timestamp replaces. The
        /// DemandResetCount variable is found or created with a multiplier of 1 and a dimensionless
        /// unit. Exceptions are traced with code 10011 and give null.
        /// </summary>
        private static ReadingDTO MapDemandResetCountReading(DemandResetCountType demandResetCountType, DeviceDTO device, DateTime defaultDate, ITraceManager traceManager)
        {
            string variableName = "DemandResetCount";

            // The Variables list is created before the try, so even an ignored reading leaves the
            // device with a non-null list.
            if (device.Variables == null)
            {
                device.Variables = new List<DeviceVariableDTO>();
            }

            try
            {
                if (string.IsNullOrEmpty(demandResetCountType.TimeStamp))
                {
                    device.ReadingsIgnored = true;
                    traceManager.TraceWarning(string.Format("DemandResetCount : Ignoring reading : {0} for device {1}, TimeStamp not found.", variableName, device.DeviceId),
                        "Reading Ignored");
                    return null;
                }

                // All mappers here look variables up the same way: the id is compared trimmed and
                // lowercased, and the variable type must match as well. So a stored id of
                // "demandresetcount " is found, but a variable with the same id and another
                // VarType is not, and a second one would be added.
                DeviceVariableDTO deviceVariable = device.Variables.Find(v => v.IdVar.Trim().ToLower() == variableName.Trim().ToLower() &&
                                                                              v.VarType == PSVarType.Status);
                if (deviceVariable == null)
                {
                    deviceVariable = new DeviceVariableDTO()
                    {
                        IdVar = variableName,
                        Ke = 1,
                        OptionalKe = 1,
                        Description = variableName,
                        UoM = PSUoM.Dimensionless,
                        VarType = PSVarType.Status,
                        VariableCategoryName = "DemandResetCount"
                    };
                    device.Variables.Add(deviceVariable);
                }

                // The reading takes its name, unit and type from the stored variable, so an
                // existing variable's spelling and unit win over the values this method would have
                // given a new one.
                ReadingDTO demandResetCountReading = new ReadingDTO()
                {
                    VariableName = deviceVariable.IdVar,
                    UoM = deviceVariable.UoM,
                    VariableType = deviceVariable.VarType,
                    Value = demandResetCountType.Count,
                    Device = device,
                    Variable = deviceVariable,
                    UTCDate = defaultDate,
                    UTCEndDate = defaultDate
                };

                if (!string.IsNullOrEmpty(demandResetCountType.TimeStamp))
                {
                    demandResetCountReading.UTCDate = GetDateTime(demandResetCountType.TimeStamp);
                    demandResetCountReading.UTCEndDate = GetDateTime(demandResetCountType.TimeStamp);
                }
                else
                {
                    traceManager.TraceInfo(string.Format("DemandResetCount : TimeStamp for {0}, device {1} not found, using CollectionTime", variableName, device.DeviceId),
                        "");
                }
                // The conversion runs after the timestamp is set, because UpdateReadingDate
                // derives the local dates from UTCDate and UTCEndDate as they stand at that
                // moment.
                UpdateReadingDate(demandResetCountReading, device);
                return demandResetCountReading;
            }
            catch (Exception ex)
            {
                traceManager.TraceError(new PSException(
                    10011, "Error mapping Reading", ex), "Reading Mapping");
                return null;
            }
        }

        /// <summary>
        /// Maps one maximum-demand register. The variable id joins the spec's UOM, Direction,
        /// TouBucket and MeasurementPeriod enum names with no separator, so readings share a
        /// variable only when all four agree. The consumption and coincident-demand mappers build
        /// ids in the same format with the same MaximunDemand type. Equal specs from those three
        /// kinds therefore resolve to one shared variable, whose multiplier and category come from
        /// whichever kind created it first. Exceptions give null with code 10012.
        /// </summary>
        private static ReadingDTO MapMaxDemandDataReading(MaxDemandDataType maxDemandDataType, DeviceDTO device, DateTime defaultDate, ITraceManager traceManager)
        {
            try
            {
                // The id is built before the checks so the ignore warnings can name it.
                string variableName = string.Format("{0}{1}{2}{3}", maxDemandDataType.MaxDemandSpec.UOM, maxDemandDataType.MaxDemandSpec.Direction,
                                                                             maxDemandDataType.MaxDemandSpec.TouBucket, maxDemandDataType.MaxDemandSpec.MeasurementPeriod);
                // An Unknown unit or direction cannot be mapped to a meaningful variable, so the
                // reading is dropped and the device is flagged through ReadingsIgnored.
                if (maxDemandDataType.MaxDemandSpec.UOM == ConsumptionSpecTypeUOM.Unknown
                    || maxDemandDataType.MaxDemandSpec.Direction == ConsumptionSpecTypeDirection.Unknown)
                {
                    device.ReadingsIgnored = true;
                    traceManager.TraceWarning(string.Format("MaxDemandData : Ignoring reading : {0} for device {1}, Unknown direction or UOM.", variableName, device.DeviceId),
                        "Reading Ignored");
                    return null;
                }

                // ConfigChangeCopy periods are dropped and flagged like unknown specs, so only the
                // other measurement periods reach the variable list.
                if (maxDemandDataType.MaxDemandSpec.MeasurementPeriod == ConsumptionSpecTypeMeasurementPeriod.ConfigChangeCopy)
                {
                    device.ReadingsIgnored = true;
                    traceManager.TraceWarning(string.Format("MaxDemandData : Ignoring reading : {0} for device {1}, MeasurementPeriod = ConfigChangeCopy.", variableName, device.DeviceId),
                        "Reading Ignored");
                    return null;
                }

                if (device.Variables == null)
                {
                    device.Variables = new List<DeviceVariableDTO>();
                }

                DeviceVariableDTO deviceVariable = device.Variables.Find(v => v.IdVar.Trim().ToLower() == variableName.Trim().ToLower() &&
                                                                              v.VarType == PSVarType.MaximunDemand);
                if (deviceVariable == null)
                {
                    // The spec multiplier is stored as Ke and OptionalKe only when the variable is
                    // first created. A later block with a different multiplier reuses the stored
                    // value.
                    deviceVariable = new DeviceVariableDTO()
                    {
                        IdVar = variableName,
                        Ke = (double)maxDemandDataType.MaxDemandSpec.Multiplier,
                        OptionalKe = (double)maxDemandDataType.MaxDemandSpec.Multiplier,
                        Description = variableName,
                        UoM = MapUoM(maxDemandDataType.MaxDemandSpec.UOM),
                        VarType = PSVarType.MaximunDemand,
                        VariableCategoryName = String.Format("MaxDemandData{0}", maxDemandDataType.MaxDemandSpec.MeasurementPeriod)
                    };
                    device.Variables.Add(deviceVariable);
                }

                ReadingDTO maxDemandReading = new ReadingDTO()
                {
                    VariableName = variableName,
                    UoM = MapUoM(maxDemandDataType.MaxDemandSpec.UOM),
                    VariableType = PSVarType.MaximunDemand,
                    Value = (double)maxDemandDataType.Reading.Value,
                    UTCDate = defaultDate,
                    Device = device,
                    Variable = deviceVariable
                };

                // A zero value with no timestamp is dropped with a warning. A non-zero value with
                // no timestamp is kept and dated at midnight of the collection day, so a
                // collection at 14:20 gives 00:00 of that day.
                if (maxDemandReading.Value == 0 && string.IsNullOrEmpty(maxDemandDataType.Reading.TimeStamp))
                {
                    traceManager.TraceWarning(string.Format("MaxDemandData : Ignoring reading : {0} for device {1} TimeStamp is empty and Value is zero", variableName, device.DeviceId), "Reading Ignored");
                    return null;
                }

                if (!string.IsNullOrEmpty(maxDemandDataType.Reading.TimeStamp))
                {
                    maxDemandReading.UTCDate = GetDateTime(maxDemandDataType.Reading.TimeStamp);
                }
                else
                {
                    maxDemandReading.UTCDate = defaultDate.Date;
                    traceManager.TraceInfo(string.Format("MaxDemandData : TimeStamp for {0}, device {1} not found, using midnight of CollectionTime", variableName, device.DeviceId),
                            "");
                }
                UpdateReadingDate(maxDemandReading, device);
                return maxDemandReading;
            }
            catch (Exception ex)
            {
                traceManager.TraceError(new PSException(
                    10012, "Error mapping Reading", ex), "Reading Mapping");
                return null;
            }
        }

        private static ReadingDTO MapRestorationCountSummaryReading(RestorationCountSummaryType restorationCountSummaryType, DeviceDTO device, DateTime defaultDate)
        {
            return null;
        }

        /// <summary>
        /// Maps a quality indicator to a status reading dated at the collection time. Only
        /// MeterHealth and TamperAlert are accepted, giving ids "ReadingQualityIndicator - Meter
        /// Health" and "ReadingQualityIndicator - Tamper Alert". Any other name flags the device
        /// and returns null. The value goes through Convert.ToInt32, so a value that cannot convert
        /// throws into the catch, which returns null with code 10013.
        /// </summary>
        private static ReadingDTO MapReadingQualityIndicatorReading(ReadingQualityIndicatorType readingQualityIndicatorType, DeviceDTO device, DateTime collectionTime, DateTime clockDate, ITraceManager traceManager)
        {
            DateTime readingDate = collectionTime;
            if (clockDate != new DateTime(1, 1, 1))
            {
                readingDate = collectionTime;
            }

            try
            {
                string name = string.Empty;
                if (readingQualityIndicatorType.Name == ReadingQualityIndicatorTypeName.MeterHealth) //Integrity = Meter Health
                {
                    name = "Meter Health";
                }
                else if (readingQualityIndicatorType.Name == ReadingQualityIndicatorTypeName.TamperAlert) //Tamper Alert
                {
                    name = "Tamper Alert";
                }
                else
                {
                    device.ReadingsIgnored = true;
                    traceManager.TraceWarning($"DemandResetCount : Ignoring reading : {"[none]"} for device {device.DeviceId}, TimeStamp not found.",
                        "Reading Ignored");
                    return null;
                }

                string variableName = $"{ "ReadingQualityIndicator"} - {name}";
                
                if (device.Variables == null)
                {
                    device.Variables = new List<DeviceVariableDTO>();
                }
                
                DeviceVariableDTO deviceVariable = device.Variables.Find(v => v.IdVar.Trim().ToLower() == variableName.Trim().ToLower() &&
                                                                                v.VarType == PSVarType.Status);
                if (deviceVariable == null)
                {
                    // This status variable sets no Ke or OptionalKe and so keeps whatever defaults
                    // the DTO gives them.
                    deviceVariable = new DeviceVariableDTO()
                    {
                        IdVar = variableName,
                        Description = variableName,
                        UoM = PSUoM.Dimensionless,
                        VarType = PSVarType.Status,
                        VariableCategoryName = "ReadingQualityIndicator"
                    };
                    device.Variables.Add(deviceVariable);
                }

                // The reading sets no UoM, unlike the other status mappers, which copy it from the
                // variable.
                ReadingDTO readingQualityIndicatorReading = new ReadingDTO()
                {
                    VariableName = variableName,
                    VariableType = deviceVariable.VarType,
                    Value = System.Convert.ToInt32(readingQualityIndicatorType.Value),
                    UTCDate = readingDate,
                    UTCEndDate = readingDate,
                    Device = device,
                    Variable = deviceVariable
                };
                UpdateReadingDate(readingQualityIndicatorReading, device);

                return readingQualityIndicatorReading;
            }
            catch (Exception ex)
            {
                traceManager.TraceError(new PSException(
                    10013, "Error mapping Reading", ex), "Reading Mapping");
                return null;
            }
        }

        /// <summary>
        /// Maps an instrumentation value to a reading under a variable of type MaximunDemand with a
        /// dimensionless unit. A missing Timestamp flags the device and returns null. The id is
        /// "InstrumentationValue" plus the trimmed name, then "Phase" plus the phase when one is
        /// given, so a name " Volts " on phase "A" gives "InstrumentationValueVoltsPhaseA". A null
        /// name throws on Trim and gives null with code 10014.
        /// </summary>
        private static ReadingDTO MapInstrumentationValueReading(InstrumentationValueType instrumentationValueType, DeviceDTO device, ITraceManager traceManager)
        {
            try
            {
                string variableName = $"{"InstrumentationValue"}{instrumentationValueType.Name.Trim()}";
                if (string.IsNullOrEmpty(instrumentationValueType.Timestamp))
                {
                    device.ReadingsIgnored = true;
                    traceManager.TraceWarning($"InstrumentationValue : Ignoring reading : {variableName} for device {device.DeviceId}, TimeStamp not found.",
                        "Reading Ignored");
                    return null;
                }

                // The phase is appended after the timestamp check, so the ignore warning above
                // names the variable without its phase suffix.
                if (!string.IsNullOrEmpty(instrumentationValueType.Phase))
                {
                    variableName += $"Phase{instrumentationValueType.Phase}";
                }

                if (device.Variables == null)
                {
                    device.Variables = new List<DeviceVariableDTO>();
                }

                // The lookup uses the MaximunDemand type, so an instrumentation id never matches
                // the Status variables created by the status mappers, even when the text is the
                // same.
                DeviceVariableDTO deviceVariable = device.Variables.Find(v => v.IdVar.Trim().ToLower() == variableName.Trim().ToLower() &&
                                                                                v.VarType == PSVarType.MaximunDemand);
                if (deviceVariable == null)
                {
                    deviceVariable = new DeviceVariableDTO()
                    {
                        IdVar = variableName,
                        Description = variableName,
                        UoM = PSUoM.Dimensionless,
                        VarType = PSVarType.MaximunDemand,
                        VariableCategoryName = "InstrumentationValue"
                    };
                    device.Variables.Add(deviceVariable);
                }


                // Only UTCDate is taken from the timestamp. UpdateReadingDate still computes
                // ReadingEndDate from whatever UTCEndDate the new DTO holds.
                ReadingDTO instrumentationValueReading = new ReadingDTO()
                {
                    VariableName = variableName,
                    VariableType = PSVarType.MaximunDemand,
                    Value = (double)instrumentationValueType.Value,
                    Device = device,
                    Variable = deviceVariable
                };

                if (!string.IsNullOrEmpty(instrumentationValueType.Timestamp))
                {
                    instrumentationValueReading.UTCDate = GetDateTime(instrumentationValueType.Timestamp);
                }

                UpdateReadingDate(instrumentationValueReading, device);
                return instrumentationValueReading;
            }
            catch (Exception ex)
            {
                traceManager.TraceError(new PSException(
                    10014, "Error mapping Reading", ex), "Reading Mapping");
                return null;
            }
        }

        /// <summary>
        /// Turns each status in the block into one reading under a "Category - Name" status
        /// variable. All readings in the block share one date: the last clock time MapReadings saw
        /// before this block, or the collection time when no clock was seen. A value that fails to
        /// convert throws, and the catch then returns null for the whole block, discarding the
        /// statuses mapped so far, with code 10015.
        /// </summary>
        private static List<ReadingDTO> MapStatusesReading(StatusesType statusesType, DeviceDTO device, DateTime collectionTime, DateTime clockDate, ITraceManager traceManager)
        {
            DateTime readingDate = collectionTime;
            if (clockDate != new DateTime(1, 1, 1))
            {
                readingDate = clockDate;
            }

            List<ReadingDTO> readings = new List<ReadingDTO>();

            if (device.Variables == null)
            {
                device.Variables = new List<DeviceVariableDTO>();
            }

            try
            {
                foreach (StatusType status in statusesType.Status)
                {
                    string variableName = string.Format("{0} - {1}", status.Category, status.Name);

                    // Ids are cut to 60 characters, so two statuses whose "Category - Name" text
                    // agrees in its first 60 characters share one variable, and the truncated text
                    // is what the lookup compares.
                    if (variableName.Length > 60)
                    {
                        variableName = variableName.Substring(0, 60);
                    }

                    DeviceVariableDTO deviceVariable = device.Variables.Find(v => v.IdVar.Trim().ToLower() == variableName.Trim().ToLower() &&
                                                                                  v.VarType == PSVarType.Status);
                    if (deviceVariable == null)
                    {
                        deviceVariable = new DeviceVariableDTO()
                        {
                            IdVar = variableName,
                            Ke = 1,
                            OptionalKe = 1,
                            Description = variableName,
                            UoM = PSUoM.Dimensionless,
                            VarType = PSVarType.Status,
                            VariableCategoryName = "Statuses"
                        };
                        device.Variables.Add(deviceVariable);
                    }

                    ReadingDTO statusReading = new ReadingDTO()
                    {
                        VariableName = variableName,
                        UoM = deviceVariable.UoM,
                        VariableType = deviceVariable.VarType,
                        UTCDate = readingDate,
                        UTCEndDate = readingDate,
                        Device = device,
                        Variable = deviceVariable
                    };

                    // Boolean statuses are stored as 1 or 0, with the raw text kept in
                    // StringValue. After trimming, Convert.ToBoolean accepts only "True" or
                    // "False" in any letter case, so "1" or "yes" throws. Other types are parsed
                    // as doubles using the current culture's number format.
                    if (status.Type == StatusTypeType.@bool)
                    {
                        statusReading.Value = System.Convert.ToInt32(System.Convert.ToBoolean(status.Value.Trim()));
                        statusReading.StringValue = status.Value;
                    }
                    else
                    {
                        statusReading.Value = System.Convert.ToDouble(status.Value);
                    }
                    UpdateReadingDate(statusReading, device);
                    readings.Add(statusReading);
                }

                return readings;
            }
            catch (Exception ex)
            {
                traceManager.TraceError(new PSException(
                    10015, "Error mapping Reading", ex), "Reading Mapping");
                return null;
            }
        }

        /// <summary>
        /// Emits two status readings for each reverse-energy entry, its current and previous value,
        /// under two fixed variables created once per device. Every reading gets the same date,
        /// chosen as in MapStatusesReading: the clock time if one was seen, otherwise the
        /// collection time. A summary with three entries gives six readings, paired as current then
        /// previous. Exceptions give null with code 10016.
        /// </summary>
        private static List<ReadingDTO> MapReverseEnergySummaryReading(ReverseEnergySummaryType reverseEnergySummaryType, DeviceDTO device, DateTime collectionTime, DateTime clockDate, ITraceManager traceManager)
        {
            DateTime readingDate = collectionTime;
            if (clockDate != new DateTime(1, 1, 1))
            {
                readingDate = clockDate;
            }

            List<ReadingDTO> readings = new List<ReadingDTO>();

            if (device.Variables == null)
            {
                device.Variables = new List<DeviceVariableDTO>();
            }
            try
            {
                // Both variables are resolved before the loop, so an empty entry list still
                // registers them on the device while returning no readings.
                string variableName1 = "ReverseEnergy - CurrentValue";
                DeviceVariableDTO deviceVariable1 = device.Variables.Find(v => v.IdVar.Trim().ToLower() == variableName1.Trim().ToLower() &&
                                                                                v.VarType == PSVarType.Status);
                if (deviceVariable1 == null)
                {
                    deviceVariable1 = new DeviceVariableDTO()
                    {
                        IdVar = variableName1,
                        Ke = 1,
                        OptionalKe = 1,
                        Description = variableName1,
                        UoM = PSUoM.Dimensionless,
                        VarType = PSVarType.Status,
                        VariableCategoryName = "ReverseEnergySummary"
                    };
                    device.Variables.Add(deviceVariable1);
                }

                string variableName2 = "ReverseEnergy - PreviousValue";
                DeviceVariableDTO deviceVariable2 = device.Variables.Find(v => v.IdVar.Trim().ToLower() == variableName2.Trim().ToLower() &&
                                                                                v.VarType == PSVarType.Status);
                if (deviceVariable2 == null)
                {
                    deviceVariable2 = new DeviceVariableDTO()
                    {
                        IdVar = variableName2,
                        Ke = 1,
                        OptionalKe = 1,
                        Description = variableName2,
                        UoM = PSUoM.Dimensionless,
                        VarType = PSVarType.Status,
                        VariableCategoryName = "ReverseEnergySummary"
                    };
                    device.Variables.Add(deviceVariable2);
                }

                foreach (ReverseEnergyType reverseEnergy in reverseEnergySummaryType.ReverseEnergy)
                {
                    ReadingDTO reverseEnergyReading1 = new ReadingDTO()
                    {
                        VariableName = variableName1,
                        UoM = deviceVariable1.UoM,
                        VariableType = deviceVariable1.VarType,
                        Value = reverseEnergy.CurrentValue,
                        UTCDate = readingDate,
                        UTCEndDate = readingDate,
                        Device = device,
                        Variable = deviceVariable1
                    };
                    UpdateReadingDate(reverseEnergyReading1, device);
                    readings.Add(reverseEnergyReading1);

                    ReadingDTO reverseEnergyReading2 = new ReadingDTO()
                    {
                        VariableName = variableName2,
                        UoM = deviceVariable2.UoM,
                        VariableType = deviceVariable2.VarType,
                        Value = reverseEnergy.PreviousValue,
                        UTCDate = readingDate,
                        UTCEndDate = readingDate,
                        Device = device,
                        Variable = deviceVariable2
                    };
                    UpdateReadingDate(reverseEnergyReading2, device);
                    readings.Add(reverseEnergyReading2);
                }

                return readings;
            }
            catch (Exception ex)
            {
                traceManager.TraceError(new PSException(
                    10016, "Error mapping Reading", ex), "Reading Mapping");
                return null;
            }
        }

        /// <summary>
        /// Emits two readings for each outage-count entry: the current count dated by ReadingTime
        /// and the previous count dated by PreviousReadingTime. A missing time flags the device and
        /// puts null in that slot instead of skipping it, relying on the RemoveAll in MapReadings.
        /// Two entries with one missing PreviousReadingTime therefore give four slots and three
        /// readings. Exceptions give null with code 10017.
        /// </summary>
        private static List<ReadingDTO> MapOutageCountSummaryReading(OutageCountSummaryType outageCountSummaryType, DeviceDTO device, ITraceManager traceManager)
        {
            List<ReadingDTO> readings = new List<ReadingDTO>();

            if (device.Variables == null)
            {
                device.Variables = new List<DeviceVariableDTO>();
            }
            try
            {
                string variableName1 = "OutageCountCurrent";
                DeviceVariableDTO deviceVariable1 = device.Variables.Find(v => v.IdVar.Trim().ToLower() == variableName1.Trim().ToLower() &&
                                                                                v.VarType == PSVarType.Status);
                if (deviceVariable1 == null)
                {
                    deviceVariable1 = new DeviceVariableDTO()
                    {
                        IdVar = variableName1,
                        Ke = 1,
                        OptionalKe = 1,
                        Description = variableName1,
                        UoM = PSUoM.Dimensionless,
                        VarType = PSVarType.Status,
                        VariableCategoryName = "OutageCountSummary"
                    };
                    device.Variables.Add(deviceVariable1);
                }

                string variableName2 = "OutageCountPrevious";
                DeviceVariableDTO deviceVariable2 = device.Variables.Find(v => v.IdVar.Trim().ToLower() == variableName2.Trim().ToLower() &&
                                                                                v.VarType == PSVarType.Status);
                if (deviceVariable2 == null)
                {
                    deviceVariable2 = new DeviceVariableDTO()
                    {
                        IdVar = variableName2,
                        Ke = 1,
                        OptionalKe = 1,
                        Description = variableName2,
                        UoM = PSUoM.Dimensionless,
                        VarType = PSVarType.Status,
                        VariableCategoryName = "OutageCountSummary"
                    };
                    device.Variables.Add(deviceVariable2);
                }

                foreach (OutageCountType outageCount in outageCountSummaryType.OutageCount)
                {
                    ReadingDTO outageCountReading = new ReadingDTO()
                    {
                        VariableName = variableName1,
                        UoM = deviceVariable1.UoM,
                        VariableType = deviceVariable1.VarType,
                        Value = outageCount.Value,
                        Device = device,
                        Variable = deviceVariable1
                    };
                    // Start and end are the same instant, and the local conversion runs only when
                    // a time exists, because a reading without one is replaced by null.
                    if (!string.IsNullOrEmpty(outageCount.ReadingTime))
                    {
                        outageCountReading.UTCDate = GetDateTime(outageCount.ReadingTime);
                        outageCountReading.UTCEndDate = outageCountReading.UTCDate;
                        UpdateReadingDate(outageCountReading, device);
                    }
                    else
                    {
                        device.ReadingsIgnored = true;
                        traceManager.TraceWarning(string.Format("OutageCountSummary : Ignoring reading : {0} for device {1}, Reading time not found.", variableName1, device.DeviceId),
                            "Reading Ignored");
                        outageCountReading = null;
                    }

                    // The add is unconditional, so the returned list keeps one slot for each value
                    // of each entry, nulls included.
                    readings.Add(outageCountReading);

                    ReadingDTO outageCountReading2 = new ReadingDTO()
                    {
                        VariableName = variableName2,
                        UoM = deviceVariable2.UoM,
                        VariableType = deviceVariable2.VarType,
                        Value = outageCount.PreviousValue,
                        Device = device,
                        Variable = deviceVariable2
                    };
                    if (!string.IsNullOrEmpty(outageCount.PreviousReadingTime))
                    {
                        outageCountReading2.UTCDate = GetDateTime(outageCount.PreviousReadingTime);
                        outageCountReading2.UTCEndDate = outageCountReading2.UTCDate;
                        UpdateReadingDate(outageCountReading2, device);
                    }
                    else
                    {
                        device.ReadingsIgnored = true;
                        traceManager.TraceWarning(string.Format("OutageCountSummary : Ignoring reading : {0} for device {1}, Reading time not found.", variableName2, device.DeviceId),
                            "Reading Ignored");
                        outageCountReading2 = null;
                    }
                    
                    readings.Add(outageCountReading2);
                }

                return readings;
            }
            catch (Exception ex)
            {
                traceManager.TraceError(new PSException(
                    10017, "Error mapping Reading", ex), "Reading Mapping");
                return null;
            }
        }

        private static ReadingDTO MapMessageReading(MessageType messageType, DeviceDTO device, DateTime defaultDate)
        {
            return null;
        }

        /// <summary>
        /// Records a demand reset as a status reading of value 0 at the export's TimeStamp, under
        /// the fixed "Demand Reset" variable. A missing TimeStamp flags the device and returns null
        /// before the variable is looked up or created. Exceptions, such as a timestamp in another
        /// format, give null with code 10018.
        /// </summary>
        private static ReadingDTO MapDemandResetReading(DemandResetType demandResetType, DeviceDTO device, ITraceManager traceManager)
        {
            try
            {
                string variableName = "Demand Reset";

                if (device.Variables == null)
                {
                    device.Variables = new List<DeviceVariableDTO>();
                }

                if (string.IsNullOrEmpty(demandResetType.TimeStamp))
                {
                    device.ReadingsIgnored = true;
                    traceManager.TraceWarning(string.Format("MapDemandReset : Ignoring reading : {0} for device {1}, Reading time not found.",
                        variableName, device.DeviceId), "Reading Ignored");
                    return null;
                }

                DeviceVariableDTO deviceVariable = device.Variables.Find(v => v.IdVar.Trim().ToLower() == variableName.Trim().ToLower() &&
                                                                                v.VarType == PSVarType.Status);
                if (deviceVariable == null)
                {
                    deviceVariable = new DeviceVariableDTO()
                    {
                        IdVar = variableName,
                        Ke = 1,
                        OptionalKe = 1,
                        Description = variableName,
                        UoM = PSUoM.Dimensionless,
                        VarType = PSVarType.Status,
                        VariableCategoryName = "DemandReset"
                    };
                    device.Variables.Add(deviceVariable);
                }

                ReadingDTO reverseEnergyReading = new ReadingDTO()
                {
                    VariableName = deviceVariable.IdVar,
                    UoM = deviceVariable.UoM,
                    VariableType = deviceVariable.VarType,
                    Value = 0,
                    Device = device,
                    Variable = deviceVariable
                };
                // The reset has no duration, so both UTC fields hold the parsed instant before the
                // local dates are derived.
                reverseEnergyReading.UTCDate = GetDateTime(demandResetType.TimeStamp);
                reverseEnergyReading.UTCEndDate = reverseEnergyReading.UTCDate;
                UpdateReadingDate(reverseEnergyReading, device);

                return reverseEnergyReading;
            }
            catch (Exception ex)
            {
                traceManager.TraceError(new PSException(
                    10018, "Error mapping Reading", ex), "Reading Mapping");
                return null;
            }
        }

        private static ReadingDTO MapLoadProfileSummaryReading(LoadProfileReadingType loadProfileReadingType, DeviceDTO device, DateTime defaultDate)
        {
            return null;
        }

        /// <summary>
        /// Maps every event in the block to a status reading. The variable id comes from the
        /// block's EventSpec.Type, so all events of one block share one variable. Both the numeric
        /// Value and the State text are kept. Start and end dates fall back to the collection time
        /// separately: TimeStamp sets UTCDate and DiscoveredAt sets UTCEndDate, and only a missing
        /// TimeStamp is traced. Exceptions give null with code 10019.
        /// </summary>
        private static List<ReadingDTO> MapEventReading(EventDataType eventDataType, DeviceDTO device, DateTime collectionDate, ITraceManager traceManager)
        {
            try
            {
                if (device.Variables == null)
                {
                    device.Variables = new List<DeviceVariableDTO>();
                }

                List<ReadingDTO> eventReadings = new List<ReadingDTO>();

                foreach (EventType eventType in eventDataType.Event)
                {
                    string variableName = eventDataType.EventSpec.Type;

                    DeviceVariableDTO deviceVariable = device.Variables.Find(v => v.IdVar.Trim().ToLower() == variableName.Trim().ToLower() &&
                                                                                    v.VarType == PSVarType.Status);
                    if (deviceVariable == null)
                    {
                        // The event variable sets neither UoM nor Ke, so both stay at the DTO
                        // defaults.
                        deviceVariable = new DeviceVariableDTO()
                        {
                            IdVar = variableName,
                            Description = variableName,
                            VarType = PSVarType.Status,
                            VariableCategoryName = "EventData"
                        };
                        device.Variables.Add(deviceVariable);
                    }

                    ReadingDTO reverseEnergyReading = new ReadingDTO()
                    {
                        VariableType = deviceVariable.VarType,
                        VariableName = variableName,
                        Value = (double)eventType.Value,
                        StringValue = eventType.State.ToString(),
                        Device = device,
                        Variable = deviceVariable
                    };

                    if (!string.IsNullOrEmpty(eventType.TimeStamp))
                    {
                        reverseEnergyReading.UTCDate = GetDateTime(eventType.TimeStamp);
                    }
                    else
                    {
                        reverseEnergyReading.UTCDate = collectionDate;
                        traceManager.TraceInfo(string.Format("EventData : TimeStamp for {0}, device {1} not found, using CollectionTime", variableName, device.DeviceId),
                            "");
                    }

                    // For an event with a TimeStamp but no DiscoveredAt, the end is the collection
                    // time, so a reading can span from the event to the collection.
                    if (!string.IsNullOrEmpty(eventType.DiscoveredAt))
                    {
                        reverseEnergyReading.UTCEndDate = GetDateTime(eventType.DiscoveredAt);
                    }
                    else
                    {
                        reverseEnergyReading.UTCEndDate = collectionDate;
                    }
                    UpdateReadingDate(reverseEnergyReading, device);
                    eventReadings.Add(reverseEnergyReading);
                }

                return eventReadings;
            }
            catch (Exception ex)
            {
                traceManager.TraceError(new PSException(
                    10019, "Error mapping Reading", ex), "Reading Mapping");
                return null;
            }
        }

        /// <summary>
        /// Maps a block of load-profile intervals under one LoadProfile variable. Its id is the
        /// spec's UOM and Direction enum names, and its Channel comes from the spec. The spec's
        /// Interval is stored on device.NoIntervals, and each timestamp is moved back by that many
        /// minutes. Readings whose local date falls before the cutoff are dropped one by one with a
        /// warning. Exceptions give null with code 10020.
        /// </summary>
        private static IEnumerable<ReadingDTO> MapIntervalDataReading(IntervalDataType intervalDataType, DeviceDTO device, ITraceManager traceManager, bool endOfInterval)
        {
            try
            {
                if (device.Variables == null)
                {
                    device.Variables = new List<DeviceVariableDTO>();
                }

                // Unlike the register mappers, the id leaves out TouBucket and MeasurementPeriod,
                // so every interval block with the same unit and direction feeds one variable,
                // whatever its channel.
                string variableName = string.Format("{0}{1}", intervalDataType.IntervalSpec.UOM, intervalDataType.IntervalSpec.Direction);
                DeviceVariableDTO deviceVariable = device.Variables.Find(v => v.IdVar.Trim().ToLower() == variableName.Trim().ToLower() &&
                                                                              v.VarType == PSVarType.LoadProfile);
                if (deviceVariable == null)
                {
                    // The spec multiplier goes into Ke and OptionalKe, and both are then set to 1
                    // right after the add, so a newly created load-profile variable ends with Ke 1
                    // whatever the spec says.
                    deviceVariable = new DeviceVariableDTO()
                    {
                        IdVar = variableName,
                        Ke = (double)intervalDataType.IntervalSpec.Multiplier,
                        OptionalKe = (double)intervalDataType.IntervalSpec.Multiplier,
                        Description = variableName,
                        UoM = MapUoM(intervalDataType.IntervalSpec.UOM),
                        VarType = PSVarType.LoadProfile,
                        Channel = (short)intervalDataType.IntervalSpec.Channel
                    };
                    device.Variables.Add(deviceVariable);
                    deviceVariable.Ke = 1;
                    deviceVariable.OptionalKe = 1;
                }

                // NoIntervals is overwritten by every interval block of the device. The cast to
                // short assumes the interval fits that range.
                device.NoIntervals = (short)intervalDataType.IntervalSpec.Interval;

                List<ReadingDTO> readings = new List<ReadingDTO>();
                foreach (LoadProfileReadingType loadProfileReading in intervalDataType.Reading)
                {
                    // The unit and direction check sits inside the loop, so it runs only when
                    // there is at least one reading. Either way an Unknown spec gives an empty
                    // sequence for the whole block.
                    if (intervalDataType.IntervalSpec.UOM == ConsumptionSpecTypeUOM.Unknown
                    || intervalDataType.IntervalSpec.Direction == ConsumptionSpecTypeDirection.Unknown)
                    {
                        device.ReadingsIgnored = true;
                        traceManager.TraceWarning(string.Format("IntervalData : Ignoring reading : {0} for device {1}, Unknown direction or UOM.", variableName, device.DeviceId),
                            "Reading Ignored");
                        return new List<ReadingDTO>();
                    }

                    // One reading without a timestamp discards the whole interval block, including
                    // readings already mapped; the meter's other readings are kept.
                    if (string.IsNullOrEmpty(loadProfileReading.TimeStamp))
                    {
                        device.ReadingsIgnored = true;
                        traceManager.TraceWarning(string.Format("IntervalData : Ignoring reading : {0} for device {1}, TimeStamp not found.", variableName, device.DeviceId),
                            "Reading Ignored");
                        return new List<ReadingDTO>();
                    }

                    // Value, Usage and Demand all receive the same raw reading, and no multiplier
                    // is applied to it.
                    ReadingDTO intervalReading = new ReadingDTO()
                    {
                        VariableName = variableName,
                        UoM = deviceVariable.UoM,
                        VariableType = deviceVariable.VarType,
                        Value = (double)loadProfileReading.RawReading,
                        Usage = (double)loadProfileReading.RawReading,
                        Demand = (double)loadProfileReading.RawReading,
                        UTCDate = GetDateTime(loadProfileReading.TimeStamp),
                        Device = device,
                        Variable = deviceVariable
                    };
                    // A timestamp of 10:15 with a 15-minute interval gives a UTCDate of 10:00.
                    intervalReading.UTCDate = intervalReading.UTCDate.AddMinutes(-device.NoIntervals);
                    if (loadProfileReading.QualityFlags != null)
                    {
                        // The DST quality flag, when present, makes UpdateReadingDate add one
                        // extra hour to this reading.
                        intervalReading.DstApplied = loadProfileReading.QualityFlags.DST;
                    }
                    UpdateReadingDate(intervalReading, device);
                    // The cutoff is checked against the local ReadingDate, after the zone and DST
                    // shift, not against UTCDate.
                    if (intervalReading.ReadingDate < new DateTime(2009, 1, 1))
                    {
                        traceManager.TraceWarning(string.Format("Reading ignored for device : {0}, The system does not store readings with timestamps earlier than 2009", device.DeviceId),
                            "");
                    }
                    else
                    {
                        readings.Add(intervalReading);
                    }
                }

                return readings;
            }
            catch (Exception ex)
            {
                traceManager.TraceError(new PSException(
                    10020, "Error mapping Reading", ex), "Reading Mapping");
                return null;
            }

        }

        private static ReadingDTO MapPresentDemandDataReading(PresentDemandDataType presentDemandDataType, DeviceDTO device, DateTime defaultDate)
        {
            return null;
        }

        /// <summary>
        /// Maps a coincident-demand register with the same id format, skip rules and MaximunDemand
        /// variable type as MapMaxDemandDataReading. The category prefix differs, and so does the
        /// missing-timestamp case: here the reading keeps the full collection time as UTCDate
        /// rather than midnight, and a zero value is not dropped. Exceptions give null with code
        /// 10021.
        /// </summary>
        private static ReadingDTO MapCoincidentDemandSpecReading(CoincidentDemandDataType coincidentDemandDataType, DeviceDTO device, DateTime defaultDate, ITraceManager traceManager)
        {
            try
            {
                string variableName = string.Format("{0}{1}{2}{3}", coincidentDemandDataType.CoincidentDemandSpec.UOM, coincidentDemandDataType.CoincidentDemandSpec.Direction,
                    coincidentDemandDataType.CoincidentDemandSpec.TouBucket, coincidentDemandDataType.CoincidentDemandSpec.MeasurementPeriod);
                if (coincidentDemandDataType.CoincidentDemandSpec.UOM == ConsumptionSpecTypeUOM.Unknown
                    || coincidentDemandDataType.CoincidentDemandSpec.Direction == ConsumptionSpecTypeDirection.Unknown)
                {
                    device.ReadingsIgnored = true;
                    traceManager.TraceWarning(string.Format("CoincidentDemand : Ignoring reading : {0} for device {1}, Unknown direction or UOM.", variableName, device.DeviceId),
                        "Reading Ignored");
                    return null;
                }

                if (coincidentDemandDataType.CoincidentDemandSpec.MeasurementPeriod == ConsumptionSpecTypeMeasurementPeriod.ConfigChangeCopy)
                {
                    device.ReadingsIgnored = true;
                    traceManager.TraceWarning(string.Format("CoincidentDemand : Ignoring reading : {0} for device {1}, MeasurementPeriod = ConfigChangeCopy.", variableName, device.DeviceId),
                        "Reading Ignored");
                    return null;
                }

                if (device.Variables == null)
                {
                    device.Variables = new List<DeviceVariableDTO>();
                }

                DeviceVariableDTO deviceVariable = device.Variables.Find(v => v.IdVar.Trim().ToLower() == variableName.Trim().ToLower() &&
                                                                              v.VarType == PSVarType.MaximunDemand);
                if (deviceVariable == null)
                {
                    deviceVariable = new DeviceVariableDTO()
                    {
                        IdVar = variableName,
                        Ke = (double)coincidentDemandDataType.CoincidentDemandSpec.Multiplier,
                        OptionalKe = (double)coincidentDemandDataType.CoincidentDemandSpec.Multiplier,
                        Description = variableName,
                        UoM = MapUoM(coincidentDemandDataType.CoincidentDemandSpec.UOM),
                        VarType = PSVarType.MaximunDemand,
                        VariableCategoryName = String.Format("CoincidentDemand{0}", coincidentDemandDataType.CoincidentDemandSpec.MeasurementPeriod)
                    };
                    device.Variables.Add(deviceVariable);
                }

                ReadingDTO coincidentDemandReading = new ReadingDTO()
                {
                    VariableName = variableName,
                    UoM = MapUoM(coincidentDemandDataType.CoincidentDemandSpec.UOM),
                    VariableType = PSVarType.MaximunDemand,
                    Value = (double)coincidentDemandDataType.Reading.Value,
                    UTCDate = defaultDate,
                    Device = device,
                    Variable = deviceVariable
                };

                // Only UTCDate is set from the timestamp, so the end date comes from the DTO's own
                // UTCEndDate.
                if (!string.IsNullOrEmpty(coincidentDemandDataType.Reading.TimeStamp))
                {
                    coincidentDemandReading.UTCDate = GetDateTime(coincidentDemandDataType.Reading.TimeStamp);
                }
                else
                {
                    traceManager.TraceInfo(string.Format("CoincidentDemand : TimeStamp for {0}, device {1} not found, using CollectionTime", variableName, device.DeviceId),
                            "");
                }
                UpdateReadingDate(coincidentDemandReading, device);
                return coincidentDemandReading;
            }
            catch (Exception ex)
            {
                traceManager.TraceError(new PSException(
                    10021, "Error mapping Reading", ex), "Reading Mapping");
                return null;
            }
        }

        /// <summary>
        /// Maps a cumulative-demand register with the same skip rules and type as the coincident
        /// mapper. The id starts with "Cumulative", which keeps cumulative registers apart from
        /// max-demand, coincident and consumption registers that share the other four fields and
        /// the MaximunDemand type. A missing timestamp keeps the collection time. Exceptions give
        /// null with code 10022.
        /// </summary>
        private static ReadingDTO MapCumulativeDemandDataReading(CumulativeDemandDataType cumulativeDemandDataType, DeviceDTO device, DateTime defaultDate, ITraceManager traceManager)
        {
            try
            {
                string variableName = string.Format("Cumulative{0}{1}{2}{3}", cumulativeDemandDataType.CumulativeDemandSpec.UOM, cumulativeDemandDataType.CumulativeDemandSpec.Direction,
                    cumulativeDemandDataType.CumulativeDemandSpec.TouBucket, cumulativeDemandDataType.CumulativeDemandSpec.MeasurementPeriod);
                if (cumulativeDemandDataType.CumulativeDemandSpec.UOM == ConsumptionSpecTypeUOM.Unknown
                    || cumulativeDemandDataType.CumulativeDemandSpec.Direction == ConsumptionSpecTypeDirection.Unknown)
                {
                    device.ReadingsIgnored = true;
                    traceManager.TraceWarning(string.Format("CumulativeDemandData : Ignoring reading : {0} for device {1}, Unknown direction or UOM.", variableName, device.DeviceId),
                        "Reading Ignored");
                    return null;
                }

                if (cumulativeDemandDataType.CumulativeDemandSpec.MeasurementPeriod == ConsumptionSpecTypeMeasurementPeriod.ConfigChangeCopy)
                {
                    device.ReadingsIgnored = true;
                    traceManager.TraceWarning(string.Format("CumulativeDemandData : Ignoring reading : {0} for device {1}, MeasurementPeriod = ConfigChangeCopy.", variableName, device.DeviceId),
                        "Reading Ignored");
                    return null;
                }

                if (device.Variables == null)
                {
                    device.Variables = new List<DeviceVariableDTO>();
                }

                DeviceVariableDTO deviceVariable = device.Variables.Find(v => v.IdVar.Trim().ToLower() == variableName.Trim().ToLower() &&
                                                                              v.VarType == PSVarType.MaximunDemand);
                if (deviceVariable == null)
                {
                    deviceVariable = new DeviceVariableDTO()
                    {
                        IdVar = variableName,
                        Ke = (double)cumulativeDemandDataType.CumulativeDemandSpec.Multiplier,
                        OptionalKe = (double)cumulativeDemandDataType.CumulativeDemandSpec.Multiplier,
                        Description = variableName,
                        UoM = MapUoM(cumulativeDemandDataType.CumulativeDemandSpec.UOM),
                        VarType = PSVarType.MaximunDemand,
                        VariableCategoryName = String.Format("CumulativeDemandData{0}", cumulativeDemandDataType.CumulativeDemandSpec.MeasurementPeriod)
                    };
                    device.Variables.Add(deviceVariable);
                }

                ReadingDTO cumulativeDemandReading = new ReadingDTO()
                {
                    VariableName = variableName,
                    UoM = MapUoM(cumulativeDemandDataType.CumulativeDemandSpec.UOM),
                    VariableType = PSVarType.MaximunDemand,
                    Value = (double)cumulativeDemandDataType.Reading.Value,
                    UTCDate = defaultDate,
                    Device = device,
                    Variable = deviceVariable
                };

                if (!string.IsNullOrEmpty(cumulativeDemandDataType.Reading.TimeStamp))
                {
                    cumulativeDemandReading.UTCDate = GetDateTime(cumulativeDemandDataType.Reading.TimeStamp);
                }
                else
                {
                    traceManager.TraceInfo(string.Format("CumulativeDemandData : TimeStamp for {0}, device {1} not found, using CollectionTime", variableName, device.DeviceId),
                            "");
                }
                UpdateReadingDate(cumulativeDemandReading, device);
                return cumulativeDemandReading;
            }
            catch (Exception ex)
            {
                traceManager.TraceError(new PSException(
                    10022, "Error mapping Reading", ex), "Reading Mapping");
                return null;
            }
        }

        /// <summary>
        /// Maps a consumption register, which, unlike the demand mappers, needs its own TimeStamp.
        /// An Unknown unit or direction, a ConfigChangeCopy period or a missing timestamp each flag
        /// the device and return null. UTCDate and UTCEndDate both take the parsed timestamp.
        /// Exceptions, such as a timestamp in another format, give null with code 10023.
        /// </summary>
        private static ReadingDTO MapConsumptionDataReading(ConsumptionDataType consumptionDataType, DeviceDTO device, ITraceManager traceManager)
        {
            try
            {
                string variableName = string.Format("{0}{1}{2}{3}", consumptionDataType.ConsumptionSpec.UOM, consumptionDataType.ConsumptionSpec.Direction,
                                                                             consumptionDataType.ConsumptionSpec.TouBucket, consumptionDataType.ConsumptionSpec.MeasurementPeriod);
                if (consumptionDataType.ConsumptionSpec.UOM == ConsumptionSpecTypeUOM.Unknown
                    || consumptionDataType.ConsumptionSpec.Direction == ConsumptionSpecTypeDirection.Unknown)
                {
                    device.ReadingsIgnored = true;
                    traceManager.TraceWarning(string.Format("ConsumptionData : Ignoring reading : {0} for device {1}, Unknown direction or UOM.", variableName, device.DeviceId),
                        "Reading Ignored");
                    return null;
                }

                if (consumptionDataType.ConsumptionSpec.MeasurementPeriod == ConsumptionSpecTypeMeasurementPeriod.ConfigChangeCopy)
                {
                    device.ReadingsIgnored = true;
                    traceManager.TraceWarning(string.Format("ConsumptionData : Ignoring reading : {0} for device {1}, MeasurementPeriod = ConfigChangeCopy.", variableName, device.DeviceId),
                        "Reading Ignored");
                    return null;
                }

                if (string.IsNullOrEmpty(consumptionDataType.Reading.TimeStamp))
                {
                    device.ReadingsIgnored = true;
                    traceManager.TraceWarning(string.Format("ConsumptionData : Ignoring reading : {0} for device {1}, TimeStamp not found.", variableName, device.DeviceId),
                        "Reading Ignored");
                    return null;
                }

                if (device.Variables == null)
                {
                    device.Variables = new List<DeviceVariableDTO>();
                }

                // The lookup uses the MaximunDemand type and the same id format as the max-demand
                // and coincident mappers, so equal specs land on one shared variable.
                DeviceVariableDTO deviceVariable = device.Variables.Find(v => v.IdVar.Trim().ToLower() == variableName.Trim().ToLower() &&
                                                                              v.VarType == PSVarType.MaximunDemand);
                if (deviceVariable == null)
                {
                    deviceVariable = new DeviceVariableDTO()
                    {
                        IdVar = variableName,
                        Ke = (double)consumptionDataType.ConsumptionSpec.Multiplier,
                        OptionalKe = (double)consumptionDataType.ConsumptionSpec.Multiplier,
                        Description = variableName,
                        UoM = MapUoM(consumptionDataType.ConsumptionSpec.UOM),
                        VarType = PSVarType.MaximunDemand,
                        VariableCategoryName = String.Format("ConsumptionData{0}", consumptionDataType.ConsumptionSpec.MeasurementPeriod)
                    };
                    device.Variables.Add(deviceVariable);
                }

                ReadingDTO totalConsumptionReading = new ReadingDTO()
                {
                    VariableName = deviceVariable.IdVar,
                    UoM = MapUoM(consumptionDataType.ConsumptionSpec.UOM),
                    VariableType = deviceVariable.VarType,
                    Value = (double)consumptionDataType.Reading.Value,
                    Device = device,
                    Variable = deviceVariable
                };

                if (!string.IsNullOrEmpty(consumptionDataType.Reading.TimeStamp))
                {                    
                    totalConsumptionReading.UTCDate = GetDateTime(consumptionDataType.Reading.TimeStamp);
                    totalConsumptionReading.UTCEndDate = totalConsumptionReading.UTCDate;
                }
                UpdateReadingDate(totalConsumptionReading, device);
                return totalConsumptionReading;
            }
            catch (Exception ex)
            {
                traceManager.TraceError(new PSException(
                    10023, "Error mapping Reading", ex), "Reading Mapping");
                return null;
            }
        }

        /// <summary>
        /// Returns the meter's own clock time, parsed and treated as UTC. When MeterTime is empty
        /// it returns the year-one date, which MapReadings and the status mappers treat as no
        /// clock.
        /// </summary>
        private static DateTime MapClockReading(ClockType clockType, DeviceDTO device)
        {
            if (!string.IsNullOrEmpty(clockType.MeterTime))
            {
                return GetDateTime(clockType.MeterTime);
            }

            return new DateTime(1, 1, 1);
        }

        /// <summary>
        /// Energy and power units map one to one, Amperes becomes Amps, PowerFactor keeps its name,
        /// and kQ and kQh become Dimensionless. Volts, every volume unit, Each and any value
        /// without its own case become DupliconUnit.
        /// </summary>
        public static PSUoM MapUoM(ConsumptionSpecTypeUOM consumptionSpecTypeUOM)
        {
            switch (consumptionSpecTypeUOM)
            {
                case ConsumptionSpecTypeUOM.kW:
                    return PSUoM.kW;
                case ConsumptionSpecTypeUOM.kWh:
                    return PSUoM.kWh;
                case ConsumptionSpecTypeUOM.kVAR:
                    return PSUoM.kVAR;
                case ConsumptionSpecTypeUOM.kVARh:
                    return PSUoM.kVARh;
                case ConsumptionSpecTypeUOM.kVA:
                    return PSUoM.kVA;
                case ConsumptionSpecTypeUOM.kVAh:
                    return PSUoM.kVAh;
                case ConsumptionSpecTypeUOM.kQ:
                    return PSUoM.Dimensionless;
                case ConsumptionSpecTypeUOM.kQh:
                    return PSUoM.Dimensionless;
                case ConsumptionSpecTypeUOM.PowerFactor:
                    return PSUoM.PowerFactor;
                case ConsumptionSpecTypeUOM.Volts:
                    return PSUoM.DupliconUnit;
                case ConsumptionSpecTypeUOM.Amperes:
                    return PSUoM.Amps;
                case ConsumptionSpecTypeUOM.CCF:
                    return PSUoM.DupliconUnit;
                case ConsumptionSpecTypeUOM.Gal:
                    return PSUoM.DupliconUnit;
                case ConsumptionSpecTypeUOM.cgal:
                    return PSUoM.DupliconUnit;
                case ConsumptionSpecTypeUOM.m3:
                    return PSUoM.DupliconUnit;
                case ConsumptionSpecTypeUOM.ft3:
                    return PSUoM.DupliconUnit;
                case ConsumptionSpecTypeUOM.in3:
                    return PSUoM.DupliconUnit;
                case ConsumptionSpecTypeUOM.yd3:
                    return PSUoM.DupliconUnit;
                case ConsumptionSpecTypeUOM.IG:
                    return PSUoM.DupliconUnit;
                case ConsumptionSpecTypeUOM.L:
                    return PSUoM.DupliconUnit;
                case ConsumptionSpecTypeUOM.af:
                    return PSUoM.DupliconUnit;
                case ConsumptionSpecTypeUOM.Each:
                    return PSUoM.DupliconUnit;
                default:
                    return PSUoM.DupliconUnit;
            }
        }

        /// <summary>
        /// Converts an export time, taken as UTC, into the meter's zone. It uses the same
        /// parenthesised-offset matching as UpdateReadingDate, but searches only once, for the UTC
        /// form. It is used for install dates and schedule start times, not for readings.
        /// </summary>
        private static DateTime UtcToLocalTime(DateTime utcTime, string meterTimeZone)
        {
            bool bFound = false;
            // Search for the device Timezone
            TimeZoneInfo meterTimeZone2 = TimeZoneInfo.Local;
            // The text inside the leading parentheses is taken the same way as in
            // UpdateReadingDate, so "(GMT+02:00) ..." becomes "UTC+02:00" before the search.
            string readerTimeZone = meterTimeZone.Substring(meterTimeZone.IndexOf("(") + 1,
                meterTimeZone.IndexOf(")") - 1).Replace("GMT", "UTC");
            foreach (TimeZoneInfo timeZoneInfo in TimeZoneInfo.GetSystemTimeZones())
            {
                if (timeZoneInfo.DisplayName.Contains(readerTimeZone))
                {
                    meterTimeZone2 = timeZoneInfo;
                    bFound = true;
                    break;
                }
            }

            // When no zone matches, the machine's local zone converts the time instead. Unlike the
            // matched path, that conversion follows the local zone's daylight saving rules.
            if (!bFound)
            {
                return (TimeZone.CurrentTimeZone.ToLocalTime(utcTime));
            }

            // The whole base offset, minutes included, is applied, with no daylight adjustment. A
            // UTC time of 12:00 in a -06:00 zone becomes 06:00.
            return utcTime.AddMinutes(meterTimeZone2.BaseUtcOffset.TotalMinutes);
        }
    }
}
