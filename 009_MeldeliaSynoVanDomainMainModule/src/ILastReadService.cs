/*
 * Service contract for LastRead that adds a full listing, single and batch adds and a modify call.
 * It also carries the lookups declared with the same signatures on ILastReadRepository.
 */
using Meldelia.SynoVan.Domain.MainModule.Entities;
using System;
using System.Collections.Generic;

namespace Meldelia.SynoVan.Domain.MainModule
{
    public interface ILastReadService
    {
        List<LastRead> GetLastReads();

        LastRead GetDeviceLastRead(string deviceId);

        void AddLastRead(LastRead devicelastRead);

        /// <summary>
        /// AddLastReads returns a bool for the batch, while AddLastRead is void.
        /// </summary>
        bool AddLastReads(List<LastRead> lastReads);

        void ModifyLastRead(LastRead lastRead);

        LastRead GetRegisterLastRead(string deviceId);

        Dictionary<string, DateTime> GetLastRegister(List<string> deviceIds);

        List<LastRead> GetDevicesLastRead(List<string> deviceIds);

        bool TryGetMaxLastRead(List<string> devices, out DateTime lastRead);
    }
}
