using System;
using System.Collections.Generic;
using System.Linq;
using Meldelia.SynoVan.Domain.MainModule;
using Meldelia.SynoVan.Domain.MainModule.Entities;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Tracing;
using Meldelia.SynoVan.Infrastructure.CrossCutting.IoC;

namespace Meldelia.SynoVan.Application.Core
{
    /// <summary>
    /// Holds the caching information of devices.
    /// </summary>
    public class DeviceCache
    {
        private IDeviceService service;
        private IReadingDetailService rdtService;
        private ITraceManager traceManager;
        private bool isMobileImport;
        /// <summary>
        /// Caller's list, sorted in place by the constructor; all three loaders cut their batches
        /// from it.
        /// </summary>
        private List<string> deviceIds;
        /// <summary>
        /// Shared by GetDevice and GetDeviceForCMEP, so a device loaded by one is not reloaded by
        /// the other even though each uses a different service call.
        /// </summary>
        private List<string> loadedIds = new List<string>();
        /// <summary>
        /// Tracked apart from loadedIds because reading details are fetched in smaller batches by a
        /// separate service.
        /// </summary>
        private List<string> loadedRdtIds = new List<string>();
        private List<Device> devices = new List<Device>();
        private List<ReadingDetail> readingDetails = new List<ReadingDetail>();

        /// <summary>
        /// Constructor allows to load all the devices in blocks of 1000
        /// </summary>
        /// <param name="traceManager"></param>
        /// <param name="deviceIds"></param>
        /// <param name="isMobile"></param>
        public DeviceCache(ITraceManager traceManager, List<string> deviceIds, bool isMobile = false)
        {
            isMobileImport = isMobile;
            this.deviceIds = deviceIds;
            // Sorting fixes batch boundaries so an id always falls in the same block.
            this.deviceIds.Sort();

            this.traceManager = traceManager;
            service = IoCFactory.Resolve<IDeviceService>();
            // Resolved by the concrete ReadingDetailService type, not an interface, and assigned
            // to the IReadingDetailService field.
            rdtService = IoCFactory.Resolve<ReadingDetailService>();
        }

        /// <summary>
        /// gets the device from the registers, if it is not in cache it loads all the devices not yet loaded, this allows
        /// to load the cache little by little.
        /// </summary>
        /// <param name="deviceId"></param>
        /// <returns></returns>
        public Device GetDevice(string deviceId)
        {
            if (!loadedIds.Contains(deviceId))
            {
                List<string> currenIds = new List<string>();

                for (int i = 0; i < deviceIds.Count; i++)
                {
                    currenIds.Add(deviceIds[i]);

                    // Batches of 1000 ids; 2500 ids load as 1000, 1000 and 500.
                    if (currenIds.Count == 1000 || i + 1 == deviceIds.Count)
                    {
                        if (currenIds.Contains(deviceId))
                        {
                            DateTime now = DateTime.Now;
                            traceManager.TraceInfo(String.Format("Loading [{0}] Devices", currenIds.Count), "");
                            // Mobile imports use a separate service call; the flag is fixed at
                            // construction for the life of the cache.
                            if (!isMobileImport)
                                devices.AddRange(service.GetDevicesforImport(currenIds));
                            else
                                devices.AddRange(service.GetDevicesforMobileImport(currenIds));
                            traceManager.TraceInfo(String.Format("Loading [{0}] Devices Done, Time Ellapsed [{1}]",
                                                                 currenIds.Count,
                                                                 (DateTime.Now - now).TotalSeconds), "");

                            // Ids in the batch with no matching device are marked loaded too, so
                            // later lookups return null without calling the service again.
                            loadedIds.AddRange(currenIds);
                        }

                        currenIds.Clear();
                    }

                }
            }

            return
                devices.Find(x => x.DeviceId==deviceId);
        }

        /// <summary>
        /// Gets reading details related to device
        /// </summary>
        /// <param name="deviceId"></param>
        /// <returns></returns>
        public List<ReadingDetail> GetDeviceReadingDetails(string deviceId)
        {
            if (!loadedRdtIds.Contains(deviceId))
            {
                List<string> currenIds = new List<string>();

                for (int i = 0; i < deviceIds.Count; i++)
                {
                    currenIds.Add(deviceIds[i]);

                    // Reading details load in batches of 100 rather than 1000; 250 ids load as
                    // 100, 100 and 50.
                    if (currenIds.Count == 100 || i + 1 == deviceIds.Count)
                    {
                        if (currenIds.Contains(deviceId))
                        {
                            readingDetails.AddRange(rdtService.GetDevicesReadingDetails(currenIds));
                            loadedRdtIds.AddRange(currenIds);
                        }

                        currenIds.Clear();
                    }
                }
            }

            // Returns an empty list when nothing matched; a detail with a null DeviceId throws
            // here.
            return readingDetails.Where(x=>x.DeviceId.Equals(deviceId)).ToList();
        }

        /// <summary>
        /// gets the device for the given deviceId. if the device not in cache it loads all the devices not yet loaded, this allows
        /// to load the cache little by little.
        /// </summary>
        /// <param name="deviceId"></param>
        /// <param name="deviceColumn"></param>
        /// <param name="customerColumn"></param>
        /// <returns>Device for given id</returns>
        public Device GetDeviceForCMEP(string deviceId,string deviceColumn, string customerColumn)
        {
            if (!loadedIds.Contains(deviceId))
            {
                List<string> currenIds = new List<string>();

                for (int i = 0; i < deviceIds.Count; i++)
                {
                    currenIds.Add(deviceIds[i]);

                    // Batches of 100, unlike GetDevice's 1000, so the two methods mark different
                    // sets of ids as loaded.
                    if (currenIds.Count == 100 || i + 1 == deviceIds.Count)
                    {
                        if (currenIds.Contains(deviceId))
                        {
                            // Whichever of GetDevice and this method loads a device first decides
                            // which service call filled it, because both share loadedIds.
                            devices.AddRange(service.GetDevicesForCMEPExport(currenIds,deviceColumn,customerColumn));
                            loadedIds.AddRange(currenIds);
                        }
                        currenIds.Clear();
                    }
                }
            }

            return
                devices.Find(x => x.DeviceId == deviceId);
        }
    }
}
