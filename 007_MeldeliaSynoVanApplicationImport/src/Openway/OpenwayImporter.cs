/*
 * ImportFile runs ImportStart once on importThread. That thread fills importResult and moves
 * progress from ReadingFile through OnProgress to Finished. Callers on other threads watch the
 * progress until its Type is Finished, then read the result. Dispose waits for a running import
 * before releasing the tracer. progress and importResult are shared between the threads, so each
 * access to them is locked on the object itself.
 */
namespace Meldelia.SynoVan.Application.ImportExport.Main.Openway
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Threading;
    using System.Xml;
    using Meldelia.SynoVan.Application.ImportExport.Core;
    using Meldelia.SynoVan.Application.ImportExport.Core.DTOs;
    using Meldelia.SynoVan.Application.ImportExport.Main.Openway.Helpers;
    using Meldelia.SynoVan.Application.ImportExport.Main.OpenwayMapObjects.Data;
    using Meldelia.SynoVan.Application.ImportExport.Main.Resources;
    using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Exceptions;
    using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Serialization;
    using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Tracing;

    /// <summary>
    /// Imports one Openway data file on a background thread. Every ReadData element of the document,
    /// whichever message holds it, is mapped through OpenwayUtilities into a device with its readings
    /// and its socket; a ReadData whose identifier was already read adds its readings to that device.
    /// Callers poll GetProgress and GetResult, which hand out copies taken under a lock.
    /// </summary>
    public class OpenwayImporter : IImporter
    {
        /// <summary>
        /// XPath reaches this namespace through the "d" prefix, so ReadData elements in any other
        /// namespace, or with none, are not selected.
        /// </summary>
        private const string DataNamespace = "http://www.itron.com/ami/2008/10/data";
        private string path;
        private ITraceManager traceManager;
        private Thread importThread;
        private bool running;
        private ImportResult importResult = new ImportResult();
        private IOProgress progress;

        public OpenwayImporter(string filePath)
        {
            path = filePath;
            traceManager = TraceHelper.GetTraceManager(string.Format("Openway_{0}.xml", Path.GetFileNameWithoutExtension(path)), 2000000, 2);
            // The thread is only created here; ImportFile starts it.
            importThread = new Thread(ImportStart);
            importResult.importedObject = new PSImportExportType();
            importResult.FileType = "Openway";
            progress = new IOProgress
            {
                ActualPercent = 0,
                File = Path.GetFileName(path),
                FileType = "Openway",
                ProcessDescription = "Starting",
                ProcessId = Guid.NewGuid(),
                TotalPercentage = 100,
                Type = PSProgressType.NotSet
            };
        }

        public void ImportFile()
        {
            // A Thread starts only once, so later calls do nothing.
            if (!running)
            {
                running = true;
                importThread.Start();
            }
        }

        public ImportResult GetResult()
        {
            lock (importResult)
            {
                return importResult.Clone() as ImportResult;
            }
        }

        public IOProgress GetProgress()
        {
            lock (progress)
            {
                return progress.Clone() as IOProgress;
            }
        }

        private void ImportStart()
        {
            traceManager.TraceInfo(Messages.Message_StartingImportProcess, Messages.Message_ProcessStart);
            importResult.StartDate = DateTime.Now;
            // Result starts as true, and only the catch block sets it to false. A file with no
            // ReadData therefore succeeds, with empty device and socket lists.
            importResult.Result = true;
            try
            {
                UpdateProcess(0, "Reading the file", PSProgressType.ReadingFile);
                // With no resolver, loading does not fetch external DTDs or entities named by the
                // file.
                var document = new XmlDocument { XmlResolver = null };
                document.Load(path);
                var namespaces = new XmlNamespaceManager(document.NameTable);
                namespaces.AddNamespace("d", DataNamespace);
                var nodes = document.SelectNodes("//d:ReadData", namespaces);

                UpdateProcess(10, Messages.Message_ImportingReadings, PSProgressType.OnProgress);
                // Keys ignore case, so "M1" and "m1" are treated as one device.
                var devices = new Dictionary<string, DeviceDTO>(StringComparer.OrdinalIgnoreCase);
                var counter = 0;
                foreach (XmlNode node in nodes)
                {
                    // Each matched node is deserialized on its own from its outer XML, so one
                    // ReadData maps independently of its parent message.
                    var readData = XmlObjectSerializer.DeserializeFromXml<ReadData>(node.OuterXml);
                    var device = OpenwayUtilities.MapMeter(readData, traceManager);
                    if (device != null)
                    {
                        DeviceDTO known;
                        if (devices.TryGetValue(device.DeviceId, out known))
                        {
                            // The newly mapped DTO is dropped and its readings go to the first DTO
                            // with that id. No second device or socket is added.
                            device = known;
                        }
                        else
                        {
                            devices.Add(device.DeviceId, device);
                            importResult.importedObject.Devices.Add(device);
                            var socket = OpenwayUtilities.MapSocket(device, traceManager);
                            if (socket != null)
                            {
                                importResult.importedObject.Sockets.Add(socket);
                            }
                        }

                        // MapReadings gives null when the meter's readings could not be mapped.
                        var readings = OpenwayUtilities.MapReadings(readData, device, traceManager, false);
                        if (readings != null)
                        {
                            device.Readings.AddRange(readings);
                        }
                    }

                    counter++;
                    // Progress moves from 10 to 60 over the nodes. The multiplication comes before
                    // the integer division: with 4 nodes, the third gives 10 + 150 / 4 = 47. The
                    // count is at least 1 inside the loop, so it never divides by zero.
                    UpdateProcess(10 + (50 * counter / nodes.Count));
                }

                foreach (var device in importResult.importedObject.Devices)
                {
                    // Each device counts its readings plus one for itself. For example, devices
                    // with 5 and 3 readings plus one socket give 6 + 4 + 1 = 11 items.
                    importResult.importedObject.TotalItems += device.Readings.Count + 1;
                }

                importResult.importedObject.TotalItems += importResult.importedObject.Sockets.Count;
                traceManager.TraceInfo(string.Format("{0} devices, {1} sockets read.", importResult.importedObject.Devices.Count, importResult.importedObject.Sockets.Count), Messages.Message_Summary);
            }
            catch (Exception ex)
            {
                // Devices and sockets added before the failure stay in importedObject, so a failed
                // result can still carry partial data.
                traceManager.TraceError(new PSException(10005, "Error importing items", ex), "");
                lock (importResult)
                {
                    importResult.Result = false;
                    importResult.ErrorMessage = "Error importing File";
                }
            }

            lock (importResult)
            {
                importResult.EndDate = DateTime.Now;
            }

            traceManager.TraceInfo(Messages.Message_ImportProcessFinished, Messages.Message_ProcessEnd);
            // The tracer is released when the thread ends and set to null, so Dispose skips it
            // afterwards.
            traceManager.Dispose();
            traceManager = null;
            // The end is marked by the Finished type. ActualPercent stays at 60 of a total of 100.
            UpdateProcess(60, Messages.Message_Finished, PSProgressType.Finished);
        }

        /// <summary>
        /// An empty message keeps the current description, and a null type keeps the current Type.
        /// During the node loop, only the percentage changes.
        /// </summary>
        private void UpdateProcess(int actualPercent, string message = "", PSProgressType? type = null)
        {
            lock (progress)
            {
                if (!string.IsNullOrEmpty(message))
                {
                    progress.ProcessDescription = message;
                }

                progress.ActualPercent = actualPercent;
                if (type.HasValue)
                {
                    progress.Type = type.Value;
                }
            }
        }

        public void Dispose()
        {
            // A thread that was never started is not alive, so Dispose does not block. A running
            // import is waited for before the tracer is released.
            if (importThread != null && importThread.IsAlive)
            {
                importThread.Join();
            }
            importThread = null;
            if (traceManager != null)
            {
                traceManager.Dispose();
                traceManager = null;
            }
        }
    }
}
