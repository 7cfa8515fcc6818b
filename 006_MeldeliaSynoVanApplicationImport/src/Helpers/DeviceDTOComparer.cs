/*
 * Compares DeviceDTOs by DeviceId, ignoring case and leading or trailing whitespace. This lets
 * imported device lists be deduplicated or joined.
 */
using Meldelia.SynoVan.Application.ImportExport.Core.DTOs;
using Meldelia.SynoVan.Domain.MainModule.Entities;
using System.Collections.Generic;

namespace Meldelia.SynoVan.Application.ImportExport.Core.Helpers
{
    public class DeviceDTOComparer : IEqualityComparer<DeviceDTO>
    {
        public bool Equals(DeviceDTO x, DeviceDTO y)
        {
            if (x.DeviceId.Trim().ToLower() == y.DeviceId.Trim().ToLower())
                return true;
            else
                return false;
        }

        public int GetHashCode(DeviceDTO obj)
        {
            // The order here is lowercase then trim, while Equals trims then lowercases. Both give
            // the same key, so hashing stays consistent with Equals.
            return obj.DeviceId.ToLower().Trim().GetHashCode();
        }
    }
}
