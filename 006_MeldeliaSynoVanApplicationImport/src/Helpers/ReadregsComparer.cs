/*
 * Matches register readings on device, variable and timestamp. DeviceId and IdVar ignore case and
 * outer whitespace, while DateTime must match exactly. This is used to drop duplicate readings.
 */
using Meldelia.SynoVan.Domain.MainModule.Entities;
using System.Collections.Generic;

namespace Meldelia.SynoVan.Application.ImportExport.Core.Helpers
{
    public class ReadregsComparer : IEqualityComparer<ReadRegs>
    {
        public bool Equals(ReadRegs x, ReadRegs y)
        {
            if (x.DeviceId.ToLower().Trim() == y.DeviceId.ToLower().Trim() && x.IdVar.ToLower().Trim() == y.IdVar.ToLower().Trim() && x.DateTime == y.DateTime)
                return true;
            else
                return false;
        }

        public int GetHashCode(ReadRegs obj)
        {
            // The hash is built from the same normalised ids plus the timestamp, which keeps it
            // consistent with Equals. A null DeviceId or IdVar throws.
            return obj.DeviceId.ToLower().Trim().GetHashCode() + obj.IdVar.ToLower().Trim().GetHashCode() + obj.DateTime.GetHashCode();
        }
    }
}
