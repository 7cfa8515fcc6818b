/*
 * Lets hash-based collections and LINQ set operations treat DeviceLastReads entries as duplicates
 * when they share a device and a variable category.
 */
using Meldelia.SynoVan.Domain.MainModule.Entities;
using System;
using System.Collections.Generic;

namespace Meldelia.SynoVan.Application.ImportExport.Core.Helpers.Comparers
{
    public class DeviceLastReadComparer : IEqualityComparer<DeviceLastReads>
    {
        public bool Equals(DeviceLastReads x, DeviceLastReads y)
        {
            // Device ids are compared after trimming and lower-casing, so " ABC1" and "abc1"
            // match, provided the category ids are also equal.
            if (x.DeviceId.Trim().ToLower() == y.DeviceId.Trim().ToLower() && x.VariableCategoryId == y.VariableCategoryId)
            {
                return true;
            }

            return false;
        }


        public int GetHashCode(DeviceLastReads obj)
        {
            // Hashes the same normalised id that Equals compares, so entries it counts as equal
            // also get equal hash codes.
            return obj.DeviceId.Trim().ToLower().GetHashCode() + obj.VariableCategoryId.GetHashCode();
        }
    }
}
