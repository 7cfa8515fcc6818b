/*
 * Exposes licensed workstations from a repository for listing, adding, removing and modifying.
 * None of these methods calls Commit on the repository. Add returns the repository's bool result,
 * or false after tracing a failure. Remove and modify trace their failures and return nothing,
 * while listing has no error handling at all.
 */
using System;
using Meldelia.SynoVan.Domain.Core;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Exceptions;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Tracing;
using Meldelia.SynoVan.Domain.MainModule.Entities;
using System.Collections.Generic;
using System.Linq;

namespace Meldelia.SynoVan.Domain.MainModule
{
    public class LicensedWorkstationService : ILicensedWorkstationService
    {
        #region "Constructor"

        private ILicensedWorkstationRepository repository;
        private ITraceManager traceManager;

        public LicensedWorkstationService(ILicensedWorkstationRepository repository, ITraceManager traceManager)
        {
            this.repository = repository;
            this.traceManager = traceManager;
        }

        #endregion

        public List<LicensedWorkstation> GetLicensedWorkstations()
        {
            // No try here: load errors propagate to the caller instead of becoming a null result.
            return this.repository.GetAll().ToList();
        }

        public bool AddLicensedWorkstation(LicensedWorkstation licensedWorkstation)
        {
            try
            {
                // The repository's own Add result is returned as is, with false passed through as
                // its second argument.
                return repository.Add(licensedWorkstation, false);
            }
            catch (Exception ex)
            {
                this.traceManager.TraceError(new PSException(11000, "Error Adding Client", ex), "");
                return false;
            }
        }

        /// <summary>
        /// Removes a licensed workstation object from the repository
        /// </summary>
        /// <param name="licensedWorkstation"></param>
        public void RemoveLicensedWorkstation(LicensedWorkstation licensedWorkstation)
        {
            try
            {
                // A failure is traced with code 11000 and swallowed, so the caller cannot tell
                // whether the removal took place.
                this.repository.Remove(licensedWorkstation);
            }
            catch (Exception ex)
            {
                this.traceManager.TraceError(new PSException(11000, "Error Removing Client", ex), "");
            }
        }

        /// <summary>
        /// Modifies the licensed workstation object
        /// </summary>
        /// <param name="licensedWorkstation"></param>
        public void ModifyLicensedWorkstation(LicensedWorkstation licensedWorkstation)
        {
            try
            {
                // Errors are traced and absorbed here as well, and Modify's outcome is not
                // reported back to the caller.
                this.repository.Modify(licensedWorkstation);
            }
            catch (Exception ex)
            {
                this.traceManager.TraceError(new PSException(11000, "Error Modifying Client", ex), "");
            }
        }
    }
}
