/*
 * Turns a parsed TR3 data structure into a flat list of ReadingDTO objects for import.
 * TR3DataTable translates numeric register type codes into names, units, variable kinds and
 * channels, and MapData uses those lookups while building each reading. Row 0 of the data supplies
 * the device ids by column position, and every row whose RegisterType matches a requested code is
 * read at that device's column. SortData builds interval readings first, attaches each device's
 * interval variables, appends event readings copied to every known device, and adds register
 * readings last, so the output keeps that order. The caller's device list is extended as a side
 * effect.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Meldelia.SynoVan.Application.ImportExport.Core.DTOs;
using Meldelia.SynoVan.Application.ImportExport.Main.Triacta.Helpers;
using Meldelia.SynoVan.Domain.MainModule;

namespace Meldelia.SynoVan.Application.ImportExport.Main.Triacta.MapReadings
{
    /// <summary>
    /// Static lookup tables keyed by the register type code found in each data row's RegisterType;
    /// every lookup method has a default branch, so an unknown code never throws.
    /// </summary>
    public class TR3DataTable
    {
        /// <summary>
        /// Interval codes: GetDataTypeSynoVan classifies these six as Interval, and GetChannel
        /// gives each a channel from 1 to 6.
        /// </summary>
        public const short WhInterval = 1;
        public const short PulseCountInterval = 15;
        public const short WhIntervalRcv = 28;
        public const short VARhIntervalDel = 29;
        public const short VARhIntervalRcv = 30;
        public const short VAhInterval = 31;

        /// <summary>
        /// Rows carrying this code are handled only by MapDataEvent; their first value is an event
        /// number, not a measurement.
        /// </summary>
        public const short EventType = 3;

        /// <summary>
        /// Register codes: all of these are classified as Register and get channel 0.
        /// </summary>
        public const short WhCumulative = 2;
        public const short Voltage = 7;
        public const short Current = 8;
        public const short ActivePower = 9;
        public const short ApparentPower = 11;
        public const short LowPhase = 16;
        public const short Phase1Voltage = 23;
        public const short Phase2Voltage = 24;
        public const short Phase3Voltage = 25;
        public const short WhRegisterRcv = 33;
        public const short VARhRegisterDel = 34;
        public const short VARhRegisterRcv = 35;
        public const short VAhRegister = 36;
        public const short PulseCountRegister = 38;

        public const short PeakCurrent1 = 40;
        public const short PeakCurrent2 = 41;
        public const short PeakCurrent3 = 42;
        public const short PeakDemand = 43;
        public const short PresentDemand = 44;

        /// <summary>
        /// The returned label is used as VariableName, IdVar and Description of each reading, so
        /// two different unknown codes would both get the same empty label.
        /// </summary>
        public static string GetVariableName(short type)
        {
            switch (type)
            {
                case WhInterval:
                    return "Wh Interval";
                case WhCumulative:
                    return "Wh Cumulative";
                case Voltage:
                    return "Voltage";
                case Current:
                    return "Current";
                case ActivePower:
                    return "Active Power";
                case ApparentPower:
                    return "Apparent Power";
                case PulseCountInterval:
                    return "Pulse Count Interval";
                case LowPhase:
                    return "Low Phase";
                case Phase1Voltage:
                    return "Phase 1 Voltage";
                case Phase2Voltage:
                    return "Phase 2 Voltage";
                case Phase3Voltage:
                    return "Phase 3 Voltage";
                case WhIntervalRcv:
                    return "Wh Interval Rcv";
                case VARhIntervalDel:
                    return "VARh Interval Del";
                case VARhIntervalRcv:
                    return "VARh Interval Rcv";
                case VAhInterval:
                    return "VAh Interval";
                case WhRegisterRcv:
                    return "Wh Register Rcv";
                case VARhRegisterDel:
                    return "VARh Register Del";
                case VARhRegisterRcv:
                    return "VARh Register Rcv";
                case VAhRegister:
                    return "VAh Register";
                case PulseCountRegister:
                    return "Pulse Count Register";
                // Code 39 has no named constant and is matched as a literal; MapDataRegisters
                // never requests it, so it only matters when a caller passes 39 directly.
                case 39:
                    return "Badge Numbers";
                case PeakCurrent1:
                    return "Peak Current 1";
                case PeakCurrent2:
                    return "Peak Current 2";
                case PeakCurrent3:
                    return "Peak Current 3";
                case PeakDemand:
                    return "Peak Demand";
                case PresentDemand:
                    return "Present Demand";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Unknown codes fall back to Pulses, the same unit given to codes 15, 16, 38 and 39, so an
        /// unmapped code still gets a unit instead of an error.
        /// </summary>
        public static Application.Core.PSUoM GetUnit(short type)
        {
            switch (type)
            {
                case WhInterval:
                    return Application.Core.PSUoM.Wh;
                case WhCumulative:
                    return Application.Core.PSUoM.Wh;
                case Voltage:
                    return Application.Core.PSUoM.Volt;
                case Current:
                    return Application.Core.PSUoM.Amp;
                case ActivePower:
                    return Application.Core.PSUoM.Wh;
                case ApparentPower:
                    return Application.Core.PSUoM.VAh;
                case PulseCountInterval:
                    return Application.Core.PSUoM.Pulses;
                case LowPhase:
                    return Application.Core.PSUoM.Pulses;
                case Phase1Voltage:
                    return Application.Core.PSUoM.Volt;
                case Phase2Voltage:
                    return Application.Core.PSUoM.Volt;
                case Phase3Voltage:
                    return Application.Core.PSUoM.Volt;
                case WhIntervalRcv:
                    return Application.Core.PSUoM.Wh;
                case VARhIntervalDel:
                    return Application.Core.PSUoM.Varh;
                case VARhIntervalRcv:
                    return Application.Core.PSUoM.Varh;
                case VAhInterval:
                    return Application.Core.PSUoM.VAh;
                case WhRegisterRcv:
                    return Application.Core.PSUoM.Wh;
                case VARhRegisterDel:
                    return Application.Core.PSUoM.Varh;
                case VARhRegisterRcv:
                    return Application.Core.PSUoM.Varh;
                case VAhRegister:
                    return Application.Core.PSUoM.VAh;
                case PulseCountRegister:
                    return Application.Core.PSUoM.Pulses;
                case 39:
                    return Application.Core.PSUoM.Pulses;
                case PeakCurrent1:
                    return Application.Core.PSUoM.Amp;
                case PeakCurrent2:
                    return Application.Core.PSUoM.Amp;
                case PeakCurrent3:
                    return Application.Core.PSUoM.Amp;
                case PeakDemand:
                    return Application.Core.PSUoM.kW;
                case PresentDemand:
                    return Application.Core.PSUoM.kW;
                default:
                    return Application.Core.PSUoM.Pulses;
            }
        }

        /// <summary>
        /// Keyed by the event number read from an event row's first value, not by register type;
        /// numbers 1 to 32 have text and anything else yields an empty string.
        /// </summary>
        public static string GetVariableNameEvents(short eventNumber)
        {
            switch (eventNumber)
            {
                case 1:
                    return "Config file not found";
                case 2:
                    return "Config file loaded";

                case 3:
                    return "Reset-nobackup";

                case 4:
                    return "Reset-RAM1";

                case 5:
                    return "Reset-RAM2";

                case 6:
                    return "Reset-EEPROM";

                case 7:
                    return "Reset-Unknown";

                case 8:
                    return "Call Timer Expired";

                case 9:
                    return "Send Timer Expired";

                case 10:
                    return "Time corrected";

                case 11:
                    return "Time not available";

                case 12:
                    return "TFTP complete";

                case 13:
                    return "Modem did not open";

                case 14:
                    return "Primary number dialed";

                case 15:
                    return "Alt number dialed";

                case 16:
                    return "Connected";

                case 17:
                    return "Connect Failed";

                case 18:
                    return "PPP Login OK";

                case 19:
                    return "PPP Login Failed";

                case 20:
                    return "FTP OK";

                case 21:
                    return "FTP Failed";

                case 22:
                    return "Ethernet FTP OK";

                case 23:
                    return "Ethernet FTP Failed";

                case 24:
                    return "Retry scheduled";

                case 25:
                    return "XML read request";

                case 26:
                    return "XML write request";

                case 27:
                    return "XML response";

                case 28:
                    return "Load Firmware";

                case 29:
                    return "Large Time Correction";

                case 30:
                    return "Program Switch";

                case 31:
                    return "Power Fail or Reset";

                case 32:
                    return "Modem no line";

                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// The six interval codes give Interval, EventType gives Event, and every other code,
        /// unknown ones included, gives Register. SortData relies on the Interval result to decide
        /// which devices receive variable lists.
        /// </summary>
        public static Domain.MainModule.Entities.PSVarType GetDataTypeSynoVan(short type)
        {
            switch (type)
            {
                case WhInterval:
                    return Domain.MainModule.Entities.PSVarType.Interval;
                case PulseCountInterval:
                    return Domain.MainModule.Entities.PSVarType.Interval;
                case WhIntervalRcv:
                    return Domain.MainModule.Entities.PSVarType.Interval;
                case VARhIntervalDel:
                    return Domain.MainModule.Entities.PSVarType.Interval;
                case VARhIntervalRcv:
                    return Domain.MainModule.Entities.PSVarType.Interval;
                case VAhInterval:
                    return Domain.MainModule.Entities.PSVarType.Interval;

                case ApparentPower:
                    return Domain.MainModule.Entities.PSVarType.Register;
                case ActivePower:
                    return Domain.MainModule.Entities.PSVarType.Register;
                case Current:
                    return Domain.MainModule.Entities.PSVarType.Register;
                case Voltage:
                    return Domain.MainModule.Entities.PSVarType.Register;
                case LowPhase:
                    return Domain.MainModule.Entities.PSVarType.Register;
                case Phase1Voltage:
                    return Domain.MainModule.Entities.PSVarType.Register;
                case Phase2Voltage:
                    return Domain.MainModule.Entities.PSVarType.Register;
                case Phase3Voltage:
                    return Domain.MainModule.Entities.PSVarType.Register;
                case WhRegisterRcv:
                    return Domain.MainModule.Entities.PSVarType.Register;
                case VARhRegisterDel:
                    return Domain.MainModule.Entities.PSVarType.Register;
                case VARhRegisterRcv:
                    return Domain.MainModule.Entities.PSVarType.Register;
                case VAhRegister:
                    return Domain.MainModule.Entities.PSVarType.Register;
                case PulseCountRegister:
                    return Domain.MainModule.Entities.PSVarType.Register;
                case WhCumulative:
                    return Domain.MainModule.Entities.PSVarType.Register;
                case PeakCurrent1:
                    return Domain.MainModule.Entities.PSVarType.Register;
                case PeakCurrent2:
                    return Domain.MainModule.Entities.PSVarType.Register;
                case PeakCurrent3:
                    return Domain.MainModule.Entities.PSVarType.Register;
                case PeakDemand:
                    return Domain.MainModule.Entities.PSVarType.Register;
                case PresentDemand:
                    return Domain.MainModule.Entities.PSVarType.Register;
                case EventType:
                    return Domain.MainModule.Entities.PSVarType.Event;
                default:
                    return Domain.MainModule.Entities.PSVarType.Register;
            }
        }

        /// <summary>
        /// Only interval codes get a channel, numbered in the order WhInterval, WhIntervalRcv,
        /// VARhIntervalDel, VARhIntervalRcv, VAhInterval, PulseCountInterval; for example
        /// GetChannel(29) returns 3. Everything else returns 0, the same channel event readings
        /// use.
        /// </summary>
        public static short GetChannel(short type)
        {
            switch (type)
            {
                case WhInterval:
                    return 1;
                case WhIntervalRcv:
                    return 2;
                case VARhIntervalDel:
                    return 3;
                case VARhIntervalRcv:
                    return 4;
                case VAhInterval:
                    return 5;
                case PulseCountInterval:
                    return 6;
                default:
                    return 0;
            }
        }
    }

    /// <summary>
    /// All mapping happens in the constructor; the finished list is exposed through DataReadingDTO.
    /// </summary>
    public class MapData
    {
        /// <summary>
        /// devicesInTriacta is modified: every device id from row 0 is appended, even if already
        /// present, and the whole list then decides which devices receive event readings.
        /// </summary>
        public MapData(TR3DataStructure dataComplete, List<string> devicesInTriacta)
        {
            DataReadingDTO = new List<ReadingDTO>();
            DataReadingDTO = SortData(dataComplete, devicesInTriacta);
        }

        public List<ReadingDTO> DataReadingDTO { get; set; }

        /// <summary>
        /// Requires dataComplete.Data to have at least one row, since row 0 is indexed directly and
        /// supplies both the device count and the device ids.
        /// </summary>
        private static List<ReadingDTO> SortData(TR3DataStructure dataComplete, List<string> devicesInTriacta)
        {
            var dataMapped = new List<ReadingDTO>();

            // Each column of row 0 is one device; for Data[0].Values = ["M1","M2"] the loop runs
            // with index 0 for M1 and 1 for M2, and that index picks the same column in every
            // other row.
            for (var index = 0; index < dataComplete.Data[0].Values.Count; index++)
            {
                // Devices are collected in this first pass because MapDataEvent further down needs
                // the full list.
                devicesInTriacta.Add(dataComplete.Data[0].Values[index]);
                MapDataLoadProfile(dataComplete, index, dataMapped);
            }

            // Every interval reading is visited, so a device is processed once per reading and the
            // same list is recomputed each time. Matching is by DeviceId because each
            // MapToReadingDTO call builds its own DeviceDTO, so every DeviceDTO instance for one
            // device ends up with the list. How Distinct collapses variables depends on
            // DeviceVariableDTO equality; each call shares one variable object across all its
            // readings.
            foreach (
                var device in
                    dataMapped.Where(d => d.Variable.VarType == Domain.MainModule.Entities.PSVarType.Interval)
                        .Select(x => x.Device))
            {
                device.Variables = dataMapped.Where(
                    y =>
                        y.Variable.VarType == Domain.MainModule.Entities.PSVarType.Interval &&
                        y.Device.DeviceId == device.DeviceId)
                    .Select(y => y.Variable)
                    .Distinct()
                    .ToList();
            }

            // Runs after the device collection loop so every device is known; it places event
            // readings between the interval and register readings in the result.
            dataMapped.AddRange(MapDataEvent(dataComplete, devicesInTriacta));

            // Second pass over the same device columns; register readings are added after the
            // variable step, so their DeviceDTO objects never get Variables filled in.
            for (var index = 0; index < dataComplete.Data[0].Values.Count; index++)
            {
                MapDataRegisters(dataComplete, index, dataMapped);
            }

            return dataMapped;
        }

        /// <summary>
        /// Requests five interval codes; PulseCountInterval is not among them, so rows with that
        /// code are not mapped even though it has channel 6.
        /// </summary>
        private static void MapDataLoadProfile(TR3DataStructure dataComplete, int index, List<ReadingDTO> dataMapped)
        {
            dataMapped.AddRange(MapToReadingDTO(dataComplete, index, TR3DataTable.WhInterval));
            dataMapped.AddRange(MapToReadingDTO(dataComplete, index, TR3DataTable.WhIntervalRcv));
            dataMapped.AddRange(MapToReadingDTO(dataComplete, index, TR3DataTable.VARhIntervalDel));
            dataMapped.AddRange(MapToReadingDTO(dataComplete, index, TR3DataTable.VARhIntervalRcv));
            dataMapped.AddRange(MapToReadingDTO(dataComplete, index, TR3DataTable.VAhInterval));
        }

        /// <summary>
        /// Requests eighteen register codes; PulseCountRegister and code 39 are not among them.
        /// </summary>
        private static void MapDataRegisters(TR3DataStructure dataComplete, int index, List<ReadingDTO> dataMapped)
        {
            dataMapped.AddRange(MapToReadingDTO(dataComplete, index, TR3DataTable.WhCumulative));
            dataMapped.AddRange(MapToReadingDTO(dataComplete, index, TR3DataTable.Voltage));
            dataMapped.AddRange(MapToReadingDTO(dataComplete, index, TR3DataTable.Current));
            dataMapped.AddRange(MapToReadingDTO(dataComplete, index, TR3DataTable.ActivePower));
            dataMapped.AddRange(MapToReadingDTO(dataComplete, index, TR3DataTable.ApparentPower));
            dataMapped.AddRange(MapToReadingDTO(dataComplete, index, TR3DataTable.LowPhase));
            dataMapped.AddRange(MapToReadingDTO(dataComplete, index, TR3DataTable.Phase1Voltage));
            dataMapped.AddRange(MapToReadingDTO(dataComplete, index, TR3DataTable.Phase2Voltage));
            dataMapped.AddRange(MapToReadingDTO(dataComplete, index, TR3DataTable.Phase3Voltage));
            dataMapped.AddRange(MapToReadingDTO(dataComplete, index, TR3DataTable.WhRegisterRcv));
            dataMapped.AddRange(MapToReadingDTO(dataComplete, index, TR3DataTable.VARhRegisterDel));
            dataMapped.AddRange(MapToReadingDTO(dataComplete, index, TR3DataTable.VARhRegisterRcv));
            dataMapped.AddRange(MapToReadingDTO(dataComplete, index, TR3DataTable.VAhRegister));
            dataMapped.AddRange(MapToReadingDTO(dataComplete, index, TR3DataTable.PeakCurrent1));
            dataMapped.AddRange(MapToReadingDTO(dataComplete, index, TR3DataTable.PeakCurrent2));
            dataMapped.AddRange(MapToReadingDTO(dataComplete, index, TR3DataTable.PeakCurrent3));
            dataMapped.AddRange(MapToReadingDTO(dataComplete, index, TR3DataTable.PeakDemand));
            dataMapped.AddRange(MapToReadingDTO(dataComplete, index, TR3DataTable.PresentDemand));
        }

        /// <summary>
        /// Creates one DeviceDTO and one DeviceVariableDTO per call and shares them across every
        /// reading returned, so for each device every reading of one type points to the same
        /// variable object.
        /// </summary>
        private static List<ReadingDTO> MapToReadingDTO(TR3DataStructure dataComplete, int index, short type)
        {
            var device = new DeviceDTO {DeviceId = dataComplete.Data[0].Values[index]};

            var variable = new DeviceVariableDTO
            {
                Channel = TR3DataTable.GetChannel(type), IdVar = TR3DataTable.GetVariableName(type),
                Description = TR3DataTable.GetVariableName(type), UoM = TR3DataTable.GetUnit(type),
                VarType = TR3DataTable.GetDataTypeSynoVan(type)
            };

            // Each row whose RegisterType equals the code yields one reading, so three WhInterval
            // rows give three readings for the device at this index. The cell is parsed with en-US
            // culture, making "." the decimal separator on any machine, so "12.5" gives 12.5 for
            // both Value and Usage. A non-numeric cell throws FormatException, and a matching row
            // with too few values throws on the index, either way aborting the whole mapping.
            var result = dataComplete.Data.Where(x => x.RegisterType == type)
                .Select(x => new ReadingDTO
                {
                    VariableName = TR3DataTable.GetVariableName(type),
                    Value = Convert.ToDouble(x.Values[index], System.Globalization.CultureInfo.CreateSpecificCulture("en-US")),
                    ReadingDate = x.TimeStamp,
                    UoM = TR3DataTable.GetUnit(type),
                    VariableType = TR3DataTable.GetDataTypeSynoVan(type),
                    Usage = Convert.ToDouble(x.Values[index], System.Globalization.CultureInfo.CreateSpecificCulture("en-US")),
                    Flags = "Triacta",
                    Device = device,
                    Variable = variable
                })
                .ToList();
            return result;
        }

        /// <summary>
        /// Event rows carry no per-device values; each event row is copied once for every device in
        /// the list, so two event rows and three devices give six readings. With no event rows the
        /// device loop is skipped and an empty list is returned.
        /// </summary>
        private static List<ReadingDTO> MapDataEvent(TR3DataStructure dataComplete, List<string> devicesInTriacta)
        {
            var dataMapped = new List<ReadingDTO>();

            var filteredList =
                dataComplete.Data.Where(x => x.RegisterType == TR3DataTable.EventType).ToList();

            if (filteredList.Count > 0)
            {
                foreach (var device in devicesInTriacta)
                {
                    // This DeviceDTO is shared by all event readings of one device, while each
                    // reading gets its own DeviceVariableDTO.
                    var deviceDTO = new DeviceDTO {DeviceId = device};

                    // The event number comes from the row's first value through Convert.ToInt16,
                    // which throws on non-numeric text or values outside the short range; numbers
                    // outside 1 to 32 produce empty names. Value is fixed at 0 and Usage is left
                    // unset.
                    dataMapped.AddRange(filteredList.Select(x => new ReadingDTO
                    {
                        VariableName = TR3DataTable.GetVariableNameEvents(Convert.ToInt16(x.Values[0])),
                        ReadingDate = x.TimeStamp,
                        Value = 0,
                        UoM = Application.Core.PSUoM.Pulses,
                        VariableType = TR3DataTable.GetDataTypeSynoVan(TR3DataTable.EventType),
                        Flags = "Triacta",
                        Device = deviceDTO,
                        Variable = new DeviceVariableDTO
                        {
                            Channel = 0,
                            IdVar = TR3DataTable.GetVariableNameEvents(Convert.ToInt16(x.Values[0])),
                            Description = TR3DataTable.GetVariableNameEvents(Convert.ToInt16(x.Values[0])),
                            UoM = Application.Core.PSUoM.Pulses,
                            VarType = TR3DataTable.GetDataTypeSynoVan(TR3DataTable.EventType)
                        }
                    })
                        .ToList());
                }
            }
            return dataMapped;
        }
    }
}
