using System;
using System.Collections.Generic;
using Meldelia.SynoVan.Domain.MainModule.Config;
using Meldelia.SynoVan.Domain.MainModule.Entities;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Exceptions;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Tracing;
using Meldelia.SynoVan.Infrastructure.Data.MainModule.CustomMapping;

namespace Meldelia.SynoVan.Infrastructure.Data.MainModule.Config
{
    /// <summary>
    /// Class for performing data operations on Domain Objects
    /// </summary>
    public class AuditConfigMasterRepository : CustomGenericRepository<AuditConfigMaster>, IAuditConfigMasterRepository
    {

        #region Constructor

        /// <summary>
        /// Constructor for Data Context Consumer
        /// </summary>        
        /// <param name="traceManager">Trace Manager where the errors will be published</param>
        public AuditConfigMasterRepository(ITraceManager traceManager)
            : base(traceManager)
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// Method to add a Domain Object
        /// </summary>
        /// <param name="auditConfigMaster">Domain Object to be added</param>
        /// <returns>Success flag</returns>
        public bool Add(AuditConfigMaster auditConfigMaster)
        {
             bool success ;
            
            try
            {
                if (base.Add(auditConfigMaster, false))
                {
                    // The master must be inserted first, because its generated Id is the only
                    // source of the detail's foreign key.
                    auditConfigMaster.Detail.AuditConfigMasterId = auditConfigMaster.Id;

                    AuditConfigDetailRepository auditConfigDetailRepository = new AuditConfigDetailRepository(TraceManager);

                    // When the detail insert fails the method reports false, but the master row
                    // already inserted is not removed.
                    success = auditConfigDetailRepository.Add(auditConfigMaster.Detail, false);
                }
                else
                {
                    success = false;
                }
            }
            catch (Exception ex)
            {
                // Any exception is traced as error 500100 and turned into false, so callers never
                // see the original exception.
                var psException = new PSException(500100, "Error Saving Audit Config Log", ex);
                TraceManager.TraceError(psException, "");
                success = false;
            }

            return success;

        }
       
       


       
        /// <summary>
        /// Method to add a Domain Object
        /// </summary>
        /// <param name="auditConfigMasters">List of Domain Objects to be added</param>
        /// <returns>Success flag</returns>
        public bool AddItems(List<AuditConfigMaster> auditConfigMasters)
        {
            bool success;

            try
            {
                // Insert the master objects
                foreach (var auditConfigMaster in auditConfigMasters)
                {
                    // Masters are all inserted before any detail so every Id exists when the keys
                    // are assigned. The first failure stops the loop and returns false, leaving
                    // earlier masters saved.
                    if (!base.Add(auditConfigMaster, false))
                    {
                        return false;
                    }
                }

                // Get the detail objects
                var details = new List<AuditConfigDetail>();
                // An empty list skips both loops and hands an empty detail list to the batch
                // insert.
                foreach (var auditConfigMaster in auditConfigMasters)
                {
                    foreach (var detail in auditConfigMaster.AuditConfigDetail)
                    {
                        detail.AuditConfigMasterId = auditConfigMaster.Id;
                    }

                    // Move the detail objects
                    details.AddRange(auditConfigMaster.AuditConfigDetail);
                }

                var auditConfigDetailRepository = new AuditConfigDetailRepository(TraceManager);

                // Insert the detail objects
                success = auditConfigDetailRepository.AddItems(details);
            }
            catch (Exception ex)
            {
                // The same 500100 code is used as for a single save, with a plural message to tell
                // the two apart in the trace.
                var psException = new PSException(500100, "Error Saving Audit Config Logs", ex);
                TraceManager.TraceError(psException, "");
                success = false;
            }

            return success;
        }

        #endregion
    }
}
