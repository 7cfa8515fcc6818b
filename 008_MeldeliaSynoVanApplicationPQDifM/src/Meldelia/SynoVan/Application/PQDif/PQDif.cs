/*
 * Exports captured waveform readings from the database as binary PQDIF files, one file per event
 * and channel index. The constructor tests the database connection once, and each of the three
 * public loaders does nothing when that test failed. A caller fills AvailableEvents, loads channel
 * codes for those events, then passes events to GenerateSeveralPQDifFiles, which calls
 * GeneratePQDifFile for each channel and tracks the newest exported event time. GeneratePQDifFile
 * writes three records in sequence: container, data source and observation. Each record is a
 * header followed by an element table whose links are byte offsets, built by summing each
 * payload's SelfSize in the order the payloads are later written. One channel's readings are
 * cached on the event, so GetTimeValues and GetValues build the time and value series from the
 * same list.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Meldelia.SynoVan.Application.PQDif.MapObjects;
using Meldelia.SynoVan.Application.ImportExport.Core.Settings;
using Meldelia.SynoVan.Domain.MainModule;
using Meldelia.SynoVan.Domain.MainModule.Entities;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Tracing;
using Meldelia.SynoVan.Infrastructure.CrossCutting.IoC;
using Meldelia.SynoVan.Infrastructure.Data.Core;
using Meldelia.SynoVan.Infrastructure.Data.Core.Custom;
using REAL8 = Meldelia.SynoVan.Application.PQDif.MapObjects.PQDifTypes.REAL8;
using UINT1 = Meldelia.SynoVan.Application.PQDif.MapObjects.PQDifTypes.UINT1;
using UINT4 = Meldelia.SynoVan.Application.PQDif.MapObjects.PQDifTypes.UINT4;
using valueEmbedded = Meldelia.SynoVan.Application.PQDif.MapObjects.PQDifTypes.valueEmbedded;

namespace Meldelia.SynoVan.Application.PQDif
{
    /// <summary>
    /// Instance state is not reset between calls: the export dates and anyExported accumulate over
    /// every file written through the same object.
    /// </summary>
    public class PQDif
    {
        /// <summary>
        /// Set once in the constructor. When false, the three loaders return without touching
        /// AvailableEvents, so it stays null on a fresh instance.
        /// </summary>
        private readonly bool dbconn;

        /// <summary>
        /// Starts at DateTime.MinValue, so the first successful export always passes the &gt;=
        /// comparison in GenerateSeveralPQDifFiles and replaces it.
        /// </summary>
        private DateTime lastExportDate = DateTime.MinValue;
        
        /// <summary>
        /// Starts at the time the object is built and only ever moves earlier. GetTimeValues lowers
        /// it to the first reading time of any channel that is older. If every reading is newer
        /// than construction time, it keeps the construction time.
        /// </summary>
        private DateTime firstExportDate = DateTime.Now;

        /// <summary>
        /// Replaced as a whole by GetAvailableDevices or GetEventsForDevice.
        /// GetChannelsAvailableForDevices iterates it, so one of those must run first or that loop
        /// dereferences null.
        /// </summary>
        public List<Events> AvailableEvents;

        /// <summary>
        /// Becomes true on the first file written for an event not older than lastExportDate, and
        /// is never set back to false.
        /// </summary>
        private bool anyExported = false; 

        public DateTime LastExportDate
        {
            get { return lastExportDate; }
        }

        public bool AnyExported
        {
            get { return anyExported; }
        }

        public DateTime FirstExportDate
        {
            get
            {
                return firstExportDate;
            }
        }

        /// <summary>
        /// Reads the connection setting from the registry, then tests it. dbconn is set true only
        /// when the test passes, so a failed test makes the three loaders inert rather than
        /// raising.
        /// </summary>
        public PQDif()
        {
            DataSettings.SetConnectionFromRegistry("");

            // The test result is the only thing recorded; no connection object is kept on the
            // instance.
            if (PSConnection.TestConnection())
            {
                dbconn = true;
            }
        }

        /// <summary>
        /// Loads every event the events service reports as having waveform data into
        /// AvailableEvents, replacing any earlier list. It sets no channel codes itself;
        /// GetChannelsAvailableForDevices does that.
        /// </summary>
        public void GetAvailableDevices()
        {
            if (dbconn)
            {
                AvailableEvents = IoCFactory.Resolve<IEventsService>().GetWaveFormAvailableEvents();
            }
        }

        /// <summary>
        /// For each event in AvailableEvents, asks the quality report service for the channel codes
        /// of its QualityId. A code's position in ChannelCodes becomes the channel byte used by
        /// GeneratePQDifFile, the file name and GetChannelName. Throws if AvailableEvents is still
        /// null while the connection test passed.
        /// </summary>
        public void GetChannelsAvailableForDevices()
        {
            if (dbconn)
            {
                foreach (Events ev in AvailableEvents)
                {
                    // QualityId is passed as a string, and any ChannelCodes list the event already
                    // had is replaced.
                    ev.ChannelCodes = IoCFactory.Resolve<IQualityReportService>().GetChannelCodes(ev.QualityId.ToString());
                }
            }
        }

        /// <summary>
        /// Like GetAvailableDevices, but passes deviceId and Begin to the service. The result
        /// replaces AvailableEvents, and channel codes still have to be loaded afterwards.
        /// </summary>
        public void GetEventsForDevice(string deviceId, DateTime Begin)
        {
            if (dbconn)
            {
                AvailableEvents = IoCFactory.Resolve<IEventsService>().GetWaveFormAvailableEvents(deviceId, Begin);

            }
        }

        /// <summary>
        /// Builds one channel's time axis as seconds elapsed since its first reading, assigning a
        /// new array to values. The event's reading cache is loaded only when it is null or empty,
        /// and firstExportDate is lowered to the first reading time when that is earlier. If
        /// anything in the try block throws, the catch rebuilds the axis with a fixed 1 ms step. An
        /// empty list fails at index 0, and the catch then fails writing values[0] of a zero-length
        /// array. A null list fails again on Count. Either exception leaves this method and makes
        /// GeneratePQDifFile return false.
        /// </summary>
        private void GetTimeValues(ref Events Device, byte Channel, ref REAL8[] values)
        {
            try
            {
                if ((Device.QualityReportReadingsByChannel == null)
                    || (Device.QualityReportReadingsByChannel.Count == 0))
                {
                    // Readings are loaded only when the cache on the event is null or empty.
                    // GeneratePQDifFile empties it first, so each channel loads its own readings.
                    Device.QualityReportReadingsByChannel = IoCFactory.Resolve<IQualityReportService>().GetWaveFormReadingsByChannel(Device.QualityId.ToString(), Device.ChannelCodes[Channel]);
                }

                // The first reading is the time origin. Entry 0 of the axis is always 0, and this
                // reading's Microseconds is subtracted through the first difference below, so the
                // first reading stays the zero point.
                DateTime initialDevice = Device.QualityReportReadingsByChannel[0].DateTime;

                // This update happens before the series is computed, so it holds even when the
                // loop below throws and the catch path runs.
                if (initialDevice < firstExportDate)
                {
                    firstExportDate = initialDevice;
                }


                int j = 0;
                // values is replaced rather than filled, so any array the caller passed in is left
                // as it was. The new length equals the reading count.
                values = new REAL8[Device.QualityReportReadingsByChannel.Count];
                values[j] = new REAL8((double)0);

                // Calculating the delta time between the first value and the others in seconds
                for (j = 1; j < Device.QualityReportReadingsByChannel.Count; j++)
                {
                    // Both offsets are in milliseconds from the origin: the DateTime difference
                    // plus Microseconds divided by 1000, computed in decimal.
                    decimal timeSpan = (decimal)(Device.QualityReportReadingsByChannel[j].DateTime - initialDevice).TotalMilliseconds +
                      (decimal)Device.QualityReportReadingsByChannel[j].Microseconds / 1000;
                    decimal timeSpanPrevious = (decimal)(Device.QualityReportReadingsByChannel[j - 1].DateTime - initialDevice).TotalMilliseconds +
                      (decimal)Device.QualityReportReadingsByChannel[j - 1].Microseconds / 1000;
                    // The millisecond difference divided by 1000 gives seconds, which are added to
                    // the previous entry, so each entry is a running total. Example: readings at
                    // the origin with 0 µs, at origin+1 ms with 500 µs and at origin+3 ms with 0
                    // µs give offsets 0, 1.5 and 3 ms, so the axis is 0, 0.0015 and 0.003 s.
                    double calculated = (double)(((timeSpan - timeSpanPrevious) / 1000 + (decimal)values[j - 1].real8));
                    values[j] = new REAL8(calculated);
                }
            }
            catch
            {
                // The fallback axis is 0, 0.001, 0.002 and so on, one entry per cached reading,
                // which keeps its length equal to the value series from GetValues.
                int j = 0;
                values = new REAL8[Device.QualityReportReadingsByChannel.Count];
                values[j] = new REAL8((double)0);

                // Calculating the delta time between the first value and the others in seconds
                for (j = 1; j < Device.QualityReportReadingsByChannel.Count; j++)
                {

                    // .001 = 1 millisecond
                    values[j] = new REAL8(values[j - 1].real8 + 0.001);
                }
            }
        }

        /// <summary>
        /// Copies each cached reading's Value into a new REAL8 array in list order, so entry i
        /// pairs with entry i of the time axis when both come from the same cache. An empty list
        /// from the service gives an empty array; a null one throws at the foreach.
        /// </summary>
        private void GetValues(ref Events Device, byte Channel, ref REAL8[] values)
        {
            // Same cache check as GetTimeValues. When GeneratePQDifFile calls this, GetTimeValues
            // has already filled the cache for this channel, so no second load happens.
            if ((Device.QualityReportReadingsByChannel == null) || (Device.QualityReportReadingsByChannel.Count == 0))
            {
                // Loads by the QualityId string and the code at the channel index; an index
                // outside ChannelCodes throws here.
                Device.QualityReportReadingsByChannel = IoCFactory.Resolve<IQualityReportService>().GetWaveFormReadingsByChannel(Device.QualityId.ToString(), Device.ChannelCodes[Channel]);
            }

            int i = 0;
            values = new REAL8[Device.QualityReportReadingsByChannel.Count];

            foreach (QualityReport report in Device.QualityReportReadingsByChannel)
            {
                values[i] = new REAL8(report.Value);
                i++;
            }
        }

        /// <summary>
        /// Writes one file per channel code of each event whose DateTime is at or after begin, and
        /// records the newest event time that produced a file. A channel whose GeneratePQDifFile
        /// call returns false is skipped silently, and the method still returns true. It returns
        /// true for a null or empty list. It returns false only when an exception escapes the loop,
        /// for example from a null entry in the list. A null traceManager just means nothing is
        /// traced.
        /// </summary>
        public bool GenerateSeveralPQDifFiles(List<Events> EventsForDevice, DateTime begin, ITraceManager traceManager)
        {
            try
            {
                if ((EventsForDevice != null) && (EventsForDevice.Count > 0))
                {
                    for (int i = 0; i < EventsForDevice.Count; i++)
                    {
                        // Events with null or empty channel codes produce no files, only a trace
                        // message naming the device.
                        if ((EventsForDevice[i].ChannelCodes != null) && (EventsForDevice[i].ChannelCodes.Count > 0))
                        {
                            // j is cast to byte for GeneratePQDifFile, so indexes above 255 wrap
                            // in the default unchecked context. For example, index 256 becomes
                            // channel 0, gives the same file name as channel 0, and replaces that
                            // file.
                            for (int j = 0; j < EventsForDevice[i].ChannelCodes.Count; j++)
                            {
                                // The date test sits inside the channel loop, so an event older
                                // than begin is traced once per channel code.
                                if (EventsForDevice[i].DateTime >= begin)
                                {

                                    // Check if any file wave generate pqdif file
                                    if (GeneratePQDifFile(EventsForDevice[i], (byte) j))
                                    {
                                        // Uses >=, so an event with the same time as the current
                                        // last export still sets anyExported. Since lastExportDate
                                        // starts at MinValue, the first successful file always
                                        // passes.
                                        if(EventsForDevice[i].DateTime >= LastExportDate)
                                        {
                                            anyExported = true;
                                            // Events need not be sorted. An older event is still
                                            // exported but fails the test above, so lastExportDate
                                            // only moves forward.
                                            lastExportDate = EventsForDevice[i].DateTime;
                                        }
                                    }
                                }
                                else
                                {
                                    if (traceManager != null)
                                    {
                                        traceManager.TraceInfo("Unable to generate PQDif file. Begin = " + begin.ToString() + ", available date time = " +
                                                               EventsForDevice[i].DateTime.ToString(), "");    
                                    }
                                }
                                
                            }
                        }
                        else
                        {
                            if (traceManager != null)
                            {
                                traceManager.TraceInfo("Unable to generate PQDif file. NO channels for device  = " + EventsForDevice[i].DeviceId, "");    
                            }
                            
                        }
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                // The exception message is traced and false is returned. Files written before the
                // exception stay on disk.
                if (traceManager != null)
                {
                    traceManager.TraceInfo("Error in GenerateSeveralPQDifFiles. " + ex.Message, "");
                }
                return false;
            }
        }

        /// <summary>
        /// Builds a readable label from two fixed positions of the code. The single digit at index
        /// 5 picks the measure, and the two digits at indexes 6 and 7 pick the phase. Example: a
        /// code whose characters 5 to 7 are "102" gives "Voltage phase A", and "215" gives "Current
        /// undefined phase". Any exception returns "Error channel name". Causes include a null
        /// code, a code shorter than eight characters, or text that does not parse as a byte.
        /// </summary>
        private string GetChannelName(string channelCode)
        {
            string name = String.Empty;

            try
            {
                byte la7 = (byte) Convert.ToByte(channelCode.Substring(5, 1));
                byte la8_9 = (byte) Convert.ToByte(channelCode.Substring(6, 2));

                switch (la7)
                {
                    case 1:
                        name = "Voltage";
                        break;

                    case 2:
                        name = "Current";
                        break;

                    default:
                        name = "Undefined measure";
                        break;
                }

                // The phase switch appends to whatever the measure switch chose, so an unknown
                // value in either position is labelled on its own.
                switch (la8_9)
                {
                    case 0:
                        name += " high speed sag/swell";
                        break;

                    case 1:
                        name += " neutral phase";
                        break;

                    case 2:
                        name += " phase A";
                        break;

                    case 3:
                        name += " phase B";
                        break;

                    case 4:
                        name += " phase C";
                        break;

                    default:
                        name += " undefined phase";
                        break;
                }

                return name;
            }
            catch
            {
                return "Error channel name";
            }
        }

        /// <summary>
        /// Writes one PQDIF file for the given event and channel index, and returns true once the
        /// writer is closed. It first clears the event's reading cache, so readings are loaded for
        /// this channel rather than reused from a channel written earlier. Any exception is caught
        /// and becomes false with no further detail. Sources include file access, a missing channel
        /// code, an empty reading list and the services.
        /// </summary>
        public bool GeneratePQDifFile(Events Device, byte channel)
        {
            try
            {
                // The reading cache on the event belongs to the channel of the last file written.
                Device.QualityReportReadingsByChannel = null;

                // Creating the names of the file
                String deviceTimeStamp = Device.DateTime.Year.ToString() +
                                         Device.DateTime.Month.ToString() +
                                         Device.DateTime.Day.ToString() +
                                         Device.DateTime.Hour.ToString() +
                                         Device.DateTime.Minute.ToString() +
                                         Device.DateTime.Second.ToString() +
                                         Device.DateTime.Millisecond.ToString();

                // The timestamp parts are joined without separators or zero padding, so the
                // stamp's length varies with the time. The channel index and QualityId also go
                // into the name, which keeps the files for different channels of one event apart.
                // The leading backslash separates the name from the export folder when the two are
                // joined below.
                String FileName = @"\PQDIF" + Device.DeviceId + "_" + channel + "_" + Device.QualityId + "[" + deviceTimeStamp + "]" + "WaveForm";
                // The export folder comes from ImportSettings and is created when missing, so the
                // first export into a new folder can open its FileStream.
                String Location = ImportSettings.PQDIFExportFolder;

                if (!Directory.Exists(Location))
                {
                    Directory.CreateDirectory(Location);
                }

                // Appends the .pqd extension to the export folder joined with the name built
                // above.
                FileName = String.Format(@"{0}.pqd", Location + FileName);  // Full name for the file
                BinaryWriter binaryWriter;
                
                // An existing file with the same name is deleted and recreated, so rerunning an
                // export for the same event and channel replaces the earlier file. Both branches
                // open with FileMode.Create.
                if (!System.IO.File.Exists(FileName))
                {
                    // The UTF8 encoding only affects string or char writes. Every write below
                    // passes byte arrays, so the encoding does not change the output.
                    binaryWriter = new BinaryWriter(new FileStream(FileName, FileMode.Create), Encoding.UTF8);
                }
                else
                {
                    File.Delete(FileName);
                    binaryWriter = new BinaryWriter(new FileStream(FileName, FileMode.Create), Encoding.UTF8);
                }

                ////////////// 1.- Container Header:

                // Extended GUID
                UINT4vector extendedGUID = new UINT4vector(4, new UINT4[] { new UINT4(1), new UINT4(5), new UINT4(1), new UINT4(5) });

                // Methodology GUID
                Stringvector methodology_guid = new Stringvector(FileName.Length + 1, FileName);

                // Date time Structure
                TIMESTAMPPQDIF data_methodology_creationDate = new TIMESTAMPPQDIF(DateTime.Now);

                // Collection
                PQDifCollection collection = new PQDifCollection(3);

                // Pointer size
                int pointerSize = 0;
                // Offsets inside a record count from the start of its element table, so the first
                // payload's offset equals the table's own SelfSize. Each link below takes the
                // current offset and the payload size, and then the size is added. Payloads must
                // therefore be written in exactly the order their links are created.
                pointerSize += collection.SelfSize;

                // Extended GUID
                link link_extendedGUID = new link(pointerSize, extendedGUID.SelfSize);

                // Fill the collection element for extended GUID
                collection.ceElements[0] = new c_collection_element(PQDifTypes.GetGuid(PQDifTypes.
                    GUIDType.tagVersionInfo), (sbyte)PQDifTypes.PQDIF_Elements.PQDIF_VT_LIST,
                    (sbyte)PQDifTypes.PQDIF_Elements.PQDIF_VT_UINT32, (sbyte)0, null, link_extendedGUID);

                // Advancing past the extended GUID vector places the file name string directly
                // after it.
                pointerSize += extendedGUID.SelfSize;
                link link_methodology_guid = new link(pointerSize, methodology_guid.SelfSize);

                // Fill the collection element for methodology GUID
                collection.ceElements[1] = new c_collection_element(PQDifTypes.
                    GetGuid(PQDifTypes.GUIDType.tagFileName), (sbyte)PQDifTypes.PQDIF_Elements.PQDIF_VT_LIST,
                    (sbyte)PQDifTypes.PQDIF_Elements.PQDIF_VT_CHAR1, (sbyte)0, null, link_methodology_guid);

                pointerSize += methodology_guid.SelfSize;
                link link_data_methodology_creationDate = new link(pointerSize, data_methodology_creationDate.SelfSize);

                // Fill the collection element for Date create Methodology
                collection.ceElements[2] = new c_collection_element(PQDifTypes.
                    GetGuid(PQDifTypes.GUIDType.tagCreation), (sbyte)PQDifTypes.PQDIF_Elements.PQDIF_VT_VALUE,
                    (sbyte)PQDifTypes.PQDIF_Elements.PQDIF_VT_TIMESTAMP, (sbyte)0, null, link_data_methodology_creationDate);

                // Finish Pointer size
                pointerSize += data_methodology_creationDate.SelfSize;
                // pointerSize now holds the container body size: the element table plus the three
                // payloads. Adding 64 gives the value passed to the header as the position of the
                // following record. Each later record adds its own body size and another 64 to
                // this running total. Example: a container body of 200 bytes gives 264, and a data
                // source body of 900 bytes then gives 264 + 900 + 64 = 1228.
                int sizeMethodologyCollection = pointerSize + 64;

                // pQDIF header structure for Methodology
                PQDifHeaderStruct methodologyStruct = new PQDifHeaderStruct(PQDifTypes.
                    GetGuid(PQDifTypes.GUIDType.tagContainer), pointerSize, sizeMethodologyCollection, true, 0);

                // Write the methodology definition
                binaryWriter.Write(methodologyStruct.ToBinary(), 0, methodologyStruct.ToBinary().Length);
                // Container payloads follow the header in link order: element table, extended
                // GUID, file name, creation time.
                binaryWriter.Write(collection.ToBinary(), 0, collection.ToBinary().Length);
                binaryWriter.Write(extendedGUID.ToBinary(), 0, extendedGUID.ToBinary().Length);
                binaryWriter.Write(methodology_guid.ToBinary(), 0, methodology_guid.ToBinary().Length);
                binaryWriter.Write(data_methodology_creationDate.ToBinary(), 0, data_methodology_creationDate.ToBinary().Length);

                ///////////// 2.- Data Reference Record

                // Config Values
                byte[] Ge_guid_DST = PQDifTypes.GetGuid(PQDifTypes.GUIDType.ID_DS_TYPE_MEASURE).ObjectSerialized;
                // ObjectSerialized must hold at least 16 bytes, since entries 0 to 15 are read.
                // The link below uses the array length, 16, as this payload's size, while the
                // writes emit each entry's SelfSize bytes. The offsets stay aligned only while a
                // UINT1 serializes to one byte.
                UINT1[] guid_DST = new UINT1[] { new UINT1(Ge_guid_DST[0]), new UINT1(Ge_guid_DST[1]), new UINT1(Ge_guid_DST[2]), new UINT1(Ge_guid_DST[3]),
                                                     new UINT1(Ge_guid_DST[4]), new UINT1(Ge_guid_DST[5]), new UINT1(Ge_guid_DST[6]), new UINT1(Ge_guid_DST[7]),
                                             new UINT1(Ge_guid_DST[8]), new UINT1(Ge_guid_DST[9]), new UINT1(Ge_guid_DST[10]), new UINT1(Ge_guid_DST[11]),
                                             new UINT1(Ge_guid_DST[12]), new UINT1(Ge_guid_DST[13]), new UINT1(Ge_guid_DST[14]), new UINT1(Ge_guid_DST[15])
                };

                // The vendor GUID is expanded the same way, one UINT1 per byte, and linked right
                // after the data source type GUID.
                byte[] Ge_guid_GuidVendor = PQDifTypes.GetGuid(PQDifTypes.GUIDType.ID_VENDOR_NONE).ObjectSerialized;
                UINT1[] guid_VendorID = new UINT1[] { new UINT1(Ge_guid_GuidVendor[0]), new UINT1(Ge_guid_GuidVendor[1]), new UINT1(Ge_guid_GuidVendor[2]), new UINT1(Ge_guid_GuidVendor[3]),
                                                        new UINT1(Ge_guid_GuidVendor[4]), new UINT1(Ge_guid_GuidVendor[5]), new UINT1(Ge_guid_GuidVendor[6]), new UINT1(Ge_guid_GuidVendor[7]),
                                                new UINT1(Ge_guid_GuidVendor[8]), new UINT1(Ge_guid_GuidVendor[9]), new UINT1(Ge_guid_GuidVendor[10]), new UINT1(Ge_guid_GuidVendor[11]),
                                                new UINT1(Ge_guid_GuidVendor[12]), new UINT1(Ge_guid_GuidVendor[13]), new UINT1(Ge_guid_GuidVendor[14]), new UINT1(Ge_guid_GuidVendor[15])
                                                    };

                // Date of data source effective
                TIMESTAMPPQDIF data_effective = new TIMESTAMPPQDIF(Device.DateTime);
                // The bytes of the NUL GUID type fill the payload of the tagEquipmentID element in
                // ceElements[3].
                byte[] Ge_guid_tagEffective = PQDifTypes.GetGuid(PQDifTypes.GUIDType.NUL).ObjectSerialized;
                UINT1[] guid_effective = new UINT1[] { new UINT1(Ge_guid_tagEffective[0]), new UINT1(Ge_guid_tagEffective[1]), new UINT1(Ge_guid_tagEffective[2]), new UINT1(Ge_guid_tagEffective[3]),
                                                     new UINT1(Ge_guid_tagEffective[4]), new UINT1(Ge_guid_tagEffective[5]), new UINT1(Ge_guid_tagEffective[6]), new UINT1(Ge_guid_tagEffective[7]),
                                             new UINT1(Ge_guid_tagEffective[8]), new UINT1(Ge_guid_tagEffective[9]), new UINT1(Ge_guid_tagEffective[10]), new UINT1(Ge_guid_tagEffective[11]),
                                             new UINT1(Ge_guid_tagEffective[12]), new UINT1(Ge_guid_tagEffective[13]), new UINT1(Ge_guid_tagEffective[14]), new UINT1(Ge_guid_tagEffective[15])
                };

                // These six strings are linked in declaration order after the equipment GUID, and
                // written in that same order.
                Stringvector equitment = new Stringvector(20, "Captured wave form.");
                Stringvector serieDS = new Stringvector(0, String.Empty);
                Stringvector nameDS = new Stringvector(37, "SynoVan Waveform PQDif generator.");
                Stringvector ownerDS = new Stringvector(10, "SynoVan");
                Stringvector locationDS = new Stringvector(17, "MeldeLia S.A.S");
                Stringvector timeZoneDS = new Stringvector(0, String.Empty);

                // Create the collction List for DataSource
                PQDifCollection collection_DS_List = new PQDifCollection(1);

                // Create the list of Channel definitions for DS
                PQDifCollection channelDefinitions = new PQDifCollection(11);

                // Pointer size
                pointerSize = 0;
                // Offsets restart at zero for the data source record and again count from its own
                // element table. That table has 11 entries, filled in index order below.
                pointerSize += channelDefinitions.SelfSize;

                // The data source type GUID is the first payload, right after the table.
                link link_DST = new link(pointerSize, guid_DST.Length);

                // Fill the collection element for DS
                channelDefinitions.ceElements[0] = new c_collection_element(PQDifTypes.GetGuid(PQDifTypes.
                    GUIDType.tagDataSourceTypeID), (sbyte)PQDifTypes.PQDIF_Elements.PQDIF_VT_VALUE,
                    (sbyte)PQDifTypes.PQDIF_Elements.PQDIF_VT_GUID, (sbyte)0, null, link_DST);

                pointerSize += guid_DST.Length;
                link link_VendorID = new link(pointerSize, guid_VendorID.Length);

                channelDefinitions.ceElements[1] = new c_collection_element(PQDifTypes.
                    GetGuid(PQDifTypes.GUIDType.tagVendorID), (sbyte)PQDifTypes.PQDIF_Elements.PQDIF_VT_VALUE,
                    (sbyte)PQDifTypes.PQDIF_Elements.PQDIF_VT_GUID, (sbyte)0, null, link_VendorID);

                pointerSize += guid_VendorID.Length;
                link link_effective = new link(pointerSize, data_effective.SelfSize);

                channelDefinitions.ceElements[2] = new c_collection_element(PQDifTypes.
                        GetGuid(PQDifTypes.GUIDType.tagEffective), (sbyte)PQDifTypes.PQDIF_Elements.PQDIF_VT_VALUE,
                        (sbyte)PQDifTypes.PQDIF_Elements.PQDIF_VT_TIMESTAMP, (sbyte)0, null, link_effective);

                // The effective timestamp is the event time, and the equipment GUID payload
                // follows it.
                pointerSize += data_effective.SelfSize;
                link link_guid_effective = new link(pointerSize, guid_effective.Length);

                channelDefinitions.ceElements[3] = new c_collection_element(PQDifTypes.
                        GetGuid(PQDifTypes.GUIDType.tagEquipmentID), (sbyte)PQDifTypes.PQDIF_Elements.PQDIF_VT_VALUE,
                        (sbyte)PQDifTypes.PQDIF_Elements.PQDIF_VT_GUID, (sbyte)0, null, link_guid_effective);

                pointerSize += guid_effective.Length;

                link link_equitment = new link(pointerSize, equitment.SelfSize);

                channelDefinitions.ceElements[4] = new c_collection_element(PQDifTypes.
                        GetGuid(PQDifTypes.GUIDType.tagSerialNumberDS), (sbyte)PQDifTypes.PQDIF_Elements.PQDIF_VT_LIST,
                        (sbyte)PQDifTypes.PQDIF_Elements.PQDIF_VT_CHAR1, (sbyte)0, null, link_equitment);

                pointerSize += equitment.SelfSize;

                link link_serieDS = new link(pointerSize, serieDS.SelfSize);

                channelDefinitions.ceElements[5] = new c_collection_element(PQDifTypes.
                        GetGuid(PQDifTypes.GUIDType.tagVersionDS), (sbyte)PQDifTypes.PQDIF_Elements.PQDIF_VT_LIST,
                        (sbyte)PQDifTypes.PQDIF_Elements.PQDIF_VT_CHAR1, (sbyte)0, null, link_serieDS);

                pointerSize += serieDS.SelfSize;

                link link_nameDS = new link(pointerSize, nameDS.SelfSize);

                channelDefinitions.ceElements[6] = new c_collection_element(PQDifTypes.
                        GetGuid(PQDifTypes.GUIDType.tagNameDS), (sbyte)PQDifTypes.PQDIF_Elements.PQDIF_VT_LIST,
                        (sbyte)PQDifTypes.PQDIF_Elements.PQDIF_VT_CHAR1, (sbyte)0, null, link_nameDS);

                pointerSize += nameDS.SelfSize;

                link link_ownerDS = new link(pointerSize, ownerDS.SelfSize);

                channelDefinitions.ceElements[7] = new c_collection_element(PQDifTypes.
                        GetGuid(PQDifTypes.GUIDType.tagOwnerDS), (sbyte)PQDifTypes.PQDIF_Elements.PQDIF_VT_LIST,
                        (sbyte)PQDifTypes.PQDIF_Elements.PQDIF_VT_CHAR1, (sbyte)0, null, link_ownerDS);

                pointerSize += ownerDS.SelfSize;

                link link_locationDS = new link(pointerSize, locationDS.SelfSize);

                channelDefinitions.ceElements[8] = new c_collection_element(PQDifTypes.
                        GetGuid(PQDifTypes.GUIDType.tagLocationDS), (sbyte)PQDifTypes.PQDIF_Elements.PQDIF_VT_LIST,
                        (sbyte)PQDifTypes.PQDIF_Elements.PQDIF_VT_CHAR1, (sbyte)0, null, link_locationDS);

                pointerSize += locationDS.SelfSize;

                link link_timezoneDS = new link(pointerSize, timeZoneDS.SelfSize);

                channelDefinitions.ceElements[9] = new c_collection_element(PQDifTypes.
                        GetGuid(PQDifTypes.GUIDType.tagTimeZoneDS), (sbyte)PQDifTypes.PQDIF_Elements.PQDIF_VT_LIST,
                        (sbyte)PQDifTypes.PQDIF_Elements.PQDIF_VT_CHAR1, (sbyte)0, null, link_timezoneDS);

                pointerSize += timeZoneDS.SelfSize;

                // tagChannelDefns points to a nested collection. Its link targets
                // collection_DS_List, whose single element in turn points at
                // collection_DS_DD_List. Nested tables take offsets from the same running total as
                // plain payloads and are written in that sequence.
                link link_channelDefinition = new link(pointerSize, collection_DS_List.SelfSize);

                channelDefinitions.ceElements[10] = new c_collection_element(PQDifTypes.
                        GetGuid(PQDifTypes.GUIDType.tagChannelDefns), (sbyte)PQDifTypes.PQDIF_Elements.PQDIF_VT_COLLECTION,
                        (sbyte)0, (sbyte)0, null, link_channelDefinition);

                // collection_DS_List lands right after the time zone string, before the channel
                // definition it points to.
                pointerSize += collection_DS_List.SelfSize;

                // Five elements describe the one channel: quantity measured, name, phase, quantity
                // type and series definitions.
                PQDifCollection collection_DS_DD_List = new PQDifCollection(5);


                link link_collection_DS_DD_List = new link(pointerSize, collection_DS_DD_List.SelfSize);

                collection_DS_List.ceElements[0] = new c_collection_element(PQDifTypes.
                        GetGuid(PQDifTypes.GUIDType.tagOneChannelDefn), (sbyte)PQDifTypes.PQDIF_Elements.PQDIF_VT_COLLECTION,
                        (sbyte)0, (sbyte)0, null, link_collection_DS_DD_List);

                pointerSize += collection_DS_DD_List.SelfSize;

                // Device.ChannelCodes must have an entry at the channel index. Otherwise this
                // throws, and the call returns false after the file has already been opened and
                // partly written.
                String channelName = GetChannelName(Device.ChannelCodes[channel]);
                Stringvector channel_name = new Stringvector(channelName.Length + 1, channelName);

                // Wave form
                // Config Values
                byte[] Ge_guid_vt = PQDifTypes.GetGuid(PQDifTypes.GUIDType.ID_QT_WAVEFORM).ObjectSerialized;
                UINT1[] guid_vt = new UINT1[] { new UINT1(Ge_guid_vt[0]), new UINT1(Ge_guid_vt[1]), new UINT1(Ge_guid_vt[2]), new UINT1(Ge_guid_vt[3]),
                                                     new UINT1(Ge_guid_vt[4]), new UINT1(Ge_guid_vt[5]), new UINT1(Ge_guid_vt[6]), new UINT1(Ge_guid_vt[7]),
                                             new UINT1(Ge_guid_vt[8]), new UINT1(Ge_guid_vt[9]), new UINT1(Ge_guid_vt[10]), new UINT1(Ge_guid_vt[11]),
                                             new UINT1(Ge_guid_vt[12]), new UINT1(Ge_guid_vt[13]), new UINT1(Ge_guid_vt[14]), new UINT1(Ge_guid_vt[15])
                };

                // The channel collection
                PQDifCollection channel_collection = new PQDifCollection(2);

                // Elements built with flag 1 and a ToBinary payload carry their value inside the
                // table and have a null link, so nothing is added to pointerSize for them. This
                // variable is reused below for several different embedded values.
                valueEmbedded channel_phase = new valueEmbedded(2UL);

                collection_DS_DD_List.ceElements[0] = new c_collection_element(PQDifTypes.
                        GetGuid(PQDifTypes.GUIDType.tagQuantityMeasuredID), (sbyte)PQDifTypes.PQDIF_Elements.PQDIF_VT_VALUE,
                        (sbyte)PQDifTypes.PQDIF_Elements.PQDIF_VT_UINT32, (sbyte)1, channel_phase.ToBinary(), null);

                // Taken after the embedded element, so the channel name still starts at the offset
                // reached after collection_DS_DD_List.
                link link_channel_name = new link(pointerSize, channel_name.SelfSize);

                collection_DS_DD_List.ceElements[1] = new c_collection_element(PQDifTypes.
                        GetGuid(PQDifTypes.GUIDType.tagChannelName), (sbyte)PQDifTypes.PQDIF_Elements.PQDIF_VT_LIST,
                        (sbyte)PQDifTypes.PQDIF_Elements.PQDIF_VT_CHAR1, (sbyte)0, null, link_channel_name);

                pointerSize += channel_name.SelfSize;

                channel_phase = new valueEmbedded(1UL);

                collection_DS_DD_List.ceElements[2] = new c_collection_element(PQDifTypes.
                        GetGuid(PQDifTypes.GUIDType.tagPhaseID), (sbyte)PQDifTypes.PQDIF_Elements.PQDIF_VT_VALUE,
                        (sbyte)PQDifTypes.PQDIF_Elements.PQDIF_VT_UINT32, (sbyte)1, channel_phase.ToBinary(), null);


                // The quantity type GUID follows the channel name; the embedded phase element
                // before it takes no space.
                link link_channel_guid = new link(pointerSize, guid_vt.Length);

                collection_DS_DD_List.ceElements[3] = new c_collection_element(PQDifTypes.
                        GetGuid(PQDifTypes.GUIDType.tagQuantityTypeID), (sbyte)PQDifTypes.PQDIF_Elements.PQDIF_VT_VALUE,
                        (sbyte)PQDifTypes.PQDIF_Elements.PQDIF_VT_GUID, (sbyte)0, null, link_channel_guid);

                pointerSize += guid_vt.Length;

                // tagSeriesDefns points at channel_collection. Its two tagOneSeriesDefn entries
                // define the time series first and the value series second. The observation record
                // lists its series instances in the same order.
                link link_pointer_channel_collection = new link(pointerSize, channel_collection.SelfSize);

                collection_DS_DD_List.ceElements[4] = new c_collection_element(PQDifTypes.
                        GetGuid(PQDifTypes.GUIDType.tagSeriesDefns), (sbyte)PQDifTypes.PQDIF_Elements.PQDIF_VT_COLLECTION,
                        (sbyte)0, (sbyte)0, null, link_pointer_channel_collection);

                // The series definition collection sits after the quantity type GUID and before
                // the two definitions it lists.
                pointerSize += channel_collection.SelfSize;

                // definition_collection describes the time series and channel_collection_2 the
                // value series. Each has four elements: two embedded values and two GUID links.
                PQDifCollection definition_collection = new PQDifCollection(4);
                PQDifCollection channel_collection_2 = new PQDifCollection(4);

                // definition_collection is placed right after channel_collection, and its two GUID
                // payloads follow it before channel_collection_2 is placed.
                link link_definition_collection = new link(pointerSize, definition_collection.SelfSize);

                channel_collection.ceElements[0] = new c_collection_element(PQDifTypes.
                        GetGuid(PQDifTypes.GUIDType.tagOneSeriesDefn), (sbyte)PQDifTypes.PQDIF_Elements.PQDIF_VT_COLLECTION,
                        (sbyte)0, (sbyte)0, null, link_definition_collection);

                pointerSize += definition_collection.SelfSize;

                // This is the configuration
                byte[] Ge_guid_specie = PQDifTypes.GetGuid(PQDifTypes.GUIDType.ID_SERIES_VALUE_TYPE_TIME).ObjectSerialized;
                UINT1[] guid_specie = new UINT1[] { new UINT1(Ge_guid_specie[0]), new UINT1(Ge_guid_specie[1]), new UINT1(Ge_guid_specie[2]), new UINT1(Ge_guid_specie[3]),
                                                     new UINT1(Ge_guid_specie[4]), new UINT1(Ge_guid_specie[5]), new UINT1(Ge_guid_specie[6]), new UINT1(Ge_guid_specie[7]),
                                             new UINT1(Ge_guid_specie[8]), new UINT1(Ge_guid_specie[9]), new UINT1(Ge_guid_specie[10]), new UINT1(Ge_guid_specie[11]),
                                             new UINT1(Ge_guid_specie[12]), new UINT1(Ge_guid_specie[13]), new UINT1(Ge_guid_specie[14]), new UINT1(Ge_guid_specie[15])
                };

                // Format code
                byte[] Ge_guid_characteristic = PQDifTypes.GetGuid(PQDifTypes.GUIDType.ID_QC_NONE).ObjectSerialized;
                UINT1[] guid_characteristic = new UINT1[] { new UINT1(Ge_guid_characteristic[0]), new UINT1(Ge_guid_characteristic[1]), new UINT1(Ge_guid_characteristic[2]), new UINT1(Ge_guid_characteristic[3]),
                                                     new UINT1(Ge_guid_characteristic[4]), new UINT1(Ge_guid_characteristic[5]), new UINT1(Ge_guid_characteristic[6]), new UINT1(Ge_guid_characteristic[7]),
                                             new UINT1(Ge_guid_characteristic[8]), new UINT1(Ge_guid_characteristic[9]), new UINT1(Ge_guid_characteristic[10]), new UINT1(Ge_guid_characteristic[11]),
                                             new UINT1(Ge_guid_characteristic[12]), new UINT1(Ge_guid_characteristic[13]), new UINT1(Ge_guid_characteristic[14]), new UINT1(Ge_guid_characteristic[15])
                };

                channel_phase = new valueEmbedded(2UL);

                definition_collection.ceElements[0] = new c_collection_element(PQDifTypes.
                        GetGuid(PQDifTypes.GUIDType.tagQuantityUnitsID), (sbyte)PQDifTypes.PQDIF_Elements.PQDIF_VT_VALUE,
                        (sbyte)PQDifTypes.PQDIF_Elements.PQDIF_VT_UINT32, (sbyte)1, channel_phase.ToBinary(), null);

                // The time value type GUID comes first after definition_collection, followed by
                // the characteristic GUID.
                link link_specie = new link(pointerSize, guid_specie.Length);

                definition_collection.ceElements[1] = new c_collection_element(PQDifTypes.
                        GetGuid(PQDifTypes.GUIDType.tagValueTypeID), (sbyte)PQDifTypes.PQDIF_Elements.PQDIF_VT_VALUE,
                        (sbyte)PQDifTypes.PQDIF_Elements.PQDIF_VT_GUID, (sbyte)0, null, link_specie);

                pointerSize += guid_specie.Length;

                link link_guid_characteristic = new link(pointerSize, guid_characteristic.Length);

                definition_collection.ceElements[2] = new c_collection_element(PQDifTypes.
                        GetGuid(PQDifTypes.GUIDType.tagQuantityCharacteristicID), (sbyte)PQDifTypes.PQDIF_Elements.PQDIF_VT_VALUE,
                        (sbyte)PQDifTypes.PQDIF_Elements.PQDIF_VT_GUID, (sbyte)0, null, link_guid_characteristic);

                pointerSize += guid_characteristic.Length;

                channel_phase = new valueEmbedded(1UL);

                definition_collection.ceElements[3] = new c_collection_element(PQDifTypes.
                        GetGuid(PQDifTypes.GUIDType.tagStorageMethodID), (sbyte)PQDifTypes.PQDIF_Elements.PQDIF_VT_VALUE,
                        (sbyte)PQDifTypes.PQDIF_Elements.PQDIF_VT_UINT32, (sbyte)1, channel_phase.ToBinary(), null);

                // Linked only after both GUIDs of definition_collection have advanced pointerSize,
                // so channel_collection_2 lies after them in the file, matching the write order.
                link link_channel_1 = new link(pointerSize, channel_collection_2.SelfSize);

                channel_collection.ceElements[1] = new c_collection_element(PQDifTypes.
                        GetGuid(PQDifTypes.GUIDType.tagOneSeriesDefn), (sbyte)PQDifTypes.PQDIF_Elements.PQDIF_VT_COLLECTION,
                        (sbyte)0, (sbyte)0, null, link_channel_1);

                // The value-series GUIDs follow channel_collection_2, just as the time-series
                // GUIDs follow definition_collection.
                pointerSize += channel_collection_2.SelfSize;

                // Config Values
                byte[] Ge_guid_specie_2 = PQDifTypes.GetGuid(PQDifTypes.GUIDType.ID_SERIES_VALUE_TYPE_VAL).ObjectSerialized;
                UINT1[] guid_val_specie = new UINT1[] { new UINT1(Ge_guid_specie_2[0]), new UINT1(Ge_guid_specie_2[1]), new UINT1(Ge_guid_specie_2[2]), new UINT1(Ge_guid_specie_2[3]),
                                                     new UINT1(Ge_guid_specie_2[4]), new UINT1(Ge_guid_specie_2[5]), new UINT1(Ge_guid_specie_2[6]), new UINT1(Ge_guid_specie_2[7]),
                                             new UINT1(Ge_guid_specie_2[8]), new UINT1(Ge_guid_specie_2[9]), new UINT1(Ge_guid_specie_2[10]), new UINT1(Ge_guid_specie_2[11]),
                                             new UINT1(Ge_guid_specie_2[12]), new UINT1(Ge_guid_specie_2[13]), new UINT1(Ge_guid_specie_2[14]), new UINT1(Ge_guid_specie_2[15])
                };

                // Format code
                byte[] Ge_guid_characteristic_2 = PQDifTypes.GetGuid(PQDifTypes.GUIDType.ID_QC_INSTANTANEOUS).ObjectSerialized;
                UINT1[] guid_val_characteristic = new UINT1[] { new UINT1(Ge_guid_characteristic_2[0]), new UINT1(Ge_guid_characteristic_2[1]), new UINT1(Ge_guid_characteristic_2[2]), new UINT1(Ge_guid_characteristic_2[3]),
                                                     new UINT1(Ge_guid_characteristic_2[4]), new UINT1(Ge_guid_characteristic_2[5]), new UINT1(Ge_guid_characteristic_2[6]), new UINT1(Ge_guid_characteristic_2[7]),
                                             new UINT1(Ge_guid_characteristic_2[8]), new UINT1(Ge_guid_characteristic_2[9]), new UINT1(Ge_guid_characteristic_2[10]), new UINT1(Ge_guid_characteristic_2[11]),
                                             new UINT1(Ge_guid_characteristic_2[12]), new UINT1(Ge_guid_characteristic_2[13]), new UINT1(Ge_guid_characteristic_2[14]), new UINT1(Ge_guid_characteristic_2[15])
                };

                // The value series gets a different embedded units value from the one given to the
                // time series above.
                channel_phase = new valueEmbedded(7UL);

                channel_collection_2.ceElements[0] = new c_collection_element(PQDifTypes.
                        GetGuid(PQDifTypes.GUIDType.tagQuantityUnitsID), (sbyte)PQDifTypes.PQDIF_Elements.PQDIF_VT_VALUE,
                        (sbyte)PQDifTypes.PQDIF_Elements.PQDIF_VT_UINT32, (sbyte)1, channel_phase.ToBinary(), null);

                link link_specie_2 = new link(pointerSize, guid_val_specie.Length);

                channel_collection_2.ceElements[1] = new c_collection_element(PQDifTypes.
                        GetGuid(PQDifTypes.GUIDType.tagValueTypeID), (sbyte)PQDifTypes.PQDIF_Elements.PQDIF_VT_VALUE,
                        (sbyte)PQDifTypes.PQDIF_Elements.PQDIF_VT_GUID, (sbyte)0, null, link_specie_2);

                pointerSize += guid_val_specie.Length;

                link link_guid_characteristic_2 = new link(pointerSize, guid_val_characteristic.Length);

                channel_collection_2.ceElements[2] = new c_collection_element(PQDifTypes.
                        GetGuid(PQDifTypes.GUIDType.tagQuantityCharacteristicID), (sbyte)PQDifTypes.PQDIF_Elements.PQDIF_VT_VALUE,
                        (sbyte)PQDifTypes.PQDIF_Elements.PQDIF_VT_GUID, (sbyte)0, null, link_guid_characteristic_2);

                pointerSize += guid_val_characteristic.Length;

                channel_phase = new valueEmbedded(1UL);

                channel_collection_2.ceElements[3] = new c_collection_element(PQDifTypes.
                        GetGuid(PQDifTypes.GUIDType.tagStorageMethodID), (sbyte)PQDifTypes.PQDIF_Elements.PQDIF_VT_VALUE,
                        (sbyte)PQDifTypes.PQDIF_Elements.PQDIF_VT_UINT32, (sbyte)1, channel_phase.ToBinary(), null);

                // Pointer to next element from value collection element in the first structure
                sizeMethodologyCollection = sizeMethodologyCollection + pointerSize + 64;

                // The data source header gets this record's body size, and the running total of
                // container and data source sizes, each with its 64 added, as the position that
                // follows.
                PQDifHeaderStruct channelDefinitionStruct = new PQDifHeaderStruct(PQDifTypes.
                    GetGuid(PQDifTypes.GUIDType.tagRecDataSource), pointerSize, sizeMethodologyCollection, true, 0);

                binaryWriter.Write(channelDefinitionStruct.ToBinary(), 0, channelDefinitionStruct.ToBinary().Length);
                // The payloads below are written in exactly the order their offsets were assigned.
                // Moving any write or link shifts every later offset.
                binaryWriter.Write(channelDefinitions.ToBinary(), 0, channelDefinitions.ToBinary().Length);

                for (int i = 0; i < guid_DST.Length; i++)
                {
                    // Each GUID entry is written separately with its own SelfSize, and every GUID
                    // below uses the same per-entry loop.
                    binaryWriter.Write(guid_DST[i].ToBinary(), 0, guid_DST[i].SelfSize);
                }

                // Vendor ID
                for (int j = 0; j < guid_VendorID.Length; j++)
                {
                    binaryWriter.Write(guid_VendorID[j].ToBinary(), 0, guid_VendorID[j].SelfSize);
                }

                // Make the canonical wave data serie Create date timestamp
                binaryWriter.Write(data_effective.ToBinary(), 0, data_effective.SelfSize);

                for (int j = 0; j < guid_effective.Length; j++)
                {
                    binaryWriter.Write(guid_effective[j].ToBinary(), 0, guid_effective[j].SelfSize);
                }

                // Write the canonical wave equitment
                binaryWriter.Write(equitment.ToBinary(), 0, equitment.SelfSize);

                // Write the canonical wave data serie
                binaryWriter.Write(serieDS.ToBinary(), 0, serieDS.SelfSize);

                binaryWriter.Write(nameDS.ToBinary(), 0, nameDS.SelfSize);

                // Write the first level of properties
                binaryWriter.Write(ownerDS.ToBinary(), 0, ownerDS.SelfSize);

                // Write the first level of properties
                binaryWriter.Write(locationDS.ToBinary(), 0, locationDS.SelfSize);

                // Write the first level of properties
                binaryWriter.Write(timeZoneDS.ToBinary(), 0, timeZoneDS.SelfSize);

                // Write the first level of properties
                binaryWriter.Write(collection_DS_List.ToBinary(), 0, collection_DS_List.SelfSize);

                // Write the first level of properties
                binaryWriter.Write(collection_DS_DD_List.ToBinary(), 0, collection_DS_DD_List.SelfSize);

                // Write the first level of properties
                binaryWriter.Write(channel_name.ToBinary(), 0, channel_name.SelfSize);

                for (int j = 0; j < guid_vt.Length; j++)
                {
                    binaryWriter.Write(guid_vt[j].ToBinary(), 0, guid_vt[j].SelfSize);
                }

                // Write the first level of properties
                binaryWriter.Write(channel_collection.ToBinary(), 0, channel_collection.SelfSize);

                // Write the first level of properties
                binaryWriter.Write(definition_collection.ToBinary(), 0, definition_collection.SelfSize);

                for (int j = 0; j < guid_specie.Length; j++)
                {
                    binaryWriter.Write(guid_specie[j].ToBinary(), 0, guid_specie[j].SelfSize);
                }

                for (int j = 0; j < guid_characteristic.Length; j++)
                {
                    binaryWriter.Write(guid_characteristic[j].ToBinary(), 0, guid_characteristic[j].SelfSize);
                }

                // Write the first level of properties
                binaryWriter.Write(channel_collection_2.ToBinary(), 0, channel_collection_2.SelfSize);

                for (int j = 0; j < guid_val_specie.Length; j++)
                {
                    binaryWriter.Write(guid_val_specie[j].ToBinary(), 0, guid_val_specie[j].SelfSize);
                }

                for (int j = 0; j < guid_val_characteristic.Length; j++)
                {
                    binaryWriter.Write(guid_val_characteristic[j].ToBinary(), 0, guid_val_characteristic[j].SelfSize);
                }

                /////////////// 3.- Observation record.
                String deviceName = Device.DeviceId + " " + Device.QualityId + " wave form";
                // The observation name joins the device id, QualityId and a fixed suffix, and is
                // sized as its length plus one, like the file name string.
                Stringvector observationName = new Stringvector(deviceName.Length + 1, deviceName);

                // Date create event
                TIMESTAMPPQDIF data_create_event = new TIMESTAMPPQDIF(System.DateTime.Now);

                // Date start waveform
                TIMESTAMPPQDIF data_start_wave_form = new TIMESTAMPPQDIF(Device.DateTime);

                // Start and trigger times are both the event time, and the trigger index list
                // below holds a single 0.
                TIMESTAMPPQDIF data_trigger_wave_form = new TIMESTAMPPQDIF(Device.DateTime);

                UINT4vector triggerIndex = new UINT4vector(1, new UINT4[] { new UINT4(0) });

                // Create the collection List for DataSource
                PQDifCollection observation_collection = new PQDifCollection(1);

                // Create the list of Channel definitions for DS
                PQDifCollection observation_elements = new PQDifCollection(7);

                // Pointer size
                pointerSize = 0;
                // Offsets restart again for the observation record, counting from its seven-entry
                // element table.
                pointerSize += observation_elements.SelfSize;

                link link_observation = new link(pointerSize, observationName.SelfSize);

                // Fill the collection element for DS
                observation_elements.ceElements[0] = new c_collection_element(PQDifTypes.GetGuid(PQDifTypes.
                    GUIDType.tagObservationName), (sbyte)PQDifTypes.PQDIF_Elements.PQDIF_VT_LIST,
                    (sbyte)PQDifTypes.PQDIF_Elements.PQDIF_VT_CHAR1, (sbyte)0, null, link_observation);

                pointerSize += observationName.SelfSize;

                link link_date_create = new link(pointerSize, data_create_event.SelfSize);

                observation_elements.ceElements[1] = new c_collection_element(PQDifTypes.
                        GetGuid(PQDifTypes.GUIDType.tagTimeCreate), (sbyte)PQDifTypes.PQDIF_Elements.PQDIF_VT_VALUE,
                        (sbyte)PQDifTypes.PQDIF_Elements.PQDIF_VT_TIMESTAMP, (sbyte)0, null, link_date_create);

                pointerSize += data_create_event.SelfSize;

                link link_start_date = new link(pointerSize, data_start_wave_form.SelfSize);

                observation_elements.ceElements[2] = new c_collection_element(PQDifTypes.
                        GetGuid(PQDifTypes.GUIDType.tagTimeStart), (sbyte)PQDifTypes.PQDIF_Elements.PQDIF_VT_VALUE,
                        (sbyte)PQDifTypes.PQDIF_Elements.PQDIF_VT_TIMESTAMP, (sbyte)0, null, link_start_date);

                pointerSize += data_start_wave_form.SelfSize;
                // The trigger method element is embedded, so the trigger timestamp link below
                // reuses the offset reached after the start timestamp.
                valueEmbedded channel_phase_2 = new valueEmbedded(1UL);

                observation_elements.ceElements[3] = new c_collection_element(PQDifTypes.
                        GetGuid(PQDifTypes.GUIDType.tagTriggerMethodID), (sbyte)PQDifTypes.PQDIF_Elements.PQDIF_VT_VALUE,
                        (sbyte)PQDifTypes.PQDIF_Elements.PQDIF_VT_UINT32, (sbyte)1, channel_phase_2.ToBinary(), null);

                link link_triggerDate = new link(pointerSize, data_trigger_wave_form.SelfSize);

                observation_elements.ceElements[4] = new c_collection_element(PQDifTypes.
                        GetGuid(PQDifTypes.GUIDType.tagTimeTriggered), (sbyte)PQDifTypes.PQDIF_Elements.PQDIF_VT_VALUE,
                        (sbyte)PQDifTypes.PQDIF_Elements.PQDIF_VT_TIMESTAMP, (sbyte)0, null, link_triggerDate);

                pointerSize += data_trigger_wave_form.SelfSize;

                link link_triggerIndex = new link(pointerSize, triggerIndex.SelfSize);

                observation_elements.ceElements[5] = new c_collection_element(PQDifTypes.
                        GetGuid(PQDifTypes.GUIDType.tagChannelTriggerIdx), (sbyte)PQDifTypes.PQDIF_Elements.PQDIF_VT_LIST,
                        (sbyte)PQDifTypes.PQDIF_Elements.PQDIF_VT_UINT32, (sbyte)0, null, link_triggerIndex);

                // After triggerIndex come the nested collections, in the order their links are
                // made: observation_collection, one_channel_collection, then
                // channel_instances_collection.
                pointerSize += triggerIndex.SelfSize;

                link link_observation_collection = new link(pointerSize, observation_collection.SelfSize);

                observation_elements.ceElements[6] = new c_collection_element(PQDifTypes.
                        GetGuid(PQDifTypes.GUIDType.tagChannelInstances), (sbyte)PQDifTypes.PQDIF_Elements.PQDIF_VT_COLLECTION,
                        (sbyte)0, (sbyte)0, null, link_observation_collection);

                pointerSize += observation_collection.SelfSize;

                // one_channel_collection holds the channel definition index and the series
                // instance collection for the single channel written.
                PQDifCollection one_channel_collection = new PQDifCollection(2);

                link link_one_channel_collection = new link(pointerSize, one_channel_collection.SelfSize);

                observation_collection.ceElements[0] = new c_collection_element(PQDifTypes.
                        GetGuid(PQDifTypes.GUIDType.tagOneChannelInst), (sbyte)PQDifTypes.PQDIF_Elements.PQDIF_VT_COLLECTION,
                        (sbyte)0, (sbyte)0, null, link_one_channel_collection);

                pointerSize += one_channel_collection.SelfSize;

                PQDifCollection channel_instances_collection = new PQDifCollection(2);

                // Index 0 refers to the first and only channel definition written in the data
                // source record.
                channel_phase = new valueEmbedded(0UL);

                one_channel_collection.ceElements[0] = new c_collection_element(PQDifTypes.
                        GetGuid(PQDifTypes.GUIDType.tagChannelDefnIdx), (sbyte)PQDifTypes.PQDIF_Elements.PQDIF_VT_VALUE,
                        (sbyte)PQDifTypes.PQDIF_Elements.PQDIF_VT_UINT32, (sbyte)1, channel_phase.ToBinary(), null);

                link link_series_instace = new link(pointerSize, channel_instances_collection.SelfSize);

                one_channel_collection.ceElements[1] = new c_collection_element(PQDifTypes.
                        GetGuid(PQDifTypes.GUIDType.tagSeriesInstances), (sbyte)PQDifTypes.PQDIF_Elements.PQDIF_VT_COLLECTION,
                        (sbyte)0, (sbyte)0, null, link_series_instace);

                pointerSize += channel_instances_collection.SelfSize;

                // series_collection, the time series instance, holds only its values.
                // series_complement, the value series instance, adds an embedded base quantity
                // before its values.
                PQDifCollection series_collection = new PQDifCollection(1);

                PQDifCollection series_complement = new PQDifCollection(2);

                link link_series_collection = new link(pointerSize, series_collection.SelfSize);

                channel_instances_collection.ceElements[0] = new c_collection_element(PQDifTypes.
                        GetGuid(PQDifTypes.GUIDType.tagOneSeriesInstance), (sbyte)PQDifTypes.PQDIF_Elements.PQDIF_VT_COLLECTION,
                        (sbyte)0, (sbyte)0, null, link_series_collection);

                pointerSize += series_collection.SelfSize;

                // Record of captured wave form time values
                REAL8[] timeValues = new REAL8[0];
                // This must run before GetValues. It fills the reading cache of this channel and
                // updates firstExportDate. Both series are built from that same cached list.
                GetTimeValues(ref Device, channel, ref timeValues);

                // time_series has one entry per reading, so its SelfSize, and therefore every
                // offset after it, depends on the data. That is why it is built before any later
                // link.
                REAL8Vector time_series = new REAL8Vector(timeValues.Length, timeValues);
                link link_time_series = new link(pointerSize, time_series.SelfSize);

                series_collection.ceElements[0] = new c_collection_element(PQDifTypes.
                        GetGuid(PQDifTypes.GUIDType.tagSeriesValues), (sbyte)PQDifTypes.PQDIF_Elements.PQDIF_VT_LIST,
                        (sbyte)PQDifTypes.PQDIF_Elements.PQDIF_VT_REAL8, (sbyte)0, null, link_time_series);

                pointerSize += time_series.SelfSize;

                link link_series_collection_2 = new link(pointerSize, series_complement.SelfSize);

                channel_instances_collection.ceElements[1] = new c_collection_element(PQDifTypes.
                        GetGuid(PQDifTypes.GUIDType.tagOneSeriesInstance), (sbyte)PQDifTypes.PQDIF_Elements.PQDIF_VT_COLLECTION,
                        (sbyte)0, (sbyte)0, null, link_series_collection_2);

                // series_complement is placed right after the time values, and the value series
                // follows it.
                pointerSize += series_complement.SelfSize;

                // Wave form data units
                valueEmbedded channel_phase_3 = new valueEmbedded(100UL);

                // This embedded element adds nothing to pointerSize; the value series link below
                // starts where series_complement ends.
                series_complement.ceElements[0] = new c_collection_element(PQDifTypes.
                        GetGuid(PQDifTypes.GUIDType.tagSeriesBaseQuantity), (sbyte)PQDifTypes.PQDIF_Elements.PQDIF_VT_VALUE,
                        (sbyte)PQDifTypes.PQDIF_Elements.PQDIF_VT_REAL8, (sbyte)1, channel_phase_3.ToBinary(), null);

                // Load the values
                GetValues(ref Device, channel, ref timeValues);

                // Record of captured wave form values
                REAL8Vector value_series = new REAL8Vector(timeValues.Length, timeValues);
                // GetValues assigned a fresh array to timeValues rather than filling the old one,
                // so the array given to time_series is untouched. Both arrays come from the same
                // cached list and have the same length.
                link link_value_series = new link(pointerSize, value_series.SelfSize);

                series_complement.ceElements[1] = new c_collection_element(PQDifTypes.
                        GetGuid(PQDifTypes.GUIDType.tagSeriesValues), (sbyte)PQDifTypes.PQDIF_Elements.PQDIF_VT_LIST,
                        (sbyte)PQDifTypes.PQDIF_Elements.PQDIF_VT_REAL8, (sbyte)0, null, link_value_series);

                // pointerSize is now the observation body size. The running total is updated once
                // more, but the observation header receives 0 in that position, unlike the two
                // earlier headers.
                pointerSize += value_series.SelfSize;

                // Pointer to next element from value collection element in the first structure
                sizeMethodologyCollection = sizeMethodologyCollection + pointerSize + 64;

                // pQDIF header structure for Observation 
                PQDifHeaderStruct waveFormStruct = new PQDifHeaderStruct(PQDifTypes.
                    GetGuid(PQDifTypes.GUIDType.tagRecObservation), pointerSize, 0, true, 0);

                // Write it to the file
                binaryWriter.Write(waveFormStruct.ToBinary(), 0, waveFormStruct.ToBinary().Length);

                // Write the observation element collection
                binaryWriter.Write(observation_elements.ToBinary(), 0, observation_elements.ToBinary().Length);

                // Wave form Name
                binaryWriter.Write(observationName.ToBinary(), 0, observationName.ToBinary().Length);

                // Date create event
                binaryWriter.Write(data_create_event.ToBinary(), 0, data_create_event.ToBinary().Length);

                // Date start waveform
                binaryWriter.Write(data_start_wave_form.ToBinary(), 0, data_start_wave_form.ToBinary().Length);

                // Date trigger event
                binaryWriter.Write(data_trigger_wave_form.ToBinary(), 0, data_trigger_wave_form.ToBinary().Length);

                // Wave form Trigger Index
                binaryWriter.Write(triggerIndex.ToBinary(), 0, triggerIndex.SelfSize);

                // Observation series
                binaryWriter.Write(observation_collection.ToBinary(), 0, observation_collection.SelfSize);

                // Channel 1 information
                binaryWriter.Write(one_channel_collection.ToBinary(), 0, one_channel_collection.SelfSize);

                // Series instance collection 
                binaryWriter.Write(channel_instances_collection.ToBinary(), 0, channel_instances_collection.SelfSize);

                // Serie one instance
                binaryWriter.Write(series_collection.ToBinary(), 0, series_collection.SelfSize);

                // Serie one values
                binaryWriter.Write(time_series.ToBinary(), 0, time_series.SelfSize);

                // Serie two instance
                binaryWriter.Write(series_complement.ToBinary(), 0, series_complement.SelfSize);

                // Serie two values
                binaryWriter.Write(value_series.ToBinary(), 0, value_series.SelfSize);

                //Close file
                binaryWriter.Close();

                // Reaching here means all three records were written and the writer was closed.
                return true;
            }
            catch 
            {
                // Exceptions are swallowed here, so GenerateSeveralPQDifFiles sees only false and
                // records nothing for this channel.
                return false;
            }
        }
    }
}
