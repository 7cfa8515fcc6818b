/*
 * Loads client data in two ways. A single client comes from the inherited expression lookup. The
 * list of all existing client ids comes from a raw query read row by row through a data reader. A
 * failure while loading ids is recorded in PSConnection.ErrorMessage, traced, and signalled by
 * returning null.
 */
using System;
using System.Collections.Generic;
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
using System.Data.Common;
using Meldelia.SynoVan.Domain.MainModule.Entities;
namespace Meldelia.SynoVan.Infrastructure.Data.MainModule.CustomRepositories
{
    /// <summary>
    /// Client Custom Repository
    /// </summary>
    public class ClientCustomRepository : CustomGenericRepository<Domain.MainModule.Entities.Client>, IClientRepository
    {
        public ClientCustomRepository(ITraceManager traceManager)
            : base(traceManager)
        {
        }
        public Domain.MainModule.Entities.Client GetClientById(string clientId)
        {
            // Matches on ClientId and passes the id a second time as the extra argument that
            // GetEntityByExpression takes.
            return GetEntityByExpression(c => c.ClientId == clientId, clientId);
        }

        public List<string> GetExistingClientIds()
        {
            // The query text comes from ConstantHelper.GET_EXISTING_CLIENTS_ID. Its schema and
            // table tokens are replaced with the mapper's values before execution.
            string sql = ConstantHelper.GET_EXISTING_CLIENTS_ID.Replace(ConstantHelper.SCHEMA, this.Mapper.Schema).Replace(ConstantHelper.TABLE, this.Mapper.TableName);
            PSDataAdapter dataAdapter = new PSDataAdapter();
            DbDataReader dataReader = null;
            List<string> items = new List<string>();
            try
            {
                dataAdapter.SetCommandText(sql, CommandType.Text);
                dataReader = dataAdapter.ExecuteDataReader();
                // A null reader leaves the list empty, so the caller gets an empty list rather
                // than null.
                if (dataReader != null)
                {
                    while (dataReader.Read())
                    {
                        // Each row's ID_CLIENT column is turned into a string with ToString. A
                        // DBNull value therefore becomes an empty string in the list.
                        items.Add(dataReader[ConstantHelper.ID_CLIENT].ToString());
                    }
                }
                
            }
            catch (Exception ex)
            {
                // On error, the full exception text is stored in the shared
                // PSConnection.ErrorMessage and the error is traced. Null is returned, so callers
                // must treat null as failure and an empty list as no clients.
                PSConnection.ErrorMessage = ex.ToString();
                this.TraceManager.TraceError(new PSException((int)ExceptionCodes.ErrorLoadingClients, "Error loading existing clients", ex), "");
                return null;
            }
            finally
            {
                if (dataReader != null)
                {
                    dataReader.Close();
                    dataReader.Dispose();
                    
                }
            }

            return items;
        }
    }
}
