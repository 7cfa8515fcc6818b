/*
 * Reads and writes per-device last-read timestamps: the latest load-profile reading time, the
 * stored last-read row, and the last register date. Queries either bind parameters or inline
 * device ids as quoted literals with their single quotes doubled. Table and column names come from
 * the inherited Mapper. Each method opens its own adapter and closes the reader and the connection
 * in finally. Errors are traced through TraceManager as PSException and become null, an empty or
 * partial result, or false. AddItems replaces rows by deleting the devices' existing rows before
 * the base insert.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Meldelia.SynoVan.Domain.MainModule;
using Meldelia.SynoVan.Domain.MainModule.Entities;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Exceptions;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Helpers;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Tracing;
using Meldelia.SynoVan.Infrastructure.Data.Core.Custom;
using Meldelia.SynoVan.Infrastructure.Data.MainModule.CustomMapping;
using System.Data;
using System.Data.Common;
using System.Linq;
using ReflectionHelper = Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Helpers.ReflectionHelper;

namespace Meldelia.SynoVan.Infrastructure.Data.MainModule.CustomRepositories
{
    public class LastReadCustomRepository : CustomGenericRepository<LastRead>, ILastReadRepository
    {
        public LastReadCustomRepository(ITraceManager traceManager)
            : base(traceManager)
        {

        }

        /// <summary>
        /// Gets the device last read.
        /// </summary>
        /// <param name="deviceId">The device id.</param>
        public LastRead GetDeviceLastRead(string deviceId)
        {
            // Takes the latest UTCDATETIME across all load-profile readings whose reading detail
            // belongs to the device. As an aggregate this yields one row, holding NULL when the
            // device has no readings.
            string sql = @"SELECT MAX(UTCDATETIME) AS UTCLASTREAD_M FROM LOAD_PROFILE_READING WHERE ID_READING_DETAIL IN " +
                         "(SELECT ID_READING_DETAIL FROM READING_DETAIL WHERE NOINS = @deviceId) ";

            LastRead lastRead = null;
            PSDataAdapter adapter = new PSDataAdapter();

            DbDataReader reader = null;

            try
            {

                adapter.SetCommandText(sql, CommandType.Text);
                adapter.AddParameterWithValue("deviceId", deviceId);

                reader = adapter.ExecuteDataReader();

                if (reader != null)
                {
                    int row = 0;
                    while (reader.Read())
                    {
                        // Because MAX returns a row even when there are no readings, a LastRead is
                        // created anyway; only a missing row or an error leaves null. DeviceId is
                        // never set here.
                        if (lastRead == null)
                        {
                            lastRead = new LastRead();
                        }

                        // Only the first row feeds DateTime, and the counter ignores any further
                        // rows.
                        if (row == 0)
                        {
                            if (!(reader["UTCLASTREAD_M"] is DBNull))
                            {
                                lastRead.DateTime = Convert.ToDateTime(reader["UTCLASTREAD_M"]);
                            }
                        }
                        row++;
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are traced with code 2020, and the method then returns whatever lastRead
                // holds at that point.
                TraceManager.TraceError(new PSException(2020, "Error loading last read date.", ex), String.Empty);
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();                   
                    reader.Dispose();
                }

                if (adapter != null)
                {
                    adapter.CloseConnection();
                }
            }

            return lastRead;
        }

        /// <summary>
        /// Gets the devices last read.
        /// </summary>
        /// <param name="deviceIds">The device ids.</param>
        public List<LastRead> GetDevicesLastRead(List<String> deviceIds)
        {
            List<string> idsString = new List<string>();
            // Each id is upper-cased, has its single quotes doubled, and is wrapped in quotes: for
            // a and b'c the IN list becomes 'A','B''C'. An empty list gives IN (), which the
            // database rejects, so the catch leaves an empty result.
            deviceIds.ForEach(x => idsString.Add(String.Format("'{0}'", x.ToUpper().Replace("'", "''"))));

            StringBuilder sql = new StringBuilder();
            // The CTE finds each device's latest UTCDATETIME. The outer query joins back on device
            // and that time to fetch the local DATETIME of the same reading, so a device with
            // several readings at that exact time yields several entries.
            sql.Append("WITH TMP_UTCDATETIME AS ");
            sql.Append("(SELECT NOINS, MAX(UTCDATETIME) AS UTCDATETIME FROM READING_DETAIL INNER JOIN LOAD_PROFILE_READING ON ");
            sql.Append(String.Format("READING_DETAIL.ID_READING_DETAIL = LOAD_PROFILE_READING.ID_READING_DETAIL WHERE READING_DETAIL.NOINS IN ({0})", String.Join(",", idsString)));
            sql.Append("GROUP BY NOINS) SELECT READING_DETAIL.NOINS, DATETIME, TMP_UTCDATETIME.UTCDATETIME FROM ");
            sql.Append("LOAD_PROFILE_READING INNER JOIN READING_DETAIL ON READING_DETAIL.ID_READING_DETAIL = LOAD_PROFILE_READING.ID_READING_DETAIL ");
            sql.Append(@"INNER JOIN TMP_UTCDATETIME ON TMP_UTCDATETIME.NOINS = READING_DETAIL.NOINS AND TMP_UTCDATETIME.UTCDATETIME = LOAD_PROFILE_READING.UTCDATETIME");
            
            List<LastRead> lastReads = new List<LastRead>();
            PSDataAdapter adapter = new PSDataAdapter();
            DbDataReader reader = null;
            try
            {
                adapter.SetCommandText(sql.ToString(), CommandType.Text);

                reader = adapter.ExecuteDataReader();
                if (reader != null)
                {
                    while (reader.Read())
                    {
                        var lastRead = new LastRead()
                        {
                            DeviceId = reader[ConstantHelper.NOINS].ToString()
                        };

                        // A DBNull column leaves the LastRead default in place instead of reaching
                        // Convert.
                        if (!(reader[ConstantHelper.DATE_TIME1] is DBNull))
                        {
                            lastRead.DateTime = Convert.ToDateTime(reader["DATETIME"]);
                        }
                        if (!(reader["UTCDATETIME"] is DBNull))
                        {
                            lastRead.LastLoadProfileUTCDateTime = Convert.ToDateTime(reader["UTCDATETIME"]);
                        }

                        lastReads.Add(lastRead);
                    }
                }
            }
            catch (Exception ex)
            {
                TraceManager.TraceError(new PSException(2020, "Error loading last read date.", ex), String.Empty);
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }

                if (adapter != null)
                {
                    adapter.CloseConnection();
                }
            }

            return lastReads;
        }

        /// <summary>
        /// Tries the get max last read.
        /// </summary>
        /// <param name="devices">The devices.</param>
        /// <param name="lastRead">The last read.</param>
        public bool TryGetMaxLastRead(List<String> devices, out DateTime lastRead)
        {
            // Ids are quote-escaped as elsewhere but, unlike in GetDevicesLastRead, they are not
            // upper-cased.
            string deviceIds = String.Join(",", devices.Select(d => String.Format("'{0}'", d.Replace("'", "''"))).ToList());
            var sql = String.Format("SELECT MAX([LastRead]) MaxLastRead FROM [Table] WHERE [Device] IN ({0})", deviceIds);
            
            // The placeholders become the mapped table and the columns mapped to LastRead.DateTime
            // and LastRead.DeviceId, so the query follows the entity mapping.
            sql = sql.Replace("[Table]", Mapper.TableName);
            sql = sql.Replace("[LastRead]", Mapper.GetPropertyColumnName(ReflectionHelper.GetPropertyName(() => new LastRead().DateTime)));
            sql = sql.Replace("[Device]", Mapper.GetPropertyColumnName(ReflectionHelper.GetPropertyName(() => new LastRead().DeviceId)));
            
            PSDataAdapter adapter = new PSDataAdapter();
            DbDataReader reader = null;
            // When false is returned, lastRead still holds today's date.
            lastRead = DateTime.Today;

            try
            {
                adapter.SetCommandText(sql, CommandType.Text);

                reader = adapter.ExecuteDataReader();
                if (reader.Read())
                {
                    // MAX always yields a row, so when no device matches the value is DBNull. The
                    // cast then throws, and the catch returns false.
                    lastRead = (DateTime)reader["MaxLastRead"];
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                TraceManager.TraceError(new PSException(2020, "Error loading last read date.", ex), String.Empty);
                return false;
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
                if (adapter != null)
                {
                    adapter.CloseConnection();
                }
            }

            return true;
        }

        /// <summary>
        /// Gets the register last read.
        /// </summary>
        /// <param name="deviceId">The device id.</param>
        public LastRead GetRegisterLastRead(string deviceId)
        {
            // Reads the stored row for the device from the mapped schema and table; only the first
            // row is used.
            string sql = @"SELECT * FROM [SCHEMA].[TABLE] WHERE NOINS = @deviceId";

            sql = sql.Replace("[SCHEMA]", Mapper.Schema).Replace("[TABLE]", Mapper.TableName);
            LastRead lastRead = null;
            
            PSDataAdapter adapter = new PSDataAdapter();
            DbDataReader reader = null;

            try
            {
                adapter.SetCommandText(sql, CommandType.Text);
                adapter.AddParameterWithValue("deviceId", deviceId);
                reader = adapter.ExecuteDataReader();

                if (reader != null && reader.Read())
                {
                    lastRead = MapEntity(reader, false);
                    // A missing or MinValue register date is replaced with the fixed year-1900
                    // default, the same fallback GetLastRegister uses.
                    if (lastRead.LastRegisterDatetime == null || lastRead.LastRegisterDatetime == DateTime.MinValue)
                    {
                        lastRead.LastRegisterDatetime = new DateTime(1900, 1, 1);
                    }
                }
            }
            catch (Exception ex)
            {
                TraceManager.TraceError(new PSException(2020, "Error loading last read date.", ex), String.Empty);
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();                   
                    reader.Dispose();
                }

                if (adapter != null)
                {
                    adapter.CloseConnection();
                }
            }

            // null is returned both when the device has no row and when the query failed.
            return lastRead;
        }

        public override bool AddItems(IEnumerable<LastRead> items)
        {
            // An empty batch succeeds without touching the database.
            if (items.Count() == 0)
            {
                return true;
            }

            try
            {
                List<string> deviceIds = new List<string>();
                // Each distinct DeviceId is quote-escaped; a null id formats as the empty literal
                // ''.
                items.Select(i => i.DeviceId).Distinct().ToList().ForEach(x => deviceIds.Add(String.Format("'{0}'", x == null ? x : x.Replace("'", "''"))));
                // The devices' existing rows are deleted first, so the insert below replaces their
                // stored last reads.
                PartitionedDelete(Mapper.TableName, Mapper.GetPropertyColumnName(ReflectionHelper.GetPropertyName(() => new LastRead().DeviceId)), deviceIds);
            }
            catch (Exception e)
            {
                // If the delete fails, it is traced with code 5021 and false is returned before
                // any insert is attempted.
                TraceManager.TraceError(new PSException(5021, "Error removing last reads", e), String.Empty);
                return false;
            }
            
            return base.AddItems(items);
        }

        public Dictionary<string,DateTime> GetLastRegister(List<string> deviceIds)
        {
            string sql;

            // An empty id list returns null rather than an empty dictionary, so callers must check
            // for null.
            if (deviceIds.Count == 0)
            {
                return null;
            }

            string idsString = string.Empty;

            PSDataAdapter adapter = new PSDataAdapter();
            DbDataReader reader = null;
            List<string> ids = new List<string>();
            Dictionary<string, DateTime> series = new Dictionary<string, DateTime>();

            deviceIds.ForEach(x => ids.Add(String.Format("'{0}'", x == null ? x : x.Replace("'", "''"))));
            idsString = String.Join(",", ids);
            
            try
            {
                sql = String.Format("SELECT NOINS, LASTREAD.LAST_REGISTER_DATETIME AS LAST_REGISTER FROM LASTREAD WHERE LASTREAD.NOINS IN ({0})", idsString);

                adapter.SetCommandText(sql, CommandType.Text);
                reader = adapter.ExecuteDataReader();

                LastReadCustomRepository customLast = new LastReadCustomRepository(TraceManager);
                while (reader.Read())
                {
                    DateTime dt;

                    // NULL or empty values fall back to the year-1900 default; other values are
                    // parsed from their string form.
                    if (!(reader["LAST_REGISTER"] is DBNull) && !string.IsNullOrEmpty(reader["LAST_REGISTER"].ToString()))
                    {
                        dt = Convert.ToDateTime(reader["LAST_REGISTER"].ToString());
                    }
                    else
                    {
                        dt = new DateTime(1900, 1, 1);
                    }

                    // Keys are the NOINS text. A repeated NOINS makes Add throw, which is traced
                    // with code 2200 and leaves the returned dictionary with the entries read so
                    // far.
                    series.Add(reader["NOINS"].ToString(), dt);
                }                

            }
            catch (Exception ex)
            {
                TraceManager.TraceError(new PSException(2200, "Error loading device for import", ex), string.Empty);
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                    reader.Dispose();
                }

                if (adapter != null)
                {
                    adapter.CloseConnection();
                }
            }

            return series;
        }

    }


}
