/*
 * Matches events on device, variable, end date and millisecond timestamp. DeviceId and IdVar
 * ignore case and outer whitespace, while the dates must be equal exactly. This is used to
 * deduplicate imported events.
 */
using Meldelia.SynoVan.Domain.MainModule.Entities;
using System.Collections.Generic;

namespace Meldelia.SynoVan.Application.ImportExport.Core.Helpers
{
    public class eventComparer : IEqualityComparer<Events>
    {
        public bool Equals(Events x, Events y)
        {
            if (x.DeviceId.ToLower().Trim() == y.DeviceId.ToLower().Trim()  && x.IdVar.Trim().ToLower()  == y.IdVar.Trim().ToLower() && x.EndDate == y.EndDate && x.DateTimeMSec == y.DateTimeMSec)
                return true;
            else
                return false;
        }

        public int GetHashCode(Events obj)
        {
            // All four parts are normalised the same way as in Equals and summed, so equal events
            // always share a hash.
            return obj.DeviceId.ToLower().Trim().GetHashCode() + obj.IdVar.Trim().ToLower().GetHashCode() + obj.EndDate.GetHashCode() + obj.DateTimeMSec.GetHashCode();
        }
    }
}
