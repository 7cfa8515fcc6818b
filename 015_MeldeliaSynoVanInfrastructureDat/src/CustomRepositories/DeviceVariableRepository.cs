/*
 * Reads and writes device variable rows, mostly through hand-written SQL run on a new
 * PSDataAdapter in each call, with schema and table names taken from the entity mapper. Bulk saves
 * go in steps: changed variables are staged through AlternativeDeviceVariableCustomRepository, the
 * spMergeConfig stored procedure is run, and then the valid settings of newly added variables
 * whose VarType is "M" are saved through the shared VariableValidSettingsRepository. Single saves
 * store the variable first and then its valid settings one by one. The multi-device queries bind
 * one @deviceN parameter per id and group rows so that only entries found for every listed device
 * come back.
 */
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Exceptions;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Helpers;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Tracing;
using Meldelia.SynoVan.Infrastructure.Data.MainModule.CustomMapping;
using Meldelia.SynoVan.Domain.MainModule;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Common;
using Meldelia.SynoVan.Infrastructure.Data.Core.Custom;
using Meldelia.SynoVan.Domain.Core.Entities;
using System.Data;
using System.Text;
using Meldelia.SynoVan.Domain.MainModule.Entities;

namespace Meldelia.SynoVan.Infrastructure.Data.MainModule.CustomRepositories
{
    public class DeviceVariableRepository : CustomGenericRepository<DeviceVariable>, IDeviceVariableRepository
    {
        public DeviceVariableRepository(ITraceManager tracemanager) : base(tracemanager)
        {
            VariableValidSettingsRepository = new VariableValidSettingsRepository(tracemanager);
        }

        /// <summary>
        /// Built in the constructor with the same trace manager; AddItems sends the collected valid
        /// settings through it in one batch. The public setter lets callers replace it.
        /// </summary>
        public VariableValidSettingsRepository VariableValidSettingsRepository { get; set; }
        
        /// <summary>
        /// Adds the variable to the config table unless it is already there
        /// </summary>
        public bool AddVariableEvent(DeviceVariable item)
        {
            // Stays true on every path that returns; a failed insert surfaces as an exception, and
            // a skipped duplicate still yields true.
            bool response = true;
            
            PSDataAdapter DataAdapter = new PSDataAdapter();

            #region Insert Statement

            // Null strings are bound as empty strings, and Channel is bound in its ToString form,
            // so the duplicate checks compare against those values.
            var noins = item.DeviceId ?? string.Empty;
            var channel = item.Channel.ToString();
            var varType = item.VarType ?? string.Empty;
            var idVar = item.IdVar ?? string.Empty;

            // Selecting the constants from dual yields one row, which is inserted only if the
            // device has no row with the same channel and type and none with the same IdVar and
            // type. Example: with an existing row (NOINS A, CHANNEL 1, VARTYPE M, IDVAR X),
            // inserting (A, 1, M, Y) or (A, 2, M, X) adds nothing.
            var insert = "INSERT INTO PRIME.CONFIG ( NOINS, CHANNEL,VARTYPE, IDVAR) " +
                "SELECT @noins, @channel, @vartype, @idvar from dual " + 
                "WHERE NOT EXISTS (SELECT null FROM PRIME.CONFIG WHERE NOINS = @noins1 AND CHANNEL = @channel1 AND VARTYPE = @vartype1 ) " + 
                "AND NOT EXISTS  (SELECT null FROM PRIME.CONFIG WHERE NOINS = @noins2 AND IDVAR = @idvar2 AND VARTYPE = @vartype2)";

            #endregion //End Insert Statement
            
            try
            {
                DataAdapter.SetCommandText(insert.ToString(), System.Data.CommandType.Text);
                // Each value is bound once for every place it appears, under the plain name and
                // under the names suffixed 1 and 2 used by the two NOT EXISTS checks.
                DataAdapter.AddParameterWithValue("noins", noins);
                DataAdapter.AddParameterWithValue("channel", channel);
                DataAdapter.AddParameterWithValue("vartype", varType);
                DataAdapter.AddParameterWithValue("idvar", idVar);
                DataAdapter.AddParameterWithValue("noins1", noins);
                DataAdapter.AddParameterWithValue("channel1", channel);
                DataAdapter.AddParameterWithValue("vartype1", varType);
                DataAdapter.AddParameterWithValue("noins2", noins);
                DataAdapter.AddParameterWithValue("idvar2", idVar);
                DataAdapter.AddParameterWithValue("vartype2", varType);
                DataAdapter.ExecuteNonQuery(false);
            }
            catch
            {
                throw;
            }
            finally
            {
                // The connection is closed whether the insert succeeded or threw.
                if (DataAdapter != null)
                {
                    DataAdapter.CloseConnection();
                }
            }

            return response;
        }

        public override bool Add(DeviceVariable item, bool ignorePrimaryKeyError = false)
        {
            bool executed = true;
            try
            {
                TraceManager.TraceInfo(
                    string.Format("Storing variable: Device :{0}, IdVar :{1}, Type {2}",
                    item.DeviceId,
                    item.IdVar,
                    item.VariableType), "");

                // The base insert runs first; if it reports false, no valid settings are written
                // and false is returned.
                executed = base.Add(item, ignorePrimaryKeyError:false);
                                
                if (!executed)
                    return executed;
            
                var variableValidSettingsRepository = new VariableValidSettingsRepository(TraceManager);
                // Valid settings are stored only when the list is non-empty and VarType is exactly
                // "M"; other variables stop after the base insert.
                if (item.ValidSettings != null && item.ValidSettings.Count > 0 && item.VarType == "M")
                {
                    foreach (var validSetting in item.ValidSettings)
                    {
                        TraceManager.TraceInfo(
                               string.Format("Storing Valid settings for Device {0}, variable {1}, ValidType {2}",
                               item.DeviceId,
                               item.IdVar,
                               validSetting.ValidType), "");

                        // Each setting is stamped with the parent's DeviceId before insertion, and
                        // the loop stops at the first setting whose insert returns false.
                        validSetting.DeviceId = item.DeviceId;
                        executed = variableValidSettingsRepository.Add(validSetting, ignorePrimaryKeyError:false);
                        if (!executed)
                            return executed;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception from tracing, the base insert or a setting insert is traced as
                // PSException 4001 and reported as false rather than rethrown.
                TraceManager.TraceError(
                   new PSException(4001, "Error Saving device Variable", ex), "");

                return false;
            }

            return true;
        }

        public override bool AddItems(IEnumerable<DeviceVariable> items)
        {
            // Records the step reached so that the 4000 error trace says where a failure happened;
            // for example, an exception from spMergeConfig is logged as step 3.
            var stage = 1;
            try
            {
                var varTime = DateTime.Now;
                List<AlternativeDeviceVariable> variablesToAdd = new List<AlternativeDeviceVariable>();

                var repo = new AlternativeDeviceVariableCustomRepository(TraceManager);

                // Only items tracked as Added or Modified are staged; items in any other state are
                // left out of this step.
                var temp =
                    items
                        .Where(
                            v => v.ChangeTracker.State.Equals(ObjectState.Added) ||
                                    v.ChangeTracker.State.Equals(ObjectState.Modified))
                        .ToList();

                temp.ForEach(x =>
                {
                    // Each selected item must be an AlternativeDeviceVariable at run time; any
                    // other instance raises InvalidCastException, which is caught and logged as
                    // step 1.
                    variablesToAdd.Add(((AlternativeDeviceVariable)x));
                });

                stage = 2;
                // If staging fails, false is returned before the merge and before any valid
                // settings are saved.
                if (!repo.AddItems(variablesToAdd))
                {
                    return false;
                }
                
                // The stored procedure runs only when something was staged, so a batch with no
                // added or modified items skips the merge and its timing trace.
                if(variablesToAdd.Count > 0)
                {
                    stage = 3;
                    this.MoveMassData();
                    TraceManager.TraceInfo(string.Format("Variables added succesfully. Time ellapsed {0}s.", (DateTime.Now - varTime).TotalSeconds), "");
                }

                stage = 4;
                var validSettings = new List<VariableValidSetting>();

                // Valid settings are collected only from variables with VarType "M" in the Added
                // state, so a Modified variable's settings are not saved here. A null VarType
                // throws on Equals and is logged as step 4.
                foreach (var deviceVariable in items.Where(v => v.VarType.Equals("M") && v.ChangeTracker.State.Equals(ObjectState.Added)))
                {
                    stage = 5;
                    if (deviceVariable.ValidSettings != null && deviceVariable.ValidSettings.Count > 0)
                    {
                        foreach (var validSetting in deviceVariable.ValidSettings)
                        {
                            stage = 6;
                            // Each setting takes its parent's DeviceId so the stored row carries
                            // that device id.
                            validSetting.DeviceId = deviceVariable.DeviceId;
                            validSettings.Add(validSetting);
                        }
                    }
                }

                stage = 7;
                // The batch is sent even when it is empty; a false result ends the call with
                // false.
                if (!this.VariableValidSettingsRepository.AddItems(validSettings))
                {
                    return false;
                }

                return true;
            }
            catch(Exception ex)
            {
                // Every failure is swallowed here: it is traced with the step number and the
                // method returns false.
                TraceManager.TraceError(
                   new PSException(4000, string.Format("Error Saving variables., step {0}", stage), ex), "");

                return false;
            }
        }

        public override bool Modify(DeviceVariable item)
        {
            return base.Modify(item);
        }

        public DeviceVariable GetDeviceVariableById(int id)
        {
            // Looks up one variable by its numeric DeviceVariableId through the base expression
            // lookup.
            return this.GetEntityByExpression(d => d.DeviceVariableId == id, id);
        }

        public List<DeviceVariable> GetDistinctDeviceVariables()
        {
            var DataAdapter = new PSDataAdapter();
            DbDataReader dataReader = null;

            var variables = new List<DeviceVariable>();

            // Returns one row per distinct DESCRIPTION and VARTYPE pair in CONFIG, named without
            // the mapper's schema prefix; only those two columns reach MapEntity.
            var comando = "select distinct(DESCRIPTION), VARTYPE from CONFIG group by DESCRIPTION, VARTYPE";

            try
            {
                DataAdapter.SetCommandText(comando, System.Data.CommandType.Text);
                dataReader = DataAdapter.ExecuteDataReader();
                // A null reader gives an empty list; the finally block still closes the
                // connection.
                if (dataReader == null)
                    return variables;

                while (dataReader.Read())
                {
                    variables.Add(MapEntity(dataReader));
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                if (dataReader != null)
                {
                    dataReader.Close();
                    dataReader.Dispose();
                }
                if (DataAdapter != null)
                {
                    DataAdapter.CloseConnection();
                }
            }

            return variables;
        }

        public List<DeviceVariable> GetDeviceVariablesByDeviceId(string deviceId)
        {
            var DataAdapter = new PSDataAdapter();
            DbDataReader dataReader = null;

            var variables = new List<DeviceVariable>();

            // Schema and table names come from the mapper, while the device id is bound as a
            // parameter.
            var query = "SELECT * FROM [SCHEMA].[TABLE] WHERE NOINS = @NOINS".Replace("[SCHEMA]", Mapper.Schema).Replace("[TABLE]", Mapper.TableName);

            try
            {
                DataAdapter.SetCommandText(query, CommandType.Text);

                // The parameter name comes from ConstantHelper.NOINS and has to match the @NOINS
                // placeholder in the query.
                DataAdapter.AddParameterWithValue(ConstantHelper.NOINS, deviceId);

                dataReader = DataAdapter.ExecuteDataReader();
                while (dataReader.Read())
                {
                    variables.Add(MapEntity(dataReader));
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                if (dataReader != null)
                {
                    dataReader.Close();
                    dataReader.Dispose();
                }
                if (DataAdapter != null)
                {
                    DataAdapter.CloseConnection();
                }
            }

            return variables;
        }

        public List<DeviceVariable> GetDevicesCommonVariables(List<string> devices)
        {
            var variables = new List<DeviceVariable>();

            // A null or empty list returns an empty list without touching the database.
            if(devices == null || devices.Count == 0)
            {
                return variables;
            }

            var whereDevices = string.Empty;
            var index = 0;
            // Builds one placeholder per entry in list order; for three devices the text is
            // "@device0, @device1, @device2".
            foreach(var device in devices)
            {
                if (string.IsNullOrEmpty(whereDevices))
                    whereDevices = string.Format("@device{0}", index);
                else
                    whereDevices += string.Format(", @device{0}", index);
                index++;
            }

            var DataAdapter = new PSDataAdapter();
            DbDataReader dataReader = null;

            // Rows of type "M" for the listed devices are grouped by IDVAR, UOM and CHANNEL, and a
            // group is kept only when its row count equals the number of ids. With devices A and
            // B, a variable present on both counts 2 and is returned, while one present only on A
            // counts 1 and is dropped. A duplicated id raises the required count, but its rows are
            // matched only once.
            var query = "SELECT IDVAR, UOM, CHANNEL from [SCHEMA].[TABLE] WHERE noins in ( " + whereDevices + ") and VARTYPE = 'M'  GROUP BY IDVAR, UOM, CHANNEL having count(IDVAR) = " + devices.Count.ToString();

            query = query.Replace("[SCHEMA]", Mapper.Schema).Replace("[TABLE]", Mapper.TableName);

            try
            {
                DataAdapter.SetCommandText(query, System.Data.CommandType.Text);

                // Parameter names device0, device1 and so on line up with the placeholders built
                // above; a null id is bound as an empty string.
                for (var i = 0; i < devices.Count; i++)
                    DataAdapter.AddParameterWithValue(string.Format("device{0}", i), devices[i] ?? string.Empty);

                dataReader = DataAdapter.ExecuteDataReader();
                while (dataReader.Read())
                {
                    variables.Add(MapEntity(dataReader));
                }
            }
            catch(Exception e)
            {
                // Errors are traced as PSException 3500 and not rethrown, so the caller gets
                // whatever rows were mapped before the failure, possibly none.
                TraceManager.TraceError(new PSException(3500, "Error loading common variables", e), "");
            }
            finally
            {
                if (dataReader != null)
                {
                    dataReader.Close();
                    dataReader.Dispose();
                }
                if (DataAdapter != null)
                {
                    DataAdapter.CloseConnection();
                }
            }

            return variables;
        }

        public List<DeviceVariable> GetDevicesCommonRegisters(List<string> devices, string uom)
        {
            var variables = new List<DeviceVariable>();

            if (devices == null || devices.Count == 0)
            {
                return variables;
            }

            var whereDevices = string.Empty;
            var index = 0;
            foreach (var device in devices)
            {
                if (string.IsNullOrEmpty(whereDevices))
                    whereDevices = string.Format("@device{0}", index);
                else
                    whereDevices += string.Format(", @device{0}", index);
                index++;
            }

            var DataAdapter = new PSDataAdapter();
            DbDataReader dataReader = null;

            // Uses the same common-to-all-devices grouping as GetDevicesCommonVariables, but over
            // rows of type "R" with the given UOM, grouped by DESCRIPTION, so each result carries
            // only a description. Example: two devices that each have one R row described D with
            // the matching UOM give COUNT 2, and D is returned.
            var query = "SELECT DESCRIPTION FROM [SCHEMA].[TABLE] WHERE noins in ( " + whereDevices + ") and VARTYPE = @vartype  AND UOM = @uom GROUP BY DESCRIPTION HAVING COUNT(IDVAR) = " + devices.Count.ToString();

            query = query.Replace("[SCHEMA]", Mapper.Schema).Replace("[TABLE]", Mapper.TableName);

            try
            {
                DataAdapter.SetCommandText(query, System.Data.CommandType.Text);

                for (var i = 0; i < devices.Count; i++)
                    DataAdapter.AddParameterWithValue(string.Format("device{0}", i), devices[i] ?? string.Empty);

                DataAdapter.AddParameterWithValue("vartype", "R");
                DataAdapter.AddParameterWithValue("uom", uom);

                dataReader = DataAdapter.ExecuteDataReader();
                while (dataReader.Read())
                {
                    variables.Add(MapEntity(dataReader));
                }
            }
            catch (Exception e)
            {
                // As above, a failure is traced as 3500 and a possibly partial list is returned.
                TraceManager.TraceError(new PSException(3500, "Error loading common variables", e), "");
            }
            finally
            {
                if (dataReader != null)
                {
                    dataReader.Close();
                    dataReader.Dispose();
                }
                if (DataAdapter != null)
                {
                    DataAdapter.CloseConnection();
                }
            }

            return variables;
        }

        public List<DeviceVariable> GetDevicesVariables(List<string> deviceIds)
        {
            // Unlike the other multi-device queries, a null or empty list returns null rather than
            // an empty list.
            if (deviceIds == null || deviceIds.Count == 0)
            {
                return null;
            }

            var idsString = new List<string>();
            deviceIds.ForEach(x =>
            {
                // The placeholder index is the list's current count, giving @device0 up to one
                // less than the id count in the order of deviceIds, which the binding loop below
                // relies on.
                idsString.Add(string.Format("@device{0}", idsString.Count));
            });

            var query = new StringBuilder(string.Format(
                "SELECT [COLUMNS] FROM [SCHEMA].[TABLE] WHERE [TABLE].NOINS IN ({0})",
                string.Join(",", idsString)));

            // StringBuilder.Replace changes every occurrence, so both [TABLE] tokens, including
            // the one qualifying NOINS, become the mapped table name, and [COLUMNS] becomes the
            // mapper's field list.
            query.Replace("[SCHEMA]", Mapper.Schema)
            .Replace("[TABLE]", Mapper.TableName)
            .Replace("[COLUMNS]", Mapper.GetEntityFields());

            var variables = new List<DeviceVariable>();
            var psDataAdapter = new PSDataAdapter();
            DbDataReader dataReader = null;

            try
            {
                psDataAdapter.SetCommandText(query.ToString(), CommandType.Text);

                for (var i = 0; i < deviceIds.Count; i++)
                    psDataAdapter.AddParameterWithValue(string.Format("device{0}", i), deviceIds[i] ?? string.Empty);

                dataReader = psDataAdapter.ExecuteDataReader();
                // A null reader leaves the list empty.
                if (dataReader != null)
                {
                    while (dataReader.Read())
                    {
                        variables.Add(MapEntity(dataReader));
                    }
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                // The reader and the adapter's connection are closed here.
                if (dataReader != null)
                {
                    dataReader.Close();
                    dataReader.Dispose();
                }
                if (psDataAdapter != null)
                {
                    psDataAdapter.CloseConnection();
                }
            }

            return variables;
        }

        public List<DeviceVariable> GetDevicesCommonRegistersMethodOne(List<string> devices, string uom)
        {
            var variables = new List<DeviceVariable>();

            if (devices == null || devices.Count == 0)
            {
                return variables;
            }

            var whereDevices = string.Empty;
            var index = 0;
            foreach (var device in devices)
            {
                if (string.IsNullOrEmpty(whereDevices))
                    whereDevices = string.Format("@device{0}", index);
                else
                    whereDevices += string.Format(", @device{0}", index);
                index++;
            }

            // Builds the second accepted unit by appending "REG"; for uom "V" the query matches
            // UOM "V" or "VREG".
            string uomTemp = string.Format("{0}{1}", uom, "REG");

            var DataAdapter = new PSDataAdapter();
            DbDataReader dataReader = null;

            // Uses the same grouping as GetDevicesCommonRegisters, except that a row counts when
            // its UOM is either form, so one device's rows in both units add to its group's count.
            var query = "SELECT DESCRIPTION FROM [SCHEMA].[TABLE] WHERE noins in ( " + whereDevices + ") and VARTYPE = @vartype  AND (UOM = @uom OR UOM = @uomCmep ) GROUP BY DESCRIPTION HAVING COUNT(IDVAR) = " + devices.Count.ToString();
                        
            query = query.Replace("[SCHEMA]", Mapper.Schema).Replace("[TABLE]", Mapper.TableName);

            try
            {
                DataAdapter.SetCommandText(query, System.Data.CommandType.Text);

                for (var i = 0; i < devices.Count; i++)
                    DataAdapter.AddParameterWithValue(string.Format("device{0}", i), devices[i] ?? string.Empty);

                DataAdapter.AddParameterWithValue("vartype", "R");
                DataAdapter.AddParameterWithValue("uom", uom);
                DataAdapter.AddParameterWithValue("uomCmep", uomTemp);

                dataReader = DataAdapter.ExecuteDataReader();
                while (dataReader.Read())
                {
                    variables.Add(MapEntity(dataReader));
                }
            }
            catch (Exception e)
            {
                // Errors are traced as 3500 and the list read so far is returned.
                TraceManager.TraceError(new PSException(3500, "Error loading common variables", e), "");
            }
            finally
            {
                if (dataReader != null)
                {
                    dataReader.Close();
                    dataReader.Dispose();
                }
                if (DataAdapter != null)
                {
                    DataAdapter.CloseConnection();
                }
            }

            return variables;
        }

        private bool MoveMassData()
        {
            bool response;
            int? error;
            string message;

            var varTime = DateTime.Now;
            TraceManager.TraceInfo("Moving data to config.", "");

            try
            {
                var psDataAdapter = new PSDataAdapter();
                // Calls the spMergeConfig stored procedure with an output text parameter Cerror
                // and a return value Result.
                psDataAdapter.SetCommandText("spMergeConfig", System.Data.CommandType.StoredProcedure);
                psDataAdapter.AddParameterWithValue("Cerror", string.Empty, ParameterDirection.Output, 100);
                psDataAdapter.AddParameterWithValue("Result", 0, ParameterDirection.ReturnValue);
                psDataAdapter.ExecuteScalar(true);

                // Both values are read back from the adapter after execution; Convert turns a null
                // or DBNull message into an empty string.
                error = Convert.ToInt32(psDataAdapter.GetParameterValue("Result"));
                message = Convert.ToString(psDataAdapter.GetParameterValue("Cerror"));

                // Any message other than exactly "Successful", including an empty one, throws
                // PSException 12000 carrying that message; otherwise the result is true only when
                // Result equals 1.
                if(!message.Equals("Successful"))
                {
                    throw new PSException(12000, string.Format("Error moving data to config: {0}", message));
                }

                response = error == 1;
            }
            catch(Exception ex)
            {
                // Exceptions go back to the caller; in AddItems they are logged as step 3.
                throw ex;
            }

            TraceManager.TraceInfo(string.Format("Data moved successfully. Time ellapsed {0}s.", (DateTime.Now - varTime).TotalSeconds), "");

            return response;
        }
    }
}
