/*
 * Groups three export-side repositories built on CustomGenericRepository. ExportLogRepository
 * purges old export log rows, FileSettingsRepository adds nothing to the base, and
 * LastExportDateRepository keeps per-device, per-export-type dates in the LAST_EXPORT table. All
 * hand-written SQL runs through a new PSDataAdapter per call with named parameters. Where a
 * statement uses placeholders, table and schema names come from the entity Mapper; the CMEP date
 * queries name LAST_EXPORT directly. The two CMEP queries return the earliest recorded date and
 * fall back to one month before today when none exists.
 */
using Meldelia.SynoVan.Domain.MainModule.Entities;
using Meldelia.SynoVan.Domain.MainModule.Entities.ImportExport;
using Meldelia.SynoVan.Domain.MainModule.ImportExport;
using Meldelia.SynoVan.Domain.Core.Entities;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Exceptions;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Helpers;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Tracing;
using Meldelia.SynoVan.Infrastructure.Data.Core;
using Meldelia.SynoVan.Infrastructure.Data.Core.Custom;
using Meldelia.SynoVan.Infrastructure.Data.MainModule.CustomMapping;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Linq.Expressions;
using System.Text;

namespace Meldelia.SynoVan.Infrastructure.Data.MainModule.ImportExport
{
    /// <summary>
    /// Repository with methods that interact with the ExportLog table
    /// </summary>
    public class ExportLogRepository : CustomGenericRepository<ExportLog>, IExportLogRepository
    {
        public ExportLogRepository(ITraceManager traceManager)
            : base(traceManager)
        {}

        /// <summary>
        /// Cleans the export Log after X persistent days
        /// </summary>
        /// <param name="persistentDays"></param>
        public void CleanExportLog(int persistentDays)
        {
            // The cutoff keeps the current time of day. With persistentDays = 30 it is exactly 30
            // days before now, and rows at or before that instant are deleted.
            DateTime date = DateTime.Now.AddDays(-persistentDays);

            // The [SCHEMA] and [TABLE] placeholders are filled from the mapper, so the statement
            // targets whatever table ExportLog is mapped to.
            string command = "DELETE [SCHEMA].[TABLE] WHERE EXPORT_DATE <= @exportDate".Replace("[SCHEMA]", Mapper.Schema).Replace("[TABLE]", Mapper.TableName);

            PSDataAdapter adapter = new PSDataAdapter();
            try
            {
                adapter.SetCommandText(command, System.Data.CommandType.Text);

                adapter.AddParameterWithValue("exportDate", date);
                adapter.ExecuteNonQuery(false);
            }
            catch (Exception ex)
            {
                // The failure is traced with code 13000 and then rethrown to the caller.
                TraceManager.TraceError(new PSException(13000, "Error cleaning log", ex));
                throw;
            }
            finally
            {
                if (adapter != null)
                {
                    // The connection is closed in every case, after success or failure.
                    adapter.CloseConnection();
                }
            }
        }
    }

    /// <summary>
    /// Exposes only the generic base operations for ExportFileSetting rows.
    /// </summary>
    public class FileSettingsRepository : CustomGenericRepository<ExportFileSetting>
    {
        public FileSettingsRepository(ITraceManager traceManager)
            : base(traceManager)
        {

        }
    }


    /// <summary>
    /// Repository with methods that interact with the LastExportDate table
    /// </summary>
    public class LastExportDateRepository : CustomGenericRepository<LastExportDate>, ILastExportDateRepository
    {
        public LastExportDateRepository(ITraceManager traceManager)
            : base(traceManager)
        {
        }



         
        /// <summary>
        /// Modify, must be used when a LastExportDate is default for a specific device
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public bool Modify(LastExportDate item)
        {
            //Not have to update
            if (item.ChangeTracker.State == ObjectState.Unchanged)
            {
                // An unchanged entity is treated as already saved: true is returned with no
                // database call.
                return true;
            }

            try
            {
                Mapper.GetMapSettingsForUpdate(item);
                string query = string.Empty;

                // The row is found by device id and export type together, so only START_EXPORT and
                // LAST_EXPORT of that one pair change.
                query = "UPDATE [SCHEMA].[TABLE] SET START_EXPORT = @START_EXPORT, LAST_EXPORT = @LAST_EXPORT WHERE NOINS = @NOINS AND EXPORT_TYPE = @EXPORT_TYPE";
                query = query.Replace("[SCHEMA]", Mapper.Schema);
                query = query.Replace(ConstantHelper.TABLE, Mapper.TableName);

                PSDataAdapter Adapter = new PSDataAdapter();
                Adapter.SetCommandText(query, System.Data.CommandType.Text);

                // DeviceId binds to the NOINS key and ExportDate binds to LAST_EXPORT. The NOINS
                // parameter name comes from ConstantHelper.
                Adapter.AddParameterWithValue(ConstantHelper.NOINS, item.DeviceId);
                Adapter.AddParameterWithValue("EXPORT_TYPE", item.ExportTypeString);
                Adapter.AddParameterWithValue("START_EXPORT", item.StartExport);
                Adapter.AddParameterWithValue("LAST_EXPORT", item.ExportDate);

                // The entity is marked unchanged only after the update runs without throwing, so a
                // failed update leaves its tracked state as it was.
                Adapter.ExecuteNonQuery(true);

                //Event for entity record
                item.MarkAsUnchanged();
            }
            catch (Exception ex)
            {
                // Errors are traced with code 5002 and reported as false instead of being thrown.
                TraceManager.TraceError(new PSException(5002, "Error Modifying entity of type : " + typeof(LastExportDate).ToString(), ex));
                return false;
            }

            return true;
        }
        
        /// <summary>
        /// Get the last export dates of a Device
        /// </summary>
        /// <param name="deviceId"></param>
        /// <returns></returns>
        public List<LastExportDate> GetDeviceLastExportDates(string deviceId)
        {
            // Returns, as a list, the entities whose DeviceId equals the argument. The device id
            // is also passed as the second argument of GetEntitiesByExpression.
            return GetEntitiesByExpression(x => x.DeviceId == deviceId, deviceId).ToList();
        }
        
        /// <summary>
        /// Get the minimum ExportDate of a list of LastExportDate, it's used only to
        /// export the OnDemand, the CME export takes all the hourly list
        /// </summary>
        /// <param name="deviceIds"></param>
        /// <returns></returns>
        public DateTime GetCMEPLastExportDate(List<string> deviceIds)
        {
            string devicesFilters = string.Empty;
            int deviceIndex = 0;
            // Builds one placeholder per device. For three ids the list becomes
            // @DEVICE0,@DEVICE1,@DEVICE2, and the loop below binds DEVICE0 to DEVICE2 in the same
            // order.
            foreach (var deviceId in deviceIds)
            {
                if (string.IsNullOrEmpty(devicesFilters))
                {
                    devicesFilters = string.Format("@DEVICE{0}", deviceIndex);
                }
                else
                {
                    devicesFilters += string.Format(",@DEVICE{0}", deviceIndex);
                }
                deviceIndex++;
            }

            // MIN over LAST_EXPORT yields one row whose EXPORT_DATE is NULL when no CMEP row
            // matches the devices.
            StringBuilder squery = new StringBuilder("SELECT MIN(LAST_EXPORT) EXPORT_DATE FROM LAST_EXPORT ");
            squery.Append(" WHERE NOINS IN (" + devicesFilters + ") ");
            squery.Append("AND EXPORT_TYPE = @EXPORT_TYPE");

            PSDataAdapter Adapter = new PSDataAdapter();
            DbDataReader reader = null;
            try
            {

                Adapter.SetCommandText(squery.ToString(), CommandType.Text);
                for (int i = 0; i < deviceIds.Count; i++)
                {
                    Adapter.AddParameterWithValue("DEVICE" + i, deviceIds[i]);
                }
                // Only CMEP dates are considered. The export type is bound by its enum name.
                Adapter.AddParameterWithValue("EXPORT_TYPE", ExportType.CMEP.ToString());

                reader = Adapter.ExecuteDataReader();
                if (reader.Read())
                {
                    object dbValue = reader["EXPORT_DATE"];

                    // A NULL minimum falls through to the default below instead of being
                    // converted.
                    if (!(dbValue is DBNull))
                    {
                        return Convert.ToDateTime(dbValue);
                    }
                }

                // Fallback when no date is recorded: midnight at the start of today, minus one
                // month.
                return DateTime.Now.Date.AddMonths(-1);

            }
            catch
            {
                throw;
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                    reader.Dispose();
                }
                if (Adapter != null)
                {
                    Adapter.CloseConnection();
                }
            }
        }

        /// <summary>
        /// Gets the minimum CMEP export date of all the devices
        /// </summary>
        /// <returns></returns>
        public DateTime GetCMEPLastExportDate()
        {
            // Same as the overload above but with no device filter, so the minimum is taken over
            // every device's CMEP row.
            string query = "SELECT MIN(LAST_EXPORT) EXPORT_DATE FROM LAST_EXPORT  WHERE EXPORT_TYPE = @EXPORT_TYPE";


            PSDataAdapter Adapter = new PSDataAdapter();
            DbDataReader reader = null;
            try
            {

                Adapter.SetCommandText(query, CommandType.Text);
                Adapter.AddParameterWithValue("EXPORT_TYPE", ExportType.CMEP.ToString());

                reader = Adapter.ExecuteDataReader();
                if (reader.Read())
                {
                    object dbValue = reader["EXPORT_DATE"];

                    if (!(dbValue is DBNull))
                    {
                        return Convert.ToDateTime(dbValue);
                    }
                }

                // Same fallback as above: midnight of today minus one month when no CMEP date
                // exists.
                return DateTime.Now.Date.AddMonths(-1);

            }
            catch
            {
                throw;
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                    reader.Dispose();
                }
                if (Adapter != null)
                {
                    Adapter.CloseConnection();
                }
            }
        }
    }
}
