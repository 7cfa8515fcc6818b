using System;
using System.Collections.Generic;
using Meldelia.SynoVan.Domain.MainModule;
using Meldelia.SynoVan.Domain.MainModule.Entities;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Tracing;
using Meldelia.SynoVan.Infrastructure.CrossCutting.IoC;
using Socket = Meldelia.SynoVan.Domain.MainModule.Entities.Socket;

namespace Meldelia.SynoVan.Application.Core
{
    /// <summary>
    /// Holds the caching information of sockets.
    /// </summary>
    public class SocketCache
    {
        /// <summary>
        /// Resolved once per cache instance from the IoC container in the constructor.
        /// </summary>
        private ISocketService service;
        private ITraceManager traceManager;
        /// <summary>
        /// Caller's list, sorted in place by the constructor; the caller sees the reordering.
        /// </summary>
        private List<string> socketIds;
        /// <summary>
        /// Every id of each batch already fetched, whether or not the service returned a socket for
        /// it.
        /// </summary>
        private List<string> loadedIds = new List<string>();
        private List<Socket> sockets = new List<Socket>();  

        /// <summary>
        /// Constructor allows to load all the sockets in blocks of 1000
        /// </summary>
        /// <param name="traceManager"></param>
        /// <param name="socketIds"></param>
        public SocketCache(ITraceManager traceManager, List<string> socketIds)
        {
            this.socketIds = socketIds;
            // Sorting fixes the batch boundaries, so a given id always falls in the same block of
            // 1000 for the life of the cache.
            this.socketIds.Sort();

            this.traceManager = traceManager;
            service = IoCFactory.Resolve<ISocketService>();
        }

        /// <summary>
        /// gets the socket from the registers, if it is not in cache it loads all the sockets not yet loaded, this allows
        /// to load the cache little by little.
        /// </summary>
        /// <param name="socketId"></param>
        /// <returns></returns>
        public Socket GetSocket(string socketId)
        {
            // An id that is not in socketIds never matches any batch, so each call for it walks
            // the whole list again and loads nothing.
            if (!loadedIds.Contains(socketId))
            {
                List<string> currenIds = new List<string>();

                for (int i = 0; i < socketIds.Count; i++)
                {
                    currenIds.Add(socketIds[i]);

                    // Cuts a batch at 1000 ids or at the last id; with 2500 ids the batches hold
                    // 1000, 1000 and 500.
                    if (currenIds.Count == 1000 || i + 1 == socketIds.Count)
                    {
                        // Only the batch containing the requested id is fetched, which is how the
                        // cache fills little by little.
                        if (currenIds.Contains(socketId))
                        {
                            DateTime now = DateTime.Now;
                            traceManager.TraceInfo(String.Format("Loading [{0}] Sockets", currenIds.Count), "");
                            sockets.AddRange(service.GetSocketsforImport(currenIds));
                            traceManager.TraceInfo(String.Format("Loading [{0}] Sockets Done, Time Ellapsed [{1}]",
                                                                 currenIds.Count,
                                                                 (DateTime.Now - now).TotalSeconds), "");

                            // Marks the whole batch loaded, so ids in it that had no socket are
                            // not fetched again and return null.
                            loadedIds.AddRange(currenIds);
                        }

                        currenIds.Clear();
                    }

                }
            }

            // Returns null when the service returned no socket for the id.
            return
                sockets.Find(x => x.SocketId == socketId);
        }
    } 
}
