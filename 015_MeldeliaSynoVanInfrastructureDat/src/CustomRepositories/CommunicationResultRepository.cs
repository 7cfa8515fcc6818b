/*
 * Inserts communication results. Add overrides the inherited insert with a retry loop driven by
 * the shared PSConnection state: the cancel flag, a connection test and transaction rollback.
 * SaveEntotyToDB builds the insert from the GET_COMM_MGMT template and the entity's map settings.
 * When the result has no NOINS, it puts a lookup fragment keyed by IMEI in place of the NOINS
 * value.
 */
using System;
using System.Data;
using Meldelia.SynoVan.Domain.Core;
using Meldelia.SynoVan.Domain.MainModule;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Exceptions;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Helpers;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Tracing;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Globalization;
using Meldelia.SynoVan.Infrastructure.Data.Core.Custom;
using Meldelia.SynoVan.Infrastructure.Data.MainModule.CustomMapping;
using Meldelia.SynoVan.Infrastructure.Data.MainModule.CustomRepositories;
using Meldelia.SynoVan.Domain.MainModule.Entities;
using Meldelia.SynoVan.Domain.Core.Entities;
using System.Text;

namespace Meldelia.SynoVan.Infrastructure.Data.MainModule.CustomRepositories
{
    public class CommunicationResultRepository : CustomGenericRepository<Domain.MainModule.Entities.CommunicationResult>, ICommunicationResultRepository
    {
        public CommunicationResultRepository(ITraceManager tracemanager)
            : base(tracemanager)
        {
        }

        public override bool Add(Domain.MainModule.Entities.CommunicationResult item, bool ignorePrimaryKeyError = false)
        {
            // Only add if 'New'
            if (item.ChangeTracker.State != ObjectState.Added) return true;
            
            // Starts as true. If PSConnection.CancelOrder is already set, the loop never runs and
            // Add returns true after the rollback below, without writing anything.
            bool returnValue = true;
            // A failed save is treated as a possible lost connection. While TestConnection fails,
            // the save is retried. Once the connection tests fine, the failure is taken as real:
            // the transaction is rolled back and false is returned. Setting CancelOrder also ends
            // the loop.
            while (!PSConnection.CancelOrder)
            {
                returnValue = SaveEntotyToDB(item, ignorePrimaryKeyError);
                if (returnValue) break;
                if (PSConnection.TestConnection())
                {
                    PSConnection.RollBackTransaction();
                    break;                    
                }                               
            }

            // A cancel seen after the loop also rolls back the transaction, so a cancelled Add
            // never leaves a partial transaction open.
            if (PSConnection.CancelOrder)
            {
                PSConnection.RollBackTransaction();
            }
            return returnValue;            
        }

        /// <summary>
        /// Returns true on a successful insert. It also returns true for a primary key violation
        /// when ignorePrimaryKeyError is set. Any other exception gives false. The entity is marked
        /// unchanged only when execution does not throw.
        /// </summary>
        private bool SaveEntotyToDB(Domain.MainModule.Entities.CommunicationResult item, bool ignorePrimaryKeyError)
        {
            PSDataAdapter dataAdapter = new PSDataAdapter();
            bool returnValue = false;
            try
            {
                StringBuilder sql = new StringBuilder(ConstantHelper.GET_COMM_MGMT);
                //Replacing the null Values
                item.Noins = (String.IsNullOrEmpty(item.Noins)) ? string.Empty : item.Noins;
                //Get Mapped Table
                EntityMapSettings mapSettings = this.Mapper.GetMapSettings(item);
                // Noins was normalized just above, so this branch runs whenever the incoming value
                // was null or empty.
                if (string.IsNullOrEmpty(item.Noins))
                {
                    string strProvider = PSConnection.Provider.ToString();
                    // The parameter prefix depends on the provider name: ":IMEI_NOINS" for Oracle
                    // and "@IMEI_NOINS" for any other provider.
                    string imeiParameter = (strProvider == "Oracle") ? ":IMEI_NOINS" : "@IMEI_NOINS";
                    // The NOINS lookup template is formatted with the parameter name. If the
                    // template quotes the placeholder, the quotes are removed so it binds as a
                    // parameter. Example on a non-Oracle provider: "'@IMEI_NOINS'" becomes
                    // @IMEI_NOINS.
                    string strVal = string.Format(ConstantHelper.GET_COMM_MGMT_NOINS, imeiParameter).Replace("'" + imeiParameter + "'", imeiParameter);
                    if (strProvider == "Oracle")
                    {
                        // The NOINS placeholder in the insertion parameter list is swapped for the
                        // lookup fragment, so the inserted NOINS is resolved from the IMEI inside
                        // the statement.
                        mapSettings.InsertionParameters = mapSettings.InsertionParameters.Replace(":NOINS", strVal);
                    }
                    else
                    {
                        mapSettings.InsertionParameters = mapSettings.InsertionParameters.Replace("@NOINS", strVal);
                    }
                }
               
                // The FIELDS and PARAMETERS tokens in the template receive the mapped column list
                // and the matching parameter list.
                sql.Replace(ConstantHelper.FIELDS, mapSettings.InsertionFields);
                sql.Replace(ConstantHelper.PARAMETERS, mapSettings.InsertionParameters);
                dataAdapter.SetCommandText(sql.ToString(), CommandType.Text);
                foreach (EntityMapPair mapPair in mapSettings.FieldValues)
                {
                    // A null NOINS value is bound as an empty string so the parameter always has a
                    // value.
                    if (mapPair.FieldName == "NOINS" && mapPair.FieldValue == null)
                    {
                        mapPair.FieldValue = string.Empty;
                    }
                    dataAdapter.AddParameterWithValue(mapPair.FieldName, mapPair.FieldValue);                    
                }
                if (string.IsNullOrEmpty(item.Noins))
                {
                    // IMEI_NOINS is bound only under the same condition that inserted the lookup
                    // fragment. The two checks must stay in step, or the statement will have an
                    // unbound or unused parameter.
                    dataAdapter.AddParameterWithValue("IMEI_NOINS", item.IMEI);
                }
                returnValue = dataAdapter.ExecuteNonQuery(false);                
                // The entity is marked unchanged whenever execution does not throw, even if
                // ExecuteNonQuery reported false.
                item.MarkAsUnchanged();                
            }
            catch (Exception ex)
            {
                // A duplicate key is detected by a case-insensitive search for "primary key" in
                // the exception message, so the outcome depends on the provider's wording.
                if (ex.Message.ToLower().Contains("primary key")) //Ignore duplicated Primary Key errors
                {
                    if (ignorePrimaryKeyError)
                    {
                        return true;
                    }
                }
                return false;
            }
            finally
            {
                // Each attempt closes its connection in finally, including the early return for an
                // ignored primary key error.
                dataAdapter.CloseConnection();
            }

            return returnValue;
        }
    }
}
