/*
 * Reads and writes rows that link a socket (IDSOCKET) to a device (NOINS) with a start and an end
 * date, where a null END_DATE marks a link that is still in force. AddItems splits a batch by
 * change-tracker state into removals, updates and inserts. Each query method builds SQL text, runs
 * it through a new PSDataAdapter and turns each reader row into an entity with MapEntity. List
 * filters are quoted and escaped inline, and GetInFilter cuts long id lists into IN clauses of at
 * most 1000 values. The export query joins many tables and folds the repeated rows for each device
 * into one entity with attached child collections.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Text;
using Meldelia.SynoVan.Domain.MainModule;
using Meldelia.SynoVan.Domain.Core.Entities;
using Meldelia.SynoVan.Domain.MainModule.Entities;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Exceptions;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Helpers;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Tracing;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Globalization;
using Meldelia.SynoVan.Domain.MainModule.Entities.ImportExport;
using Meldelia.SynoVan.Infrastructure.Data.Core.Custom;
using Meldelia.SynoVan.Infrastructure.Data.MainModule.CustomMapping;
using Meldelia.SynoVan.Infrastructure.Data.MainModule.ImportExport;

namespace Meldelia.SynoVan.Infrastructure.Data.MainModule.CustomRepositories
{
    public class SocketDevicesCustomRepository : CustomGenericRepository<SocketDevices>, ISocketDevicesRepository
    {
        #region "IRepository Members" 
        /// <summary>
        /// Applies a batch by change-tracker state in a fixed order: Deleted items are removed,
        /// then Modified items are saved one by one, then Added items are inserted together through
        /// the base AddItems. Items in any other state are ignored. The input is filtered three
        /// times, so it must be a collection that can be enumerated more than once.
        /// </summary>
        public override bool AddItems(IEnumerable<SocketDevices> items)
        {
            bool result = true;
            var itemsToDelete = items.Where(x => x.ChangeTracker.State == ObjectState.Deleted).ToList();
            foreach (var item in itemsToDelete)
            {
                this.Remove(item);
            }

            var itemsToUpdate = items.Where(x => x.ChangeTracker.State == ObjectState.Modified).ToList();
            foreach (var item in itemsToUpdate)
            {
                // The first failed Modify returns false at once: removals already made stay made,
                // and no Added item is inserted.
                result = Modify(item);
                if (!result)
                    return result;
            }

            var itemsToAdd = items.Where(x => x.ChangeTracker.State == ObjectState.Added).ToList();
            foreach (var item in itemsToAdd)
            {
                // An Added item whose StartDate still holds the default DateTime value gets the
                // current local time, so a link is never inserted without a start.
                if (item.StartDate == new DateTime())
                {
                    item.StartDate = DateTime.Now;
                }
            }
            // Only the Added items go to the base call. Its result is what the method returns
            // whenever every Modify succeeded, including when there were no Modified items.
            result = base.AddItems(itemsToAdd);
            return result;
        }
        #endregion

        #region "Constructors"

        public SocketDevicesCustomRepository(ITraceManager traceManager)
                                                    : base(traceManager)
        {
        }

        #endregion

        #region "Methods"

        /// <summary>
        /// Returns the link for the socket that is still in force, meaning END_DATE is null.
        /// Returns null when the id is null, empty or whitespace, or when no row matches.
        /// </summary>
        public SocketDevices GetActive(string socketId)
        {
            if (String.IsNullOrWhiteSpace(socketId))
            {
                return null;
            }
            // The socket id is bound as the @socketId parameter rather than spliced into the text;
            // only the [TABLE] token is replaced, with the mapped table name.
            string sql = "SELECT SEQNUM, IDSOCKET, NOINS, START_DATE, END_DATE FROM [TABLE] WHERE IDSOCKET = @socketId AND END_DATE IS NULL";
            sql = sql.Replace("[TABLE]", Mapper.TableName);

            DbDataReader reader = null;
            PSDataAdapter adapter = new PSDataAdapter();
            List<SocketDevices> lstSocketDevicesDates = new List<SocketDevices>();

            try
            {
                adapter.SetCommandText(sql, System.Data.CommandType.Text);
                adapter.AddParameterWithValue("socketId", socketId);
                reader = adapter.ExecuteDataReader();
                while (reader.Read())
                {
                    lstSocketDevicesDates.Add(MapEntity(reader));
                }
            }
            catch (Exception ex)
            {
                // Failures are traced with code 15100 and then rethrown unchanged, so callers
                // still see the original exception.
                TraceManager.TraceError(new PSException(15100, "Error loading Device Socket Dates", ex));
                throw;
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                    reader.Dispose();
                }
            }

            // The query has no ORDER BY, so if several open rows exist for one socket, the
            // database decides which one comes first and is returned.
            if (lstSocketDevicesDates.Count > 0)
            {
                return lstSocketDevicesDates[0];
            }
            return null;
        }
        /// <summary>
        /// Returns every row of DEVICE_SOCKET_DATES, open or closed, whose NOINS is in the given
        /// list. Unlike GetActive it has no catch, so errors reach the caller untraced; the reader
        /// is still closed in finally.
        /// </summary>
        public List<SocketDevices> GetSocketByIdDevice(List<String> devices)
        {
            PSDataAdapter adapter = new PSDataAdapter();
            DbDataReader reader = null;
            List<SocketDevices> result = new List<SocketDevices>();
            List<string> lstDevicesString = new List<string>();
            // Each value is wrapped in single quotes, with any embedded quote doubled and null
            // turned into an empty string, so that a'b becomes 'a''b' before it is written into
            // the IN list.
            devices.ForEach(x => lstDevicesString.Add(String.Format("'{0}'", (x ?? String.Empty).Replace("'", "''"))));
            string idsString = String.Join(",", lstDevicesString);

            try
            {
                string sqlCommand = String.Format("SELECT IDSOCKET, NOINS, START_DATE, END_DATE FROM DEVICE_SOCKET_DATES WHERE NOINS in ({0})", idsString);
                adapter.SetCommandText(sqlCommand, System.Data.CommandType.Text);
                reader = adapter.ExecuteDataReader();
                while (reader.Read())
                {
                    result.Add(MapEntity(reader));
                }
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                    reader.Dispose();
                }
            }
            return result;
        }

        /// <summary>
        /// Works like GetSocketByIdDevice but filters on IDSOCKET, returning all rows, open or
        /// closed, for the given sockets.
        /// </summary>
        public List<SocketDevices> GetSocketDeviceByIdSocket(List<String> sockets)
        {
            PSDataAdapter adapter = new PSDataAdapter();
            DbDataReader reader = null;
            List<SocketDevices> result = new List<SocketDevices>();
            List<string> lstSocketString = new List<string>();
            sockets.ForEach(x => lstSocketString.Add(String.Format("'{0}'", (x ?? String.Empty).Replace("'", "''"))));
            string idsString = String.Join(",", lstSocketString);

            try
            {
                string sqlCommand = String.Format("SELECT IDSOCKET, NOINS, START_DATE, END_DATE FROM DEVICE_SOCKET_DATES WHERE IDSOCKET in ({0})", idsString);
                adapter.SetCommandText(sqlCommand, System.Data.CommandType.Text);
                reader = adapter.ExecuteDataReader();
                while (reader.Read())
                {
                    result.Add(MapEntity(reader));
                }
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                    reader.Dispose();
                }
            }
            return result;
        }

        /// <summary>
        /// Returns all rows whose device column is in deviceIds or whose socket column is in
        /// socketIds. It runs one query per IN chunk and concatenates the results, and returns null
        /// only when both lists are null or empty.
        /// </summary>
        public List<SocketDevices> GetSocketDevicesFromDevices(List<string> deviceIds, List<string> socketIds)
        {
            if ((deviceIds == null || deviceIds.Count == 0) && (socketIds == null || socketIds.Count == 0))
            {
                return null;
            }

            // GetInFilter removes values as it reads them, so after these two calls the caller's
            // non-null deviceIds and socketIds lists are empty.
            var devices = GetInFilter(deviceIds, Mapper.GetPropertyColumnName(ConstantHelper.DEVICE_ID));
            var sockets = GetInFilter(socketIds, Mapper.GetPropertyColumnName("SocketId"));

            string sql = "SELECT SEQNUM, IDSOCKET, NOINS, START_DATE, END_DATE FROM [TABLE]";
            sql = sql.Replace(ConstantHelper.TABLE, Mapper.TableName);

            // Device filters run first, then socket filters; a row that matches both a device
            // chunk and a socket chunk is read, and added, once for each match.
            List<string> inFilters = devices;
            inFilters.AddRange(sockets);

            PSDataAdapter adapter = new PSDataAdapter();
            DbDataReader reader = null;
            List<SocketDevices> lstSocketDevicesDates = new List<SocketDevices>();
            // The same adapter is reused for every chunk, and each chunk's reader is closed in
            // finally before the next query runs.
            foreach (string filter in inFilters)
            {
                try
                {
                    adapter.SetCommandText(String.Format("{0} WHERE {1}", sql, filter), System.Data.CommandType.Text);
                    reader = adapter.ExecuteDataReader();
                    while (reader.Read())
                    {
                        lstSocketDevicesDates.Add(MapEntity(reader));
                    }

                }
                catch (Exception ex)
                {
                    TraceManager.TraceError(new PSException(15100, "Error loading Device Socket Dates", ex));
                    throw;
                }
                finally
                {
                    if (reader != null)
                    {
                        reader.Close();
                        reader.Dispose();
                    }
                }
            }
            return lstSocketDevicesDates;

        }

        /// <summary>
        /// Loads, for export, the open links on every socket that currently holds one of the given
        /// devices, so other devices active on those sockets are included too. Returns null for a
        /// null or empty list.
        /// </summary>
        public List<SocketDevices> GetSocketDevicesForMainFrameExport(List<string> deviceIds, int aplCodeUdfNum, int rateCodeUdfNum, int dialsNoUdfNum, int statusCodeUdfNum)
        {
            if (deviceIds == null || deviceIds.Count == 0)
            {
                return null;
            }

            List<string> idsString = new List<string>();
            deviceIds.ForEach(x => idsString.Add(String.Format("'{0}'", (x ?? String.Empty).Replace("'", "''"))));

            // Column names for the user-defined fields are built from the numbers. With D2, 5
            // gives USER_DEFINED05 and 12 gives USER_DEFINED12, while the dials column takes its
            // number as is, so 5 gives USER_DEFINED5.
            string aplCode = String.Format("USER_DEFINED{0:D2}", aplCodeUdfNum);
            string rateCode = String.Format("USER_DEFINED{0:D2}", rateCodeUdfNum);
            string dialsNo = String.Format("USER_DEFINED{0}", dialsNoUdfNum);
            string statusCode = String.Format("USER_DEFINED{0:D2}", statusCodeUdfNum);

            StringBuilder sqlCommand = new StringBuilder("SELECT DEVICE_SOCKET_DATES.SEQNUM, DEVICE_SOCKET_DATES.NOINS, TOPOLOGY.NOINTERVALS, ");
            sqlCommand.Append(String.Format("TOPOLOGY_USER_DEFINED.{0}, DEVICE_SOCKET_DATES.IDSOCKET, SOCKETS.{1}, SOCKETS.{2}, SOCKETS.{3}, ", dialsNo, aplCode, rateCode, statusCode));
            sqlCommand.Append("SOCKETS.LOCATION_ADDRESS1, SOCKETS.LOCATION_ADDRESS2, SOCKETS.ADDRESS_COMMENTS, CLIENTS.IDCLIENT, CLIENTS.DESCRIPTION, TOPOLOGY.ACCOUNTNO, ");
            sqlCommand.Append("LAST_EXPORT.LAST_EXPORT, LAST_EXPORT.EXPORT_TYPE, CONFIG.IDVAR, LAST_EXPORT.START_EXPORT, CONFIG.VARTYPE, CONFIG.CHANNEL, ");
            sqlCommand.Append("CONFIG.KE, CONFIG.OPTIONAL_KE, CONFIG.ENERGY_AUDIT, CONFIG.KVA_NUMBER, CONFIG.SEQNUM, CONFIG.UOM, CONFIG.CT, CONFIG.PT, CONFIG.SF, CONFIG.DEVICE_FACTOR, ");
            sqlCommand.Append("CONFIG.IS_VALID, CONFIG.VAR_CATEGORY_ID, CONFIG.USE_CMEP_EXPORT, LASTREAD.DATETIME, LASTREAD.LAST_UTCDATETIME_LP, CONFIG_VALID_SETTINGS.VALID_TYPE, ");
            sqlCommand.Append("CONFIG_VALID_SETTINGS.VALID_TOLERANCE, CONFIG_VALID_SETTINGS.FLAG_TYPE, CONFIG_VALID_SETTINGS.REGISTERID FROM DEVICE_SOCKET_DATES ");
            // The joins yield one row per combination of a device's config, valid-setting and
            // last-export rows, which is why the read loop below merges rows by DeviceId.
            sqlCommand.Append("INNER JOIN TOPOLOGY ON DEVICE_SOCKET_DATES.NOINS = TOPOLOGY.NOINS ");
            sqlCommand.Append("INNER JOIN SOCKETS ON DEVICE_SOCKET_DATES.IDSOCKET = SOCKETS.IDSOCKET ");
            sqlCommand.Append("LEFT JOIN TOPOLOGY_USER_DEFINED ON TOPOLOGY_USER_DEFINED.NOINS = TOPOLOGY.NOINS ");
            sqlCommand.Append("LEFT JOIN LAST_EXPORT ON TOPOLOGY.NOINS = LAST_EXPORT.NOINS ");
            sqlCommand.Append("LEFT JOIN CLIENTS ON TOPOLOGY.IDCLIENT = CLIENTS.IDCLIENT ");
            sqlCommand.Append("LEFT JOIN LASTREAD ON DEVICE_SOCKET_DATES.NOINS = LASTREAD.NOINS ");
            sqlCommand.Append("LEFT JOIN CONFIG ON DEVICE_SOCKET_DATES.NOINS = CONFIG.NOINS ");
            sqlCommand.Append("JOIN CONFIG_VALID_SETTINGS ON DEVICE_SOCKET_DATES.NOINS = CONFIG_VALID_SETTINGS.NOINS ");
            // The query keeps only rows where END_DATE is null, CONFIG.VARTYPE is 'M', the
            // valid-setting channel is non-zero and the flag type is neither System nor Ignore.
            sqlCommand.Append("WHERE DEVICE_SOCKET_DATES.END_DATE is null AND CONFIG_VALID_SETTINGS.FLAG_TYPE != 'System' AND CONFIG_VALID_SETTINGS.FLAG_TYPE != 'Ignore' AND CONFIG_VALID_SETTINGS.CHANNEL != 0 AND CONFIG.VARTYPE = 'M' AND DEVICE_SOCKET_DATES.IDSOCKET IN ");
            sqlCommand.Append(String.Format("(SELECT DISTINCT IDSOCKET FROM DEVICE_SOCKET_DATES WHERE NOINS IN ({0}) and DEVICE_SOCKET_DATES.END_DATE is null)", String.Join(",", idsString)));

            DbDataReader reader = null;
            PSDataAdapter adapter = new PSDataAdapter();
            List<SocketDevices> lstSocketDevicesDates = new List<SocketDevices>();
            // Each of these repositories is used only through its MapEntity, to read its own
            // columns out of the same joined row.
            LastExportDateRepository lastExportDateRepository = new LastExportDateRepository(TraceManager);
            LastReadCustomRepository lastReadRepository = new LastReadCustomRepository(TraceManager);
            DeviceCustomRepository deviceCustomRepository = new DeviceCustomRepository(TraceManager);
            SocketCustomRepository socketCustomRepository = new SocketCustomRepository(TraceManager);
            ClientCustomRepository clientCustomRepository = new ClientCustomRepository(TraceManager);
            DeviceVariableRepository deviceVariableRepository = new DeviceVariableRepository(TraceManager);
            VariableValidSettingsRepository variableValidSettingsRepository = new VariableValidSettingsRepository(TraceManager);
            DeviceUserDefinedFieldsRepository deviceUserDefinedFieldsRepository = new DeviceUserDefinedFieldsRepository(TraceManager);

            try
            {
                adapter.SetCommandText(sqlCommand.ToString(), System.Data.CommandType.Text);
                reader = adapter.ExecuteDataReader();
                while (reader.Read())
                {
                    SocketDevices socketDeviceTemp = MapEntity(reader);
                    // The first row for a device builds its entity with device, socket,
                    // user-defined fields, client and last read. Later rows for that device reuse
                    // the stored entity and only add children. Find is a linear search, so the
                    // cost grows with the number of devices times the number of rows.
                    SocketDevices socketDevice = lstSocketDevicesDates.Find(x => x.DeviceId == socketDeviceTemp.DeviceId);
                    if (socketDevice == null)
                    {
                        socketDeviceTemp.Device = deviceCustomRepository.MapEntity(reader, true);
                        socketDeviceTemp.Socket = socketCustomRepository.MapEntity(reader, true);
                        socketDeviceTemp.Device.DeviceUserDefinedFields = deviceUserDefinedFieldsRepository.MapEntity(reader, true);
                        socketDeviceTemp.Device.Client = clientCustomRepository.MapEntity(reader, true);
                        socketDeviceTemp.Device.LastRead = lastReadRepository.MapEntity(reader, true);
                        lstSocketDevicesDates.Add(socketDeviceTemp);
                    }
                    else
                    {
                        socketDeviceTemp = socketDevice;
                    }
                    // Every row, first or not, may contribute a last export date, a device
                    // variable and a valid setting. Each is added only if the device has no entry
                    // with the same key fields yet, and its change tracker accepts changes before
                    // it is attached.
                    LastExportDate lastExportDate = lastExportDateRepository.MapEntity(reader, true);
                    DeviceVariable deviceVariable = deviceVariableRepository.MapEntity(reader, true);
                    VariableValidSetting validSetting = variableValidSettingsRepository.MapEntity(reader, true);

                    // An exception while attaching these children is caught and ignored, so the
                    // rest of that row's children are skipped and reading goes on with the next
                    // row.
                    try
                    {

                        if (lastExportDate != null && !string.IsNullOrEmpty(lastExportDate.ExportTypeString))
                        {
                            // A last export date is kept only when its type string is non-empty
                            // and its Type is REQUESTED_VE.
                            if (lastExportDate.Type == ExportType.REQUESTED_VE)
                            {
                                lastExportDate.ChangeTracker.AcceptChanges();
                                if (!socketDeviceTemp.Device.LastExportDates.Any(lr => lr.Channel == lastExportDate.Channel && lr.DeviceId == lastExportDate.DeviceId && lr.IdVar == lastExportDate.IdVar))
                                {
                                    socketDeviceTemp.Device.LastExportDates.Add(lastExportDate);
                                }
                            }
                        }

                        if (deviceVariable != null)
                        {
                            deviceVariable.ChangeTracker.AcceptChanges();
                            if (!socketDeviceTemp.Device.DeviceVariables.Any(v => v.DeviceId == deviceVariable.DeviceId && v.IdVar == deviceVariable.IdVar && v.DeviceVariableId == deviceVariable.DeviceVariableId))
                            {
                                socketDeviceTemp.Device.DeviceVariables.Add(deviceVariable);
                            }
                        }
                        // A valid setting is kept only when its Channel is non-zero and its IdVar
                        // is set.
                        if (validSetting != null && validSetting.Channel != 0 && validSetting.IdVar != null)
                        {
                            validSetting.ChangeTracker.AcceptChanges();
                            if (!socketDeviceTemp.Device.VariableValidSettings.Any(dv => dv.DeviceId == validSetting.DeviceId && dv.IdVar == validSetting.IdVar && dv.ValidType == validSetting.ValidType))
                            {
                                socketDeviceTemp.Device.VariableValidSettings.Add(validSetting);
                            }
                        }
                    }
                    catch
                    {
                    }
                }

            }
            catch (Exception ex)
            {
                // Errors from the query or from building an entity are traced with code 11200 and
                // rethrown.
                TraceManager.TraceError(new PSException(11200, "Error loading socket devices for MainFrame export", ex));
                throw;
            }
            finally
            {
                // This method closes the reader and also closes the adapter's connection, whereas
                // the other query methods close and dispose only the reader.
                if (reader != null)
                {
                    reader.Close();
                }

                if (adapter != null)
                {
                    adapter.CloseConnection();
                }
            }
            return lstSocketDevicesDates;

        }



        #endregion

        #region "Helpers"

        /// <summary>
        /// Turns a value list into one or more "column IN (...)" clauses of at most 1000 quoted
        /// values each; 2500 values, for example, give three clauses of 1000, 1000 and 500. It
        /// consumes the input from the front with RemoveAt(0), leaving the list empty, and a null
        /// or empty list gives an empty result.
        /// </summary>
        private static List<String> GetInFilter(List<string> itemsToFilter, string columnToFilter)
        {
            List<string> result = new List<string>();

            if (itemsToFilter != null)
            {
                List<string> lstCurrentSplittedFilter = new List<string>();
                while (itemsToFilter.Count > 0)
                {
                    lstCurrentSplittedFilter.Add(String.Format("'{0}'", (itemsToFilter[0] ?? String.Empty).Replace("'", "''")));
                    itemsToFilter.RemoveAt(0);
                    // A clause is emitted when the chunk reaches 1000 values or the input runs
                    // out, and the chunk is then cleared for the next clause.
                    if (lstCurrentSplittedFilter.Count == 1000 || itemsToFilter.Count == 0)
                    {
                        result.Add(String.Format("{0} IN ({1})", columnToFilter, String.Join(",", lstCurrentSplittedFilter)));
                        lstCurrentSplittedFilter.Clear();
                    }
                }
            }

            return result;
        }

        #endregion
    }
}
