namespace Meldelia.SynoVan.Application.ImportExport.Main.AMRDEF
{
    using System;
    using System.Collections.Generic;
    using Meldelia.SynoVan.Application.Core;
    using Meldelia.SynoVan.Application.ImportExport.Core.DTOs;
    using Meldelia.SynoVan.Domain.MainModule.Entities;
    using Meldelia.SynoVan.Domain.MainModule;
    using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Exceptions;
    using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Tracing;
    using Meldelia.SynoVan.Infrastructure.CrossCutting.IoC;
    /// <summary>
    /// Collection of helper and mapping methods for handling CMS Converter Files / AMRDEF Register data mapping to a device
    /// </summary>
    internal static class CMSCRFUtilities
    {
        /// <summary>
        /// Maps a register returned from AMRDEF to a device.
        /// </summary>
        /// <param name="PSRegisterReading">The Register object read from the meter.</param>
        /// <param name="device">The device the register belongs to.</param>
        /// <param name="traceManager">Trace manager to log information or errors.</param>
        /// <returns>Returns a list of device register readings.</returns>
        public static List<ReadingDTO> MapPSRegisterReading(PSReadingType PSRegisterReading, DeviceDTO device, ITraceManager traceManager)
        {
            try
            {
                string variableName = PSRegisterReading.VariableName;

                //Load device variables
                if (device.Variables == null)
                    device.Variables = new List<DeviceVariableDTO>();

                // Matches the variable by trimmed, case-insensitive id and only among Register
                // variables, so an Event with the same id does not match.
                DeviceVariableDTO blkvar = device.Variables.Find(v => v.IdVar.Trim().ToLower() == variableName.Trim().ToLower() && v.VarType == PSVarType.Register);
                if (blkvar == null)
                {
                    // if variable not found, add to device.Variables (Create Variable)
                    blkvar = new DeviceVariableDTO
                    {
                        IdVar = variableName,
                        VariableCategoryId = 1,
                        VariableCategoryName = "NON CATEGORIZED",
                        Ke = 1d,
                        OptionalKe = 1d,
                        Description = variableName,
                        UoM = AMRDEFUtilities.MapUoM(PSRegisterReading.UOM),
                        VarType = PSVarType.Register
                    };

                    // The new variable is added to the caller's device, so later readings in this
                    // or other calls reuse it instead of creating duplicates.
                    device.Variables.Add(blkvar);
                }

                List<ReadingDTO> readings = new List<ReadingDTO>();
                foreach (RegisterReadingType register in PSRegisterReading.PSReading)
                {
                    // Readings without a timestamp are skipped with a warning rather than stored
                    // without a date.
                    if (string.IsNullOrEmpty(register.TimeStamp))
                    {
                        traceManager.TraceWarning(string.Format("PSRegisterReading : Ignoring reading : {0} for device {1}, TimeStamp not found.",
                            variableName, device.DeviceId), "Reading Ignored");
                        continue;
                    }

                    ReadingDTO reading = new ReadingDTO
                    {
                        VariableName = blkvar.IdVar,
                        UoM = blkvar.UoM,
                        VariableType = blkvar.VarType,
                        Value = register.Value,
                        Device = device,
                        Variable = blkvar
                    };

                    // This check always holds here because empty timestamps were skipped above.
                    if (!string.IsNullOrEmpty(register.TimeStamp))
                    {
                        reading.UTCDate = AMRDEFUtilities.GetDateTime(register.TimeStamp);
                        // Register readings are instants, so the end date equals the start date.
                        reading.UTCEndDate = reading.UTCDate;
                    }
                    AMRDEFUtilities.UpdateReadingDate(reading, device);
                    readings.Add(reading);
                }
                return readings;
            }
            catch (Exception ex)
            {
                traceManager.TraceError(new PSException(10023, "Error mapping PSRegisterReading", ex), "Reading Mapping");
                // Returns null on any failure, so callers must tell null apart from an empty list.
                return null;
            }
        }

        /// <summary>
        /// Get the port groups to be assigned to a device.
        /// </summary>
        /// <param name="meterReading">The details of the port groups the device belongs to.</param>
        /// <param name="traceManager">Trace manager to log information or errors.</param>
        /// <returns>Returns a list of port group details.</returns>
        public static List<MeterPortGroupsAssignmentDTO> MapPortGroup(MeterReadingsType meterReading, ITraceManager traceManager)
        {
            try
            {
                List<MeterPortGroupsAssignmentDTO> portGroup = new List<MeterPortGroupsAssignmentDTO>();
                // Without a master meter name no lookup is possible and null is returned instead
                // of an empty list.
                if (string.IsNullOrEmpty(meterReading.Meter.MasterMeterName))
                {
                    return null;
                }
                var devicePortGroups = IoCFactory.Resolve<IMeterPortGroupsAssignmentService>().GetDevicePortGroupsByDeviceId(meterReading.Meter.MasterMeterName);

                MeterPortGroupsAssignmentDTO pgAssignment = new MeterPortGroupsAssignmentDTO();
                foreach (MeterPortGroupsAssignment pg in devicePortGroups)
                {
                    pgAssignment = new MeterPortGroupsAssignmentDTO()
                    {
                        PortGroupId = pg.PortGroupId,
                        IdModemStr = pg.IdModemStr,
                        Noins = meterReading.Meter.MeterName
                    };
                    portGroup.Add(pgAssignment);
                }
                return portGroup;
            }
            catch (Exception ex)
            {
                traceManager.TraceError(new PSException(10007, "Error mapping port groups", ex), "");
                return null;
            }
        }

        /// <summary>
        /// Get the user group assignment to a meter.
        /// </summary>
        /// <param name="meterReading">The details of the user groups the device belongs to.</param>
        /// <param name="traceManager">Trace manager to log information or errors.</param>
        /// <returns>Returns user groups the device belongs.</returns>
        public static int MapUserGroup(MeterReadingsType meterReading, ITraceManager traceManager)
        {
            try
            {
                // User group 1 is the fallback whenever no master meter name is given, no match is
                // found or a lookup throws.
                if (string.IsNullOrEmpty(meterReading.Meter.MasterMeterName))
                    return 1;

                int userGroupId = IoCFactory.Resolve<IDeviceService>().GetIdUserGroupByDeviceId(meterReading.Meter.MasterMeterName);
                // -1 means not found for the master meter; the master concentrator is tried next
                // before falling back to 1.
                if (userGroupId == -1)
                {
                    userGroupId = IoCFactory.Resolve<IDeviceService>().GetIdUserGroupByDeviceId(meterReading.Meter.MasterConcentratorName);
                    if (userGroupId == -1)
                    {
                        userGroupId = 1;
                        traceManager.TraceInfo("Default UserGroupID will use", "");
                    }
                }

                return userGroupId;
            }
            catch (Exception ex)
            {
                traceManager.TraceError(new PSException(10007, "Error mapping user groups", ex), "");
                return 1;
            }
        }


        /// <summary>
        /// Get default variables configured on the device manager.
        /// </summary>
        /// <param name="traceManager">Trace manager to log information or errors.</param>
        /// <returns>Returns the default variables.</returns>
        public static List<DeviceVariableDTO> MapDefaultVariables(ITraceManager traceManager)
        {
            try
            {
                // Always returns the same two placeholder variables, one Event and one Register,
                // both on channel 0; the device's actual definitions are downloaded later during
                // the call.
                List<DeviceVariableDTO> defaultVariables = new List<DeviceVariableDTO>();

                //Create Event. This is a temporal Event. NOTE: downloads all the available variables from the device
                string idVar = "Download All events from Device";
                DeviceVariableDTO varEvent = new DeviceVariableDTO
                {
                    IdVar = idVar,
                    Description = "This is a temporal Event. Event definitions will be downloaded from device during call process",
                    VarType = PSVarType.Event,
                    Channel = 0
                };
                defaultVariables.Add(varEvent);

                //Create Register. This is a temporal Register. NOTE: downloads all the available variables from the device
                idVar = "Download All registers from Device";
                DeviceVariableDTO varRegisterTemp = new DeviceVariableDTO
                {
                    IdVar = idVar,
                    Ke = 1d,
                    OptionalKe = 1d,
                    Description = "This is a temporal Register. Register definitions will be downloaded from device during call process",
                    UoM = PSUoM.NotDefined,
                    VarType = PSVarType.Register,
                    VariableCategoryId = 1,
                    VariableCategoryName = "NON CATEGORIZED",
                    Channel = 0
                };
                defaultVariables.Add(varRegisterTemp);

                return defaultVariables;
            }
            catch (Exception ex)
            {
                traceManager.TraceError(new PSException(10010, "Error mapping Default Variables", ex), "Variables Mapping");
                return null;
            }
        }
    }
}
