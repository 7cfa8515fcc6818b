/*
 * Reads load profile readings from a relational store with hand-built SQL and turns each result
 * row into a LoadProfileReading. The related reading detail, device variable and, for grouped
 * queries, date objects are filled from the same row by sibling repositories. Each reader-based
 * method follows one sequence: build the SQL text, set it on a new PSDataAdapter, bind named
 * parameters, stream rows through a DbDataReader, then in a finally block close the reader and
 * after it the adapter's connection. Their failures are traced through the inherited TraceManager
 * as numbered PSExceptions and not rethrown, so callers get whatever rows were mapped before the
 * error. Day ranges are compared as yyyyMMdd-style keys against ID_DATE, and list filters are
 * spliced into IN clauses by GetListAsString.
 */
namespace Meldelia.SynoVan.Infrastructure.Data.MainModule.CustomRepositories
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.Common;
    using System.Linq;
    using System.Text;
    using Meldelia.SynoVan.Domain.MainModule;
    using Meldelia.SynoVan.Domain.MainModule.Entities;
    using Meldelia.SynoVan.Domain.MainModule.Entities.Custom;
    using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Exceptions;
    using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Helpers;
    using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Tracing;
    using Meldelia.SynoVan.Infrastructure.Data.Core.Custom;
    using Meldelia.SynoVan.Infrastructure.Data.MainModule.CustomMapping;

    /// <summary>
    /// Class implementation for Load Profile Reading Entity Custom Repository
    /// </summary>
    public class LoadProfileReadingCustomRepository : CustomGenericRepository<LoadProfileReading>, ILoadProfileRepository
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="LoadProfileReadingCustomRepository"/> class.
        /// </summary>
        /// <param name="traceManager">The trace manager.</param>
        public LoadProfileReadingCustomRepository(ITraceManager traceManager)
            : base(traceManager)
        {
        }

        #endregion

        #region ILoadProfileRepository Members

        /// <summary>
        /// Returns one device's readings at or after fromDate for one variable; byidvar picks
        /// whether variable is compared with CONFIG.IDVAR or CONFIG.DESCRIPTION. The DATETIME
        /// comparison uses the full fromDate including its time of day, unlike the range methods,
        /// which compare whole-day keys.
        /// </summary>
        public List<LoadProfileReading> GetLoadProfileFromDate(string deviceId, string variable, DateTime fromDate, bool byidvar)
        {
            // Filled row by row inside the try and returned after the finally block, so after a
            // failure it holds only the rows mapped before the error.
            List<LoadProfileReading> result = new List<LoadProfileReading>();

            // Three-table implicit join: CONFIG and READING_DETAIL must agree on NOINS (and on
            // IDVAR two lines below), and each LOAD_PROFILE_READING row is tied to its
            // READING_DETAIL by ID_READING_DETAIL. SELECT * puts the columns of all three tables
            // in one row, and the three mappers in the loop each read from that same reader
            // position.
            StringBuilder query = new StringBuilder("SELECT * FROM LOAD_PROFILE_READING, READING_DETAIL, CONFIG WHERE CONFIG.NOINS = READING_DETAIL.NOINS ");
            query.Append(" AND LOAD_PROFILE_READING.ID_READING_DETAIL = READING_DETAIL.ID_READING_DETAIL ");
            query.Append(" AND CONFIG.[SEARCHFIELD] = @Variable ");
            query.Append(" AND READING_DETAIL.IDVAR = CONFIG.IDVAR ");
            query.Append(" AND READING_DETAIL.NOINS = @NOINS AND DATETIME >= @fromDate ");

            // The placeholder is replaced with IDVAR when byidvar is set, otherwise with
            // DESCRIPTION, so the Variable argument is matched against the chosen CONFIG column.
            string searchField = byidvar ? "IDVAR" : "DESCRIPTION";
            // The replacement happens before SetCommandText, so only the chosen column name
            // reaches the command text.
            query = query.Replace("[SEARCHFIELD]", searchField);

            // A new adapter is created on each call and its connection is closed in the finally
            // block, so no open connection is left behind between calls on this repository.
            PSDataAdapter dataAdapter = new PSDataAdapter();
            DbDataReader dataReader = null;
            // Helper repositories built with this instance's TraceManager; only their MapEntity
            // methods are used here, to fill the navigation objects from the current row.
            ReadingDetailCustomRepository readingDetailRepository = new ReadingDetailCustomRepository(this.TraceManager);
            DeviceVariableRepository variableRepository = new DeviceVariableRepository(this.TraceManager);

            try
            {
                dataAdapter.SetCommandText(query.ToString(), CommandType.Text);
                // ConstantHelper.NOINS must name the same parameter as the @NOINS placeholder, and
                // the literal names fromDate and Variable must match @fromDate and @Variable in
                // the SQL text.
                dataAdapter.AddParameterWithValue(ConstantHelper.NOINS, deviceId);
                dataAdapter.AddParameterWithValue("fromDate", fromDate);
                dataAdapter.AddParameterWithValue("Variable", variable);

                // Execute Command
                dataReader = dataAdapter.ExecuteDataReader();

                // A null reader is treated as no rows and leaves the result empty.
                if (dataReader != null)
                {
                    while (dataReader.Read())
                    {
                        // Map entity and add list
                        LoadProfileReading readingRegister = this.MapEntity(dataReader, false);
                        // The next line writes Variable through ReadingDetail, so ReadingDetail
                        // has to be assigned first; swapping these two lines would break that
                        // dependency.
                        readingRegister.ReadingDetail = readingDetailRepository.MapEntity(dataReader, true);
                        readingRegister.ReadingDetail.Variable = variableRepository.MapEntity(dataReader, true);
                        result.Add(readingRegister);
                    }
                }
            }
            catch (Exception ex)
            {
                // The error is traced with code 7001 and not rethrown. The caller still gets a
                // list, either empty or partial, and cannot tell a failure from an absence of data
                // by the return value alone.
                this.TraceManager.TraceError(new PSException(7001, "Error loading load profile from date.", ex), string.Empty);
            }
            finally
            {
                // Runs on success and on failure: the reader is closed and disposed first, then
                // the adapter's connection is closed, so the connection is released even when
                // ExecuteDataReader or a mapper throws.
                if (dataReader != null)
                {
                    // Close connection when finishing reading
                    dataReader.Close();

                    // Dispose
                    dataReader.Dispose();
                }
                dataAdapter.CloseConnection();
            }

            return result;
        }

        /// <summary>
        /// Returns one device's readings in the half-open interval from initial up to but not
        /// including final, compared on DATETIME with the full time of day. Only five columns are
        /// selected and CONFIG is not joined, so no Variable is attached to the mapped
        /// ReadingDetail.
        /// </summary>
        public List<LoadProfileReading> GetLoadProfilebyDevice(string deviceId, DateTime initial, DateTime final)
        {
            List<LoadProfileReading> result = new List<LoadProfileReading>();

            // The strict < on @toDate excludes a reading stamped exactly at final. With initial at
            // midnight of one day and final at midnight of the next, exactly that one day of
            // readings is returned.
            StringBuilder query = new StringBuilder("SELECT LOAD_PROFILE_READING.READVAL, READING_DETAIL.CHANNEL, LOAD_PROFILE_READING.DATETIME, LOAD_PROFILE_READING.UTCDATETIME, LOAD_PROFILE_READING.FLAG FROM LOAD_PROFILE_READING, READING_DETAIL WHERE LOAD_PROFILE_READING.ID_READING_DETAIL = READING_DETAIL.ID_READING_DETAIL AND NOINS = @NOINS AND LOAD_PROFILE_READING.DATETIME >= @fromDate  AND  LOAD_PROFILE_READING.DATETIME < @toDate");

            PSDataAdapter dataAdapter = new PSDataAdapter();
            DbDataReader dataReader = null;
            ReadingDetailCustomRepository readingDetailRepository = new ReadingDetailCustomRepository(this.TraceManager);

            try
            {
                dataAdapter.SetCommandText(query.ToString(), CommandType.Text);
                dataAdapter.AddParameterWithValue(ConstantHelper.NOINS, deviceId);
                dataAdapter.AddParameterWithValue("fromDate", initial);
                dataAdapter.AddParameterWithValue("toDate", final);

                // Execute Command
                dataReader = dataAdapter.ExecuteDataReader();

                if (dataReader != null)
                {
                    while (dataReader.Read())
                    {
                        // Map entity and add list
                        LoadProfileReading readingRegister = this.MapEntity(dataReader, false);
                        // Only READING_DETAIL.CHANNEL comes from the detail table in this query,
                        // so the mapped ReadingDetail is filled from that narrow column set.
                        readingRegister.ReadingDetail = readingDetailRepository.MapEntity(dataReader, true);
                        result.Add(readingRegister);
                    }
                }
            }
            catch (Exception ex)
            {
                // The device id is embedded in the traced message, so a failing device can be
                // identified from the trace.
                this.TraceManager.TraceError(new PSException(7004, string.Format("Error Readregs by device {0}.", deviceId), ex), string.Empty);
            }
            finally
            {
                if (dataReader != null)
                {
                    // Close connection when finishing reading
                    dataReader.Close();

                    // Dispose
                    dataReader.Dispose();
                }
                dataAdapter.CloseConnection();
            }

            return result;
        }

        /// <summary>
        /// Returns readings for several devices and variables over whole days. Both dates are
        /// reduced to day keys, so their times of day are ignored and both end days are included.
        /// Variables are matched against CONFIG.DESCRIPTION.
        /// </summary>
        public List<LoadProfileReading> GetLoadProfileFromDateRange(List<string> devices, List<string> variables, DateTime initialDate, DateTime finalDate)
        {
            // Builds the key compared with ID_DATE: the year keeps its own digits and month and
            // day are padded to two, so month 3 and day 5 append 0305 after the year digits.
            var initialId = string.Format("{0:00}{1:00}{2:00}", initialDate.Year, initialDate.Month, initialDate.Day);
            var finalId = string.Format("{0:00}{1:00}{2:00}", finalDate.Year, finalDate.Month, finalDate.Day);

            // Make in
            var variablesInSentence = this.GetListAsString(variables);
            // Both lists become quoted, comma-separated literals before the try block, so a null
            // list throws to the caller here instead of being traced.
            var devicesInSentence = this.GetListAsString(devices);

            List<LoadProfileReading> result = new List<LoadProfileReading>();

            StringBuilder query = new StringBuilder("SELECT * FROM LOAD_PROFILE_READING, READING_DETAIL, CONFIG WHERE CONFIG.NOINS = READING_DETAIL.NOINS AND ");
            query.Append(" LOAD_PROFILE_READING.ID_READING_DETAIL = READING_DETAIL.ID_READING_DETAIL ");
            // The IN lists are written into the SQL text itself; only the two day keys below are
            // bound as parameters.
            query.Append(" AND CONFIG.DESCRIPTION IN (" + variablesInSentence + ") ");
            query.Append(" AND READING_DETAIL.IDVAR = CONFIG.IDVAR ");
            // ID_DATE is compared inclusively at both ends, so a single-day range is expressed by
            // passing the same day as initialDate and finalDate.
            query.Append(" AND READING_DETAIL.NOINS IN (" + devicesInSentence + ") AND ID_DATE >= @initialDate AND ID_DATE <= @finalDate ");

            PSDataAdapter dataAdapter = new PSDataAdapter();
            DbDataReader dataReader = null;
            ReadingDetailCustomRepository readingDetailRepository = new ReadingDetailCustomRepository(this.TraceManager);
            DeviceVariableRepository variableRepository = new DeviceVariableRepository(this.TraceManager);

            try
            {
                dataAdapter.SetCommandText(query.ToString(), CommandType.Text);
                // The day keys are bound as strings, not DateTime values, because ID_DATE is
                // compared against the formatted keys.
                dataAdapter.AddParameterWithValue("initialDate", initialId);
                dataAdapter.AddParameterWithValue("finalDate", finalId);

                // Execute Command
                dataReader = dataAdapter.ExecuteDataReader();

                if (dataReader != null)
                {
                    while (dataReader.Read())
                    {
                        // Map entity and add list
                        LoadProfileReading readingRegister = this.MapEntity(dataReader, false);
                        readingRegister.ReadingDetail = readingDetailRepository.MapEntity(dataReader, true);
                        readingRegister.ReadingDetail.Variable = variableRepository.MapEntity(dataReader, true);
                        result.Add(readingRegister);
                    }
                }
            }
            catch (Exception ex)
            {
                // Traced as code 7002; the partial or empty list is still returned.
                this.TraceManager.TraceError(new PSException(7002, "Error Loading load profile from date range.", ex), string.Empty);
            }
            finally
            {
                if (dataReader != null)
                {
                    // Close connection when finishing reading
                    dataReader.Close();

                    // Dispose
                    dataReader.Dispose();
                }
                dataAdapter.CloseConnection();
            }

            return result;
        }

        /// <summary>
        /// Same shape as GetLoadProfileFromDateRange, but variables are matched against
        /// CONFIG.IDVAR and only CONFIG rows with VARTYPE 'M' are joined. Times of day in the two
        /// dates are ignored, because only their day keys are compared.
        /// </summary>
        public List<LoadProfileReading> GetLoadProfileFromDateRangeByIdVar(List<string> devices, List<string> variables, DateTime initialDate, DateTime finalDate)
        {
            // Make ids
            var initialId = string.Format("{0:00}{1:00}{2:00}", initialDate.Year, initialDate.Month, initialDate.Day);
            var finalId = string.Format("{0:00}{1:00}{2:00}", finalDate.Year, finalDate.Month, finalDate.Day);

            // Make in
            var variablesInSentence = this.GetListAsString(variables);
            var devicesInSentence = this.GetListAsString(devices);

            List<LoadProfileReading> result = new List<LoadProfileReading>();

            StringBuilder query = new StringBuilder("SELECT * FROM LOAD_PROFILE_READING, READING_DETAIL, CONFIG WHERE CONFIG.NOINS = READING_DETAIL.NOINS AND ");
            query.Append(" LOAD_PROFILE_READING.ID_READING_DETAIL = READING_DETAIL.ID_READING_DETAIL ");
            // Here the variable list holds IDVAR values, not descriptions; passing descriptions
            // would match nothing.
            query.Append(" AND CONFIG.IDVAR IN (" + variablesInSentence + ") ");
            query.Append(" AND READING_DETAIL.IDVAR = CONFIG.IDVAR ");
            // Rows whose CONFIG.VARTYPE is anything other than 'M' drop out of the join, so their
            // readings are excluded.
            query.Append(" AND CONFIG.VARTYPE = 'M' ");
            query.Append(" AND READING_DETAIL.NOINS IN (" + devicesInSentence + ") AND ID_DATE >= @initialDate AND ID_DATE <= @finalDate ");

            PSDataAdapter dataAdapter = new PSDataAdapter();
            DbDataReader dataReader = null;
            ReadingDetailCustomRepository readingDetailRepository = new ReadingDetailCustomRepository(this.TraceManager);
            DeviceVariableRepository variableRepository = new DeviceVariableRepository(this.TraceManager);

            try
            {
                // As in the other range methods, only the two day keys are parameters; devices and
                // variables are already in the SQL text.
                dataAdapter.SetCommandText(query.ToString(), CommandType.Text);
                dataAdapter.AddParameterWithValue("initialDate", initialId);
                dataAdapter.AddParameterWithValue("finalDate", finalId);

                // Execute Command
                dataReader = dataAdapter.ExecuteDataReader();

                if (dataReader != null)
                {
                    while (dataReader.Read())
                    {
                        // Map entity and add list
                        LoadProfileReading readingRegister = this.MapEntity(dataReader, false);
                        readingRegister.ReadingDetail = readingDetailRepository.MapEntity(dataReader, true);
                        readingRegister.ReadingDetail.Variable = variableRepository.MapEntity(dataReader, true);
                        result.Add(readingRegister);
                    }
                }
            }
            catch (Exception ex)
            {
                // Traced as code 7003, which the single-device overload below also uses.
                this.TraceManager.TraceError(new PSException(7003, "Error Loading load profile from date range by idvar.", ex), string.Empty);
            }
            finally
            {
                if (dataReader != null)
                {
                    // Close connection when finishing reading
                    dataReader.Close();

                    // Dispose
                    dataReader.Dispose();
                }
                dataAdapter.CloseConnection();
            }

            return result;
        }

        /// <summary>
        /// Single-device, single-variable overload. Unlike the list overload, it compares DATETIME
        /// with the full initialDate and finalDate, inclusive at both ends, so time of day matters.
        /// It also binds the variable as a parameter instead of splicing it into the text.
        /// </summary>
        public List<LoadProfileReading> GetLoadProfileFromDateRangeByIdVar(string device, string variable, DateTime initialDate, DateTime finalDate)
        {
            List<LoadProfileReading> result = new List<LoadProfileReading>();

            StringBuilder query = new StringBuilder("SELECT * FROM LOAD_PROFILE_READING, READING_DETAIL, CONFIG WHERE CONFIG.NOINS = READING_DETAIL.NOINS AND ");
            query.Append(" LOAD_PROFILE_READING.ID_READING_DETAIL = READING_DETAIL.ID_READING_DETAIL ");
            query.Append(" AND CONFIG.IDVAR = @Variable ");
            query.Append(" AND READING_DETAIL.IDVAR = CONFIG.IDVAR ");
            query.Append(" AND CONFIG.VARTYPE = 'M' ");
            // Both bounds use DateTime parameters. A range from midnight to midnight of the next
            // day therefore includes a reading stamped at the second midnight.
            query.Append(" AND READING_DETAIL.NOINS = @NOINS AND DATETIME >= @initialDate AND DATETIME <= @finalDate ");

            PSDataAdapter dataAdapter = new PSDataAdapter();
            DbDataReader dataReader = null;
            ReadingDetailCustomRepository readingDetailRepository = new ReadingDetailCustomRepository(this.TraceManager);
            DeviceVariableRepository variableRepository = new DeviceVariableRepository(this.TraceManager);

            try
            {
                dataAdapter.SetCommandText(query.ToString(), CommandType.Text);
                // Four named parameters are bound; each name must match its placeholder in the
                // text above.
                dataAdapter.AddParameterWithValue("Variable", variable);
                dataAdapter.AddParameterWithValue(ConstantHelper.NOINS, device);
                dataAdapter.AddParameterWithValue("initialDate", initialDate);
                dataAdapter.AddParameterWithValue("finalDate", finalDate);

                // Execute Command
                dataReader = dataAdapter.ExecuteDataReader();

                if (dataReader != null)
                {
                    while (dataReader.Read())
                    {
                        // Map entity and add list
                        LoadProfileReading readingRegister = this.MapEntity(dataReader, false);
                        readingRegister.ReadingDetail = readingDetailRepository.MapEntity(dataReader, true);
                        readingRegister.ReadingDetail.Variable = variableRepository.MapEntity(dataReader, true);
                        result.Add(readingRegister);
                    }
                }
            }
            catch (Exception ex)
            {
                this.TraceManager.TraceError(new PSException(7003, "Error Loading load profile from date range by idvar.", ex), string.Empty);
            }
            finally
            {
                if (dataReader != null)
                {
                    // Close connection when finishing reading
                    dataReader.Close();

                    // Dispose
                    dataReader.Dispose();
                }
                dataAdapter.CloseConnection();
            }

            return result;
        }

        /// <summary>
        /// Returns interval readings for the filter's devices and channels over whole days, ordered
        /// by DATETIME. filter.Usage chooses whether USAGE_DATA or DEMAND is selected, and the
        /// other column is left out. Channels are matched against READING_DETAIL.IDVAR.
        /// </summary>
        public List<LoadProfileReading> GetReadings(ReadingFilter filter)
        {
            // Day keys from the filter dates, built the same way as in the range methods, so both
            // end days are included and times are ignored.
            var initialId = string.Format("{0:00}{1:00}{2:00}", filter.InitialDate.Year, filter.InitialDate.Month, filter.InitialDate.Day);
            var finalId = string.Format("{0:00}{1:00}{2:00}", filter.FinalDate.Year, filter.FinalDate.Month, filter.FinalDate.Day);

            List<LoadProfileReading> result = new List<LoadProfileReading>();

            // Make in
            var devices = this.GetListAsString(filter.Devices);
            var channels = this.GetListAsString(filter.Channels);

            // Make query
            StringBuilder query = new StringBuilder("SELECT ");

            // If usage
            if (filter.Usage)
            {
                // The value is multiplied by CONFIG.OPTIONAL_KE and aliased back to the original
                // column name, so a reader of that column sees the scaled value. A USAGE_DATA of
                // 2.5 with OPTIONAL_KE 4 arrives as 10, and under SQL arithmetic a null
                // OPTIONAL_KE makes the product null.
                query.Append(" LOAD_PROFILE_READING.USAGE_DATA * CONFIG.OPTIONAL_KE AS USAGE_DATA, ");
            }
            else
            {
                query.Append(" LOAD_PROFILE_READING.DEMAND * CONFIG.OPTIONAL_KE AS DEMAND, ");
            }

            query.Append(" LOAD_PROFILE_READING.DATETIME, CONFIG.IDVAR, LOAD_PROFILE_READING.ID_READING_DETAIL, READING_DETAIL.NOINS, ");
            // Explicit inner joins: a reading appears only if its READING_DETAIL exists and a
            // CONFIG row matches on both NOINS and IDVAR.
            query.Append(" READING_DETAIL.IDVAR FROM CONFIG INNER JOIN READING_DETAIL ON CONFIG.NOINS = READING_DETAIL.NOINS AND CONFIG.IDVAR = READING_DETAIL.IDVAR ");
            query.Append(" INNER JOIN LOAD_PROFILE_READING ON READING_DETAIL.ID_READING_DETAIL = LOAD_PROFILE_READING.ID_READING_DETAIL ");
            // Only CONFIG rows with VARTYPE 'M' take part, as in the IDVAR-based range methods.
            query.Append(" WHERE (LOAD_PROFILE_READING.ID_DATE >= @initialDate) AND (LOAD_PROFILE_READING.ID_DATE <= @finalDate) AND (CONFIG.VARTYPE = 'M') ");

            // Devices and channels
            query.Append(" AND (READING_DETAIL.NOINS IN (" + devices + ")) AND (READING_DETAIL.IDVAR IN (" + channels + ")) ORDER BY DATETIME");

            PSDataAdapter dataAdapter = new PSDataAdapter();
            DbDataReader dataReader = null;
            ReadingDetailCustomRepository readingDetailRepository = new ReadingDetailCustomRepository(this.TraceManager);
            DeviceVariableRepository variableRepository = new DeviceVariableRepository(this.TraceManager);
            try
            {
                dataAdapter.SetCommandText(query.ToString(), CommandType.Text);
                dataAdapter.AddParameterWithValue("initialDate", initialId);
                dataAdapter.AddParameterWithValue("finalDate", finalId);

                // Execute Command
                dataReader = dataAdapter.ExecuteDataReader();

                if (dataReader != null)
                {
                    while (dataReader.Read())
                    {
                        // Map entity and add list
                        LoadProfileReading readingRegister = this.MapEntity(dataReader, false);
                        // The same three-mapper sequence as elsewhere; ReadingDetail is set before
                        // its Variable is written.
                        readingRegister.ReadingDetail = readingDetailRepository.MapEntity(dataReader, true);
                        readingRegister.ReadingDetail.Variable = variableRepository.MapEntity(dataReader, true);
                        result.Add(readingRegister);
                    }
                }
            }
            catch (Exception ex)
            {
                // Traced as code 7004, which GetLoadProfilebyDevice also uses.
                this.TraceManager.TraceError(new PSException(7004, "Error Loading load readings.", ex), string.Empty);
            }
            finally
            {
                if (dataReader != null)
                {
                    // Close connection when finishing reading
                    dataReader.Close();

                    // Dispose
                    dataReader.Dispose();
                }
                dataAdapter.CloseConnection();
            }

            return result;
        }

        /// <summary>
        /// Returns every reading of one device at or after fromDate, across all variables joined to
        /// CONFIG. It uses the same join as the variable-filtered overload but has no CONFIG search
        /// condition.
        /// </summary>
        public List<LoadProfileReading> GetLoadProfileFromDate(string deviceId, DateTime fromDate)
        {
            List<LoadProfileReading> result = new List<LoadProfileReading>();

            StringBuilder query = new StringBuilder("SELECT * FROM LOAD_PROFILE_READING, READING_DETAIL, CONFIG WHERE CONFIG.NOINS = READING_DETAIL.NOINS ");
            query.Append(" AND LOAD_PROFILE_READING.ID_READING_DETAIL = READING_DETAIL.ID_READING_DETAIL ");
            query.Append(" AND READING_DETAIL.IDVAR = CONFIG.IDVAR ");
            // fromDate is compared with its time of day on DATETIME, not reduced to a day key.
            query.Append(" AND READING_DETAIL.NOINS = @NOINS AND DATETIME >= @fromDate ");

            PSDataAdapter dataAdapter = new PSDataAdapter();
            DbDataReader dataReader = null;
            ReadingDetailCustomRepository readingDetailRepository = new ReadingDetailCustomRepository(this.TraceManager);
            DeviceVariableRepository variableRepository = new DeviceVariableRepository(this.TraceManager);

            try
            {
                dataAdapter.SetCommandText(query.ToString(), CommandType.Text);
                dataAdapter.AddParameterWithValue(ConstantHelper.NOINS, deviceId);
                dataAdapter.AddParameterWithValue("fromDate", fromDate);

                // Execute Command
                dataReader = dataAdapter.ExecuteDataReader();

                if (dataReader != null)
                {
                    while (dataReader.Read())
                    {
                        // Map entity and add list
                        LoadProfileReading readingRegister = this.MapEntity(dataReader, false);
                        readingRegister.ReadingDetail = readingDetailRepository.MapEntity(dataReader, true);
                        readingRegister.ReadingDetail.Variable = variableRepository.MapEntity(dataReader, true);
                        result.Add(readingRegister);
                    }
                }
            }
            catch (Exception ex)
            {
                // Traced as code 7005, shared with GetReadingsByDateForCMEP, so the code alone
                // does not say which of the two failed.
                this.TraceManager.TraceError(new PSException(7005, "Error Loading load profile from date.", ex), string.Empty);
            }
            finally
            {
                if (dataReader != null)
                {
                    // Close connection when finishing reading
                    dataReader.Close();

                    // Dispose
                    dataReader.Dispose();
                }
                dataAdapter.CloseConnection();
            }

            return result;
        }

        /// <summary>
        /// Returns one device's readings for the single day of date, keeping only rows whose
        /// upper-cased READING_DETAIL.UOM is KWH, KVAH or KVARH. No CONFIG join is made, so no
        /// Variable is attached.
        /// </summary>
        public List<LoadProfileReading> GetReadingsByDateForCMEP(string deviceId, DateTime date)
        {
            // Query
            StringBuilder query = new StringBuilder("SELECT READING_DETAIL.IDVAR, READING_DETAIL.UOM, LOAD_PROFILE_READING.DATETIME, LOAD_PROFILE_READING.USAGE_DATA, LOAD_PROFILE_READING.RAW_DATA, LOAD_PROFILE_READING.FLAG ");
            query.Append(" FROM READING_DETAIL, LOAD_PROFILE_READING ");
            query.Append(" WHERE READING_DETAIL.ID_READING_DETAIL = LOAD_PROFILE_READING.ID_READING_DETAIL ");
            query.Append(" AND READING_DETAIL.NOINS = @NOINS ");
            query.Append(" AND ID_DATE = @initialDate ");
            // UPPER makes the unit match case-insensitive, so kWh and KWH both pass the filter.
            query.Append(" AND UPPER(READING_DETAIL.UOM) IN ('KWH','KVAH','KVARH') ");

            PSDataAdapter dataAdapter = new PSDataAdapter();
            DbDataReader dataReader = null;

            List<LoadProfileReading> loadProfileReadings = new List<LoadProfileReading>();
            ReadingDetailCustomRepository readingDetailRepository = new ReadingDetailCustomRepository(this.TraceManager);

            try
            {
                dataAdapter.SetCommandText(query.ToString(), CommandType.Text);
                dataAdapter.AddParameterWithValue(ConstantHelper.NOINS, deviceId);
                // The day key from ToString("yyyyMMdd") is compared with = on ID_DATE, so only
                // that one day is returned and the time part of date has no effect.
                dataAdapter.AddParameterWithValue("initialDate", date.ToString("yyyyMMdd"));

                dataReader = dataAdapter.ExecuteDataReader();

                while (dataReader.Read())
                {
                    // Map entity and add list
                    LoadProfileReading readingRegister = this.MapEntity(dataReader, false);
                    // The detail mapper reads from a row that carries only IDVAR and UOM from
                    // READING_DETAIL.
                    readingRegister.ReadingDetail = readingDetailRepository.MapEntity(dataReader, true);
                    loadProfileReadings.Add(readingRegister);
                }
            }
            catch (Exception ex)
            {
                // Traced as code 7005; the list built so far is returned.
                this.TraceManager.TraceError(new PSException(7005, "Error Loading load profile for CMEP.", ex), string.Empty);
            }
            finally
            {
                if (dataReader != null)
                {
                    // Close connection when finishing reading
                    dataReader.Close();

                    // Dispose
                    dataReader.Dispose();
                }
                dataAdapter.CloseConnection();
            }

            return loadProfileReadings;
        }

        /// <summary>
        /// Sums raw readings per year for each reading detail matching the filter's devices and
        /// channels. It returns one entity per year and ID_READING_DETAIL, with the year
        /// information mapped into LOAD_PROFILE_DATE.
        /// </summary>
        public List<LoadProfileReading> GetReadingsGroupedByYear(ReadingFilter readingFilter)
        {
            // Day keys bound as @initialDate and @finalDate; both ends are inclusive.
            var initialDate = string.Format("{0:00}{1:00}{2:00}", readingFilter.InitialDate.Year, readingFilter.InitialDate.Month, readingFilter.InitialDate.Day);
            var finalDate = string.Format("{0:00}{1:00}{2:00}", readingFilter.FinalDate.Year, readingFilter.FinalDate.Month, readingFilter.FinalDate.Day);

            var loadProfileReadings = new List<LoadProfileReading>();

            // Make in
            var devices = this.GetListAsString(readingFilter.Devices);
            var channels = this.GetListAsString(readingFilter.Channels);

            // Make query
            StringBuilder query = new StringBuilder("SELECT sum(LOAD_PROFILE_READING.READVAL) as READVAL, sum(LOAD_PROFILE_READING.RAW_DATA) as RAW_DATA, sum(LOAD_PROFILE_READING.USAGE_DATA) as USAGE_DATA, sum(LOAD_PROFILE_READING.DEMAND) as DEMAND, ");
            query.Append(" LOAD_PROFILE_DATE.YEARX, LOAD_PROFILE_READING.ID_READING_DETAIL, CONFIG.OPTIONAL_KE, READING_DETAIL.NOINS, READING_DETAIL.IDVAR ");
            // This join matches CONFIG to READING_DETAIL on NOINS and CHANNEL, whereas GetReadings
            // and GetReadingsAsVirtualDevice match on NOINS and IDVAR.
            query.Append(" FROM CONFIG INNER JOIN READING_DETAIL ON CONFIG.NOINS = READING_DETAIL.NOINS AND CONFIG.CHANNEL = READING_DETAIL.CHANNEL ");
            query.Append(" INNER JOIN  LOAD_PROFILE_READING ON READING_DETAIL.ID_READING_DETAIL = LOAD_PROFILE_READING.ID_READING_DETAIL  ");
            query.Append(" INNER JOIN  LOAD_PROFILE_DATE ON LOAD_PROFILE_READING.ID_DATE = LOAD_PROFILE_DATE.ID_DATE  ");
            // LOAD_PROFILE_TIME contributes no columns, but as an inner join it still drops any
            // reading without a matching ID_TIME row.
            query.Append(" INNER JOIN  LOAD_PROFILE_TIME ON LOAD_PROFILE_READING.ID_TIME = LOAD_PROFILE_TIME.ID_TIME ");
            query.Append(" WHERE  ");

            // Dates
            query.Append(" (LOAD_PROFILE_READING.ID_DATE >= @initialDate) AND  (LOAD_PROFILE_READING.ID_DATE <= @finalDate) AND ");

            // Only consumption
            query.Append(" (CONFIG.VARTYPE = 'M') AND ");

            // Channels are matched against READING_DETAIL.IDVAR even though the CONFIG join uses
            // CHANNEL.
            query.Append(" (READING_DETAIL.IDVAR IN (" + channels + ")) AND (READING_DETAIL.NOINS IN (" + devices + "))  ");

            query.Append(" group by  ");
            // Every non-aggregated selected column appears in the group key. Including
            // ID_READING_DETAIL keeps separate rows per detail rather than merging a device's
            // details.
            query.Append(" LOAD_PROFILE_DATE.YEARX, LOAD_PROFILE_READING.ID_READING_DETAIL, CONFIG.OPTIONAL_KE, READING_DETAIL.NOINS, READING_DETAIL.IDVAR");

            PSDataAdapter dataAdapter = new PSDataAdapter();
            DbDataReader dataReader = null;
            ReadingDetailCustomRepository readingDetailRepository = new ReadingDetailCustomRepository(this.TraceManager);
            DeviceVariableRepository variableRepository = new DeviceVariableRepository(this.TraceManager);
            // Fills LOAD_PROFILE_DATE from the same row; of that table's columns, only YEARX is
            // selected in this query.
            LoadProfileDateCustomRepository loadProfileDateRepository = new LoadProfileDateCustomRepository(this.TraceManager);

            try
            {
                dataAdapter.SetCommandText(query.ToString(), CommandType.Text);
                dataAdapter.AddParameterWithValue("initialDate", initialDate);
                dataAdapter.AddParameterWithValue("finalDate", finalDate);

                // Execute Command
                dataReader = dataAdapter.ExecuteDataReader();

                if (dataReader != null)
                {
                    while (dataReader.Read())
                    {
                        // Map entity and add list
                        LoadProfileReading readingRegister = this.MapEntity(dataReader, false);
                        readingRegister.ReadingDetail = readingDetailRepository.MapEntity(dataReader, true);
                        readingRegister.ReadingDetail.Variable = variableRepository.MapEntity(dataReader, true);
                        readingRegister.LOAD_PROFILE_DATE = loadProfileDateRepository.MapEntity(dataReader, true);
                        loadProfileReadings.Add(readingRegister);
                    }
                }
            }
            catch (Exception ex)
            {
                // Traced as code 7006; partial results are still returned.
                this.TraceManager.TraceError(new PSException(7006, "Error Loading load profile readings grouped by year..", ex), string.Empty);
            }
            finally
            {
                if (dataReader != null)
                {
                    // Close connection when finishing reading
                    dataReader.Close();

                    // Dispose
                    dataReader.Dispose();
                }
                dataAdapter.CloseConnection();
            }

            return loadProfileReadings;
        }

        /// <summary>
        /// Monthly counterpart of GetReadingsGroupedByYear. MONTHX is added to the group key, so
        /// one detail yields one row per month and year, with the same unapplied OPTIONAL_KE and
        /// the same CHANNEL-based CONFIG join.
        /// </summary>
        public List<LoadProfileReading> GetReadingsGroupedByMonth(ReadingFilter readingFilter)
        {
            var initialDate = string.Format("{0:00}{1:00}{2:00}", readingFilter.InitialDate.Year, readingFilter.InitialDate.Month, readingFilter.InitialDate.Day);
            var finalDate = string.Format("{0:00}{1:00}{2:00}", readingFilter.FinalDate.Year, readingFilter.FinalDate.Month, readingFilter.FinalDate.Day);

            var loadProfileReadings = new List<LoadProfileReading>();

            // Make in
            var devices = this.GetListAsString(readingFilter.Devices);
            var channels = this.GetListAsString(readingFilter.Channels);

            // Make query
            StringBuilder query = new StringBuilder(" SELECT sum(LOAD_PROFILE_READING.READVAL) as READVAL, sum(LOAD_PROFILE_READING.RAW_DATA) as RAW_DATA, ");
            query.Append(" sum(LOAD_PROFILE_READING.USAGE_DATA) as USAGE_DATA, sum(LOAD_PROFILE_READING.DEMAND) as DEMAND,  ");
            query.Append(" LOAD_PROFILE_DATE.MONTHX, LOAD_PROFILE_DATE.YEARX, LOAD_PROFILE_READING.ID_READING_DETAIL, CONFIG.OPTIONAL_KE, ");
            query.Append(" READING_DETAIL.NOINS, READING_DETAIL.IDVAR  ");
            query.Append(" FROM CONFIG INNER JOIN READING_DETAIL ON CONFIG.NOINS = READING_DETAIL.NOINS AND CONFIG.CHANNEL = READING_DETAIL.CHANNEL ");
            query.Append(" INNER JOIN  LOAD_PROFILE_READING ON READING_DETAIL.ID_READING_DETAIL = LOAD_PROFILE_READING.ID_READING_DETAIL  ");
            query.Append(" INNER JOIN  LOAD_PROFILE_DATE ON LOAD_PROFILE_READING.ID_DATE = LOAD_PROFILE_DATE.ID_DATE  ");
            // As in the yearly query, this inner join filters readings without a time row and adds
            // no columns.
            query.Append(" INNER JOIN  LOAD_PROFILE_TIME ON LOAD_PROFILE_READING.ID_TIME = LOAD_PROFILE_TIME.ID_TIME ");
            query.Append(" WHERE (LOAD_PROFILE_READING.ID_DATE >= @initialDate) AND  (LOAD_PROFILE_READING.ID_DATE <= @finalDate) AND ");

            query.Append(" (CONFIG.VARTYPE = 'M') AND (READING_DETAIL.IDVAR IN (" + channels + ")) AND (READING_DETAIL.NOINS IN (" + devices + ")) ");
            // MONTHX is grouped together with YEARX, so the same month in different years stays in
            // separate rows.
            query.Append(" group by LOAD_PROFILE_DATE.MONTHX, LOAD_PROFILE_DATE.YEARX, LOAD_PROFILE_READING.ID_READING_DETAIL, CONFIG.OPTIONAL_KE, ");
            query.Append(" READING_DETAIL.NOINS, READING_DETAIL.IDVAR");

            PSDataAdapter dataAdapter = new PSDataAdapter();
            DbDataReader dataReader = null;
            ReadingDetailCustomRepository readingDetailRepository = new ReadingDetailCustomRepository(this.TraceManager);
            DeviceVariableRepository variableRepository = new DeviceVariableRepository(this.TraceManager);
            LoadProfileDateCustomRepository loadProfileDateRepository = new LoadProfileDateCustomRepository(this.TraceManager);

            try
            {
                dataAdapter.SetCommandText(query.ToString(), CommandType.Text);
                dataAdapter.AddParameterWithValue("initialDate", initialDate);
                dataAdapter.AddParameterWithValue("finalDate", finalDate);

                // Execute Command
                dataReader = dataAdapter.ExecuteDataReader();

                if (dataReader != null)
                {
                    while (dataReader.Read())
                    {
                        // Map entity and add list
                        LoadProfileReading readingRegister = this.MapEntity(dataReader, false);
                        readingRegister.ReadingDetail = readingDetailRepository.MapEntity(dataReader, true);
                        readingRegister.ReadingDetail.Variable = variableRepository.MapEntity(dataReader, true);
                        // Only MONTHX and YEARX of the date table are in this row for the date
                        // mapper to read.
                        readingRegister.LOAD_PROFILE_DATE = loadProfileDateRepository.MapEntity(dataReader, true);
                        loadProfileReadings.Add(readingRegister);
                    }
                }
            }
            catch (Exception ex)
            {
                // Traced as code 7007.
                this.TraceManager.TraceError(new PSException(7007, "Error Loading load profile grouped by month.", ex), string.Empty);
            }
            finally
            {
                if (dataReader != null)
                {
                    // Close connection when finishing reading
                    dataReader.Close();

                    // Dispose
                    dataReader.Dispose();
                }
                dataAdapter.CloseConnection();
            }

            return loadProfileReadings;
        }

        /// <summary>
        /// Daily counterpart of the grouped queries: grouping on YEARX, MONTHX, DAYX and DATEX
        /// gives one summed row per day per reading detail, still with OPTIONAL_KE unapplied.
        /// </summary>
        public List<LoadProfileReading> GetReadingsGroupedByDay(ReadingFilter readingFilter)
        {
            var initialDate = string.Format("{0:00}{1:00}{2:00}", readingFilter.InitialDate.Year, readingFilter.InitialDate.Month, readingFilter.InitialDate.Day);
            var finalDate = string.Format("{0:00}{1:00}{2:00}", readingFilter.FinalDate.Year, readingFilter.FinalDate.Month, readingFilter.FinalDate.Day);

            var loadProfileReadings = new List<LoadProfileReading>();

            // Make in
            var devices = this.GetListAsString(readingFilter.Devices);
            var channels = this.GetListAsString(readingFilter.Channels);

            // Make query
            StringBuilder query = new StringBuilder(" SELECT sum(LOAD_PROFILE_READING.READVAL) as READVAL, sum(LOAD_PROFILE_READING.RAW_DATA) as RAW_DATA, ");
            query.Append(" sum(LOAD_PROFILE_READING.USAGE_DATA) as USAGE_DATA, sum(LOAD_PROFILE_READING.DEMAND) as DEMAND,  ");
            query.Append(" LOAD_PROFILE_DATE.YEARX, LOAD_PROFILE_DATE.MONTHX, LOAD_PROFILE_DATE.DAYX, ");
            query.Append(" LOAD_PROFILE_DATE.DATEX, LOAD_PROFILE_READING.ID_READING_DETAIL, CONFIG.OPTIONAL_KE, READING_DETAIL.NOINS, ");
            query.Append(" READING_DETAIL.IDVAR  ");
            query.Append(" FROM CONFIG INNER JOIN READING_DETAIL ON CONFIG.NOINS = READING_DETAIL.NOINS AND CONFIG.CHANNEL = READING_DETAIL.CHANNEL ");
            query.Append(" INNER JOIN  LOAD_PROFILE_READING ON READING_DETAIL.ID_READING_DETAIL = LOAD_PROFILE_READING.ID_READING_DETAIL  ");
            query.Append(" INNER JOIN  LOAD_PROFILE_DATE ON LOAD_PROFILE_READING.ID_DATE = LOAD_PROFILE_DATE.ID_DATE  ");
            query.Append(" INNER JOIN  LOAD_PROFILE_TIME ON LOAD_PROFILE_READING.ID_TIME = LOAD_PROFILE_TIME.ID_TIME ");
            query.Append(" WHERE (LOAD_PROFILE_READING.ID_DATE >= @initialDate) AND  (LOAD_PROFILE_READING.ID_DATE <= @finalDate) AND ");

            query.Append(" (CONFIG.VARTYPE = 'M') AND ");
            query.Append(" (READING_DETAIL.IDVAR IN (" + channels + ")) AND (READING_DETAIL.NOINS IN (" + devices + ")) ");
            // DATEX in the key adds no further split when it is determined by year, month and day,
            // and it lets the date mapper read it from the row.
            query.Append(" group by LOAD_PROFILE_DATE.YEARX, LOAD_PROFILE_DATE.MONTHX, LOAD_PROFILE_DATE.DAYX, LOAD_PROFILE_DATE.DATEX, ");
            query.Append(" LOAD_PROFILE_READING.ID_READING_DETAIL, CONFIG.OPTIONAL_KE, READING_DETAIL.NOINS, READING_DETAIL.IDVAR ");

            PSDataAdapter dataAdapter = new PSDataAdapter();
            DbDataReader dataReader = null;
            ReadingDetailCustomRepository readingDetailRepository = new ReadingDetailCustomRepository(this.TraceManager);
            DeviceVariableRepository variableRepository = new DeviceVariableRepository(this.TraceManager);
            LoadProfileDateCustomRepository loadProfileDateRepository = new LoadProfileDateCustomRepository(this.TraceManager);

            try
            {
                dataAdapter.SetCommandText(query.ToString(), CommandType.Text);
                dataAdapter.AddParameterWithValue("initialDate", initialDate);
                dataAdapter.AddParameterWithValue("finalDate", finalDate);

                // Execute Command
                dataReader = dataAdapter.ExecuteDataReader();

                if (dataReader != null)
                {
                    while (dataReader.Read())
                    {
                        // Map entity and add list
                        LoadProfileReading readingRegister = this.MapEntity(dataReader, false);
                        readingRegister.ReadingDetail = readingDetailRepository.MapEntity(dataReader, true);
                        readingRegister.ReadingDetail.Variable = variableRepository.MapEntity(dataReader, true);
                        readingRegister.LOAD_PROFILE_DATE = loadProfileDateRepository.MapEntity(dataReader, true);
                        loadProfileReadings.Add(readingRegister);
                    }
                }
            }
            catch (Exception ex)
            {
                // Traced as code 7008.
                this.TraceManager.TraceError(new PSException(7008, "Error Loading load profile grouped by day.", ex), string.Empty);
            }
            finally
            {
                if (dataReader != null)
                {
                    // Close connection when finishing reading
                    dataReader.Close();

                    // Dispose
                    dataReader.Dispose();
                }
                dataAdapter.CloseConnection();
            }

            return loadProfileReadings;
        }

        /// <summary>
        /// Returns every reading of one device on the day of date, across all variables joined to
        /// CONFIG, by exact match of ID_DATE with the day key.
        /// </summary>
        public List<LoadProfileReading> GetLoadProfileForDay(string deviceId, DateTime date)
        {
            List<LoadProfileReading> result = new List<LoadProfileReading>();

            StringBuilder query = new StringBuilder("SELECT * FROM LOAD_PROFILE_READING, READING_DETAIL, CONFIG WHERE CONFIG.NOINS = READING_DETAIL.NOINS ");
            query.Append(" AND LOAD_PROFILE_READING.ID_READING_DETAIL = READING_DETAIL.ID_READING_DETAIL ");
            query.Append(" AND READING_DETAIL.IDVAR = CONFIG.IDVAR ");
            query.Append(" AND READING_DETAIL.NOINS = @NOINS AND ID_DATE = @fromDate ");

            PSDataAdapter dataAdapter = new PSDataAdapter();
            DbDataReader dataReader = null;
            ReadingDetailCustomRepository readingDetailRepository = new ReadingDetailCustomRepository(this.TraceManager);
            DeviceVariableRepository variableRepository = new DeviceVariableRepository(this.TraceManager);

            try
            {
                dataAdapter.SetCommandText(query.ToString(), CommandType.Text);
                dataAdapter.AddParameterWithValue(ConstantHelper.NOINS, deviceId);
                // date.Date drops the time before formatting, so any time on that day selects the
                // same key.
                dataAdapter.AddParameterWithValue("fromDate", date.Date.ToString("yyyyMMdd"));

                // Execute Command
                dataReader = dataAdapter.ExecuteDataReader();

                if (dataReader != null)
                {
                    while (dataReader.Read())
                    {
                        // Map entity and add list
                        LoadProfileReading readingRegister = this.MapEntity(dataReader, false);
                        readingRegister.ReadingDetail = readingDetailRepository.MapEntity(dataReader, true);
                        readingRegister.ReadingDetail.Variable = variableRepository.MapEntity(dataReader, true);
                        result.Add(readingRegister);
                    }
                }
            }
            catch (Exception ex)
            {
                // Traced as code 7009, which GetDeviceDatetime and GetMaxDate also use.
                this.TraceManager.TraceError(new PSException(7009, "Error Loading load profile for day.", ex), string.Empty);
            }
            finally
            {
                if (dataReader != null)
                {
                    // Close connection when finishing reading
                    dataReader.Close();

                    // Dispose
                    dataReader.Dispose();
                }
                dataAdapter.CloseConnection();
            }

            return result;
        }

        /// <summary>
        /// Merges the filter's devices into one series per variable. Values are scaled by
        /// OPTIONAL_KE and summed across all matching devices for each DATETIME and IDVAR pair. If
        /// at one timestamp device A has 3.0 with factor 1 and device B has 2.0 with factor 2 on
        /// the same IDVAR, the row carries 3.0 + 4.0 = 7.0.
        /// </summary>
        public List<LoadProfileReading> GetReadingsAsVirtualDevice(ReadingFilter filter)
        {
            var initialId = string.Format("{0:00}{1:00}{2:00}", filter.InitialDate.Year, filter.InitialDate.Month, filter.InitialDate.Day);
            var finalId = string.Format("{0:00}{1:00}{2:00}", filter.FinalDate.Year, filter.FinalDate.Month, filter.FinalDate.Day);

            List<LoadProfileReading> result = new List<LoadProfileReading>();

            // Make in
            var devices = this.GetListAsString(filter.Devices);
            var channels = this.GetListAsString(filter.Channels);

            // Make query
            StringBuilder query = new StringBuilder("SELECT ");

            // If usage
            if (filter.Usage)
            {
                // The scaling is inside SUM, so each device's own factor applies before the values
                // are added.
                query.Append(" SUM(LOAD_PROFILE_READING.USAGE_DATA * CONFIG.OPTIONAL_KE) AS USAGE_DATA, ");
            }
            else
            {
                query.Append(" SUM(LOAD_PROFILE_READING.DEMAND * CONFIG.OPTIONAL_KE) AS DEMAND, ");
            }

            // Only the sum, DATETIME and CONFIG.IDVAR are selected. NOINS and ID_READING_DETAIL
            // are absent because grouping on them would split the per-timestamp totals back into
            // devices.
            query.Append(" LOAD_PROFILE_READING.DATETIME, CONFIG.IDVAR ");
            query.Append(" FROM CONFIG INNER JOIN READING_DETAIL ON CONFIG.NOINS = READING_DETAIL.NOINS ");
            query.Append(" AND CONFIG.IDVAR = READING_DETAIL.IDVAR ");
            query.Append(" INNER JOIN LOAD_PROFILE_READING ON READING_DETAIL.ID_READING_DETAIL = LOAD_PROFILE_READING.ID_READING_DETAIL ");
            query.Append(" WHERE (LOAD_PROFILE_READING.ID_DATE >= @initialDate) AND (LOAD_PROFILE_READING.ID_DATE <= @finalDate) ");

            // Dont allow consumptions from VIRTUAL ONES
            query.Append(" AND (CONFIG.VARTYPE = 'M') ");

            // Devices and channels
            query.Append(" AND (READING_DETAIL.NOINS IN (" + devices + ")) AND (READING_DETAIL.IDVAR IN (" + channels + "))");

            // Group by reg time and id var
            query.Append(" GROUP BY LOAD_PROFILE_READING.DATETIME, CONFIG.IDVAR");

            PSDataAdapter dataAdapter = new PSDataAdapter();
            DbDataReader dataReader = null;
            ReadingDetailCustomRepository readingDetailRepository = new ReadingDetailCustomRepository(this.TraceManager);
            DeviceVariableRepository variableRepository = new DeviceVariableRepository(this.TraceManager);

            try
            {
                dataAdapter.SetCommandText(query.ToString(), CommandType.Text);
                dataAdapter.AddParameterWithValue("initialDate", initialId);
                dataAdapter.AddParameterWithValue("finalDate", finalId);

                // Execute Command
                dataReader = dataAdapter.ExecuteDataReader();

                if (dataReader != null)
                {
                    while (dataReader.Read())
                    {
                        // Map entity and add list
                        LoadProfileReading readingRegister = this.MapEntity(dataReader, false);
                        // The mappers read from a row that holds only the sum, DATETIME and IDVAR.
                        readingRegister.ReadingDetail = readingDetailRepository.MapEntity(dataReader, true);
                        readingRegister.ReadingDetail.Variable = variableRepository.MapEntity(dataReader, true);
                        result.Add(readingRegister);
                    }
                }
            }
            catch (Exception ex)
            {
                // Traced as code 7010.
                this.TraceManager.TraceError(new PSException(7010, "Error Loading load profile as virtual device.", ex), string.Empty);
            }
            finally
            {
                if (dataReader != null)
                {
                    // Close connection when finishing reading
                    dataReader.Close();

                    // Dispose
                    dataReader.Dispose();
                }
                dataAdapter.CloseConnection();
            }

            return result;
        }

        /// <summary>
        /// Gets the load profile readings average.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <param name="idvar">The IDVAR.</param>
        /// <param name="calendarId">The calendar id.</param>
        /// <param name="dayType">Type of the day.</param>
        /// <param name="initialDate">The initial date.</param>
        /// <param name="finalDate">The final date.</param>
        /// <returns>List of average readings</returns>
        public List<AverageReading> GetLoadProfileReadingsAverage(string device, string idvar, string calendarId, string dayType, DateTime initialDate, DateTime finalDate)
        {
            // Averages one device variable's usage per day type and time slot. READMASS rows in
            // the day range are joined to the given calendar's items by DATEX, and each result
            // pairs IDDAYTYPE with TIME_SHORT. Readings of 2 and 4 at the same TIME_SHORT on two
            // days marked with the same day type give one AverageReading with Value 3.
            var initialId = string.Format("{0:00}{1:00}{2:00}", initialDate.Year, initialDate.Month, initialDate.Day);
            var finalId = string.Format("{0:00}{1:00}{2:00}", finalDate.Year, finalDate.Month, finalDate.Day);

            List<AverageReading> result = new List<AverageReading>();

            // Make query
            StringBuilder query = new StringBuilder("SELECT VALCALENDARITEMS.IDDAYTYPE, READMASS.TIME_SHORT, AVG(READMASS.USAGE_DATA) AS PROMEDIO ");
            query.Append(" FROM READMASS, VALCALENDARITEMS ");
            query.Append(" WHERE ");
            query.Append(" VALCALENDARITEMS.IDCALENDAR = @calendarId ");
            query.Append(" AND READMASS.ID_DATE >= @initialDateId ");
            query.Append(" AND READMASS.ID_DATE <= @finalDateId ");
            query.Append(" AND READMASS.NOINS = @deviceId ");
            query.Append(" AND READMASS.IDVAR = @idVar ");
            // Dates missing from the calendar produce no rows, and if a date matches several
            // calendar items, each match counts separately in the average.
            query.Append(" AND READMASS.DATEX = VALCALENDARITEMS.DATEX ");
            query.Append(" GROUP BY VALCALENDARITEMS.IDDAYTYPE, READMASS.TIME_SHORT ");

            PSDataAdapter dataAdapter = new PSDataAdapter();
            DbDataReader dataReader = null;

            try
            {
                dataAdapter.SetCommandText(query.ToString(), CommandType.Text);
                // Five named parameters are bound; none of the filter values is spliced into the
                // text.
                dataAdapter.AddParameterWithValue("calendarId", calendarId);
                dataAdapter.AddParameterWithValue("initialDateId", initialId);
                dataAdapter.AddParameterWithValue("finalDateId", finalId);
                dataAdapter.AddParameterWithValue("deviceId", device);
                dataAdapter.AddParameterWithValue("idVar", idvar);

                // Execute Command
                dataReader = dataAdapter.ExecuteDataReader();

                if (dataReader != null)
                {
                    while (dataReader.Read())
                    {
                        // Map entity and add list
                        AverageReading readingRegister = new AverageReading
                        {
                            TimeShort = Convert.ToString(dataReader["TIME_SHORT"]),
                            Value = Convert.ToDouble(dataReader["PROMEDIO"]),
                            DayTypeId = Convert.ToString(dataReader["IDDAYTYPE"])
                        };

                        result.Add(readingRegister);
                    }
                }
            }
            catch (Exception ex)
            {
                // Traced as code 7011.
                this.TraceManager.TraceError(new PSException(7011, "Error Loading load profile average.", ex), string.Empty);
            }
            finally
            {
                if (dataReader != null)
                {
                    // Close connection when finishing reading
                    dataReader.Close();

                    // Dispose
                    dataReader.Dispose();
                }
                dataAdapter.CloseConnection();
            }

            return result;
        }
        #endregion

        /// <summary>
        /// Gets the device datetime.
        /// </summary>
        /// <param name="deviceId">The device id.</param>
        /// <returns>The device datetime</returns>
        public LastRead GetDeviceDatetime(string deviceId)
        {
            // The fixed early DateTime is what the caller receives when the device has no
            // readings, the DATETIME column is null or the query fails.
            LastRead lastRead = new LastRead
            {
                DateTime = new DateTime(1900, 1, 1)
            };
            // Holds each raw column value so it can be tested for DBNull before conversion.
            object currentField;

            PSDataAdapter dataAdapter = new PSDataAdapter();
            DbDataReader dataReader = null;

            try
            {
                // The CTE finds the device's latest UTCDATETIME over all its readings. The outer
                // query joins back to the readings stamped with exactly that UTC time and returns
                // their local DATETIME with it.
                StringBuilder query = new StringBuilder("WITH TMP_UTCDATETIME AS ");
                query.Append("(SELECT NOINS, MAX(UTCDATETIME) AS UTCDATETIME FROM READING_DETAIL INNER JOIN LOAD_PROFILE_READING ON ");
                query.Append("READING_DETAIL.ID_READING_DETAIL = LOAD_PROFILE_READING.ID_READING_DETAIL WHERE READING_DETAIL.NOINS = @NOINS ");
                query.Append("GROUP BY NOINS) SELECT READING_DETAIL.NOINS, DATETIME, TMP_UTCDATETIME.UTCDATETIME FROM ");
                query.Append("LOAD_PROFILE_READING INNER JOIN READING_DETAIL ON READING_DETAIL.ID_READING_DETAIL = LOAD_PROFILE_READING.ID_READING_DETAIL ");
                query.Append("INNER JOIN TMP_UTCDATETIME ON TMP_UTCDATETIME.NOINS = READING_DETAIL.NOINS AND TMP_UTCDATETIME.UTCDATETIME = LOAD_PROFILE_READING.UTCDATETIME");

                dataAdapter.SetCommandText(query.ToString(), CommandType.Text);
                dataAdapter.AddParameterWithValue(ConstantHelper.NOINS, deviceId);
                dataReader = dataAdapter.ExecuteDataReader();

                // Only the first row is read; when several readings share the latest UTC time, the
                // query sets no order among them.
                if (dataReader != null && dataReader.Read())
                {
                    lastRead.DeviceId = dataReader[ConstantHelper.NOINS].ToString();

                    currentField = dataReader[ConstantHelper.DATE_TIME1];
                    // Null columns keep the defaults in LastRead rather than reaching
                    // Convert.ToDateTime.
                    if (!(currentField is DBNull))
                    {
                        lastRead.DateTime = Convert.ToDateTime(currentField);
                    }

                    currentField = dataReader["UTCDATETIME"];
                    if (!(currentField is DBNull))
                    {
                        lastRead.LastLoadProfileUTCDateTime = Convert.ToDateTime(currentField);
                    }
                }
            }
            catch (Exception ex)
            {
                // Besides the trace, the full exception text is stored in
                // PSConnection.ErrorMessage, where it is visible outside this call.
                PSConnection.ErrorMessage = ex.ToString();
                this.TraceManager.TraceError(new PSException(7009, "Error loading device register last date.", ex), string.Empty);
            }
            finally
            {
                if (dataReader != null)
                {
                    // Close connection when finishing reading
                    dataReader.Close();

                    // Dispose
                    dataReader.Dispose();
                }
                dataAdapter.CloseConnection();
            }

            return lastRead;
        }

        /// <summary>
        /// Gets the list as string.
        /// </summary>
        /// <param name="list">The list.</param>
        /// <returns>The list as a string separated by comma.</returns>
        private object GetListAsString(List<string> list)
        {
            // Builds the comma-separated quoted list used in IN clauses: each element has its
            // single quotes doubled and is wrapped in quotes, so x and a'b become 'x','a''b'. An
            // empty list returns string.Empty, and a null list throws NullReferenceException at
            // list.Count.
            var listAsString = string.Empty;

            for (var i = 0; i < list.Count; i++)
            {
                if (i == 0)
                {
                    // The first element is written without a leading comma; every later one is
                    // prefixed by one.
                    listAsString = string.Format("'{0}'", this.EscapeSqlValue(list[i]));
                }
                else
                {
                    listAsString += string.Format(",'{0}'", this.EscapeSqlValue(list[i]));
                }
            }

            return listAsString;
        }

        /// <summary>
        /// Escapes a value to be placed inside a quoted SQL literal.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>The value with its single quotes doubled.</returns>
        private string EscapeSqlValue(string value)
        {
            // A null element yields null, which string.Format renders as nothing, so
            // GetListAsString writes it as an empty quoted literal.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Runs the stored procedure spInsertLPReadings and reports its outcome: the return status
        /// arrives in the Result parameter and a message in the Cerror output parameter, sized 100.
        /// It returns true only when Result is 1. A Result of 0 with any message other than
        /// Successful raises PSException 13000, and every exception propagates to the caller.
        /// </summary>
        private bool MoveMassData()
        {
            try
            {
                // Get current time
                DateTime time = DateTime.Now;

                // Log
                this.TraceManager.TraceInfo("Moving data to real load profile table.", string.Empty);

                // Create command
                PSDataAdapter dataAdapter = new PSDataAdapter();

                // Create stored procedure
                dataAdapter.SetCommandText("spInsertLPReadings", CommandType.StoredProcedure);

                // Add output parameters for traceback
                dataAdapter.AddParameterWithValue("Cerror", string.Empty, ParameterDirection.Output, 100);
                // A ReturnValue parameter carries the procedure's return status; the value
                // returned by ExecuteScalar itself is ignored.
                dataAdapter.AddParameterWithValue("Result", 0, ParameterDirection.ReturnValue);

                // Execute command
                dataAdapter.ExecuteScalar(true);

                // Get Error
                int? result = Convert.ToInt32(dataAdapter.GetParameterValue("Result"));
                // Convert.ToInt32 turns a null parameter value into 0 and Convert.ToString turns
                // null into an empty string, so a missing Result with an empty message takes the
                // throw branch.
                string moveMassDataError = Convert.ToString(dataAdapter.GetParameterValue("Cerror"));

                // Throw exception
                if (result == 0 && moveMassDataError != "Successful")
                {
                    throw new PSException(13000, string.Format("Error moving data to load profile: {0}", moveMassDataError));
                }

                // Result 0 with the message Successful does not throw but returns false, as does
                // any Result other than 0 or 1.
                bool moveMassDataSuccessful = result == 1;
                // The elapsed seconds are measured from the DateTime.Now taken at the start of the
                // try.
                this.TraceManager.TraceInfo(string.Format("Data moved successfully. Time ellapsed {0}s.", (DateTime.Now - time).TotalSeconds), string.Empty);

                return moveMassDataSuccessful;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Gets the max date for each idvar from readmass
        /// </summary>
        /// <param name="device">The device</param>
        /// <param name="Idvars">The ID of the variables</param>
        /// <returns>A dictionary with the iIdvar as key and the maxDate</returns>
        public Dictionary<string, DateTime> GetMaxDate(string device, List<string> Idvars)
        {
            // Returns the latest UTCDATETIME per requested IDVAR for one device from READMASS;
            // variables with no rows, or with a null maximum, are absent from the dictionary.
            // GROUP BY IDVAR returns one row per IDVAR, so Dictionary.Add does not see the same
            // key twice from this query.
            PSDataAdapter dataAdapter = new PSDataAdapter();
            DbDataReader dataReader = null;
            Dictionary<string, DateTime> result = new Dictionary<string, DateTime>();

            try
            {
                // Builds the IN list inline after doubling the quotes in each element. An empty
                // Idvars gives the single literal '', and a null Idvars throws inside the try,
                // where it is traced and an empty dictionary is returned.
                string _variables = "'" + string.Join("','", Idvars.Select(this.EscapeSqlValue)) + "'";

                StringBuilder query = new StringBuilder().AppendFormat("SELECT IDVAR, MAX(UTCDATETIME) AS MAXDATE FROM READMASS WHERE NOINS = @NOINS AND IDVAR IN ({0}) GROUP BY IDVAR", _variables);

                dataAdapter.SetCommandText(query.ToString(), CommandType.Text);
                dataAdapter.AddParameterWithValue(ConstantHelper.NOINS, device);

                dataReader = dataAdapter.ExecuteDataReader();

                if (dataReader != null)
                {
                    while (dataReader.Read())
                    {
                        if (!(dataReader["MAXDATE"] is DBNull))
                        {
                            // The date goes through ToString and back through Convert.ToDateTime,
                            // both under the current culture, so fractional seconds that the
                            // default format does not print are lost.
                            result.Add(dataReader["IDVAR"].ToString(), Convert.ToDateTime(dataReader["MAXDATE"].ToString()));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                PSConnection.ErrorMessage = ex.ToString();
                // Traced as code 7009 with the same message as GetDeviceDatetime, so the trace
                // alone does not tell the two apart.
                this.TraceManager.TraceError(new PSException(7009, "Error loading device register last date.", ex), string.Empty);
            }
            finally
            {
                if (dataReader != null)
                {
                    // Close connection when finishing reading
                    dataReader.Close();

                    // Dispose
                    dataReader.Dispose();
                }
                dataAdapter.CloseConnection();
            }

            return result;
        }
    }
}
