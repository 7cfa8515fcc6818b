/*
 * Reads a binary event file, which holds a fixed header followed by 30-byte event records, and
 * turns the records into event readings. ExtractPQEHeader must run first on the same file. Besides
 * returning the header, it stores the header's two clock values in static fields.
 * GetTEEEntriesFromFile later uses those fields to append one clock-difference entry after the
 * file's own events. MapEvents then converts each entry whose code appears in
 * PSConstants.EventCodes into a ReadingDTO. Because the clock fields are static, every caller
 * shares them, and they hold whatever header was read last.
 */
using Meldelia.SynoVan.Application.Core;
using Meldelia.SynoVan.Application.ImportExport.Core.DTOs;
using Meldelia.SynoVan.Domain.MainModule.Entities;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Tracing;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Globalization;
using System;
using System.Collections.Generic;
using System.IO;

namespace Meldelia.SynoVan.Application.ImportExport.Main.Standard
{
    /// <summary>
    /// One event record as read from the file. MapEvents converts IniDate and EndDate, which are
    /// Delphi date values, with DelphiDateHelper.
    /// </summary>
    public class TEEEntry
    {
        public short Code { get; set; }
        public double IniDate { get; set; }
        public double EndDate { get; set; }
        public int Duration { get; set; }
        public double Value { get; set; }
    }

    public class TStdHeaderPQE
    {
        /// <summary>
        /// The arrays are pre-sized to the header layout. ExtractPQEHeader replaces ID with the
        /// characters it reads and fills OtherVar in place.
        /// </summary>
        public TStdHeaderPQE()
        {
            OtherVar = new double[10];
            ID = new char[50];
        }
        public char[] ID { get; set; }
        public double PCRealtime { get; set; }
        public double DeviceRealtime { get; set; }
        public double[] OtherVar { get; set; }
        public char Dummy1 { get; set; }
    }

    internal static class EventsHelper
    {
        #region Properties
        /// <summary>
        /// ExtractPQEHeader sets these and GetDateTimeDiff reads them. They keep the last header's
        /// values until another header is read.
        /// </summary>
        public static double pcRealTime;
        public static double deviceRealTime;
        #endregion

        #region Methods
        /// <summary>
        /// Reads, in this order, 50 ID characters, two clock doubles, ten doubles and one byte,
        /// starting at the reader's current position. Any read failure yields null. The static
        /// clock fields are updated only after both clock doubles have been read.
        /// </summary>
        public static TStdHeaderPQE ExtractPQEHeader(BinaryReader myReader)
        {
            TStdHeaderPQE ReturnValue = new TStdHeaderPQE();
            try
            {
                ReturnValue.ID = myReader.ReadChars(50);
                ReturnValue.PCRealtime = myReader.ReadDouble();
                ReturnValue.DeviceRealtime = myReader.ReadDouble();
                pcRealTime = ReturnValue.PCRealtime;
                deviceRealTime = ReturnValue.DeviceRealtime;

                for (int I = 0; I < 10; I++)
                {
                    ReturnValue.OtherVar[I] = myReader.ReadDouble();
                }
                ReturnValue.Dummy1 = Convert.ToChar(myReader.ReadByte());
                return ReturnValue;
            }
            catch { return null; }
        }
        public static List<TEEEntry> GetTEEEntriesFromFile(BinaryReader reader)
        {
            // The count is taken from the whole stream length, not the current position, so the
            // reader is expected to sit right after the header. Example: a 1051-byte stream gives
            // (1051 - 4 - 147) / 30 = 30 records.
            int totalEventsCount = CalculateTotalEventsCount(reader.BaseStream);
            List<TEEEntry> result = new List<TEEEntry>();
            for (int i = 0; i < totalEventsCount; i++)
            {
                TEEEntry Entry = new TEEEntry();
                Entry = ExtractEventData(ref reader);
                // Records with code 0 are dropped rather than mapped.
                if (Entry.Code != 0)
                {
                    result.Add(Entry);
                }
            }
            // This runs after the loop, so the clock entry, when it is added, comes last in the
            // list.
            GetDateTimeDiff(result);
            return result;
        }
        private static void GetDateTimeDiff(List<TEEEntry> result)
        {
            TEEEntry nEntry = new TEEEntry();
            try
            {
                nEntry.Code = 2756;
                nEntry.IniDate = pcRealTime;
                nEntry.EndDate = deviceRealTime;
                nEntry.Duration = 0;

                // Value is PC time minus device time, in whole seconds. Convert.ToInt32 rounds to
                // the nearest integer. The steps below then move any non-zero result one second
                // toward zero, so 5.0 s becomes 4 and -3.0 s becomes -2.
                nEntry.Value = Convert.ToInt32((DelphiDateHelper.GetNetDateFromDelphiDate(pcRealTime) - DelphiDateHelper.GetNetDateFromDelphiDate(deviceRealTime)).TotalSeconds);
                if (nEntry.Value < 0)
                {
                    nEntry.Value += 1;
                }
                else if (nEntry.Value > 0)
                {
                    nEntry.Value -= 1;
                }
                result.Add(nEntry);
            }
            catch { }
        }
        private static int CalculateTotalEventsCount(Stream stream)
        {
            // Each record is 30 bytes (2 + 8 + 8 + 4 + 8, matching ExtractEventData). 147 is the
            // header size ExtractPQEHeader reads when each ID character takes one byte. The last 4
            // bytes of the stream are left out.
            return (int)(stream.Length - 4 - 147) / 30;
        }
        private static TEEEntry ExtractEventData(ref BinaryReader myReader)
        {
            TEEEntry returnValue = new TEEEntry();
            try
            {
                returnValue.Code = myReader.ReadInt16();
                returnValue.IniDate = myReader.ReadDouble();
                returnValue.EndDate = myReader.ReadDouble();
                returnValue.Duration = myReader.ReadInt32();
                returnValue.Value = myReader.ReadDouble();
            }
            catch { return null; }

            return returnValue;
        }
        public static List<ReadingDTO> MapEvents(List<TEEEntry> teeEntries, DeviceDTO device, ITraceManager traceManager)
        {
            List<ReadingDTO> readings = new List<ReadingDTO>();
            PSConstants.EventCode eventName;
            ReadingDTO rawReading;

            foreach (var item in teeEntries)
            {
                try
                {
                    // Entries whose code is missing from PSConstants.EventCodes are traced as
                    // warnings and skipped, and this includes the appended clock entry if code
                    // 2756 is not listed. An exception while mapping one entry is swallowed, and
                    // the loop moves on.
                    eventName = PSConstants.EventCodes.Find(e => e.Code == item.Code);


                    if (eventName != null)
                    {
                        rawReading = new ReadingDTO();
                        rawReading.Value = item.Value;
                        rawReading.VariableName = eventName.Name;
                        rawReading.ReadingDate = DelphiDateHelper.GetNetDateFromDelphiDate(item.IniDate);
                        rawReading.ReadingEndDate = DelphiDateHelper.GetNetDateFromDelphiDate(item.EndDate);
                        rawReading.Duration = item.Duration;
                        rawReading.Milisecond = rawReading.ReadingDate.Millisecond;
                        rawReading.Second = rawReading.ReadingDate.Second;
                        rawReading.Flags = string.Empty;
                        rawReading.VariableType = PSVarType.Event;
                        rawReading.UoM = eventName.UoM;
                        rawReading.Variable = new DeviceVariableDTO() { VarType = PSVarType.Event, Description = eventName.Description, IdVar = eventName.Name };
                        rawReading.Device = device;

                        readings.Add(rawReading);
                    }
                    else
                    {
                        traceManager.TraceWarning(string.Format("Error mapping Event, evento code [{0}] not found on list.", item.Code), "");
                    }
                }
                catch { }
            }

            return readings;
        }
        #endregion
    }
}
