/*
 * Reads register rows from the READREGS table, keyed by device (NOINS) and variable (IDVAR), often
 * joined to CONFIG to match a variable description or the CMEP export flag. Each query method
 * follows one pattern: build SQL text, swap placeholders for table, schema or column names, bind
 * the dates and ids as parameters on a fresh PSDataAdapter, then map each DbDataReader row with
 * the inherited MapEntity. The CMEP methods also fill Device, Client and user-defined fields using
 * sibling repositories that read the same row. Failures inside the try blocks are traced through
 * TraceManager with a numbered PSException rather than thrown. The caller then gets whatever was
 * built so far: an empty or partial list, null, or a default date. In every finally block the
 * reader is closed before the connection.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using Meldelia.SynoVan.Domain.MainModule;
using Meldelia.SynoVan.Domain.MainModule.Entities;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Exceptions;
using Meldelia.SynoVan.Infrastructure.Data.Core.Custom;
using Meldelia.SynoVan.Infrastructure.Data.MainModule.CustomMapping;
using System.Text;
using System.Data;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Tracing;

namespace Meldelia.SynoVan.Infrastructure.Data.MainModule.CustomRepositories
{
    /// <summary>
    /// Repository for register readings; it inherits Mapper, MapEntity and TraceManager from
    /// CustomGenericRepository and implements IReadRegsRepository. Nothing is kept between calls:
    /// each method opens and closes its own adapter.
    /// </summary>
    public class ReadRegsCustomRepository : CustomGenericRepository<ReadRegs>, IReadRegsRepository
    {
        #region Constructor

        /// <summary>
        /// Creates the Repository instance to manage Read registers collections related to a device.
        /// </summary>
        /// <param name="traceManager"></param>
        public ReadRegsCustomRepository(ITraceManager traceManager)
            : base(traceManager)
        {

        }

        #endregion

        #region IReadRegsRepository (Members)

        /// <summary>
        /// Gets the last read date for the specified device.
        /// </summary>
        /// <param name="deviceId"></param>
        /// <returns></returns>
        public DateTime GetDeviceLastRead(string deviceId)
        {
            // Default result when the device has no rows or the query fails: local midnight of
            // today's calendar day, one year back.
            DateTime lastRead = DateTime.Now.Date.AddYears(-1);
            PSDataAdapter data = new PSDataAdapter();
            DbDataReader reader = null;
            try
            {
                // MAX over a device with no rows still returns one row holding NULL, which the
                // DBNull check below turns into the default date.
                string query = "select MAX(DATETIME) from READREGS where NOINS = @NOINS";
                data.SetCommandText(query, CommandType.Text);
                data.AddParameterWithValue("NOINS", deviceId);

                reader = data.ExecuteDataReader();

                // Three outcomes leave the default date in place: a null reader, no row, or a NULL
                // maximum.
                if (reader != null)
                {
                    if (reader.Read())
                    {
                        object result = reader[0];
                        if (!(result is DBNull))
                        {
                            // Convert.ToDateTime throws if the column is not a date-compatible
                            // type; the catch below traces that and the default is returned.
                            lastRead = Convert.ToDateTime(result);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are traced, not rethrown, so callers cannot tell a failed query from a
                // device without readings.
                TraceManager.TraceError(new PSException(7009, "Error loading device register last date.", ex), string.Empty);
            }
            finally
            {
                // Closing the reader before the connection keeps the data reader from outliving
                // its connection.
                if (reader != null) reader.Close();
                if (data != null) data.CloseConnection();
            }

            return lastRead;
        }

        /// <summary>
        /// Gets the registers from the specified date of the device
        /// </summary>
        /// <param name="deviceId"></param>
        /// <param name="fromDate"></param>
        /// <returns></returns>
        public List<ReadRegs> GetRegistersFromDate(string deviceId, DateTime fromDate)
        {
            List<ReadRegs> registers = new List<ReadRegs>();

            // The [TABLE] placeholder takes the mapper's table name, so this query runs against
            // whatever table ReadRegs is mapped to. The lower bound fromDate is inclusive.
            string query = "SELECT * FROM [TABLE] WHERE NOINS = @NOINS AND DATETIME >= @fromDate";
            query = query.Replace("[TABLE]", Mapper.TableName);

            PSDataAdapter data = new PSDataAdapter();
            DbDataReader reader = null;

            try
            {
                data.SetCommandText(query, CommandType.Text);
                data.AddParameterWithValue("NOINS", deviceId);
                data.AddParameterWithValue("fromDate", fromDate);

                reader = data.ExecuteDataReader();

                if (reader != null)
                {
                    while (reader.Read())
                    {
                        // Every column of the table is returned, so MapEntity gets the full row
                        // layout.
                        registers.Add(MapEntity(reader, false));
                    }
                }
            }
            catch (Exception ex)
            {
                // Rows read before an exception stay in the list, so a failure partway through
                // returns a partial result.
                TraceManager.TraceError(new PSException(7008, "Error loading registers from date.", ex), string.Empty);
            }
            finally
            {
                if (reader != null) reader.Close();
                if (data != null) data.CloseConnection();
            }

            return registers;
        }

        /// <summary>
        /// Gets the list of devices registers that fits the specified filter conditions
        /// </summary>
        /// <param name="filter"></param>
        /// <returns></returns>
        public List<ReadRegs> GetRegisters(ReadingFilter filter)
        {
            List<ReadRegs> registers = new List<ReadRegs>();

            // These calls run before the try block, so a null filter or a null Devices/Channels
            // list throws to the caller instead of being traced.
            string devices = GetListAsString(filter.Devices);
            string channels = GetListAsString(filter.Channels);

            // Channels and devices are inlined as quoted, escaped literals because an IN list
            // needs one item per value; only the two dates are bound as parameters, and both
            // bounds are inclusive.
            string query = "SELECT * FROM READREGS WHERE READREGS.IDVAR IN (" + channels + ")  AND READREGS.NOINS IN (" + devices + ") AND READREGS.DATETIME >= @initialDate AND  READREGS.DATETIME <= @finalDate";

            PSDataAdapter data = new PSDataAdapter();
            DbDataReader reader = null;

            try
            {
                data.SetCommandText(query, CommandType.Text);

                // Only the two date parameters are added, so the parameter set must match the two
                // @ placeholders in the text.
                data.AddParameterWithValue("initialDate", filter.InitialDate);
                data.AddParameterWithValue("finalDate", filter.FinalDate);

                reader = data.ExecuteDataReader();

                if (reader != null)
                {
                    while (reader.Read())
                    {
                        ReadRegs newRegister = MapEntity(reader, false);
                        registers.Add(newRegister);
                    }
                }
            }
            catch (Exception ex)
            {
                TraceManager.TraceError(new PSException(7003, "Error loading registers by filter.", ex), string.Empty);
            }
            finally
            {
                if (reader != null) reader.Close();
                if (data != null) data.CloseConnection();
            }

            return registers;
        }

        /// <summary>
        /// Gets the string of the specified list
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        string GetListAsString(List<string> list)
        {
            // Builds a comma-separated list of single-quoted literals for use inside an SQL IN
            // clause. Example: ["A", "O'B"] gives 'A','O''B'. An empty list gives an empty string,
            // and a null list throws on list.Count.
            string listAsString = string.Empty;
            for (int i = 0; i < list.Count; i++)
            {
                if (i == 0)
                {
                    // The first item gets no leading comma; each later item is prefixed with one,
                    // so no trailing comma is left.
                    listAsString = string.Format("'{0}'", EscapeSqlLiteral(list[i]));
                }
                else
                {
                    listAsString += string.Format(",'{0}'", EscapeSqlLiteral(list[i]));
                }
            }
            return listAsString;
        }

        /// <summary>
        /// Escapes the single quotes of a value placed inside a SQL string literal
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        static string EscapeSqlLiteral(string value)
        {
            // Doubling each single quote keeps a value inside its literal, e.g. O'B becomes O''B.
            // A null value comes back as null, and string.Format then renders it as '' in
            // GetListAsString.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Gets the registers from the specified date of the device and variable
        /// </summary>
        /// <param name="deviceId"></param>
        /// <param name="variable"></param>
        /// <param name="fromDate"></param>
        /// <returns></returns>
        public List<ReadRegs> GetRegistersFromDate(string deviceId, string variable, DateTime fromDate)
        {
            List<ReadRegs> registers = new List<ReadRegs>();

            // CONFIG is joined on both IDVAR and NOINS because a variable id is only unique within
            // a device; the caller's variable is matched against CONFIG.DESCRIPTION, not IDVAR.
            string query = "SELECT [SCHEMA].[TABLE].* FROM [SCHEMA].[TABLE], [SCHEMA].CONFIG WHERE [SCHEMA].[TABLE].NOINS = @NOINS AND [SCHEMA].CONFIG.DESCRIPTION = @Variable " +
                " AND [SCHEMA].CONFIG.IDVAR = [SCHEMA].[TABLE].IDVAR AND [SCHEMA].CONFIG.NOINS = [SCHEMA].[TABLE].NOINS AND [SCHEMA].[TABLE].DATETIME >= @fromDate ";

            // Both [TABLE] and [SCHEMA] are replaced in every occurrence, so the selected table
            // and the joined CONFIG share the mapper's schema.
            query = query.Replace("[TABLE]", Mapper.TableName).Replace("[SCHEMA]", Mapper.Schema);

            PSDataAdapter data = new PSDataAdapter();
            DbDataReader reader = null;

            try
            {
                data.SetCommandText(query, CommandType.Text);
                data.AddParameterWithValue("NOINS", deviceId);
                data.AddParameterWithValue("fromDate", fromDate);
                // The three parameters are bound by name, so the order of these calls does not
                // have to follow their order in the text.
                data.AddParameterWithValue("Variable", variable);

                reader = data.ExecuteDataReader();

                if (reader != null)
                {
                    while (reader.Read())
                    {
                        registers.Add(MapEntity(reader, false));
                    }
                }
            }
            catch (Exception ex)
            {
                TraceManager.TraceError(new PSException(7002, "Error loading registers from date.", ex), string.Empty);
            }
            finally
            {
                if (reader != null) reader.Close();
                if (data != null) data.CloseConnection();
            }

            return registers;
        }

        /// <summary>
        /// Gets the registers from the specified date for CMEP of the device.
        /// </summary>
        /// <param name="deviceId"></param>
        /// <param name="date"></param>
        /// <returns></returns>
        public List<ReadRegs> GetRegistersByDateForCMEP(string deviceId, DateTime date)
        {
            // The inner query groups by NOINS, IDVAR, UOM, READVAL and IDCLIENT, so MAX(DATETIME)
            // is the latest time for each distinct value, not one row per variable. The UOM list
            // names each unit with and without a trailing space because the comparison is done on
            // UPPER(UOM) exactly. The outer comma joins keep only rows whose device has a
            // TOPOLOGY_USER_DEFINED row and whose client exists in CLIENTS.
            string query = "SELECT READREGSLIST.*, CLIENTS.USER_DEFINED5, TOPOLOGY_USER_DEFINED.USER_DEFINED30 "+
            " FROM (SELECT NOINS, IDVAR, MAX(DATETIME)AS DATETIME, READVAL, UOM, IDCLIENT "      +
            " FROM READREGS " +
            " WHERE READREGS.NOINS = @NOINS AND DATETIME >= @initialDate AND READREGS.DATETIME < @finalDate "  +
            " AND UPPER(READREGS.UOM) IN ('KWHREG','KVAHREG','KVARHREG','KWHREG ','KVAHREG ','KVARHREG ') " +
            " GROUP BY READREGS.NOINS, READREGS.IDVAR, UOM, READVAL, IDCLIENT) READREGSLIST, CLIENTS, TOPOLOGY_USER_DEFINED " +
            " WHERE READREGSLIST.NOINS = TOPOLOGY_USER_DEFINED.NOINS " +
            " AND READREGSLIST.IDCLIENT = CLIENTS.IDCLIENT ";

            PSDataAdapter data = new PSDataAdapter();
            DbDataReader reader = null;

            List<ReadRegs> registers = new List<ReadRegs>();

            // These repositories are only used for their MapEntity, which reads the same reader
            // row as the register.
            DeviceCustomRepository deviceRepository = new DeviceCustomRepository(TraceManager);
            ClientCustomRepository clientsRepository = new ClientCustomRepository(TraceManager);
            DeviceUserDefinedFieldsRepository deviceUserDefinedFieldRepository = new DeviceUserDefinedFieldsRepository(TraceManager);

            try
            {
                data.SetCommandText(query, CommandType.Text);
                data.AddParameterWithValue("NOINS", deviceId);
                // The window is [date, date + 1 day), so a midnight date covers exactly that day;
                // a date at 06:00 would run to 06:00 the next day.
                data.AddParameterWithValue("initialDate", date);
                data.AddParameterWithValue("finalDate", date.AddDays(1));

                reader = data.ExecuteDataReader();

                while (reader.Read())
                {
                    ReadRegs register = MapEntity(reader, false);
                    // Device must be assigned before Client and DeviceUserDefinedFields are set on
                    // it, because both are properties of the just-mapped device.
                    register.Device = deviceRepository.MapEntity(reader, true);
                    register.Device.Client = clientsRepository.MapEntity(reader, true);
                    register.Device.DeviceUserDefinedFields = deviceUserDefinedFieldRepository.MapEntity(reader, true);
                    registers.Add(register);
                }
            }
            catch (Exception ex)
            {
                // This overload and the other CMEP methods share error code 2006, so the trace
                // alone does not say which one failed.
                TraceManager.TraceError(new PSException(2006, "Error loading Registers by date for CMEP", ex), string.Empty);
            }
            finally
            {
                if(reader!=null)
                {
                    reader.Close();
                }

                if(data!=null)
                {
                    data.CloseConnection();
                }
            }

            return registers;
        }

        /// <summary>
        /// Gets the registers from the specified date for CMEP of the device.
        /// </summary>
        /// <param name="deviceId"></param>
        /// <param name="date"></param>
        /// <returns></returns>
        public List<ReadRegs> GetRegistersByDateForCMEP(string deviceId, DateTime date, string customerColumn, string deviceColumn, bool isConsumptionValue, bool exactDate)
        {
            // Unlike the overload above, the day is matched with YEAR/MONTH/DAY on both sides, so
            // any time part of date is ignored. The chosen customer and device columns are aliased
            // USER_DEFINED5 and USER_DEFINED30, the names the first overload reads from CLIENTS
            // and TOPOLOGY_USER_DEFINED, so the same row mappers work on both. TOPOLOGY is joined
            // so that columns resolved by GetCustomColumn as TOPOLOGY.<column> exist in the query.
            string query = "SELECT READREGSLIST.NOINS, READREGSLIST.IDVAR, READREGSLIST.DATETIME, READREGSLIST.READVAL, READREGSLIST.UOM, " +
                " READREGSLIST.IDCLIENT, [CustomerColumn] USER_DEFINED5, [DeviceColumn] USER_DEFINED30 " +
                " FROM (SELECT READREGS.NOINS, READREGS.IDVAR, MAX(READREGS.DATETIME)AS DATETIME, READREGS.READVAL, READREGS.UOM, READREGS.IDCLIENT " +
                " FROM READREGS INNER JOIN CONFIG ON READREGS.IDVAR = CONFIG.IDVAR AND READREGS.NOINS = CONFIG.NOINS " +
                " WHERE READREGS.NOINS = @NOINS AND YEAR(READREGS.DATETIME) = YEAR(@initialDate) AND MONTH(READREGS.DATETIME) = MONTH(@initialDate) AND DAY(READREGS.DATETIME) = DAY(@initialDate) " +
                "  AND CONFIG.USE_CMEP_EXPORT = 1 [Consumption]" +
                " GROUP BY READREGS.NOINS, READREGS.IDVAR, READREGS.UOM, READREGS.READVAL, READREGS.IDCLIENT) READREGSLIST, CLIENTS, TOPOLOGY_USER_DEFINED, TOPOLOGY " +
                " WHERE READREGSLIST.NOINS = TOPOLOGY_USER_DEFINED.NOINS " +
                " AND READREGSLIST.IDCLIENT = CLIENTS.IDCLIENT AND READREGSLIST.NOINS = TOPOLOGY.NOINS";
            // GetCustomColumn runs outside the try block, so a null customerColumn or deviceColumn
            // throws to the caller.
            query = query.Replace("[CustomerColumn]", GetCustomColumn(customerColumn, false));
            query = query.Replace("[DeviceColumn]", GetCustomColumn(deviceColumn, true));
            // When isConsumptionValue is true, rows are limited to the two IDVAR names given here;
            // otherwise the placeholder is removed and every exported variable is kept.
            query = query.Replace("[Consumption]", isConsumptionValue ? "AND (READREGS.IDVAR LIKE 'kWhDeliveredTotalPrevious' OR READREGS.IDVAR LIKE 'kWDeliveredTotalPrevious')" : string.Empty);

            PSDataAdapter data = new PSDataAdapter();
            DbDataReader reader = null;

            List<ReadRegs> registers = new List<ReadRegs>();

            DeviceCustomRepository deviceRepository = new DeviceCustomRepository(TraceManager);
            ClientCustomRepository clientsRepository = new ClientCustomRepository(TraceManager);
            DeviceUserDefinedFieldsRepository deviceUserDefinedFieldRepository = new DeviceUserDefinedFieldsRepository(TraceManager);

            try
            {
                data.SetCommandText(query, CommandType.Text);
                data.AddParameterWithValue("NOINS", deviceId);
                data.AddParameterWithValue("initialDate", date);

                reader = data.ExecuteDataReader();
                // The instance created here is replaced on each pass by a newly mapped register,
                // so each list entry is a separate object.
                ReadRegs register = new ReadRegs();
                while (reader.Read())
                {
                    register = MapEntity(reader, false);
                    register.Device = deviceRepository.MapEntity(reader, true);
                    register.Device.Client = clientsRepository.MapEntity(reader, true);
                    register.Device.DeviceUserDefinedFields = deviceUserDefinedFieldRepository.MapEntity(reader, true);
                    registers.Add(register);
                }
            }
            catch (Exception ex)
            {
                TraceManager.TraceError(new PSException(2006, "Error loading Registers by date for CMEP", ex), string.Empty);
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }

                if (data != null)
                {
                    data.CloseConnection();
                }
            }

            return registers;
        }

        /// <summary>
        /// Gets the registers from the specified date for CMEP of the device.
        /// </summary>
        /// <param name="deviceId"></param>
        /// <param name="date"></param>
        /// <returns></returns>
        public List<ReadRegs> GetRegistersByDateVarForCMEP(string deviceId, DateTime date, string customerColumn, string deviceColumn, string variable)
        {
            // TOP 1 with ORDER BY DATETIME DESC returns at most one row, the group with the latest
            // time. The inner MAX is taken over UTCDATETIME and renamed DATETIME, while the day
            // filter uses the local DATETIME column, so the day is chosen in local time and the
            // ordering is by UTC time.
            string query = "SELECT TOP 1 READREGSLIST.NOINS, READREGSLIST.IDVAR, READREGSLIST.DATETIME, READREGSLIST.READVAL, READREGSLIST.UOM, " +
                " READREGSLIST.IDCLIENT, [CustomerColumn] USER_DEFINED5, [DeviceColumn] USER_DEFINED30 " +
                " FROM (SELECT READREGS.NOINS, READREGS.IDVAR, MAX(READREGS.UTCDATETIME)AS DATETIME, READREGS.READVAL, READREGS.UOM, READREGS.IDCLIENT " +
                " FROM READREGS INNER JOIN CONFIG ON READREGS.IDVAR = CONFIG.IDVAR AND READREGS.NOINS = CONFIG.NOINS " +
                " WHERE READREGS.NOINS = @NOINS AND YEAR(READREGS.DATETIME) = YEAR(@initialDate) AND MONTH(READREGS.DATETIME) = MONTH(@initialDate) AND DAY(READREGS.DATETIME) = DAY(@initialDate) " +
                "  AND CONFIG.USE_CMEP_EXPORT = 1 [Variable]" +
                " GROUP BY READREGS.NOINS, READREGS.IDVAR, READREGS.UOM, READREGS.READVAL, READREGS.IDCLIENT) READREGSLIST, CLIENTS, TOPOLOGY_USER_DEFINED, TOPOLOGY " +
                " WHERE READREGSLIST.NOINS = TOPOLOGY_USER_DEFINED.NOINS " +
                " AND READREGSLIST.IDCLIENT = CLIENTS.IDCLIENT AND READREGSLIST.NOINS = TOPOLOGY.NOINS ORDER BY READREGSLIST.DATETIME DESC";
            query = query.Replace("[CustomerColumn]", GetCustomColumn(customerColumn, false));
            query = query.Replace("[DeviceColumn]", GetCustomColumn(deviceColumn, true));
            // The IDVAR clause is added only for a non-blank variable; the same IsNullOrWhiteSpace
            // test guards binding @Variable below, so text and parameters stay in step.
            query = query.Replace("[Variable]", !string.IsNullOrWhiteSpace(variable) ? "AND (READREGS.IDVAR=@Variable)" : string.Empty);

            PSDataAdapter data = new PSDataAdapter();
            DbDataReader reader = null;

            List<ReadRegs> registers = new List<ReadRegs>();

            DeviceCustomRepository deviceRepository = new DeviceCustomRepository(TraceManager);
            ClientCustomRepository clientsRepository = new ClientCustomRepository(TraceManager);
            DeviceUserDefinedFieldsRepository deviceUserDefinedFieldRepository = new DeviceUserDefinedFieldsRepository(TraceManager);

            try
            {
                data.SetCommandText(query, CommandType.Text);
                data.AddParameterWithValue("NOINS", deviceId);
                data.AddParameterWithValue("initialDate", date);
                // Binding @Variable when the clause was left out, or skipping it when the clause
                // is present, would break that match.
                if (!string.IsNullOrWhiteSpace(variable))
                {
                    data.AddParameterWithValue("Variable", variable);
                }

                reader = data.ExecuteDataReader();
                ReadRegs register = new ReadRegs();
                while (reader.Read())
                {
                    register = MapEntity(reader, false);
                    register.Device = deviceRepository.MapEntity(reader, true);
                    register.Device.Client = clientsRepository.MapEntity(reader, true);
                    register.Device.DeviceUserDefinedFields = deviceUserDefinedFieldRepository.MapEntity(reader, true);
                    registers.Add(register);
                }
            }
            catch (Exception ex)
            {
                TraceManager.TraceError(new PSException(2006, "Error loading Registers by date for CMEP", ex), string.Empty);
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }

                if (data != null)
                {
                    data.CloseConnection();
                }
            }

            return registers;
        }

        /// <summary>
        /// Gets the last registers between the specified dates for CMEP of the device.
        /// </summary>
        /// <param name="deviceId"></param>
        /// <param name="startDate"></param>
        /// <param name="finalDate"></param>
        /// <returns></returns>
        public List<ReadRegs> GetLastRegistersDatesForCMEP(string deviceId, DateTime startDate, DateTime finalDate, string customerColumn, string deviceColumn, bool isConsumptionValue)
        {
            // T2 repeats the outer derived query and keeps MAX(DATETIME) per device and variable;
            // joining it back on NOINS, IDVAR and DATETIME keeps only the rows at the latest time
            // within the range. Example: a variable with readings on two days in the range returns
            // only the later day's rows, and more than one row if several values share that time.
            // BETWEEN includes both startDate and finalDate.
            StringBuilder query = new StringBuilder("SELECT     READREGSLIST.NOINS, READREGSLIST.IDVAR, READREGSLIST.DATETIME, READREGSLIST.READVAL, READREGSLIST.UOM, READREGSLIST.IDCLIENT, ");
            query.Append("					   [CustomerColumn] USER_DEFINED5, [DeviceColumn] USER_DEFINED30 ");
            query.Append("FROM         (SELECT     READREGS.NOINS, READREGS.IDVAR, MAX(READREGS.DATETIME) AS DATETIME, READREGS.READVAL, READREGS.UOM, READREGS.IDCLIENT");
            query.Append("					   FROM          READREGS INNER JOIN");
            query.Append("											  CONFIG ON READREGS.IDVAR = CONFIG.IDVAR AND READREGS.NOINS = CONFIG.NOINS");
            query.Append("					   WHERE   READREGS.NOINS = @NOINS AND (READREGS.DATETIME BETWEEN @initialDate AND @finalDate ) AND (CONFIG.USE_CMEP_EXPORT = 1) ");
            query.Append("								[Consumption]");
            query.Append("					   GROUP BY READREGS.NOINS, READREGS.IDVAR, READREGS.UOM, READREGS.READVAL, READREGS.IDCLIENT) AS READREGSLIST INNER JOIN");
            query.Append("					  TOPOLOGY_USER_DEFINED ON READREGSLIST.NOINS = TOPOLOGY_USER_DEFINED.NOINS INNER JOIN");
            query.Append("					  CLIENTS ON READREGSLIST.IDCLIENT = CLIENTS.IDCLIENT INNER JOIN");
            query.Append("					  TOPOLOGY ON READREGSLIST.NOINS = TOPOLOGY.NOINS");
            query.Append("					  INNER JOIN");
            query.Append("							(");
            query.Append("								SELECT ");
            query.Append("									t.NOINS,T.IDVAR, MAX(T.DATETIME) DATETIME ");
            query.Append("								FROM ");
            query.Append("									(");
            query.Append("									SELECT     READREGSLIST.NOINS, READREGSLIST.IDVAR, READREGSLIST.DATETIME, READREGSLIST.READVAL, READREGSLIST.UOM, READREGSLIST.IDCLIENT,");
            query.Append("															   [CustomerColumn] USER_DEFINED5, [DeviceColumn] USER_DEFINED30 ");
            query.Append("									FROM         (SELECT     READREGS.NOINS, READREGS.IDVAR, MAX(READREGS.DATETIME) AS DATETIME, READREGS.READVAL, READREGS.UOM, READREGS.IDCLIENT");
            query.Append("														   FROM          READREGS INNER JOIN");
            query.Append("																						  CONFIG ON READREGS.IDVAR = CONFIG.IDVAR AND READREGS.NOINS = CONFIG.NOINS");
            query.Append("														   WHERE  READREGS.NOINS = @NOINS AND  (READREGS.DATETIME BETWEEN  @initialDate AND  @finalDate) AND (CONFIG.USE_CMEP_EXPORT = 1) ");
            // This second [Consumption] must filter the same way as the first one, or T2 could
            // pick a latest time that the outer rows do not contain; Replace below rewrites every
            // occurrence, which keeps them the same.
            query.Append("					                        [Consumption]");
            query.Append("														   GROUP BY READREGS.NOINS, READREGS.IDVAR, READREGS.UOM, READREGS.READVAL, READREGS.IDCLIENT) AS READREGSLIST INNER JOIN");
            query.Append("														  TOPOLOGY_USER_DEFINED ON READREGSLIST.NOINS = TOPOLOGY_USER_DEFINED.NOINS INNER JOIN");
            query.Append("														  CLIENTS ON READREGSLIST.IDCLIENT = CLIENTS.IDCLIENT INNER JOIN");
            query.Append("														  TOPOLOGY ON READREGSLIST.NOINS = TOPOLOGY.NOINS) AS T ");
            query.Append("								GROUP BY T.NOINS,T.IDVAR");
            query.Append("							) AS T2 ON READREGSLIST.NOINS= T2.NOINS AND READREGSLIST.IDVAR=T2.IDVAR  AND READREGSLIST.DATETIME=T2.DATETIME");

            // StringBuilder.Replace changes the builder in place and returns it, so reassigning
            // query keeps the same instance.
            query = query.Replace("[CustomerColumn]", GetCustomColumn(customerColumn, false));
            query = query.Replace("[DeviceColumn]", GetCustomColumn(deviceColumn, true));
            query = query.Replace("[Consumption]", isConsumptionValue ? "AND (READREGS.IDVAR LIKE 'kWhDeliveredTotalPrevious' OR READREGS.IDVAR LIKE 'kWDeliveredTotalPrevious')" : string.Empty);

            PSDataAdapter data = new PSDataAdapter();
            DbDataReader reader = null;

            List<ReadRegs> registers = new List<ReadRegs>();

            DeviceCustomRepository deviceRepository = new DeviceCustomRepository(TraceManager);
            ClientCustomRepository clientsRepository = new ClientCustomRepository(TraceManager);
            DeviceUserDefinedFieldsRepository deviceUserDefinedFieldRepository = new DeviceUserDefinedFieldsRepository(TraceManager);

            try
            {
                data.SetCommandText(query.ToString(), CommandType.Text);
                data.AddParameterWithValue("NOINS", deviceId);
                data.AddParameterWithValue("initialDate", startDate);
                data.AddParameterWithValue("finalDate", finalDate);

                reader = data.ExecuteDataReader();
                while (reader.Read())
                {
                    // Only the register itself is mapped here; no Device, Client or user-defined
                    // fields are attached, unlike the other CMEP methods.
                    ReadRegs register = MapEntity(reader, false);
                    registers.Add(register);
                }
            }
            catch (Exception ex)
            {
                TraceManager.TraceError(new PSException(2006, "Error loading Registers by date for CMEP", ex), string.Empty);
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }

                if (data != null)
                {
                    data.CloseConnection();
                }
            }

            return registers;
        }

        /// <summary>
        /// Gets the top registers using the specified key
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public List<ReadRegs> GetTopRegisters(string key)
        {
            List<ReadRegs> registers = new List<ReadRegs>();

            PSDataAdapter data = new PSDataAdapter();
            DbDataReader reader = null;
            string query = string.Empty;

            // Both branches cap the result at 50 rows: Oracle through ROWNUM < 51, other providers
            // through top(50). Each query returns only the distinct DESCRIPTION values of CONFIG
            // rows with VARTYPE 'R', not register rows.
            if (PSConnection.Provider == PSProvider.Oracle)
            {
                query = "SELECT * FROM (SELECT DISTINCT(DESCRIPTION) FROM CONFIG WHERE VARTYPE = 'R' AND DESCRIPTION LIKE (@key)) CONFIG WHERE ROWNUM < 51";
            }
            else
            {
                query = "select top(50) * from (SELECT DISTINCT(DESCRIPTION) FROM CONFIG WHERE VARTYPE = 'R' AND DESCRIPTION LIKE (@key)) CONFIG";
            }

            try
            {
                query = query.Replace("[TABLE]", Mapper.TableName);
                query = query.Replace("[FIELDSTRING]", key);

                data.SetCommandText(query, CommandType.Text);
                // The key is wrapped for a substring match, so "kWh" is sent as %kWh%; a % or _
                // inside the key also acts as a LIKE wildcard.
                data.AddParameterWithValue("key", "%" + key + "%");

                reader = data.ExecuteDataReader();

                if (reader != null)
                {
                    while (reader.Read())
                    {
                        // Each row carries only the DESCRIPTION column, so MapEntity gets a
                        // one-column row here.
                        ReadRegs newRegister = MapEntity(reader, false);
                        registers.Add(newRegister);
                    }
                }
            }
            catch (Exception ex)
            {
                TraceManager.TraceError(new PSException(2006, "Error loading top Registers", ex), string.Empty);
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }

                if (data != null)
                {
                    data.CloseConnection();
                }
            }

            return registers;
        }

        /// <summary>
        /// Gets the list of registers of the specified devices and variables in the date range
        /// </summary>
        /// <param name="deviceIds"></param>
        /// <param name="variables"></param>
        /// <param name="fromDate"></param>
        /// <param name="toDate"></param>
        /// <returns></returns>
        public List<ReadRegs> GetRegistersForDateRange(List<string> deviceIds, List<string> variables, DateTime fromDate, DateTime toDate)
        {
            // Despite its name, listValuesVariables holds the quoted device ids, and
            // listValuesVariables2 holds the variable descriptions. Both are built before the try
            // block, so a null list throws to the caller.
            string listValuesVariables = GetListAsString(deviceIds);
            string listValuesVariables2 = GetListAsString(variables);

            List<ReadRegs> registers = new List<ReadRegs>();

            // Devices are matched on NOINS and variables on CONFIG.DESCRIPTION; fromDate and
            // toDate are both inclusive.
            string query = "SELECT [SCHEMA].[TABLE].* FROM [SCHEMA].[TABLE], [SCHEMA].CONFIG WHERE [SCHEMA].[TABLE].NOINS IN ( " + listValuesVariables + ")  " +
                "AND [SCHEMA].CONFIG.DESCRIPTION IN ( " + listValuesVariables2 + " ) AND [SCHEMA].CONFIG.IDVAR = [SCHEMA].[TABLE].IDVAR AND [SCHEMA].CONFIG.NOINS = [SCHEMA].[TABLE].NOINS AND [SCHEMA].[TABLE].DATETIME >= @fromDate " +
                " AND [SCHEMA].[TABLE].DATETIME <= @toDatetime";
            query = query.Replace("[TABLE]", Mapper.TableName).Replace("[SCHEMA]", Mapper.Schema);

            PSDataAdapter data = new PSDataAdapter();
            DbDataReader reader = null;

            ReadingDetailCustomRepository readingDetailRepository = new ReadingDetailCustomRepository(TraceManager);

            DeviceVariableRepository deviceVariableRepository = new DeviceVariableRepository(TraceManager);

            try
            {
                data.SetCommandText(query, CommandType.Text);
                data.AddParameterWithValue("fromDate", fromDate);
                data.AddParameterWithValue("toDatetime", toDate);

                reader = data.ExecuteDataReader();

                if (reader != null)
                {
                    while (reader.Read())
                    {
                        // Rows are mapped from the table columns only; the CONFIG columns are not
                        // part of the select list.
                        registers.Add(MapEntity(reader, false));
                    }
                }
            }
            catch (Exception ex)
            {
                TraceManager.TraceError(new PSException(7001, "Error loading registers for date range", ex), string.Empty);
            }
            finally
            {
                if (reader != null) reader.Close();
                if (data != null) data.CloseConnection();
            }

            return registers;
        }

        /// <summary>
        /// Gets the last register of the specified variable and date.
        /// </summary>
        /// <param name="deviceId"></param>
        /// <param name="variableDescription"></param>
        /// <param name="date"></param>
        /// <returns></returns>
        public ReadRegs GetLastRegisterByDate(string deviceId, string variableDescription, DateTime date)
        {
            ReadRegs register = null;

            // The subquery finds the latest DATETIME at or before date for this device and
            // description; the outer query then returns the register rows at exactly that time.
            // With no earlier reading, the subquery is empty, the comparison matches nothing and
            // null is returned.
            string query = "SELECT READREGS.* FROM CONFIG, READREGS WHERE CONFIG.NOINS = READREGS.NOINS AND CONFIG.IDVAR = READREGS.IDVAR AND CONFIG.VARTYPE = 'R' " +
                           "AND DATETIME = (SELECT MAX(DATETIME) FROM READREGS, CONFIG WHERE CONFIG.NOINS = READREGS.NOINS AND CONFIG.IDVAR = READREGS.IDVAR AND " +
                           "CONFIG.VARTYPE = 'R' AND CONFIG.NOINS = @deviceId and CONFIG.DESCRIPTION = " +
                           "@description AND READREGS.DATETIME <= @date GROUP BY READREGS.NOINS, READREGS.IDVAR ) AND CONFIG.NOINS = @deviceId and CONFIG.DESCRIPTION = @description";
            query = query.Replace("[TABLE]", Mapper.TableName).Replace("[SCHEMA]", Mapper.Schema);

            PSDataAdapter data = new PSDataAdapter();
            DbDataReader reader = null;

            try
            {
                data.SetCommandText(query, CommandType.Text);
                data.AddParameterWithValue("deviceId", deviceId);
                data.AddParameterWithValue("description", variableDescription);
                data.AddParameterWithValue("date", date);

                reader = data.ExecuteDataReader();

                if (reader != null)
                {
                    // Only the first row is read; if several rows share the latest time, which one
                    // comes back depends on the database's row order.
                    if (reader.Read())
                    {
                        register = MapEntity(reader, false);
                    }
                }
            }
            catch (Exception ex)
            {
                TraceManager.TraceError(new PSException(7001, "Error loading Last register by date.", ex), string.Empty);
            }
            finally
            {
                if (reader != null) reader.Close();
                if (data != null) data.CloseConnection();
            }

            return register;
        }

        /// <summary>
        /// Same lookup as GetLastRegisterByDate, but the latest reading is searched with BETWEEN
        /// initialDate and finalDate, both inclusive. NOINS, IDVAR and UOM are taken from CONFIG
        /// rather than READREGS. Returns null when the range holds no reading or the query fails.
        /// </summary>
        public ReadRegs GetLastRegisterInByDateInDataRange(string deviceId, string variableDescription, DateTime initialDate, DateTime finalDate)
        {
            ReadRegs register = null;

            // The explicit column list sets the row layout MapEntity receives; adding or removing
            // columns changes what it can read.
            string query = "SELECT CONFIG.NOINS, CONFIG.IDVAR, DATETIME, DATEX, READVAL, DOW, TIME_SHORT, YEARX, HOURX, MONX, DAYX,UTCTIME_SHORT, UTCYEARX, UTCDAYX,UTCMONX,UTCHOURX, UTCDOW, CONFIG.UOM,IDCLIENT, FACTOR, ACCOUNTNO, FLAG "
                        + "FROM CONFIG, READREGS WHERE CONFIG.NOINS = READREGS.NOINS AND CONFIG.IDVAR = READREGS.IDVAR AND CONFIG.VARTYPE = 'R' "
                        + "AND DATETIME = (SELECT MAX(DATETIME) FROM READREGS, CONFIG WHERE CONFIG.NOINS = READREGS.NOINS AND CONFIG.IDVAR = READREGS.IDVAR AND "
                        + "CONFIG.VARTYPE = 'R' AND CONFIG.NOINS = @deviceId and CONFIG.DESCRIPTION = "
                        + "@description AND READREGS.DATETIME BETWEEN @initialDate AND @finalDate GROUP BY READREGS.NOINS, READREGS.IDVAR ) AND CONFIG.NOINS = @deviceId and CONFIG.DESCRIPTION = @description";

            query = query.Replace("[TABLE]", Mapper.TableName).Replace("[SCHEMA]", Mapper.Schema);

            PSDataAdapter data = new PSDataAdapter();
            DbDataReader reader = null;

            try
            {
                data.SetCommandText(query, CommandType.Text);
                data.AddParameterWithValue("deviceId", deviceId);
                data.AddParameterWithValue("description", variableDescription);
                data.AddParameterWithValue("initialDate", initialDate);
                data.AddParameterWithValue("finalDate", finalDate);

                reader = data.ExecuteDataReader();

                if (reader != null)
                {
                    if (reader.Read())
                    {
                        register = MapEntity(reader, false);
                    }
                }
            }
            catch (Exception ex)
            {
                TraceManager.TraceError(new PSException(7001, "Error loading Last register by date.", ex), string.Empty);
            }
            finally
            {
                if (reader != null) reader.Close();
                if (data != null) data.CloseConnection();
            }

            return register;
        }

        /// <summary>
        /// Gets the first register of the specified variable from the specified date.
        /// </summary>
        /// <param name="deviceId"></param>
        /// <param name="variableDescription"></param>
        /// <param name="date"></param>
        /// <returns></returns>
        public ReadRegs GetFirstRegisterByDate(string deviceId, string variableDescription, DateTime date)
        {
            ReadRegs register = null;

            // Mirror of GetLastRegisterByDate: MIN(DATETIME) at or after date picks the first
            // reading from that point on, and null is returned when there is none.
            string query = "SELECT READREGS.* FROM CONFIG, READREGS WHERE CONFIG.NOINS = READREGS.NOINS AND CONFIG.IDVAR = READREGS.IDVAR AND CONFIG.VARTYPE = 'R' " +
                            "AND DATETIME = (SELECT MIN(DATETIME) FROM READREGS, CONFIG WHERE CONFIG.NOINS = READREGS.NOINS AND CONFIG.IDVAR = READREGS.IDVAR AND " +
                            "CONFIG.VARTYPE = 'R' AND CONFIG.NOINS = @deviceId and CONFIG.DESCRIPTION = " +
                            "@description AND READREGS.DATETIME >= @date GROUP BY READREGS.NOINS, READREGS.IDVAR ) AND CONFIG.NOINS = @deviceId and CONFIG.DESCRIPTION = @description";
            query = query.Replace("[TABLE]", Mapper.TableName).Replace("[SCHEMA]", Mapper.Schema);

            PSDataAdapter data = new PSDataAdapter();
            DbDataReader reader = null;

            try
            {
                data.SetCommandText(query, CommandType.Text);
                data.AddParameterWithValue("deviceId", deviceId);
                data.AddParameterWithValue("description", variableDescription);
                data.AddParameterWithValue("date", date);

                reader = data.ExecuteDataReader();

                if (reader != null)
                {
                    if (reader.Read())
                    {
                        register = MapEntity(reader, false);
                    }
                }
            }
            catch (Exception ex)
            {
                TraceManager.TraceError(new PSException(7001, "Error loading Last register by date.", ex), string.Empty);
            }
            finally
            {
                if (reader != null) reader.Close();
                if (data != null) data.CloseConnection();
            }

            return register;
        }

        /// <summary>
        /// Turns a display name into an SQL column expression for the CMEP queries. A customer name
        /// containing "Device User" maps to a device user-defined field, e.g. "Device User Defined
        /// 12" gives TOPOLOGY_USER_DEFINED.USER_DEFINED12. Other names containing "Defined" keep
        /// their table and take the text after the last space as the field number, e.g. customer
        /// "User Defined 7" gives CLIENTS.USER_DEFINED7. All other names become a TOPOLOGY column.
        /// </summary>
        string GetCustomColumn(string referenceName, bool isDevice)
        {
            string column = isDevice ? "TOPOLOGY_USER_DEFINED.USER_DEFINED{0}" : "CLIENTS.USER_DEFINED{0}";
            string fieldColumn = string.Format(column, isDevice ? 5 : 30);

            // This check comes before the "Defined" test because "Device User Defined N" also
            // contains "Defined" and would otherwise be sent to CLIENTS for a customer column.
            if(!isDevice && referenceName.Contains("Device User"))
            {
                column = "TOPOLOGY_USER_DEFINED.USER_DEFINED{0}";
                // Everything after the last space is pasted into the column name as it stands, so
                // the number must be the final word of the name.
                fieldColumn = string.Format(column, referenceName.Substring(referenceName.LastIndexOf(" ") + 1));

                return fieldColumn;
            }

            // Contains is case-sensitive, so "defined" in lower case falls through to the TOPOLOGY
            // branch below.
            if (referenceName.Contains("Defined"))
            {
                fieldColumn = string.Format(column, referenceName.Substring(referenceName.LastIndexOf(" ") + 1));
            }
            else
            {
                DeviceCustomRepository deviceCustomRepository = new DeviceCustomRepository(TraceManager);
                string name = referenceName.Replace("Customer", "Client");
                // "Customer" becomes "Client" and spaces are removed to form a property name, e.g.
                // "Customer Name" becomes ClientName, which the device mapper then converts to its
                // TOPOLOGY column.
                fieldColumn = string.Format("TOPOLOGY.{0}", deviceCustomRepository.Mapper.GetPropertyColumnName(name.Replace(" ", string.Empty)));
            }

            return fieldColumn;
        }

        public bool RemoveTMPItems()
        {
            // Both this method and AddItems hand the work to a new
            // AlternativeReadRegsCustomRepository and return its success flag unchanged.
            AlternativeReadRegsCustomRepository regRepo = new AlternativeReadRegsCustomRepository(TraceManager);

            bool success = regRepo.RemoveTMP_Registers();

            return success;
        }

        public bool AddItems(List<AlternativeReadRegs> items)
        {
            AlternativeReadRegsCustomRepository regRepo = new AlternativeReadRegsCustomRepository(TraceManager);

            bool success = regRepo.AddItems(items);

            return success;
        }

        public List<ReadRegs> GetRegistersByDevice(string deviceId, DateTime initial, DateTime final)
        {
            List<ReadRegs> registers = new List<ReadRegs>();

            // The window is half-open, [initial, final), so back-to-back calls with shared
            // boundaries do not read a row twice. CONFIG.CHANNEL must stay second in the select
            // list, because the loop reads it by position.
            StringBuilder query = new StringBuilder("SELECT READREGS.READVAL, CONFIG.CHANNEL, READREGS.DATETIME, READREGS.UTCDATETIME FROM READREGS, CONFIG WHERE CONFIG.IDVAR = READREGS.IDVAR AND CONFIG.NOINS = READREGS.NOINS AND READREGS.NOINS = @NOINS "
                                                    + "AND READREGS.DATETIME >= @fromDate " 
                                                    + " AND  READREGS.DATETIME < @toDate");

            PSDataAdapter data = new PSDataAdapter();
            DbDataReader reader = null;
            try
            {
                data.SetCommandText(query.ToString(), CommandType.Text);
                data.AddParameterWithValue("NOINS", deviceId);
                data.AddParameterWithValue("fromDate", initial);
                data.AddParameterWithValue("toDate", final);
                reader = data.ExecuteDataReader();
                if (reader != null)
                {
                    while (reader.Read())
                    {
                        // MapEntity sees only the four selected columns; a null result skips the
                        // row instead of adding it.
                        ReadRegs register = MapEntity(reader, false);
                        if (register != null)
                        {
                            // reader[1] is CONFIG.CHANNEL by position. A NULL channel makes
                            // Convert.ToInt32 throw, which ends the loop and leaves the rows read
                            // so far in the result.
                            register.Channel = Convert.ToInt32(reader[1]);
                            registers.Add(register);
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // The device id is put into the traced message, and error code 9001 sets this
                // method apart from the others.
                TraceManager.TraceError(new PSException(9001, string.Format("Error Readregs by device {0}.", deviceId), ex), string.Empty);
            }
            finally
            {
                // The reader is closed, then the connection.
                if (reader != null)
                {
                    reader.Close();
                    // Dispose after Close releases the reader's resources as well; data is created
                    // before the try block, so it is never null when the connection is closed.
                    reader.Dispose();
                }
                data.CloseConnection();
            }
            return registers;
        }

        #endregion

    }
}
