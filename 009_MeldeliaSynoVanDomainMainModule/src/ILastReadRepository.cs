/*
 * Repository for LastRead that returns one device's last read and its register last read. It also
 * answers batch questions over lists of device ids, returning either LastRead rows or a
 * string-to-DateTime dictionary.
 */
using Meldelia.SynoVan.Domain.Core;
using Meldelia.SynoVan.Domain.MainModule.Entities;
using System;
using System.Collections.Generic;

namespace Meldelia.SynoVan.Domain.MainModule
{
    public interface ILastReadRepository : IRepository<LastRead>, IUnitOfWork
    {
        LastRead GetDeviceLastRead(string deviceId);

        LastRead GetRegisterLastRead(string deviceId);

        Dictionary<string, DateTime> GetLastRegister(List<string> deviceIds);

        List<LastRead> GetDevicesLastRead(List<string> deviceIds);

        /// <summary>
        /// Uses the Try shape: a bool result plus an out DateTime, which C# requires every
        /// implementation to assign before returning, even when it returns false.
        /// </summary>
        bool TryGetMaxLastRead(List<string> devices, out DateTime lastRead);
    }
}
