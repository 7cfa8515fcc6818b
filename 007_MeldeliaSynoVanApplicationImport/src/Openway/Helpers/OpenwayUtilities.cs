/*
 * Turns one meter read record into the platform's device, socket and reading objects. MapMeter
 * builds a device from the read's identifier, MapSocket wraps that device in a socket, and
 * MapReadings gathers event, register and load-profile readings in that order through three
 * private mappers. Those mappers share the device: they add any variable they don't find to its
 * Variables list and attach it to each reading. Each reading's local dates come from
 * UpdateReadingDate, which uses the time zone text MapMeter stored on the device. Every mapper
 * traces a failure and returns null rather than throwing.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Meldelia.SynoVan.Application.Core;
using Meldelia.SynoVan.Application.ImportExport.Core;
using Meldelia.SynoVan.Application.ImportExport.Core.DTOs;
using Meldelia.SynoVan.Application.ImportExport.Main.OpenwayMapObjects.Data;
using Meldelia.SynoVan.Application.ImportExport.Main.OpenwayMapObjects.Events;
using Meldelia.SynoVan.Domain.MainModule.Entities;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Exceptions;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Tracing;

namespace Meldelia.SynoVan.Application.ImportExport.Main.Openway.Helpers
{
    /// <summary>
    /// Holds no state of its own; everything that carries over between calls lives on the DeviceDTO
    /// passed in.
    /// </summary>
    internal static class OpenwayUtilities
    {

        //Helper Method for All Meters to Map to Device.
        public static DeviceDTO MapMeter(ReadData readData, ITraceManager traceManager)
        {
            // A null read or identifier throws inside the try, so it is traced under error code
            // 10007 and gives null, just like the length check.
            try
            {
                // Identifiers of up to 30 characters pass; a 31-character one is warned about and
                // gives null.
                if (readData.Identifier.Length > 30)
                {
                    traceManager.TraceWarning(String.Format("Device identifier [{0}] length is more than 30.  Ignoring readings.", readData.Identifier), "");
                    return null;
                }

                // Every identifier-like field takes the read's identifier. The location stores the
                // server's local zone display name, which UpdateReadingDate later parses for its
                // offset. NoIntervals starts at 60 until a load profile replaces it.
                DeviceDTO device = new DeviceDTO
                {
                    DeviceId = readData.Identifier,
                    MasterId = readData.Identifier,
                    Description = readData.Identifier,
                    ClientId = readData.Identifier,
                    DeviceType = PSDeviceType.Undefined,
                    DstSettings = new DSTSettingsDTO { Bias = 0 },
                    InstallationDate = DateTime.Now,
                    Location = new LocationDTO { MeterTimeZone = TimeZoneInfo.Local.DisplayName },
                    SerialNo = readData.Identifier,
                    Client = new ClientDTO(),
                    DeviceCategory = PSDeviceCategory.Gas,
                    SocketId = readData.Identifier,
                    MustUpdate = false,
                    NoIntervals = 60
                };

                // The initializer leaves UserDefinedFields to whatever DeviceDTO's constructor
                // sets; it is created here only if that left it null.
                if (device.UserDefinedFields == null)
                    device.UserDefinedFields = new UserDefinedFieldsDTO();

                return device;
            }
            catch (Exception ex)
            {
                traceManager.TraceError(new PSException(10007, string.Format("Error mapping Meter"), ex), "");
                return null;
            }
        }

        //Helper Method for All Meters to Map to Readings.
        public static IEnumerable<ReadingDTO> MapReadings(ReadData readData, DeviceDTO device,
                                                          ITraceManager traceManager, bool endOfInterval)
        {
            // Sections are appended events first, then registers, then load profile, so that is
            // the order of the returned list. A section that is absent or failed comes back as
            // null and is skipped, while the others still go in.
            try
            {
                List<ReadingDTO> readings = new List<ReadingDTO>();

                var events = MapEventLog(readData.EventLog, device, traceManager);
                if (events != null)
                {
                    readings.AddRange(events);
                }

                var registers = MapRegisters(readData.RegisterValues, device, traceManager);
                if (registers != null)
                {
                    readings.AddRange(registers);
                }

                var profiles = MapLoadProfile(readData.LoadProfileChannels, device, traceManager);
                if (profiles != null)
                {
                    readings.AddRange(profiles);
                }

                // Drops any null entries, so the result holds only built readings; it is an empty
                // list, not null, when the read has none of the three sections.
                readings.RemoveAll(i => i == null);

                return readings;

            }
            catch (Exception ex)
            {
                // Null here, unlike the empty list above, means the mapping itself threw.
                traceManager.TraceError( new PSException(10010, string.Format("Error mapping Reading"), ex), "Reading Mapping");
                return null;
            }
        }

        //Helper Method for All Meters to Map to Socket.
        internal static SocketDTO MapSocket(DeviceDTO device, ITraceManager traceManager)
        {
            // The device must have an InstallationDate, since .Value throws on null; MapMeter
            // always sets one. Any throw, including one from Devices being null, is traced under
            // 10007 and gives null.
            try
            {
                SocketDTO socket = new SocketDTO
                {
                    SocketId = device.DeviceId,
                    Description = device.DeviceId,
                    ClientId = device.ClientId
                };

                // The socket's device entry is a fresh DTO with only DeviceId copied, not the full
                // device passed in.
                SocketDeviceDTO socketDevice = new SocketDeviceDTO
                {
                    Device = new DeviceDTO { DeviceId = device.DeviceId },
                    StartDate = device.InstallationDate.Value,
                    DeviceType = device.DeviceType
                };

                socket.Devices.Add(socketDevice);

                return socket;
            }
            catch (Exception ex)
            {
                traceManager.TraceError(new PSException(10007, string.Format("Error mapping socket"), ex), "");
                return null;
            }
        }


        private static IEnumerable<ReadingDTO> MapLoadProfile(LoadProfileChannel[] loadProfileChannel, DeviceDTO device, ITraceManager traceManager)
        {
            // Null channels give null, which MapReadings skips; an empty array gives an empty
            // list.
            if (loadProfileChannel == null)
            {
                return null;
            }

            var readings = new List<ReadingDTO>();

            try
            {
                foreach (var profile in loadProfileChannel)
                {
                    // The variable name is just the channel quantity, so two channels with the
                    // same quantity share one variable.
                    string variableName = string.Format("{0}", profile.Quantity);

                    if (device.Variables == null)
                    {
                        device.Variables = new List<DeviceVariableDTO>();
                    }
                    
                    // Matching ignores case and surrounding spaces and only looks at load-profile
                    // variables, so a register or event variable with the same name stays
                    // separate.
                    var variable = device.Variables.Find(v => v.IdVar.Trim().ToLower() == variableName.Trim().ToLower() && v.VarType == PSVarType.LoadProfile);

                    if (variable == null)
                    {
                        variable = new DeviceVariableDTO
                        {
                            IdVar = variableName,
                            Ke = 1,
                            OptionalKe = 1,
                            Description = variableName,
                            UoM = PSUoM.Unknown,
                            VarType = PSVarType.LoadProfile,
                        };

                        device.Variables.Add(variable);
                        // NoIntervals follows the interval length of the channel whose variable
                        // was just created; a channel that reuses an existing variable leaves it
                        // unchanged.
                        device.NoIntervals = (short)profile.IntervalLength;
                    }

                    // Readings are laid out backwards from the channel's end time. For example,
                    // end 12:00 with 15-minute intervals and 4 values gives a start of 11:00, and
                    // readings at 11:00, 11:15, 11:30 and 11:45, each stamped with its interval's
                    // start.
                    var startTime = profile.TimeDataEnd.AddMinutes(-(profile.IntervalLength) * (profile.IntervalValues.Length));

                    foreach (var interval in profile.IntervalValues)
                    {
                        var newReading = new ReadingDTO
                        {
                            VariableName = variable.IdVar,
                            UoM = variable.UoM,
                            VariableType = variable.VarType,

                            Device = device,
                            Variable = variable,

                            UTCDate = startTime,
                            UTCEndDate = startTime,
                            Value = Convert.ToDouble(interval.ChannelValue),
                            Usage = Convert.ToDouble(interval.ChannelValue),
                        };

                        // A reading is DST-flagged if any of its statuses is DaylightSavingsTime;
                        // null or empty statuses leave it unflagged.
                        bool hasDst = false;
                        if (interval.ProfileStatuses != null && interval.ProfileStatuses.Length > 0)
                        {
                            foreach (var status in interval.ProfileStatuses)
                            {
                                if ( status == ProfileStatus.DaylightSavingsTime)
                                {
                                    hasDst = true;
                                }
                            }
                        }

                        // The flag must be set before UpdateReadingDate, which reads it to shift
                        // the local dates by an hour.
                        newReading.DstApplied = hasDst;

                        UpdateReadingDate(newReading, device);
                        readings.Add(newReading);
                        
                        startTime = startTime.AddMinutes(profile.IntervalLength);                        
                    }
                }
            }
            catch (Exception ex)
            {
                // A throw in any channel discards every reading built so far for this section, but
                // variables already added to the device stay on it.
                traceManager.TraceError(new PSException(10011, string.Format("Error mapping Reading"), ex), "Reading Mapping");
                return null;
            }

            return readings;
        }

        private static IEnumerable<ReadingDTO> MapRegisters(RegisterValue[] registerValue, DeviceDTO device, ITraceManager traceManager)
        {
            if (registerValue == null)
            {
                return null;
            }

            var readings = new List<ReadingDTO>();

            try
            {
                foreach (var register in registerValue)
                {
                    // Register variables are named from source and quantity joined by " - ",
                    // matched case-insensitively among register variables only, and created under
                    // the category NON CATEGORIZED.
                    string variableName = string.Format("{0} - {1}", register.Source, register.Quantity);

                    if (device.Variables == null)
                    {
                        device.Variables = new List<DeviceVariableDTO>();
                    }

                    var variable = device.Variables.Find(v => v.IdVar.Trim().ToLower() == variableName.Trim().ToLower() && v.VarType == PSVarType.Register);

                    if (variable == null)
                    {
                        variable = new DeviceVariableDTO
                        {
                            IdVar = variableName,
                            Ke = 1,
                            OptionalKe = 1,
                            Description = variableName,
                            UoM = PSUoM.Unknown,
                            VarType = PSVarType.Register,
                            VariableCategoryName = "NON CATEGORIZED"
                        };

                        device.Variables.Add(variable);
                    }

                    // A register is a point value: start and end dates are both its timestamp, and
                    // no DST flag is set here.
                    var newReading = new ReadingDTO
                    {
                        VariableName = variable.IdVar,
                        UoM = variable.UoM,
                        VariableType = variable.VarType,

                        Device = device,
                        Variable = variable,

                        UTCDate = register.Timestamp,
                        UTCEndDate = register.Timestamp,
                        Value = Convert.ToDouble(register.Value),
                    };

                    UpdateReadingDate(newReading, device);
                    readings.Add(newReading);                    
                }
            }
            catch (Exception ex)
            {
                // As with load profiles, one failing register turns the whole register section
                // into null.
                traceManager.TraceError(new PSException(10011, string.Format("Error mapping Reading"), ex), "Reading Mapping");
                return null;
            }

            return readings;
        }

        private static IEnumerable<ReadingDTO> MapEventLog(EventLog eventLog, DeviceDTO device, ITraceManager traceManager)
        {
            if (eventLog == null)
            {
                return null;
            }

            var readings = new List<ReadingDTO>();

            try
            {
                // A log whose MeterEvents is null throws here, so the section is traced and gives
                // null.
                foreach (var inputEvent in eventLog.MeterEvents)
                {
                    string variableName = string.Format("{0} - {1}", inputEvent.Category, inputEvent.Name);

                    // Only the first argument's name extends the variable name, giving category,
                    // name and argument joined by " - "; any further arguments are ignored.
                    if (inputEvent.Arguments != null && inputEvent.Arguments.Length > 0)
                    {
                        variableName = variableName + " - " + inputEvent.Arguments[0].Name;
                    }

                    if (device.Variables == null)
                    {
                        device.Variables = new List<DeviceVariableDTO>();
                    }

                    var variable = device.Variables.Find(v => v.IdVar.Trim().ToLower() == variableName.Trim().ToLower() && v.VarType == PSVarType.Event);

                    if (variable == null)
                    {
                        variable = new DeviceVariableDTO
                        {
                            IdVar = variableName,
                            Ke = 1,
                            OptionalKe = 1,
                            Description = variableName,
                            UoM = PSUoM.Unknown,
                            VarType = PSVarType.Event
                        };

                        device.Variables.Add(variable);                                              
                    }                  

                    var newReading = new ReadingDTO
                    {
                        VariableName = variable.IdVar,
                        UoM = variable.UoM,
                        VariableType = variable.VarType,

                        Device = device,
                        Variable = variable,

                        UTCDate = inputEvent.Timestamp,
                        UTCEndDate = inputEvent.Timestamp,
                    };

                    if (inputEvent.Arguments != null && inputEvent.Arguments.Length > 0)
                    {
                        if (inputEvent.Arguments[0].Value is bool)
                        {
                            var valueBool = (bool)inputEvent.Arguments[0].Value;
                            if(valueBool)
                            {
                                newReading.StringValue = "True";
                                newReading.Value = 1;
                            }
                            else
                            {
                                newReading.StringValue = "False";
                                newReading.Value = 0;
                            }
                        }
                        else
                        {
                            newReading.Value = Convert.ToDouble(inputEvent.Arguments[0].Value);
                            newReading.StringValue = inputEvent.Arguments[0].Value.ToString();
                        }
                    }
                    else
                    {
                        newReading.Value = 0;
                    }

                    UpdateReadingDate(newReading, device);
                    readings.Add(newReading);
                }
                
            }
            catch (Exception ex)
            {
                traceManager.TraceError( new PSException(10011, string.Format("Error mapping Reading"), ex), "Reading Mapping");
                return null;
            }

            return readings;
        }

        /// <summary>
        /// Fills the local ReadingDate and ReadingEndDate from the UTC ones using the device's
        /// stored time zone text. It needs device.Location and its MeterTimeZone to be non-null,
        /// and it reads the system zone list again for every reading.
        /// </summary>
        private static void UpdateReadingDate(ReadingDTO newReading, DeviceDTO device)
        {
            // If no zone matches in the loop below, this first system zone stays as the fallback.
            var timeZone = TimeZoneInfo.GetSystemTimeZones().First();

            // Takes the text after the first opening parenthesis and swaps GMT for UTC. For a
            // display name such as "(UTC+01:00) Amsterdam", "(" is at 0 and ")" at 10, so 9
            // characters from index 1 give "UTC+01:00".
            var windowsTimeZoneString = device.Location.MeterTimeZone.Substring(device.Location.MeterTimeZone.IndexOf("(") + 1,
                                                              device.Location.MeterTimeZone.IndexOf(")") - 1).Replace("GMT", "UTC");

            // The first system zone whose display name contains the offset text in parentheses wins. Several
            // zones share an offset, but they all share the same base offset, so the choice does
            // not change the result.
            foreach(var tmpTimeZone in TimeZoneInfo.GetSystemTimeZones())
            {
                if(tmpTimeZone.DisplayName.Contains("(" + windowsTimeZoneString + ")"))
                {
                    timeZone = tmpTimeZone;
                    break;
                }
            }

            // The local time uses the zone's full base offset, hours and minutes. For example,
            // 08:00 UTC with base offset +01:00 gives 09:00.
            newReading.ReadingDate = newReading.UTCDate.AddMinutes(timeZone.BaseUtcOffset.TotalMinutes);
            newReading.ReadingEndDate = newReading.UTCEndDate.AddMinutes(timeZone.BaseUtcOffset.TotalMinutes);

            // Among the mappers here, only the load-profile mapper can set this flag, so register
            // and event readings get no extra hour from it.
            if(newReading.DstApplied)
            {
                newReading.ReadingDate = newReading.ReadingDate.AddMinutes(60); // so we don't have overlap between dst vs non-dst
                newReading.ReadingEndDate = newReading.ReadingEndDate.AddMinutes(60); // so we don't have overlap between dst vs non-dst
            }
        }
    }
}
