/*
 * Reads event and quality rows for devices straight from the database, and hands event inserts and
 * cleanup of temporary rows to AlternativeEventsCustomRepository. Each query method creates its
 * own PSDataAdapter, binds parameters, runs a data reader, and closes the reader and the
 * connection in finally. In the query methods, exceptions are caught rather than rethrown.
 * Depending on the method, a failure becomes a fallback date, the rows gathered so far, or an
 * empty list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;
using Meldelia.SynoVan.Domain.MainModule;
using Meldelia.SynoVan.Domain.MainModule.Entities;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Helpers;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Tracing;
using Meldelia.SynoVan.Infrastructure.Data.Core.Custom;
using Meldelia.SynoVan.Infrastructure.Data.MainModule.CustomMapping;

namespace Meldelia.SynoVan.Infrastructure.Data.MainModule.CustomRepositories
{
    public class EventsCustomRepository : CustomGenericRepository<Events>, IEventsRepository
    {
        /// <summary>
        /// The MAX aggregate returns exactly one row: the latest QUALITY DATETIME for one NOINS, or
        /// NULL when that device has no quality rows.
        /// </summary>
        private const string SELECT_MAXDATETIME_QUALITY = "select MAX(DATETIME) from QUALITY where NOINS = @NOINS";

        public EventsCustomRepository(ITraceManager traceManager)
            : base(traceManager)
        {
        }

        /// <summary>
        /// Gets the device last read.
        /// </summary>
        /// <param name="deviceId">The device id.</param>
        public DateTime GetDeviceLastRead(string deviceId)
        {
            var adapter = new PSDataAdapter();
            DbDataReader reader = null;
            // The fallback is midnight of the current local date, one year back. It is returned
            // when no row is read, when MAX yields NULL, or when the query throws.
            DateTime dtLastRead = DateTime.Now.Date.AddYears(-1);

            try
            {
                adapter.SetCommandText(SELECT_MAXDATETIME_QUALITY, CommandType.Text);
                adapter.AddParameterWithValue(ConstantHelper.NOINS, deviceId);

                reader = adapter.ExecuteDataReader();
                if (reader != null && reader.Read())
                {
                    Object _dtLastRead = reader[0];
                    // MAX over zero matching rows arrives as DBNull, which keeps the fallback
                    // instead of reaching Convert.
                    if (!(_dtLastRead is DBNull))
                    {
                        dtLastRead = Convert.ToDateTime(_dtLastRead);
                    }
                }
            }
            catch
            {                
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

            return dtLastRead;
        }

        public bool AddItems(List<AlternativeEvents> items)
        {
            // Inserts go to a new AlternativeEventsCustomRepository built with this repository's
            // trace manager, and its result is passed back unchanged.
            var eventsCustomRepository = new AlternativeEventsCustomRepository(TraceManager);
            return eventsCustomRepository.AddItems(items);
        }

        public List<Events> GetEventsFromDate(string deviceId, DateTime fromDate)
        {
            var events = new List<Events>();
            // The lower bound is inclusive, so an event stamped exactly at fromDate is returned.
            string sql = @"SELECT * FROM VEVENT_RES_READING WHERE NOINS = @NOINS AND DATETIME >= @fromDate";

            PSDataAdapter adapter = new PSDataAdapter();
            DbDataReader reader = null;

            try
            {
                adapter.SetCommandText(sql, CommandType.Text);
                adapter.AddParameterWithValue(ConstantHelper.NOINS, deviceId);
                adapter.AddParameterWithValue("fromDate", fromDate);

                reader = adapter.ExecuteDataReader();

                // Rows are mapped as they are read. If reading or mapping throws partway through,
                // the empty catch lets the method return the events collected up to that point.
                if (reader != null)
                {
                    while (reader.Read())
                        events.Add(MapEntity(reader, false));
                }
            }
            catch
            {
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

            return events;
        }

        /// <summary>
        /// Gets the events of a variable from a date.
        /// </summary>
        /// <param name="deviceId">The device id.</param>
        /// <param name="variable">The variable description.</param>
        /// <param name="fromDate">The from date.</param>
        public List<Events> GetEventsFromDate(string deviceId, string variable, DateTime fromDate)
        {
            var events = new List<Events>();
            
            // Joins the mapped event table to CONFIG on both IDVAR and NOINS, so only rows of the
            // variable whose CONFIG.DESCRIPTION equals the argument are kept.
            var sql = new StringBuilder(@"SELECT [TABLE].* FROM [TABLE], CONFIG WHERE [TABLE].NOINS = @NOINS AND CONFIG.DESCRIPTION = @Variable ");
            sql.Append(" AND CONFIG.IDVAR = [TABLE].IDVAR AND CONFIG.NOINS = [TABLE].NOINS AND DATETIME >= @fromDate ");
            // Replace swaps the ConstantHelper.TABLE token for the mapper's table name, so the
            // query runs against whatever table Events is mapped to.
            sql = sql.Replace(ConstantHelper.TABLE, Mapper.TableName);
        
            PSDataAdapter adapter = new PSDataAdapter();
            DbDataReader reader = null;

            try
            {
                adapter.SetCommandText(sql.ToString(), CommandType.Text);
                adapter.AddParameterWithValue(ConstantHelper.NOINS, deviceId);
                adapter.AddParameterWithValue("fromDate", fromDate);
                adapter.AddParameterWithValue("Variable", variable);

                reader = adapter.ExecuteDataReader();

                if (reader != null)
                {
                    while (reader.Read())
                        events.Add(MapEntity(reader, false));
                }
            }
            catch
            {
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

            return events;
        }

        public bool RemoveTMPItems()
        {
            // Removal of the TMP event rows is likewise handed to a new
            // AlternativeEventsCustomRepository, whose result is returned as is.
            var eventsCustomRepository = new AlternativeEventsCustomRepository(TraceManager);
            return eventsCustomRepository.RemoveTMP_Events();
        }

        /// <summary>
        /// Gets the WaveForm available events.
        /// </summary>
        /// <returns></returns>
        public List<Events> GetWaveFormAvailableEvents()
        {
            var adapter = new PSDataAdapter();
            DbDataReader reader = null;
            var waveFormAvailableEvents = new List<Events>();

            try
            {
                // Selects quality rows of every device whose NOINS contains the text -91 anywhere,
                // with no date filter.
                const string query = "select noins, datetime, enddt, seqnum from quality where noins like '%-91%'";

                adapter.SetCommandText(query, CommandType.Text);

                reader = adapter.ExecuteDataReader();

                if (reader.HasRows)
                {
                    while (reader.Read())
                    {
                        var availableEvent = new Events();
                        // Columns are read by ordinal in select order: NOINS trimmed of padding,
                        // start DATETIME, ENDDT, and SEQNUM stored as the decimal QualityId.
                        availableEvent.DeviceId = reader.GetString(0).Trim();
                        // GetDateTime throws on a NULL DATETIME or ENDDT, which sends the whole
                        // call into the catch.
                        availableEvent.DateTime = reader.GetDateTime(1);
                        availableEvent.EndDate = reader.GetDateTime(2);
                        availableEvent.QualityId = reader.GetDecimal(3);

                        waveFormAvailableEvents.Add(availableEvent);
                        
                    }
                }
                return waveFormAvailableEvents;
            }
            catch
            {
                // Unlike GetEventsFromDate, a failure here discards the rows already read, so
                // callers get either the full result or an empty list.
                waveFormAvailableEvents.Clear();
                return waveFormAvailableEvents;
            }
            finally { if (reader != null) reader.Close(); adapter.CloseConnection(); }
        }


        /// <summary>
        /// Gets the WaveForm available events.
        /// </summary>
        /// <returns></returns>
        public List<Events> GetWaveFormAvailableEvents(string deviceId, DateTime Begin)
        {
            var adapter = new PSDataAdapter();
            DbDataReader reader = null;
            var waveFormAvailableEvents = new List<Events>();

            try
            {
                // Same columns as the overload above, but limited to one device and to a DATETIME
                // at or after begin.
                const string query = "select noins, datetime, enddt, seqnum from quality where noins = @NOINS AND DATETIME >= @begin";

                adapter.SetCommandText(query, CommandType.Text);
                adapter.AddParameterWithValue(ConstantHelper.NOINS, deviceId);
                adapter.AddParameterWithValue("begin", Begin);

                reader = adapter.ExecuteDataReader();

                if (reader.HasRows)
                {
                    while (reader.Read())
                    {
                        // Rows go through MapEntity instead of ordinal reads, so which properties
                        // are filled depends on the mapping of Events.
                        var availableEvent = this.MapEntity(reader, false);
                        waveFormAvailableEvents.Add(availableEvent);
                    }
                }
                return waveFormAvailableEvents;
            }
            catch
            {
                waveFormAvailableEvents.Clear();
                return waveFormAvailableEvents;
            }
            finally { if (reader != null) reader.Close(); adapter.CloseConnection(); }
        }
    }
}
