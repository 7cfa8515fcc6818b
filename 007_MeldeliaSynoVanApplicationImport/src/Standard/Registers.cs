/*
 * Reads a binary register file, which holds a fixed header followed by 88-byte register records,
 * and maps each usable record to a ReadingDTO. MapRegistersHeader reads the header and leaves the
 * reader at the first record. GetTRREntriesFromFile then reads and filters the records.
 * MapRegisters turns them into register readings whose names come from each record's 60-character
 * name field. Each of the three public methods traces its start and elapsed time through the given
 * ITraceManager.
 */
using Meldelia.SynoVan.Application.ImportExport.Core.DTOs;
using Meldelia.SynoVan.Domain.MainModule.Entities;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Exceptions;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Tracing;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Globalization;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Meldelia.SynoVan.Application.ImportExport.Main.Standard
{ 
    public  class TStdHeaderReg
    {
        /// <summary>
        /// The arrays are sized to the header layout. MapRegistersHeader replaces ID and fills
        /// OtherVar in place.
        /// </summary>
        public TStdHeaderReg()
        {
            ID = new char[50];
            OtherVar = new double[10];
        }
        public char[] ID { get; set; }
        public double[] OtherVar { get; set; } 
        public double DeviceRealtime { get; set; } 
        public double PCRealtime { get; set; } 
        public bool UseScript { get; set; } 
        public char Dummy1 { get; set; }
    }
    
    /// <summary>
    /// One register record. MapRegisters converts RealTime, a Delphi date, and stores Code as the
    /// reading's channel number.
    /// </summary>
    public class TRREntry
    {
        public short Code { get; set; }
        public double Value { get; set; }
        public double RealTime { get; set; }
        public char[] RegName { get; set; }
        public double Factor { get; set; }
        public ushort UOM { get; set; }
    }
    
    internal static class RegistersHelper
    {
        /// <summary>
        /// Reads, in file order, 50 ID characters, ten doubles, the device and PC clocks, a
        /// one-byte boolean and one character. On failure it traces PSException 10200 and returns
        /// null, and the finally block still logs the elapsed time.
        /// </summary>
        public static TStdHeaderReg MapRegistersHeader(ITraceManager traceManager, BinaryReader myReader)
        {
            traceManager.TraceInfo("Mapping Register header.", "Process Start");
            DateTime start = DateTime.Now;
            TStdHeaderReg returnValue = new TStdHeaderReg();
            try
            {
                returnValue.ID = myReader.ReadChars(50);
                for (int i = 0; i < 10; i++)
                {
                    returnValue.OtherVar[i] = myReader.ReadDouble();
                }
                returnValue.DeviceRealtime = myReader.ReadDouble();
                returnValue.PCRealtime = myReader.ReadDouble();
                returnValue.UseScript = myReader.ReadBoolean();
                returnValue.Dummy1 = myReader.ReadChar();
            }
            catch (Exception ex)
            {
                traceManager.TraceError(new PSException(10200, "Error Mapping Register Header", ex), string.Empty);
                return null;
            }
            finally
            {
                traceManager.TraceInfo(string.Format("Mapping Register header Done, Time Ellapsed {0}s", (DateTime.Now - start).TotalSeconds), "Process End");
            }
            return returnValue;
        }

        public static List<TRREntry> GetTRREntriesFromFile(ITraceManager traceManager, BinaryReader myReader)
        {
            traceManager.TraceInfo("Getting TRR entries from file.", "Process Start");
            DateTime start = DateTime.Now;
            List<TRREntry> returnValue = new List<TRREntry>();
            // The count uses the whole stream length rather than the current position, so the
            // reader is expected to sit right after the header.
            int totalRegistersCount = CalculateTotalRegistersNumber(myReader.BaseStream);
            for (int i = 0; i < totalRegistersCount; i++)
            {
                TRREntry Entry = new TRREntry();
                Entry = ExtractRegisterData(traceManager, myReader);
                // Records that failed to read, have a zero timestamp or have a code of zero or
                // below are skipped. The loop keeps reading the remaining slots.
                if (Entry != null && Entry.RealTime != 0 && Entry.Code > 0)
                {
                    returnValue.Add(Entry);
                }
            }
            traceManager.TraceInfo(string.Format("Getting TRR entries from file Done, Time Ellapsed {0}s", (DateTime.Now - start).TotalSeconds), "Process End");
            return returnValue;
        }

        private static int CalculateTotalRegistersNumber(Stream stream)
        {
            // Each record is 88 bytes (2 + 8 + 8 + 60 + 8 + 2, matching ExtractRegisterData when
            // each name character takes one byte). 147 header bytes and 4 trailing bytes are left
            // out, so a 1911-byte stream gives (1911 - 151) / 88 = 20 records.
            return (int)Math.Floor((double)(stream.Length - 4 - 147) / (88));//TRR_STD_ENTRY_SIZE
        }

        private static TRREntry ExtractRegisterData(ITraceManager traceManager, BinaryReader myReader)
        {
            TRREntry returnValue = new TRREntry();
            try
            {
                // Field order and widths must stay in step with the 88-byte record size used by
                // CalculateTotalRegistersNumber.
                returnValue.Code = myReader.ReadInt16();
                returnValue.Value = myReader.ReadDouble();
                returnValue.RealTime = myReader.ReadDouble();
                returnValue.RegName = myReader.ReadChars(60);
                returnValue.Factor = myReader.ReadDouble();
                returnValue.UOM = myReader.ReadUInt16();
            }
            catch (Exception ex)
            {
                traceManager.TraceError(new PSException(10201, "Error Extracting TRR Entry", ex), string.Empty);
                return null;
            }

            return returnValue;
        }

        public static List<ReadingDTO> MapRegisters(ITraceManager traceManager, List<TRREntry> trrEntries, DeviceDTO device)
        {
            traceManager.TraceInfo("Mapping Registers.", "Process Start");
            DateTime start = DateTime.Now;
            List<ReadingDTO> rawReadings = new List<ReadingDTO>();
            foreach (var item in trrEntries)
            {
                try
                {
                    ReadingDTO rawReading = new ReadingDTO();
                    rawReading.Value = item.Value;
                    rawReading.VariableName = new string(item.RegName);
                    // The name is cut at its first null. Only in that case is a question mark or
                    // replacement character before "C" turned into " °C", so a name filling all 60
                    // characters keeps its raw text.
                    if (rawReading.VariableName.Contains("\0"))
                    {
                        rawReading.VariableName = rawReading.VariableName.Remove(rawReading.VariableName.IndexOf("\0"));
                        if (rawReading.VariableName.Contains("?C"))
                        {
                            rawReading.VariableName = rawReading.VariableName.Replace("?C", " °C");
                        }
                        else if (rawReading.VariableName.Contains("�C"))
                        {
                            rawReading.VariableName = rawReading.VariableName.Replace("�C", " °C");
                        }
                    }
                    rawReading.ReadingDate = DelphiDateHelper.GetNetDateFromDelphiDate(item.RealTime);
                    rawReading.Milisecond = rawReading.ReadingDate.Millisecond;
                    rawReading.Second = rawReading.ReadingDate.Second;
                    rawReading.Flags = string.Empty;
                    rawReading.VariableType = PSVarType.Registers;
                    // The record code is stored as the variable's Channel, and the cleaned name
                    // serves as both IdVar and Description.
                    rawReading.Variable = new DeviceVariableDTO() { Channel = item.Code, Description = rawReading.VariableName, IdVar = rawReading.VariableName };
                    rawReading.Device = device;

                    // Names containing '*', '&', '#', a backslash, a tab or a form feed are
                    // blanked in VariableName, IdVar and Description. The reading itself is still
                    // added.
                    if (rawReading.VariableName.IndexOfAny(new char[] { '*', '&', '#', '\\', '\x0009', '\x000C' }) != -1)
                    {
                        rawReading.VariableName = string.Empty;
                        rawReading.Variable.IdVar = string.Empty;
                        rawReading.Variable.Description = string.Empty;
                    }
                    rawReadings.Add(rawReading);
                }
                catch (Exception ex)
                {
                    // A failure on one record is traced and that record is skipped. The other
                    // records are still mapped.
                    traceManager.TraceError(new PSException(10201, "Error Mapping Register", ex), string.Empty);
                }
            }
            traceManager.TraceInfo(string.Format("Mapping Registers Done, Time Ellapsed {0}s", (DateTime.Now - start).TotalSeconds), "Process End");
            return rawReadings;
        }

    }
}
