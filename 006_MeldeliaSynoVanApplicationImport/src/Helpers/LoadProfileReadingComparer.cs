/*
 * Treats two load-profile readings as the same when both ReadingDetailId and UTCDateTime match.
 * The local DateTime is not part of the comparison. Any exception during comparison, such as a
 * null argument, counts as not equal.
 */
using Meldelia.SynoVan.Domain.MainModule.Entities;
using System;
using System.Collections.Generic;

namespace Meldelia.SynoVan.Application.ImportExport.Core.Helpers
{
    public class LoadProfileReadingComparer : IEqualityComparer<LoadProfileReading>
    {
        public bool Equals(LoadProfileReading x, LoadProfileReading y)
        {
            try
            {
                DateTime? dt1 = x.UTCDateTime;
                DateTime? dt2 = y.DateTime;
                if (x.ReadingDetailId == y.ReadingDetailId && x.UTCDateTime == y.UTCDateTime)
                    return true;
                else
                    return false;
            }
            catch
            {
            }
            // Reached only when the comparison threw, so an error yields false instead of
            // propagating.
            return false;
        }

        public int GetHashCode(LoadProfileReading obj)
        {
            // The hash sums the id and UTC time hashes, so readings that Equals treats as equal
            // always get the same hash.
            return obj.ReadingDetailId.GetHashCode() + obj.UTCDateTime.GetHashCode();
        }
    }
}
