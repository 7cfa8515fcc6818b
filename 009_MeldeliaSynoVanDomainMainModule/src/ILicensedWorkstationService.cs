/*
 * Service contract for LicensedWorkstation with list, add, modify and remove calls.
 */
using Meldelia.SynoVan.Domain.MainModule.Entities;
using System.Collections.Generic;

namespace Meldelia.SynoVan.Domain.MainModule
{
    public interface ILicensedWorkstationService
    {
        List<LicensedWorkstation> GetLicensedWorkstations();

        /// <summary>
        /// Unlike modify and remove, the add returns a bool, so callers have a result to act on.
        /// </summary>
        bool AddLicensedWorkstation(LicensedWorkstation licensedWorkstation);

        void ModifyLicensedWorkstation(LicensedWorkstation licensedWorkstation);

        void RemoveLicensedWorkstation(LicensedWorkstation licensedWorkstation);
    }
}
