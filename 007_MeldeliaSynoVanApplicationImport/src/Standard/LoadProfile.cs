/*
 * Reads a binary load-profile file. The file holds a header whose size depends on its channel
 * count, then fixed-size interval records, each with a 50-character flag field, one double per
 * channel and a timestamp. ExtractLPHeader must run first on the same reader, because the interval
 * count is computed from the reader's position after the header and each record's size comes from
 * the header's Channels. GetTMMEntriesFromFile returns either every interval or none.
 * MapLPIntervals turns each interval into one ReadingDTO per channel and treats intervals flagged
 * "IZ" as holes.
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
    /// <summary>
    /// Header fields appear in file order. The array fields are pre-sized, but ExtractLPHeader
    /// replaces each of them with arrays sized to what it reads; for OtherVar that is ten elements.
    /// </summary>
    public class TStdHeader
    {
        private char[] id = new char[50];
        public char[] Id { get { return id; } set { id = value; } }
        public short Interval { get; set; }
        public short Channels { get; set; }
        public short DataSize { get; set; }
        public double DeviceRealtime { get; set; }
        private char[] deviceTimezone = new char[120];
        public char[] DeviceTimezone { get { return deviceTimezone; } set { deviceTimezone = value; } }
        public float NumericDeviceTimeZone { get; set; }
        public double PcRealTime { get; set; }
        private char[] pcTimeZone = new char[120];
        public char[] PcTimeZone { get { return pcTimeZone; } set { pcTimeZone = value; } }
        public float NumericPcTimeZone { get; set; }
        public double DSTIni { get; set; }
        public double DstEnd { get; set; }
        public short DSTBias { get; set; }
        public TDstInUse DSTInUse { get; set; }
        public TDstIniBehavior DSTIniBehavior { get; set; }
        public TDstEndBehavior DSTEndBehavior { get; set; }
        private double[] otherVar = new double[80];
        public double[] OtherVar { get { return otherVar; } set { otherVar = value; } }
        public char Dummy1 { get; set; }
        private double[] chan_K = new double[4];
        public double[] Chan_K { get { return chan_K; } set { chan_K = value; } }
        public char Dummy2 { get; set; }
    }

    internal static class LoadProfileHelper
    {
        /// <summary>
        /// On any failure this traces a PSException with code 10301 and returns null. The finally
        /// block still logs the elapsed time.
        /// </summary>
        public static TStdHeader ExtractLPHeader(ITraceManager traceManager, BinaryReader myReader)
        {
            traceManager.TraceInfo("Mapping LP header.", "Process Start");
            DateTime start = DateTime.Now;
            TStdHeader returnValue = new TStdHeader();
            try
            {
                // Assuming one byte per ID and timezone character, the fixed part read here is 427
                // bytes, followed by 8 bytes per channel. With 4 channels the reader ends at
                // position 459.
                returnValue.Id = myReader.ReadChars(50);
                returnValue.Interval = myReader.ReadInt16();
                returnValue.Channels = myReader.ReadInt16();
                returnValue.DataSize = myReader.ReadInt16();
                returnValue.DeviceRealtime = myReader.ReadDouble();
                returnValue.DeviceTimezone = myReader.ReadChars(120);
                returnValue.NumericDeviceTimeZone = myReader.ReadSingle();
                returnValue.PcRealTime = myReader.ReadDouble();
                returnValue.PcTimeZone = myReader.ReadChars(120);
                returnValue.NumericPcTimeZone = myReader.ReadSingle();
                returnValue.DSTIni = myReader.ReadDouble();
                returnValue.DstEnd = myReader.ReadDouble();
                returnValue.DSTBias = myReader.ReadInt16();
                // Each DST byte is turned into its enum member by name. A byte with no matching
                // member makes Enum.GetName return null, Enum.Parse then throws, and the whole
                // header read returns null.
                returnValue.DSTInUse = (TDstInUse)Enum.Parse(typeof(TDstInUse), Enum.GetName(typeof(TDstInUse), myReader.ReadByte()));
                returnValue.DSTIniBehavior = (TDstIniBehavior)Enum.Parse(typeof(TDstIniBehavior), Enum.GetName(typeof(TDstIniBehavior), myReader.ReadByte()));
                returnValue.DSTEndBehavior = (TDstEndBehavior)Enum.Parse(typeof(TDstEndBehavior), Enum.GetName(typeof(TDstEndBehavior), myReader.ReadByte()));
                returnValue.OtherVar = new double[10];
                for (int i = 0; i < 10; i++)
                {
                    returnValue.OtherVar[i] = myReader.ReadDouble();
                }
                returnValue.Dummy1 = Convert.ToChar(myReader.ReadByte());

                // These four bytes are read and discarded so that the following fields start at
                // the right offset.
                int dummy2 = myReader.ReadInt32();
                returnValue.Dummy2 = Convert.ToChar(myReader.ReadByte());
                // Chan_K gets one factor per channel, so its length follows the Channels value
                // just read.
                returnValue.Chan_K = new double[returnValue.Channels];
                for (int i = 0; i < returnValue.Channels; i++)
                {
                    returnValue.Chan_K[i] = myReader.ReadDouble();
                }

                return returnValue;
            }
            catch (Exception ex)
            {
                traceManager.TraceError(new PSException(10301, "Error Mapping LP header", ex), string.Empty);
                return null;
            }
            finally
            {
                traceManager.TraceInfo(string.Format("Mapping LP header Done, Time Ellapsed {0}s", (DateTime.Now - start).TotalSeconds), "Process End");
            }
        }

        public static List<TMMEntry> GetTMMEntriesFromFile(ITraceManager traceManager, BinaryReader myReader, TStdHeader newLPHeader)
        {
            traceManager.TraceInfo("Getting TMM entries from file.", "Process Start");
            DateTime start = DateTime.Now;
            List<TMMEntry> returnValue = new List<TMMEntry>();
            // Call this with the header from ExtractLPHeader on this same reader, because the
            // count depends on both its Channels and the current stream position.
            int lpIntervalsCount = CalculateTotalLPIntervalsNumber(myReader.BaseStream, newLPHeader);
            for (int i = 0; i < lpIntervalsCount; i++)
            {
                TMMEntry Entry = new TMMEntry();
                Entry = ExtractLPData(traceManager, myReader, newLPHeader);
                // A single unreadable interval discards all intervals read so far, so the result
                // is either complete or empty.
                if (Entry == null)
                {
                    returnValue.Clear();
                    break;
                }
                returnValue.Add(Entry);
            }
            traceManager.TraceInfo(string.Format("Getting TMM entries from file Done, Time Ellapsed {0}s", (DateTime.Now - start).TotalSeconds), "Process End");
            return returnValue;
        }

        public static List<ReadingDTO> MapLPIntervals(ITraceManager traceManager, List<TMMEntry> tmmEntries, DeviceDTO device, int holesInserType)
        {
            traceManager.TraceInfo("Mapping LP Intervals.", "Process Start");
            DateTime start = DateTime.Now;
            List<ReadingDTO> rawReadings = new List<ReadingDTO>();
            try
            {
                foreach (var item in tmmEntries)
                {
                    // Nulls and spaces are trimmed before comparing, so "IZ" padded with either
                    // still counts as a hole.
                    string currFlag = new string(item.Flags).Trim('\0').Trim();
                    if (currFlag == "IZ")
                    {
                        // holesInserType selects how holes are handled. A value of 0 emits nothing
                        // for the interval, 1 emits a zero value per channel, and any other value
                        // emits a null value. ReadVal stays null in both emitting cases.
                        if (holesInserType != 0)
                        {
                            for (int i = 0; i < item.ChannelValues.Count(); i++)
                            {
                                ReadingDTO rawReading = new ReadingDTO();
                                if (holesInserType == 1)
                                {
                                    rawReading.Value = 0;
                                }
                                else
                                {
                                    rawReading.Value = null;
                                }
                                rawReading.ReadVal = null;
                                // Channel numbers are 1-based, so index 0 becomes "Channel 1" and
                                // Channel 1.
                                rawReading.VariableName = string.Format("Channel {0}", i + 1);
                                rawReading.ReadingDate = DelphiDateHelper.GetNetDateFromDelphiDate(item.Realtime);
                                // Only the first four flag characters are kept, with nulls
                                // trimmed. A flag array shorter than four characters throws, and
                                // the catch below then makes the whole method return null instead
                                // of a partial list.
                                rawReading.Flags = new string(item.Flags).Substring(0, 4).Trim('\0');
                                rawReading.VariableType = PSVarType.LP;
                                rawReading.Device = device;
                                rawReading.Variable = new DeviceVariableDTO() { Channel = (short)(i + 1) };

                                rawReadings.Add(rawReading);
                            }
                        }
                    }
                    else
                    {
                        for (int i = 0; i < item.ChannelValues.Count(); i++)
                        {
                            ReadingDTO rawReading = new ReadingDTO();
                            // Normal intervals keep the channel value as both Value and ReadVal.
                            rawReading.Value = item.ChannelValues[i];
                            rawReading.ReadVal = item.ChannelValues[i];
                            rawReading.VariableName = string.Format("Channel {0}", i + 1);
                            rawReading.ReadingDate = DelphiDateHelper.GetNetDateFromDelphiDate(item.Realtime);
                            rawReading.Flags = new string(item.Flags).Substring(0, 4).Trim('\0');
                            rawReading.VariableType = PSVarType.LP;
                            rawReading.Device = device;
                            rawReading.Variable = new DeviceVariableDTO() { Channel = (short)(i + 1) };

                            rawReadings.Add(rawReading);
                        }
                    }
                }
                return rawReadings;
            }
            catch (Exception ex)
            {
                traceManager.TraceError(new PSException(10301, "Error Mapping LP Interval", ex), string.Empty);
                return null;
            }
            finally
            {
                traceManager.TraceInfo(string.Format("Mapping LP Intervals Done, Time Ellapsed {0}s", (DateTime.Now - start).TotalSeconds), "Process End");
            }
        }

        private static TMMEntry ExtractLPData(ITraceManager traceManager, BinaryReader myReader,
            TStdHeader header)
        {
            TMMEntry returnValue = new TMMEntry();
            // ChannelValues is sized from the header before reading, so every record uses the
            // header's channel count.
            returnValue.ChannelValues = new double[header.Channels];
            try
            {
                // One record is 50 flag characters, one double per channel and a trailing
                // timestamp double. Any failure traces PSException 10201 and returns null, which
                // makes GetTMMEntriesFromFile drop every interval.
                returnValue.Flags = myReader.ReadChars(50);
                for (int i = 0; i < header.Channels; i++)
                {
                    returnValue.ChannelValues[i] = myReader.ReadDouble();
                }
                double readTime = myReader.ReadDouble();
                returnValue.Realtime = readTime;
            }
            catch (Exception ex)
            {
                traceManager.TraceError(new PSException(10201, "Error Extracting TMM Entry", ex), string.Empty);
                return null;
            }

            return returnValue;
        }

        private static int CalculateTotalLPIntervalsNumber(Stream stream, TStdHeader header)
        {
            // Example: 4 channels give 50 + 32 + 8 = 90 bytes per record. A 9463-byte stream read
            // from position 459 yields (9463 - 4 - 459) / 90 = 100 intervals, and Math.Floor drops
            // a partial trailing record.
            int entrySize = 50 + header.Channels * sizeof(double) + sizeof(double);
            return (int)Math.Floor((double)(stream.Length - 4 - stream.Position) / entrySize);
        }
    }

    public class TMMEntry
    {
        public TMMEntry()
        {
            // Flags starts at 50 characters to match the record field. ExtractLPData replaces it
            // with the characters actually read.
            Flags = new char[50];
        }
        public char[] Flags { get; set; }
        public double[] ChannelValues { get; set; }
        public double Realtime { get; set; }
    }
}
