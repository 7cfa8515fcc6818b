/*
 * Saves sockets together with their socket-device links and reads sockets back through
 * hand-written SQL. The two save paths, AddItems and AddItemsMeterSync, insert Added sockets and
 * update Modified ones through the base repository, then gather every socket's SocketDevices and
 * hand them to a SocketDevicesCustomRepository. Modify works on one socket and walks its links by
 * change-tracker state. The read methods build a statement for a PSDataAdapter, bind numbered
 * parameters, map rows with MapEntity and close the reader in a finally block. The save methods
 * trace failures as a PSException and return false instead of throwing.
 */
#region

using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using Meldelia.SynoVan.Domain.Core.Entities;
using Meldelia.SynoVan.Domain.MainModule.Entities;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Exceptions;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Helpers;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Tracing;
using Meldelia.SynoVan.Infrastructure.Data.Core.Custom;
using Meldelia.SynoVan.Infrastructure.Data.MainModule.CustomMapping;

#endregion

namespace Meldelia.SynoVan.Infrastructure.Data.MainModule.CustomRepositories
{
	/// <summary>
	/// Implements ISocketRepository on top of CustomGenericRepository&lt;Socket&gt;; the trace
	/// manager it receives is also handed to each child repository it creates.
	/// </summary>
	public class SocketCustomRepository : CustomGenericRepository<
		Meldelia.SynoVan.Domain.MainModule.Entities.Socket>,
		Meldelia.SynoVan.Domain.MainModule.ISocketRepository
	{
		public SocketCustomRepository (Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Tracing.ITraceManager traceManager)
			: base (traceManager) {}
		
		public Meldelia.SynoVan.Domain.MainModule.Entities.Socket GetSocketById (string socketId)
		{
			// The socket id goes both into the predicate and, as a separate argument, to the base
			// lookup.
			return GetEntityByExpression (c => c.SocketId == socketId, socketId);
		}

		/// <summary>
		/// Order matters: socket rows are written before their links. The first false result
		/// returns at once, and this method does not undo writes made before it.
		/// </summary>
		public override bool AddItems (IEnumerable<Meldelia.SynoVan.Domain.MainModule.Entities.Socket> items)
		{
			bool result = true;
			// Records the stage reached so the error trace names it; for example, a throw while
			// adding links is reported as "Step 5".
			var step = 0;
			try {
				step = 1;
				// Sockets in any other state get no socket write here, but their links are still
				// collected in step 4.
				var add = items.Where (d => d.ChangeTracker.State == ObjectState.Added);
				step = 2;
				result = base.AddItems (add);
				if (!result) {
					return result;
				}
				step = 3;
				// This calls base.Modify, not the override below, so a socket's links are not
				// synced one by one here; the bulk link pass that follows handles them.
				foreach (var item in items.Where (d => d.ChangeTracker.State == ObjectState.Modified)) {
					result = base.Modify (item);
					if (!result) {
						return result;
					}
				}
				step = 4;
				// Flattens the links of every socket, whatever the state of the socket or the
				// link.
				var socketDevices = new List<SocketDevices> ();
				foreach (var sockets in items) {
					foreach (var socket in sockets.SocketDevices) {
						socketDevices.Add (socket);
					}
				}
				step = 5;
				if (socketDevices.Count > 0) {
					var oldDate = DateTime.Now;
					TraceManager.TraceInfo (string.Format ("Adding [{0}] Socket Devices.", socketDevices.Count), "");
					// The lookup below loads the stored links that match the batch's distinct
					// device ids and distinct socket ids.
					var socketDeviceRepo = new SocketDevicesCustomRepository (TraceManager);
					//List of Sockets Devices Registered in BD
					var existing = socketDeviceRepo.GetSocketDevicesFromDevices (socketDevices.Select (p => p.DeviceId).Distinct ().ToList (),
																 socketDevices.Select (p => p.SocketId).Distinct ().ToList ());
					List<SocketDevices> listSocketDeviceToAdd = null;
					if (existing != null && existing.Count > 0) {
						// Drops a candidate when a stored link has the same DeviceId and either an
						// equal EndDate or an equal StartDate. Because nullable equality treats
						// null == null as true, two open-ended links on one device count as a
						// match.
						var nonExistingDeviceIds = socketDevices.Where (
							n => !existing.Where (a =>
												  a.DeviceId.Equals (n.DeviceId) &&
												  (((a.EndDate == n.EndDate) || a.StartDate == n.StartDate))).Select (
													  a => a.DeviceId).Contains (n.DeviceId));
						// Runs the same test on SocketId. A link survives only if neither its
						// device nor its socket has a stored row that shares its start or end
						// date.
						var data = nonExistingDeviceIds.Where (
							n => !existing.Where (a =>
												  a.SocketId.Equals (n.SocketId) &&
												  (((a.EndDate == n.EndDate) || a.StartDate == n.StartDate))).Select (
													  a => a.SocketId).Contains (n.SocketId));
						listSocketDeviceToAdd = new List<SocketDevices> ();
						//Clean Duplicates
						foreach (var socketDeviceToAdd in data.ToList ()) {
							// Removes duplicates within the batch: a candidate is kept only if no
							// already-kept link shares its device or socket and has an equal
							// EndDate or StartDate. Example: A(D1,S1,T1) is kept; B(D2,S1,T1)
							// shares S1 and T1 with A and is skipped.
							if (listSocketDeviceToAdd.Where (t =>
											   (t.DeviceId.Equals (socketDeviceToAdd.DeviceId) &&
												((t.EndDate == socketDeviceToAdd.EndDate) ||
												t.StartDate == socketDeviceToAdd.StartDate)) ||
											(t.SocketId.Equals (socketDeviceToAdd.SocketId) &&
											((t.EndDate == socketDeviceToAdd.EndDate) ||
											t.StartDate == socketDeviceToAdd.StartDate))).Count() == 0) {
								listSocketDeviceToAdd.Add (socketDeviceToAdd);
							}
						}
						// If every candidate was filtered out, no insert call is made.
						if (listSocketDeviceToAdd.Count > 0) {
							result = socketDeviceRepo.AddItems (listSocketDeviceToAdd.Distinct ());
							if (!result) {
								return result;
							}
						}
					} else {
						// With no stored matches, the whole batch is inserted after Distinct,
						// which relies on the SocketDevices type's own equality.
						result = socketDeviceRepo.AddItems (socketDevices.Distinct ());
						if (!result) {
							return result;
						}
					}
					TraceManager.TraceInfo (string.Format ("Socket Devices added succesfully. Time ellapsed {0}s.", (DateTime.Now - oldDate).TotalSeconds), "");
				}
				return true;
			} catch (Exception ex) {
				// Any exception becomes error 2210 carrying the step number, and the method
				// returns false.
				TraceManager.TraceError (new PSException (2210, string.Format ("Error saving sockets. Step {0}", step), ex), "");
				return false;
			}
		}

		/// <summary>
		/// Updates the socket row, then each link by its own state: Modified links are updated,
		/// Added links are inserted, and links in other states are left alone. Links removed from
		/// the collection are then deleted. An exception is traced as 2201 and returns false.
		/// </summary>
		public override bool Modify (Meldelia.SynoVan.Domain.MainModule.Entities.Socket item)
		{
			var result = true;
			try {
				result = base.Modify (item);
				if (!result) {
					return result;
				}
				var repo = new SocketDevicesCustomRepository (this.TraceManager);
				foreach (var sDev in item.SocketDevices)
				{
					if (sDev.ChangeTracker.State == ObjectState.Modified)
					{
						TraceManager.TraceInfo (string.Format ("Updating socketDevice : socket {0}, Device {1}", sDev.SocketId, sDev.DeviceId), "");
						result = repo.Modify (sDev);
						if (!result) {
							return result;
						}
					}
					else if (sDev.ChangeTracker.State == ObjectState.Added)
					{
						TraceManager.TraceInfo (string.Format ("Inserting socketDevice : socket {0}, Device {1}", sDev.SocketId, sDev.DeviceId), "");
						// An added link is given the parent's SocketId before insertion, so it is
						// stored under this socket.
						sDev.SocketId = item.SocketId;
						result = repo.Add (sDev);
						if (!result) {
							return result;
						}
					}
				}
				// The property lookup resolves to the name "SocketDevices", the same key read on
				// the next line.
				if (item.ChangeTracker.ObjectsRemovedFromCollectionProperties.ContainsKey (typeof(Socket).GetProperty ("SocketDevices").Name))
				{
					foreach(var aux in item.ChangeTracker.ObjectsRemovedFromCollectionProperties["SocketDevices"])
					{
						repo.Remove (aux as SocketDevices);
					}
				}
				// Reached only when every step succeeded. An early false return skips it, so the
				// tracker keeps its pending state.
				item.ChangeTracker.AcceptChanges();
			} catch (Exception e) {
				TraceManager.TraceError (new PSException (2201, "Error updating socket", e), "");
				return false;
			}
			return true;
		}


        /// <summary>
        /// The left joins return the socket even when it has no open link. The subquery keeps only
        /// link rows for this socket whose END_DATE is null, and TOPOLOGY is joined through the
        /// link's NOINS. Only the first row is read, so if there are several open links only one is
        /// used. The result is null when the id is not found. There is no catch: errors propagate
        /// after the reader is closed.
        /// </summary>
        public Meldelia.SynoVan.Domain.MainModule.Entities.Socket GetSocketForImport(string socketId)
        {
            PSDataAdapter ctrl = new PSDataAdapter();
            DbDataReader reader = null;
            Socket socket = null;

            try
            {
                var returnStatement = new System.Text.StringBuilder("SELECT * FROM SOCKETS LEFT JOIN ");
                returnStatement.Append(" (SELECT * FROM DEVICE_SOCKET_DATES WHERE IDSOCKET = @IDSOCKET AND DEVICE_SOCKET_DATES.END_DATE IS NULL) D ON ");
                returnStatement.Append(" SOCKETS.IDSOCKET = D.IDSOCKET ");
                returnStatement.Append(" LEFT JOIN  TOPOLOGY ON  D.NOINS = TOPOLOGY.NOINS WHERE SOCKETS.IDSOCKET = @IDSOCKET ");

                ctrl.SetCommandText(returnStatement.ToString(),
                                    System.Data.CommandType.Text);
   
                ctrl.AddParameterWithValue("IDSOCKET", socketId);

                reader = ctrl.ExecuteDataReader();
                DeviceCustomRepository repoDeviceCustom = new DeviceCustomRepository(this.TraceManager);

                if (reader.Read())
                {
                    socket = MapEntity(reader);

                    var valueNoins = reader[ConstantHelper.NOINS];
                    // A device is mapped from the same joined row only when NOINS holds a value.
                    if (!(valueNoins is DBNull))
                    {
                        Device devicen = repoDeviceCustom.MapEntity(reader, detailIs: true);
                        SocketDevices sDevicen = new SocketDevices();
                        sDevicen.Device = devicen;
                        // StartDate is set to the current time, not read from the stored link, and
                        // SocketId is left unset.
                        sDevicen.StartDate = DateTime.Now;
                        socket.SocketDevices.Add(sDevicen);
                    }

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
            return socket;
        }

        /// <summary>
        /// Returns up to 50 sockets whose field contains filterValue, ordered by orderbyValue and
        /// excluding the ids in exceptSockets. exceptSockets must not be null; an empty list omits
        /// the NOT IN clause. Errors propagate once the reader is closed.
        /// </summary>
        public List<Socket> GetSocketByField(string field, string orderbyValue, string filterValue, List<string> exceptSockets)
        {
            string exceptSocketIds = string.Empty;
            int exceptIndex = 0;
            foreach (string socketId in exceptSockets)
            {
                if (String.IsNullOrEmpty(exceptSocketIds))
                {
                    // Builds one placeholder per excluded id; ["A","B"] gives
                    // "@EXCEPTSOCKET0,@EXCEPTSOCKET1". The loop at the binding step uses the same
                    // indexes.
                    exceptSocketIds = string.Format("@EXCEPTSOCKET{0}", exceptIndex); 
                }
                else
                {
                    exceptSocketIds += string.Format(",@EXCEPTSOCKET{0}", exceptIndex);
                }
                exceptIndex++;
            }


            PSDataAdapter ctrl = new PSDataAdapter();
            DbDataReader reader = null;
            var lst = new List<Socket>();

            try
            {
                var statement = string.Empty;
                // Oracle caps the result with ROWNUM < 51, which it evaluates before ORDER BY, so
                // the 50 rows are picked before sorting. The other form, TOP(50), takes the first
                // 50 after sorting.
                if (PSConnection.Provider == PSProvider.Oracle )
                {
                    if (exceptSockets.Count > 0)
                    {
                        statement = string.Format("SELECT * FROM [TABLE] WHERE ROWNUM < 51 AND [FIELD] LIKE (@FIELDSTRING) AND IDSOCKET NOT IN ({0}) ORDER BY [ORDERFIELD]", exceptSocketIds);
                    }
                    else
                    {
                        statement = "SELECT * FROM [TABLE] WHERE ROWNUM < 51 AND [FIELD] LIKE (@FIELDSTRING) ORDER BY [ORDERFIELD]";
                    }
                }
                else
                {
                    if (exceptSockets.Count > 0)
                    {
                        statement = string.Format("SELECT TOP(50) * FROM [TABLE] WHERE [FIELD] LIKE (@FIELDSTRING) AND IDSOCKET NOT IN ({0}) ORDER BY [ORDERFIELD]", exceptSocketIds);
                    }
                    else
                    {
                        statement = "SELECT TOP(50) * FROM [TABLE] WHERE [FIELD] LIKE (@FIELDSTRING) ORDER BY [ORDERFIELD]";
                    }
                }

                // field and orderbyValue are trimmed property names that Mapper turns into column
                // names. They are placed directly in the SQL text, not bound as parameters.
                statement = statement.Replace("[FIELD]", Mapper.GetPropertyColumnName(field.Trim()));
                statement = statement.Replace(ConstantHelper.TABLE, Mapper.TableName);
                statement = statement.Replace("[ORDERFIELD]", Mapper.GetPropertyColumnName(orderbyValue.Trim()));

                ctrl.SetCommandText(statement, System.Data.CommandType.Text);
                // Wraps the filter for a substring match; "12" becomes "%12%".
                ctrl.AddParameterWithValue("FIELDSTRING", string.Format("%{0}%", filterValue));
                for (int index = 0; index < exceptSockets.Count; index++)
                {
                    ctrl.AddParameterWithValue(string.Format("EXCEPTSOCKET{0}", index), exceptSockets[index]);
                }
                reader = ctrl.ExecuteDataReader();
                while (reader.Read())
                {
                    lst.Add(MapEntity(reader));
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
            return lst;
        }

        /// <summary>
        /// The inner join means a socket without an open link (END_DATE null) is not found, and the
        /// method returns null. The match is on the USER_DEFINED01 column, and only the first row
        /// is used.
        /// </summary>
        public Meldelia.SynoVan.Domain.MainModule.Entities.Socket GetSocketByNcuenta(string nCuenta)
        {
            PSDataAdapter ctrl = new PSDataAdapter();
            DbDataReader reader = null;
            Socket socket = null;

            try
            {
                var returnStatement = "SELECT * FROM SOCKETS INNER JOIN DEVICE_SOCKET_DATES ON SOCKETS.IDSOCKET = DEVICE_SOCKET_DATES.IDSOCKET WHERE SOCKETS.USER_DEFINED01 = @NCuenta AND DEVICE_SOCKET_DATES.END_DATE IS NULL";

                ctrl.SetCommandText(returnStatement, System.Data.CommandType.Text);

                ctrl.AddParameterWithValue("NCuenta", nCuenta);

                reader = ctrl.ExecuteDataReader();
                DeviceCustomRepository repoDeviceCustom = new DeviceCustomRepository(this.TraceManager);

                if (reader.Read())
                {
                    socket = MapEntity(reader);

                    var valueNoins = reader["NOINS"];
                    if (!(valueNoins is DBNull))
                    {
                        Device devicen = repoDeviceCustom.MapEntity(reader, detailIs: true);
                        SocketDevices sDevicen = new SocketDevices();
                        sDevicen.Device = devicen;
                        sDevicen.StartDate = DateTime.Now;
                        socket.SocketDevices.Add(sDevicen);
                    }
                }
            }
            catch (Exception)
            {
                // A bare throw rethrows the exception with its stack intact; the finally block
                // still closes the reader.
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
            return socket;
        }


        /// <summary>
        /// Looks up the given ids with a single IN query. Only the IDSOCKET column is selected, so
        /// each mapped socket is built from that column alone.
        /// </summary>
        public List<Socket> GetSocketsforImport(List<string> socketIds)
        {
            List<string> ls = new List<string>();

            socketIds.ForEach(delegate(String x)
            {
                // ls.Count is read before the add, so the placeholders are numbered 0, 1, 2… in
                // step with the binding loop below.
                ls.Add(string.Format("@IDSOCKET{0}", ls.Count));
            });
            
            string codSocket = String.Join(",", ls);

            PSDataAdapter ctrl = new PSDataAdapter();
            DbDataReader reader = null;
            var lst = new List<Socket>();

            try
            {
                string statement = string.Format("SELECT IDSOCKET FROM [TABLE] WHERE [TABLE].IDSOCKET IN ({0})", codSocket);
                statement = statement.Replace("[SCHEMA]", Mapper.Schema).Replace("[TABLE]", Mapper.TableName);
                ctrl.SetCommandText(statement, System.Data.CommandType.Text);
                for (int index = 0; index < socketIds.Count; index++)
                {
                    ctrl.AddParameterWithValue(string.Format("IDSOCKET{0}", index), socketIds[index]);
                }
                reader = ctrl.ExecuteDataReader();
                while (reader.Read())
                {
                    Socket device = MapEntity(reader);
                    lst.Add(device);
                }
            }
            catch (Exception ex)
            {
                // On failure the error text is stored in PSConnection.ErrorMessage and traced as
                // 2200. The sockets mapped so far, possibly none, are still returned.
                PSConnection.ErrorMessage = ex.ToString();
                 TraceManager.TraceError(new PSException(2200, "Error loading device for import", ex), "");
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                    reader.Dispose();
                }
            }
            return lst;
        }

        /// <summary>
        /// Deletes link rows whose socket no longer exists in SOCKETS. Failures are traced as 2020
        /// and are not rethrown.
        /// </summary>
        public void CleanSocketDevices()
        {
            string deleteSocketDevices = @"DELETE FROM DEVICE_SOCKET_DATES WHERE IDSOCKET NOT IN (SELECT IDSOCKET FROM SOCKETS)";
            PSDataAdapter ctrl = new PSDataAdapter();

            try
            {
                ctrl.SetCommandText(deleteSocketDevices, System.Data.CommandType.Text);
                ctrl.ExecuteNonQuery(false);
            }
            catch (Exception ex)
            {
                TraceManager.TraceError(new PSException(2020, "Error Cleanning socket Devices", ex), "");
            }
        }

        /// <summary>
        /// Handles sockets the same way as AddItems, but skips the comparison with stored links.
        /// All links go to the link repository in one call.
        /// </summary>
        public bool AddItemsMeterSync(List<Socket> items)
        {
            bool result = true;
            var step = 0;
            try
            {
                step = 1;
                var add = items.Where(d => d.ChangeTracker.State == ObjectState.Added);
                step = 2;
                result = base.AddItems(add);
                if (!result)
                {
                    return result;
                }
                step = 3;
                foreach (var item in items.Where(d => d.ChangeTracker.State == ObjectState.Modified))
                {
                    result = base.Modify(item);
                    if (!result)
                    {
                        return result;
                    }
                }
                step = 4;
                // SelectMany flattens every socket's links, and Distinct removes repeats using the
                // SocketDevices type's own equality.
                var socketDevices = items.SelectMany(socket => socket.SocketDevices).Distinct().ToList();
                step = 5;
                if (socketDevices.Count > 0)
                {
                    var oldDate = DateTime.Now;
                    TraceManager.TraceInfo(string.Format("Adding [{0}] Socket Devices.", socketDevices.Count), "");
                    SocketDevicesCustomRepository socketDeviceRepo = new SocketDevicesCustomRepository(TraceManager);

                    foreach (SocketDevices dtls in socketDevices)
                    {
                        // Each link that has an EndDate is marked Modified before the call below,
                        // while open links keep their existing state. This changes the caller's
                        // objects in place.
                        if (dtls.EndDate.HasValue)
                        {
                            dtls.ChangeTracker.State = ObjectState.Modified;
                        }
                    }

                    result = socketDeviceRepo.AddItems(socketDevices);
                    if (!result)
                    {
                        return result;
                    }

                    TraceManager.TraceInfo(string.Format("Socket Devices added succesfully. Time ellapsed {0}s.", (DateTime.Now - oldDate).TotalSeconds), "");
                }
                return true;
            }
            catch (Exception ex)
            {
                // Uses the same error code and step reporting as AddItems.
                TraceManager.TraceError(new PSException(2210, string.Format("Error saving sockets. Step {0}", step), ex), "");
                return false;
            }
        }
 	}
}
