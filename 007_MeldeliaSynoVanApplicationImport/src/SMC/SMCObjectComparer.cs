using System.Collections.Generic;

namespace Meldelia.SynoVan.Application.ImportExport.Main.SMC
{
    /// <summary>
    /// Two records are equal when both NSE and CONTAD match; every other field is ignored, so
    /// Distinct keeps the first record of each NSE/CONTAD pair.
    /// </summary>
    class SMCObjectComparer : IEqualityComparer<SMCObject>
    {
        public bool Equals(SMCObject x, SMCObject y)
        {
            if (x.NSE == y.NSE &&
                x.CONTAD == y.CONTAD)
            {
                return true;
            }
            return false;
        }

        public int GetHashCode(SMCObject obj)
        {
            // Adding the two hashes keeps the hash consistent with Equals. A null NSE or CONTAD
            // hashes as 0, and the same values in swapped fields give the same hash.
            return (obj.NSE == null ? 0 : obj.NSE.GetHashCode()) + (obj.CONTAD == null ? 0 : obj.CONTAD.GetHashCode());
        }
    }
}
