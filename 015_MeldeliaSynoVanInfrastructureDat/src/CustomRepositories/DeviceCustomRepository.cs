/*
 * Loads and saves Device entities in a relational database through PSDataAdapter. Each method
 * builds SQL text, runs it through a data reader and turns rows into objects with MapEntity from
 * this class and from sibling repositories (user-defined fields, last reads, variables, device
 * types, export dates, clients). Writes go first through the generic base repository and then
 * cascade to valid settings, variables, last reads and user-defined fields; the first false result
 * stops the rest. Many read queries return one row per device-child pair, so the loops keep the
 * first Device seen per DeviceId and attach child rows to it. Queries over many ids quote each id
 * into an IN list, and some of them split the ids into chunks of 1000 with Split.
 */
using System.Collections.Generic;
using Meldelia.SynoVan.Domain.MainModule.Entities;
using Meldelia.SynoVan.Domain.Core.Entities;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Exceptions;
using Meldelia.SynoVan.Infrastructure.Data.Core.Custom;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Helpers;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Global;
using Meldelia.SynoVan.Domain.MainModule;
using System;
using System.Data.Common;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Tracing;
using Meldelia.SynoVan.Infrastructure.Data.MainModule.CustomMapping;
using System.Linq;
using Meldelia.SynoVan.Domain.MainModule.Entities.ImportExport;
using Meldelia.SynoVan.Infrastructure.Data.MainModule.ImportExport;
using Meldelia.SynoVan.Domain.Core.Config;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Settings;
using System.Text;


namespace Meldelia.SynoVan.Infrastructure.Data.MainModule.CustomRepositories
{
    /// <summary>
    /// Device repository that adds joined loads, bulk saves with child cascades, paged field search
    /// and export or ping queries on top of the generic CRUD in
    /// CustomGenericRepository&lt;Device&gt;.
    /// </summary>
    public class DeviceCustomRepository : CustomGenericRepository<Device>, IDeviceRepository
    {
        /// <summary>
        /// Builds the five child repositories that AddItems uses, all with the same trace manager.
        /// Add, Modify and the load methods create their own child repositories instead of using
        /// these properties.
        /// </summary>
        public DeviceCustomRepository(ITraceManager traceManager)
            : base(traceManager)
        {
            ValidSettingsRepository = new DeviceValidSettingsRepository(traceManager);
            VariableCategoryRepository = new VariableCategoryCustomRepository(traceManager);
            LastReadRepository = new LastReadCustomRepository(traceManager);
            UdfRepository = new DeviceUserDefinedFieldsRepository(traceManager);
            VariableRepository = new DeviceVariableRepository(traceManager);
        }

        #region Constructor

        #endregion

        #region Properties

        /// <summary>
        /// AddItems bulk-adds valid settings in the Added state through this repository and
        /// modifies those in the Modified state one by one.
        /// </summary>
        public DeviceValidSettingsRepository ValidSettingsRepository { get; set; }

        /// <summary>
        /// AddItems uses this to create a VariableCategory when a variable names a category that is
        /// not found in VariableCategoryHelper.VariableCategoryDictionary.
        /// </summary>
        public VariableCategoryCustomRepository VariableCategoryRepository { get; set; }

        /// <summary>
        /// AddItems sends the last-read rows collected for all added devices to this repository in
        /// a single call.
        /// </summary>
        public LastReadCustomRepository LastReadRepository { get; set; }

        /// <summary>
        /// AddItems uses this to modify the fields of each modified device and to bulk-add the
        /// fields of added devices.
        /// </summary>
        public DeviceUserDefinedFieldsRepository UdfRepository { get; set; }

        /// <summary>
        /// AddItems sends every collected variable, new or existing, to this repository in one
        /// AddItems call.
        /// </summary>
        public DeviceVariableRepository VariableRepository { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Returns the ConstantHelper.ID_USER_GROUP column of the first row found for the device,
        /// converted to int, or -1 when the query returns no row. The finally block closes the
        /// reader and the connection after the return value has been computed.
        /// </summary>
        public int GetIdUserGroupByDeviceId(string deviceId)
        {
            string cmdSelectRead = ConstantHelper.GET_ID_USER_GROUP_BY_DEVICE_ID;

            PSDataAdapter sqlDa = new PSDataAdapter();
            DbDataReader reader = null;
            try
            {
                sqlDa.SetCommandText(cmdSelectRead, System.Data.CommandType.Text);
                // The device id is bound as a parameter named by ConstantHelper.NOINS, so the
                // query text in ConstantHelper.GET_ID_USER_GROUP_BY_DEVICE_ID must use that
                // parameter name.
                sqlDa.AddParameterWithValue(ConstantHelper.NOINS, deviceId);
                reader = sqlDa.ExecuteDataReader();
                // Only the first row is read; any further rows are ignored.
                if (reader.Read())
                    return Convert.ToInt32(reader[ConstantHelper.ID_USER_GROUP]);
                else
                    return -1;
            }
            catch
            {
                throw;
            }
            finally
            {
                // reader is still null here if SetCommandText or ExecuteDataReader threw, so the
                // null check comes before Close.
                if (reader != null)
                    reader.Close();

                if (sqlDa != null)
                    sqlDa.CloseConnection();
            }
        }

        /// <summary>
        /// Returns the device with its user-defined fields and last read all mapped from one row,
        /// or null when the id matches no row. On failure it stores the full exception text in
        /// PSConnection.ErrorMessage and rethrows.
        /// </summary>
        public Device GetDeviceById(string deviceId)
        {
            string cmdSelectRead = ConstantHelper.GET_DEVICE_BY_ID;

            PSDataAdapter sqlDa = new PSDataAdapter();
            DbDataReader reader = null;
            Device device = null;

            // These repositories are used only as row mappers here. They are built before the try
            // block, so if their constructors throw, no cleanup runs.
            DeviceUserDefinedFieldsRepository udfRepository = new DeviceUserDefinedFieldsRepository(TraceManager);
            LastReadCustomRepository lastReadRepository = new LastReadCustomRepository(TraceManager);

            try
            {
                sqlDa.SetCommandText(cmdSelectRead, System.Data.CommandType.Text);
                sqlDa.AddParameterWithValue(ConstantHelper.NOINS, deviceId);
                reader = sqlDa.ExecuteDataReader();
                if (reader.Read())
                {
                    

                    // The same reader row feeds three mappers, so ConstantHelper.GET_DEVICE_BY_ID
                    // must return the device, user-defined field and last-read columns together.
                    device = MapEntity(reader);
                    device.DeviceUserDefinedFields = udfRepository.MapEntity(reader, true);
                    device.LastRead = lastReadRepository.MapEntity(reader, true);
                }
            }
            catch (Exception ex)
            {
                // PSConnection.ErrorMessage is set through the type name, so the text is shared
                // with anything else that reads that member. The original exception is rethrown
                // after that.
                PSConnection.ErrorMessage = ex.ToString();
                throw;
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                    reader.Dispose();
                }
                // The connection is closed on every exit, including when the query returned no
                // row.
                sqlDa.CloseConnection();
            }
            return device;
        }

        /// <summary>
        /// Saves a new device and then its first valid setting and each variable, with a repository
        /// created for each. A false result at any stage returns false at once, and rows written by
        /// earlier stages stay written. An exception is traced as IERR_OP_DEVICE_SAVE and also
        /// gives false.
        /// </summary>
        public override bool Add(Device item, bool ignorePrimaryKeyError = false)
        {
            bool result = true;

            try
            {
                result = base.Add(item);
                if (!result)
                    return result;
                // Only the first entry of DeviceValidSetting is stored, even when the collection
                // holds more than one.
                if (item.DeviceValidSetting != null && item.DeviceValidSetting.Count > 0)
                {
                    DeviceValidSettingsRepository validRepository = new DeviceValidSettingsRepository(TraceManager);
                    result = validRepository.Add(item.DeviceValidSetting.First());
                    if (!result)
                        return result;
                }
                // DeviceVariables is read without a null check, so it must be non-null. A null
                // collection raises an exception that the catch block turns into false.
                if (item.DeviceVariables.Count > 0)
                {
                    DeviceVariableRepository variableRepository = new DeviceVariableRepository(TraceManager);
                    foreach (DeviceVariable variable in item.DeviceVariables)
                    {
                        // A channel of 0 means none has been assigned. The code takes the highest
                        // channel in the device's list (0 if the nullable conversion yields null)
                        // and raises it to at least 1000, and the variable gets the next number.
                        // If that value is 12 it becomes 1000 and the variable gets 1001. If it is
                        // 1005 the variable gets 1006.
                        if (variable.Channel == 0)
                        {
                            int channel = item.DeviceVariables.Select(v => v.Channel).Max() as int? ?? 0;
                            if (channel <= 1000)
                                channel = 1000;
                            variable.Channel = (short)(channel + 1);
                        }
                        // Every variable is linked to the device id before saving, whatever
                        // DeviceId it held before.
                        variable.DeviceId = item.DeviceId;
                        result = variableRepository.Add(variable);
                        if (!result)
                            return result;
                    }
                }
            }
            catch (Exception ex)
            {

                TraceManager.TraceError(new PSException(Errors.IERR_OP_DEVICE_SAVE, "Error Saving Device", ex));
                return false;
            }
            return true;
        }

        /// <summary>
        /// Bulk-saves a batch of devices by change state in a fixed order: added devices, then
        /// modified devices and their fields, then the collected last reads, user-defined fields,
        /// valid settings and variables, each in one call. items is enumerated several times,
        /// including in the finally block, so a lazily built sequence is evaluated again each time.
        /// Any false stops the rest. Any exception is traced with the current step and returns
        /// false.
        /// </summary>
        public override bool AddItems(IEnumerable<Device> items)
        {

            DateTime startDateTime = DateTime.Now;
            TraceManager.TraceInfo($"Adding or Updating [{items.Count()}] Devices");
            bool Result = true;
            // step is set as the work proceeds so that the error trace names the last stage
            // reached, for example "step 14" for category lookup.
            int step = 0;

            try
            {
                step = 1;
                // Only devices in the Added state go to the base bulk insert. The Where is lazy
                // and is evaluated inside base.AddItems.
                var addItems = items.Where(d => d.ChangeTracker.State.Equals(ObjectState.Added));
                Result = base.AddItems(addItems);
                if (!Result)
                    return false;
                step = 2;
                // Modified devices are written one at a time, each followed by its user-defined
                // fields, whatever state those fields are in.
                var modItems = items.Where(d => d.ChangeTracker.State.Equals(ObjectState.Modified));
                foreach (Device dev in modItems)
                {
                    Result = base.Modify(dev);
                    if (!Result)
                        return false;
                    Result = UdfRepository.Modify(dev.DeviceUserDefinedFields);
                    if (!Result)
                        return false;
                }

                // These four lists gather child rows from every device so that each child type is
                // written with one bulk call after the loop.
                List<LastRead> addItemsLastReads = new List<LastRead>();

                List<DeviceValidSettings> addItemsValid = new List<DeviceValidSettings>();

                List<DeviceVariable> addItemsVariables = new List<DeviceVariable>();

                List<DeviceUserDefinedFields> addItemsUDFs = new List<DeviceUserDefinedFields>();

                foreach (Device dev in items)
                {
                    // Only newly added devices get a last read and user-defined fields. Devices
                    // that already exist keep the rows they have.
                    if (dev.ChangeTracker.State.Equals(ObjectState.Added))
                    {
                        step = 3;
                        if (dev.LastRead != null)
                        {
                            step = 4;
                            // The device id is copied onto the supplied last read so that the row
                            // points at its device.
                            dev.LastRead.DeviceId = dev.DeviceId;

                            addItemsLastReads.Add(dev.LastRead);
                        }
                        else
                        {
                            step = 5;
                            // A device added without a last read gets a placeholder dated ten
                            // years before the current local time.
                            addItemsLastReads.Add(new LastRead
                            {
                                DeviceId = dev.DeviceId,
                                DateTime = DateTime.Now.AddYears(-10)
                            });
                        }
                        step = 6;
                        // The fields object is collected as it is. Unlike the last read, its
                        // DeviceId is not set here.
                        addItemsUDFs.Add(dev.DeviceUserDefinedFields);
                    }
                    step = 7;
                    // This runs for devices in any state. Only the first valid setting is checked:
                    // Added goes into the bulk list, Modified is written at once, and any other
                    // state is skipped.
                    if (dev.DeviceValidSetting != null && dev.DeviceValidSetting.Count > 0)
                    {
                        step = 8;
                        if (dev.DeviceValidSetting.First().ChangeTracker.State.Equals(ObjectState.Added))
                        {
                            step = 9;
                            addItemsValid.Add(dev.DeviceValidSetting.First());
                        }
                        else if (dev.DeviceValidSetting.First().ChangeTracker.State.Equals(ObjectState.Modified))
                        {
                            step = 10;
                            Result = this.ValidSettingsRepository.Modify(dev.DeviceValidSetting.First());
                            if (!Result)
                                return Result;
                        }
                    }
                    step = 11;
                    if (dev.DeviceVariables.Count > 0)
                    {
                        step = 12;

                        foreach (DeviceVariable variable in dev.DeviceVariables)
                        {
                            step = 13;
                            // The category is looked up by exact, case-sensitive name in the
                            // in-memory VariableCategoryHelper.VariableCategoryDictionary.
                            if (!String.IsNullOrEmpty(variable.VariableCategoryName))
                            {
                                step = 14;
                                VariableCategory category =
                                    VariableCategoryHelper.VariableCategoryDictionary.Find(
                                        x => x.VariableCategoryName.Equals(variable.VariableCategoryName));
                                // For an unknown name, a category is added with the variable's
                                // name and VarType, and the dictionary is searched again. The code
                                // relies on the repository's Add to put the new entry there. If it
                                // does not, category is null and the next assignment throws, which
                                // the catch reports as step 14.
                                if (category == null)
                                {
                                    category = new VariableCategory
                                    {
                                        VariableCategoryName = variable.VariableCategoryName,
                                        VariableType = variable.VarType
                                    };

                                    this.VariableCategoryRepository.Add(category, false);

                                    category =
                                        VariableCategoryHelper.VariableCategoryDictionary
                                        .Find(x => x.VariableCategoryName.Equals(variable.VariableCategoryName));

                                    // VariableCategory is set on the variable only when the
                                    // category was just created. Found categories set only
                                    // VariableCategoryId.
                                    variable.VariableCategory = category;
                                }

                                variable.VariableCategoryId = category.VariableCategoryId;
                            }

                            step = 15;
                            if (variable.ChangeTracker.State.Equals(ObjectState.Added))
                            {
                                step = 16;
                                // IdVar must be non-null here because Contains is called on it.
                                // Zero-channel variables whose IdVar contains "Download All" skip
                                // the numbering above 1000 and go through the duplicate check
                                // instead.
                                if (variable.Channel == 0 && !variable.IdVar.Contains("Download All"))
                                {
                                    step = 17;
                                    // Same numbering as in Add. A value of 12 becomes 1000 and the
                                    // variable gets 1001, so channels assigned this way are above
                                    // 1000.
                                    int channel = dev.DeviceVariables.Select(v => v.Channel).Max() as int? ?? 0;
                                    if (channel <= 1000)
                                        channel = 1000;
                                    variable.Channel = (short)(channel + 1);
                                }
                                else
                                {
                                    step = 18;
                                    // Count includes the variable itself, so more than one means a
                                    // sibling shares both the channel and the VariableType. The
                                    // variable then moves one above the highest channel below
                                    // 1000: a value of 7 gives channel 8.
                                    if (dev.DeviceVariables.Where(
                                        v => v.Channel == variable.Channel && v.VariableType.Equals(variable.VariableType))
                                        .Count() > 1)
                                    {
                                        int channel = dev.DeviceVariables.Where(v => v.Channel < 1000).Select(v => v.Channel).Max() as int? ?? 0;
                                        variable.Channel = (short)(channel + 1);
                                    }
                                }
                                step = 19;
                                variable.DeviceId = dev.DeviceId;
                                addItemsVariables.Add(variable);
                            }                            
                            else
                            {
                                // Variables that are not new join the same bulk list, with
                                // AcceptChanges called on their tracker before
                                // VariableRepository.AddItems receives them.
                                addItemsVariables.Add(variable);
                                variable.ChangeTracker.AcceptChanges();                                
                            }
                           
                        }
                    }
                }
                step = 20;
                // The child writes run in this order: last reads, user-defined fields, valid
                // settings, variables. A false from one means the later ones are not attempted.
                Result = LastReadRepository.AddItems(addItemsLastReads);
                if (!Result)
                    return Result;

                step = 21;
                Result = UdfRepository.AddItems(addItemsUDFs);
                if (!Result)
                    return Result;

                step = 22;
                Result = ValidSettingsRepository.AddItems(addItemsValid);
                if (!Result)
                    return Result;

                step = 23;
                DateTime varDateTimeStart = DateTime.Now;

                TraceManager.TraceInfo($"Adding and/or Updating [{addItemsVariables.Count()}] Variables");
                Result = VariableRepository.AddItems(addItemsVariables);
                if (!Result)
                    return Result;

                // The elapsed time is traced in seconds from the start of the variable write.
                TraceManager.TraceInfo($"Variables successfully added and/or updated. Time ellapsed {(DateTime.Now - varDateTimeStart).TotalSeconds}s.");

                return true;
            }
            catch (Exception ex)
            {
                // The step number in the message shows how far the batch got before the exception.
                TraceManager.TraceError(new PSException(Errors.IERR_SERVICE_ADD_ITEMS, $"Error saving devices. step {step}", ex));
                return false;
            }
            finally
            {
                // finally runs on every exit, including early false returns, so the total-time
                // trace is written for failed batches as well.
                TraceManager.TraceInfo($"Adding and/or Updating [{items.Count()}] Devices, done. Time Ellapsed [{(DateTime.Now - startDateTime).TotalSeconds}]");
            }
        }

        /// <summary>
        /// Saves changes to an existing device. The device row is updated only when its state is
        /// Modified. The first valid setting is always modified. New variables are numbered and
        /// inserted, and every other variable is passed to Modify. The fields are updated only when
        /// their state is Modified. Any false returns at once; an exception is traced as
        /// IERR_OP_DEVICE_UPDATING and gives false.
        /// </summary>
        public override bool Modify(Device item)
        {
            bool result = true;

            try
            {
                if (item.ChangeTracker.State == ObjectState.Modified)
                {
                    result = base.Modify(item);
                    if (!result)
                        return result;
                }
                if (item.DeviceValidSetting != null && item.DeviceValidSetting.Count > 0)
                {
                    DeviceValidSettingsRepository validRepository = new DeviceValidSettingsRepository(TraceManager);
                    // The valid setting goes to Modify whatever its change state is, unlike
                    // AddItems, which checks the state first.
                    result = validRepository.Modify(item.DeviceValidSetting.First());
                    if (!result)
                        return result;
                }
                if (item.DeviceVariables.Count > 0)
                {
                    DeviceVariableRepository variableRepository = new DeviceVariableRepository(TraceManager);

                    foreach (DeviceVariable variable in item.DeviceVariables)
                    {
                        if (variable.ChangeTracker.State.Equals(ObjectState.Added))
                        {
                            // This is the numbering from Add: a value of 12 becomes 1000 and the
                            // new variable gets 1001.
                            if(variable.Channel == 0)
                            {
                                int channel = item.DeviceVariables.Select(v => v.Channel).Max() as int? ?? 0;
                                if (channel <= 1000)
                                    channel = 1000;
                                variable.Channel = (short)(channel + 1);
                            }
                            else
                            {
                                // This duplicate test compares the channel only, whereas AddItems
                                // also requires the same VariableType. A channel shared with any
                                // sibling moves the variable one above the highest channel below
                                // 1000.
                                if(    item.DeviceVariables.Where(
                                            v => v.Channel == variable.Channel)
                                            .Count() > 1)
                                {
                                    int channel = item.DeviceVariables.Where(v => v.Channel < 1000).Select(v => v.Channel).Max() as int? ?? 0;
                                    variable.Channel = (short)(channel + 1);
                                }
                            }

                            variable.DeviceId = item.DeviceId;
                            result = variableRepository.Add(variable);
                            if (!result)
                                return result;
                        }
                        else
                        {
                            // Variables that are not new are passed to Modify whatever their
                            // state, including unchanged ones.
                            result = variableRepository.Modify(variable);
                            if (!result)
                                return result;
                        }
                    }
                }

                DeviceUserDefinedFieldsRepository udfRepository = new DeviceUserDefinedFieldsRepository(TraceManager);

                // The fields are written only when they exist and their tracker says Modified.
                if (item.DeviceUserDefinedFields != null && item.DeviceUserDefinedFields.ChangeTracker.State.Equals(ObjectState.Modified))
                {
                    result = udfRepository.Modify(item.DeviceUserDefinedFields);
                    if (!result)
                        return result;
                }
            }
            catch (Exception ex)
            {
                TraceManager.TraceError(new PSException(Errors.IERR_OP_DEVICE_UPDATING, "Error Updating Device", ex));
                return false;
            }

            return true;

        }

        /// <summary>
        /// Builds one device from a query that returns a row per variable. The first row maps the
        /// device and its last read, and every row can add a variable. Errors are traced instead of
        /// thrown, so the caller receives null or a partly filled device.
        /// </summary>
        public Device GetDeviceforImport(string deviceId)
        {
            PSDataAdapter sqlDa = new PSDataAdapter();
            DbDataReader reader = null;

            Device device = null;
          

            try
            {
                string cmdSelectRead = ConstantHelper.GET_DEVICE_FOR_IMPORT;

 
                sqlDa.SetCommandText(cmdSelectRead, System.Data.CommandType.Text);
                sqlDa.AddParameterWithValue(ConstantHelper.NOINS, deviceId);
                reader = sqlDa.ExecuteDataReader();

                DeviceVariableRepository variableRepository = new DeviceVariableRepository(TraceManager);
                LastReadCustomRepository lastReadRepository = new LastReadCustomRepository(TraceManager);

                while (reader.Read())
                {

                    // device is null only on the first row. Later rows repeat the device columns
                    // and contribute only their variable.
                    if (device == null)
                    {
                        device = MapEntity(reader);
                        LastRead lastRead = lastReadRepository.MapEntity(reader, true);
                        // When no last read comes back, an empty one tied to the device is
                        // created.
                        if (lastRead == null)
                            lastRead = new LastRead
                            {
                                DeviceId = device.DeviceId
                            };

                        // Missing event and register dates are set to 1 January 1900.
                        if (lastRead.LastEventDatetime == null)
                            lastRead.LastEventDatetime = new DateTime(1900, 1, 1);

                        if (lastRead.LastRegisterDatetime == null)
                            lastRead.LastRegisterDatetime = new DateTime(1900, 1, 1);

                        device.LastRead = lastRead;
                    }
                    DeviceVariable variable = variableRepository.MapEntity(reader, true);
                    // Rows whose variable part maps to null or has an empty IdVar add nothing. A
                    // device with no variables can still be returned.
                    if (variable != null && !string.IsNullOrEmpty(variable.IdVar))
                        device.DeviceVariables.Add(variable);
                }

                // AcceptChanges is called on the device's tracker once all children are attached,
                // after the LastRead and DeviceVariables assignments.
                if (device != null)
                    device.ChangeTracker.AcceptChanges();
            }
            catch (Exception ex)
            {
                TraceManager.TraceError(new PSException(Errors.IERR_OP_DEVICE_LOAD_FOR_IMPORT, "Error loading device for import", ex));
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                    reader.Dispose();
                }
            }
            return device;
        }

        /// <summary>
        /// Loads many devices with their fields, device type, last read, variables and last-read
        /// history. The ids are written into the SQL text as a quoted list. Device rows are
        /// deduplicated by DeviceId, then three follow-up queries fill the children. On error the
        /// exception is stored in PSConnection.ErrorMessage and traced, and the devices built so
        /// far are returned.
        /// </summary>
        public List<Device> GetDevicesforImport(List<string> deviceIds)
        {

            List<string> idsString = new List<string>();
            // Each id is wrapped in single quotes with inner quotes doubled: O'Neil becomes
            // 'O''Neil'. A null id becomes '' because string.Format writes null as empty.
            deviceIds.ForEach(x => idsString.Add(string.Format("'{0}'", x?.Replace("'", "''"))));

            PSDataAdapter sqlDa = new PSDataAdapter();
            DbDataReader reader = null;
            List<Device> result = new List<Device>();

            try
            {
                // ConstantHelper.GET_DEVICES_FOR_IMPORT is completed with the comma-joined list
                // and a closing parenthesis, so the constant must end just before the list.
                StringBuilder cmdSelectRead = new StringBuilder(ConstantHelper.GET_DEVICES_FOR_IMPORT +
                    string.Join(ConstantHelper.COMMA, idsString) + ")");
                sqlDa.SetCommandText(cmdSelectRead.ToString(), System.Data.CommandType.Text);

                reader = sqlDa.ExecuteDataReader();

                DeviceVariableRepository variableRepository = new DeviceVariableRepository(TraceManager);
                LastReadCustomRepository lastReadRepository = new LastReadCustomRepository(TraceManager);
                DeviceUserDefinedFieldsRepository udfRepo = new DeviceUserDefinedFieldsRepository(TraceManager);
                DeviceLastReadRepository lastReadRepo = new DeviceLastReadRepository(TraceManager);
                DeviceTypeCustomRepository dtRepository = new DeviceTypeCustomRepository(TraceManager);

                while (reader.Read())
                {
                    // Every row is mapped, but a row whose DeviceId is already in result is
                    // dropped in favour of the stored instance. That match uses exact Equals.
                    Device device = MapEntity(reader);


                    Device toFindDevice = result.Find(x => x.DeviceId.Equals(device.DeviceId));
                    if (toFindDevice == null)
                    {
                        result.Add(device);
                        DeviceUserDefinedFields udf = udfRepo.MapEntity(reader, true);
                        // The fields mapper's result is used without a null check, and its
                        // DeviceId is set from the device.
                        udf.DeviceId = device.DeviceId;
                        device.DeviceUserDefinedFields = udf;

                        device.DeviceType = dtRepository.MapEntity(reader, true);

                        LastRead lastRead = lastReadRepository.MapEntity(reader, true);

                        if (lastRead == null)
                        {
                            TraceManager.TraceWarning($"Device {device.DeviceId}, last read not found.");
                            lastRead = new LastRead
                            {
                                DeviceId = device.DeviceId
                            };
                        }

                        // Each missing last-read date defaults to midnight ten years before today;
                        // Date removes the time of day.
                        if (!lastRead.LastEventDatetime.HasValue)
                            lastRead.LastEventDatetime = DateTime.Now.Date.AddYears(-10);

                        if (!lastRead.LastRegisterDatetime.HasValue)
                            lastRead.LastRegisterDatetime = DateTime.Now.Date.AddYears(-10);

                        if(!lastRead.LastLoadProfileUTCDateTime.HasValue)
                            lastRead.LastLoadProfileUTCDateTime = DateTime.Now.Date.AddYears(-10);

                        if(!lastRead.LastRegisterUTCDateTime.HasValue)
                            lastRead.LastRegisterUTCDateTime = DateTime.Now.Date.AddYears(-10);

                        if(!lastRead.LastEventUTCDateTime.HasValue)
                            lastRead.LastEventUTCDateTime = DateTime.Now.Date.AddYears(-10);

                        device.LastRead = lastRead;
                    }
                    else
                        device = toFindDevice;

                    device.ChangeTracker.AcceptChanges();
                }

                // The reader is closed before the follow-up queries run, which all happen after
                // the row loop.
                reader.Close();

                // Variables and last-read history come back for all ids at once and are matched to
                // devices in memory below.
                List<DeviceVariable> variables = variableRepository.GetDevicesVariables(deviceIds);

                List<LastRead> lastReads = null;

                // The extra last-read query runs only when the StrongLastRead setting is exactly
                // "True". The default is "False", and the comparison is case-sensitive.
                if (Settings.GetValue("StrongLastRead", "False").Equals("True"))
                    lastReads = lastReadRepository.GetDevicesLastRead(deviceIds);

                List<DeviceLastReads> lastReadsToReturn = lastReadRepo.GetDevicesLastReads(deviceIds);

                foreach (Device item in result)
                {
                    if (lastReads != null)
                    {
                        // When found, only DateTime and LastLoadProfileUTCDateTime overwrite the
                        // values mapped from the main query.
                        LastRead lastRead = lastReads.Find(x => x.DeviceId.Equals(item.DeviceId));
                        if (lastRead != null)
                        {
                            item.LastRead.DateTime = lastRead.DateTime;
                            item.LastRead.LastLoadProfileUTCDateTime = lastRead.LastLoadProfileUTCDateTime;

                        }
                    }

                    // Children are matched by DeviceId ignoring case and surrounding spaces, which
                    // is looser than the exact match used to deduplicate rows.
                    variables.Where(x=> x.DeviceId.ToLower().Trim() == item.DeviceId.Trim().ToLower()).ToList().ForEach(x => item.DeviceVariables.Add(x));
                    lastReadsToReturn.Where(x => x.DeviceId.ToLower().Trim().Equals(item.DeviceId.ToLower().Trim())).ToList().ForEach(x => item.DeviceLastReads.Add(x));
                    // AcceptChanges is called again after the children are attached.
                    item.ChangeTracker.AcceptChanges();
                }
            }
            catch (Exception ex)
            {
                PSConnection.ErrorMessage = ex.ToString();
                TraceManager.TraceError(new PSException(Errors.IERR_OP_DEVICE_LOAD_FOR_IMPORT, "Error loading device for import", ex));
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                    reader.Dispose();
                }
                sqlDa.CloseConnection();
            }
            return result;
        }

        /// <summary>
        /// Same device, fields, device type and last-read loading as GetDevicesforImport, using
        /// ConstantHelper.GET_DEVICES_FOR_MOBILE_IMPORT. No variables or last-read history are
        /// loaded. Errors are traced as IERR_OP_DEVICE_FOR_MOBILE_IMPORT_LOAD_FOR_IMPORT, and the
        /// devices built so far are returned.
        /// </summary>
        public List<Device> GetDevicesforMobileImport(List<string> deviceIds)
        {

            List<string> idsString = new List<string>();
            // Ids are upper-cased before quoting and quote doubling. Unlike the import method,
            // there is no null-conditional here, so a null id throws before the try block.
            deviceIds.ForEach(x => idsString.Add(string.Format("'{0}'", x.ToUpper().Replace("'", "''"))));

            PSDataAdapter sqlDa = new PSDataAdapter();
            DbDataReader reader = null;
            List<Device> result = new List<Device>();

            try
            {
                StringBuilder cmdSelectRead = new StringBuilder(ConstantHelper.GET_DEVICES_FOR_MOBILE_IMPORT +
                    string.Join(ConstantHelper.COMMA, idsString) + ")");
                sqlDa.SetCommandText(cmdSelectRead.ToString(), System.Data.CommandType.Text);

                reader = sqlDa.ExecuteDataReader();

                LastReadCustomRepository lastReadRepository = new LastReadCustomRepository(TraceManager);
                DeviceUserDefinedFieldsRepository udfRepo = new DeviceUserDefinedFieldsRepository(TraceManager);
                DeviceTypeCustomRepository dtRepository = new DeviceTypeCustomRepository(TraceManager);

                while (reader.Read())
                {
                    Device device = MapEntity(reader);


                    Device toFindDevice = result.Find(x => x.DeviceId.Equals(device.DeviceId));
                    if (toFindDevice == null)
                    {
                        result.Add(device);
                        DeviceUserDefinedFields udf = udfRepo.MapEntity(reader, true);
                        udf.DeviceId = device.DeviceId;
                        device.DeviceUserDefinedFields = udf;

                        device.DeviceType = dtRepository.MapEntity(reader, true);

                        LastRead lastRead = lastReadRepository.MapEntity(reader, true);

                        if (lastRead == null)
                        {
                            TraceManager.TraceWarning($"Device {device.DeviceId}, last read not found.");
                            lastRead = new LastRead
                            {
                                DeviceId = device.DeviceId
                            };
                        }

                        if (!lastRead.LastEventDatetime.HasValue)
                            lastRead.LastEventDatetime = DateTime.Now.Date.AddYears(-10);

                        if (!lastRead.LastRegisterDatetime.HasValue)
                            lastRead.LastRegisterDatetime = DateTime.Now.Date.AddYears(-10);

                        if (!lastRead.LastLoadProfileUTCDateTime.HasValue)
                            lastRead.LastLoadProfileUTCDateTime = DateTime.Now.Date.AddYears(-10);

                        if (!lastRead.LastRegisterUTCDateTime.HasValue)
                            lastRead.LastRegisterUTCDateTime = DateTime.Now.Date.AddYears(-10);

                        if (!lastRead.LastEventUTCDateTime.HasValue)
                            lastRead.LastEventUTCDateTime = DateTime.Now.Date.AddYears(-10);

                        device.LastRead = lastRead;
                    }
                    else
                        device = toFindDevice;

                    device.ChangeTracker.AcceptChanges();
                }

                reader.Close();
            }
            catch (Exception ex)
            {
                PSConnection.ErrorMessage = ex.ToString();
                TraceManager.TraceError(new PSException(Errors.IERR_OP_DEVICE_FOR_MOBILE_IMPORT_LOAD_FOR_IMPORT, "Error loading device for mobile import", ex));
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
        /// Returns the device with one variable per returned row, or null when there are no rows.
        /// The [TABLE] and [SCHEMA] tokens in the query are replaced with the mapper's table and
        /// schema. Errors are rethrown.
        /// </summary>
        public Device GetDeviceWithVariables(string deviceId)
        {
            string cmdSelectRead = ConstantHelper.GET_DEVICES_WITH_VARIABLES;
            cmdSelectRead =
                cmdSelectRead.Replace(ConstantHelper.TABLE, Mapper.TableName).Replace(ConstantHelper.SCHEMA,
                    Mapper.Schema);

            PSDataAdapter sqlDa = new PSDataAdapter();
            DbDataReader reader = null;

            Device device = null;

            DeviceVariableRepository variableRepository = new DeviceVariableRepository(TraceManager);

            try
            {
                sqlDa.SetCommandText(cmdSelectRead, System.Data.CommandType.Text);
                sqlDa.AddParameterWithValue(ConstantHelper.DEVICE_ID, deviceId);
                reader = sqlDa.ExecuteDataReader();

                while (reader.Read())
                {
                    if (device == null)
                        device = MapEntity(reader);

                    // Unlike the import loader, every row's variable is added without any null or
                    // IdVar check.
                    device.DeviceVariables.Add(variableRepository.MapEntity(reader, true));
                }

                if (device != null)
                    device.ChangeTracker.AcceptChanges();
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
            }
            return device;

        }

        /// <summary>
        /// Loads a device and its device type from the joined query, then adds its relays from
        /// DeviceRelayRepository. Errors are traced and the method returns null or whatever was
        /// loaded.
        /// </summary>
        public Device GetDeviceWithRelays(string deviceId)
        {
            string cmdSelectRead = ConstantHelper.GET_DEVICES_WITH_RELAYS;
            cmdSelectRead =
                cmdSelectRead.Replace(ConstantHelper.TABLE, Mapper.TableName).Replace(ConstantHelper.SCHEMA,
                    Mapper.Schema);

            PSDataAdapter sqlDa = new PSDataAdapter();
            DbDataReader reader = null;

            Device device = null;

            DeviceTypeCustomRepository deviceTypeRepository = new DeviceTypeCustomRepository(TraceManager);

            try
            {
                sqlDa.SetCommandText(cmdSelectRead, System.Data.CommandType.Text);
                sqlDa.AddParameterWithValue(ConstantHelper.DEVICE_ID, deviceId);
                reader = sqlDa.ExecuteDataReader();

                while (reader.Read())
                {
                    if (device == null)
                        device = MapEntity(reader);

                    // The device type is mapped again on every row, so the last row's mapping is
                    // the one kept.
                    device.DeviceType = deviceTypeRepository.MapEntity(reader, true);

                }

                if (device != null)
                {
                    // The reader is closed before the relay query; the finally block calls Close
                    // on it again.
                    reader.Close();
                    // Relays are selected with a predicate on DeviceId, with deviceId also passed
                    // as the second argument. Each result is added to device.Relays before
                    // AcceptChanges is called.
                    new DeviceRelayRepository(TraceManager).GetEntitiesByExpression(r => r.DeviceId == deviceId, deviceId).ToList().ForEach(device.Relays.Add);
                    device.ChangeTracker.AcceptChanges();
                }
            }
            catch (Exception ex)
            {
                TraceManager.TraceError(new PSException(Errors.IERR_LOADING_DEVICE_WITH_RELAYS, "Error loading device with relays", ex));
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                    reader.Dispose();
                }
            }
            return device;

        }

        /// <summary>
        /// Counts rows in the VGetDeviceInfo view that match a filter on one field. A text field is
        /// matched as a substring with LIKE; the last-read field is compared as "later than" a date
        /// parameter. Errors are traced and the result is 0.
        /// </summary>
        public int GetDeviceCountByField(string filterField, string filterValue)
        {
            int result = 0;
            bool isDateTime = false;

            PSDataAdapter sqlDa = new PSDataAdapter();

            string sql = string.Empty;

            // The filter name is first taken as an entity property and mapped to its column. If
            // the mapper returns nothing, the trimmed name is used as the column.
            string field = Mapper.GetPropertyColumnName(filterField.Trim());
            if (String.IsNullOrEmpty(field))
                field = filterField.Trim();

            // This check runs after the mapping and overrides it. The name is lowercased before
            // the comparison, so it matches only if ConstantHelper.LAST_READ is itself lowercase.
            if (filterField.Trim().ToLower() == ConstantHelper.LAST_READ)
            {
                field = ConstantHelper.DATE_TIME1;
                isDateTime = true;
            }

            sql = ConstantHelper.GET_COUNT_NOINS;

            // [SUBCOMMAND] must be replaced first because its text brings in the [TABLE], [FIELD]
            // and [FIELDSTRING] tokens that the next steps fill.
            if (isDateTime)
                sql = sql.Replace("[SUBCOMMAND]", "[TABLE].DATETIME > @DATETIME");
            else
                sql = sql.Replace("[SUBCOMMAND]", "[TABLE].[FIELD] LIKE ('%[FIELDSTRING]%')");

            try
            {
                // ColumnIdentifier throws ArgumentException for names outside its allowed pattern.
                // The outer catch turns that into a count of 0.
                sql = sql.Replace("[FIELD]", ColumnIdentifier(field));
                sql = sql.Replace("[TABLE]", "VGetDeviceInfo");
                if (!isDateTime)
                    sql = sql.Replace("[FIELDSTRING]", filterValue?.Replace("'", "''"));

                try
                {
                    if (isDateTime)
                        sqlDa.AddParameterWithValue(ConstantHelper.DATE_TIME1, Convert.ToDateTime(filterValue));

                    sqlDa.SetCommandText(sql, System.Data.CommandType.Text);

                    object value = sqlDa.ExecuteScalar(false);

                    // A DBNull scalar leaves result at 0.
                    if (!(value is DBNull))
                        result = Convert.ToInt32(value);
                }
                catch (Exception ex)
                {
                    TraceManager.TraceError(new PSException(Errors.IERR_OP_DEVICE_LOADING_BY_FIELD, "Error loading device by Field.", ex));
                }
                finally
                {
                    sqlDa?.CloseConnection();
                }
            }
            catch (Exception ex)
            {
                TraceManager.TraceError(new PSException(Errors.IERR_OP_DEVICE_LOADING_BY_FIELD, "Error loading devic by Field.", ex));
            }

            return result;
        }

        /// <summary>
        /// Returns one page of devices with their last reads from VGetDeviceInfo, filtered the same
        /// way as GetDeviceByField's count counterpart. The page is selected by excluding the rows
        /// of all earlier pages. Errors are traced and the devices read so far are returned.
        /// </summary>
        public List<Device> GetDeviceByField(string field, string orderbyValue, string filterValue, int page, int itemCount)
        {
            bool isDateTime = false;


            PSDataAdapter sqlDa = new PSDataAdapter();
            DbDataReader reader = null;
            List<Device> devices = new List<Device>();
            string sql = string.Empty;

            // Unlike GetDeviceCountByField, the last-read case is checked only when the mapper
            // finds no column for the name.
            string psField = Mapper.GetPropertyColumnName(field.Trim());

            if (String.IsNullOrEmpty(psField))
            {
                psField = field.Trim();
                if (field.Trim().ToLower() == ConstantHelper.LAST_READ)
                {
                    psField = ConstantHelper.DATE_TIME1;
                    isDateTime = true;
                }
            }

            // Paging keeps rows whose NOINS is not among the first (page - 1) * itemCount matches.
            // With page 3 and itemCount 20, SQL Server takes TOP(20) of the rows not in TOP(40).
            // The Oracle text does the same with ROWNUM <= 20 and ROWNUM <= 40. On page 1 the
            // inner limit is 0, so nothing is excluded.
            if (PSConnection.Provider == PSProvider.Oracle)
            {
                sql = string.Format("SELECT * FROM [TABLE] WHERE [SUBCOMMAND] AND NOINS NOT IN (SELECT NOINS FROM [TABLE] WHERE [SUBCOMMAND] AND ROWNUM <= {1} ) AND ROWNUM <= {0} ", itemCount, (page - 1) * itemCount);
            }
            else
            {
                sql = string.Format("SELECT TOP({0}) * FROM [TABLE] WHERE [SUBCOMMAND] AND NOINS NOT IN (SELECT TOP({1}) NOINS FROM [TABLE] WHERE [SUBCOMMAND]) ", itemCount, (page - 1) * itemCount);
            }



            // [SUBCOMMAND] appears twice in the paging text, and Replace fills both, so the outer
            // query and the inner query use the same filter.
            if (isDateTime)
                sql = sql.Replace("[SUBCOMMAND]", "[TABLE].DATETIME > @DATETIME");
            else
                sql = sql.Replace("[SUBCOMMAND]", "[TABLE].[FIELD] LIKE ('%[FIELDSTRING]%')");

            LastReadCustomRepository lastReadRepository = new LastReadCustomRepository(TraceManager);

            try
            {
                sql = sql.Replace("[FIELD]", ColumnIdentifier(psField));
                sql = sql.Replace("[TABLE]", "VGetDeviceInfo");
                if (!isDateTime)
                    sql = sql.Replace("[FIELDSTRING]", filterValue?.Replace("'", "''"));

                try
                {
                    if (isDateTime)
                        sqlDa.AddParameterWithValue(ConstantHelper.DATE_TIME1, Convert.ToDateTime(filterValue));

                    sqlDa.SetCommandText(sql, System.Data.CommandType.Text);

                    reader = sqlDa.ExecuteDataReader();

                    while (reader.Read())
                    {
                        // Every row gives a separate device, and its last read is mapped from the
                        // same row. No deduplication is done.
                        Device device = MapEntity(reader);
                        LastRead lastRead = lastReadRepository.MapEntity(reader, true);
                        device.LastRead = lastRead;
                        devices.Add(device);
                    }
                }
                catch (Exception ex)
                {
                    TraceManager.TraceError(new PSException(Errors.IERR_OP_DEVICE_LOADING_BY_FIELD, "Error loading device by Field.", ex));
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
            catch (Exception ex)
            {
                TraceManager.TraceError(new PSException(Errors.IERR_OP_DEVICE_LOADING_BY_FIELD, "Error loading devic by Field.", ex));
            }

            return devices;
        }

        /// <summary>
        /// Lists devices that have an export record of the given type, each with all of its
        /// matching LastExportDate rows. The WHERE on LAST_EXPORT.EXPORT_TYPE drops devices without
        /// such a row even though the join is LEFT. Errors are rethrown after cleanup.
        /// </summary>
        public List<Device> GetDevicesForExport(ExportType type)
        {
            string cmdSelect = "select TOPOLOGY.NOINS, LAST_EXPORT.* FROM TOPOLOGY " +
                                " LEFT JOIN LAST_EXPORT ON TOPOLOGY.NOINS = LAST_EXPORT.NOINS " +
                                " WHERE LAST_EXPORT.EXPORT_TYPE = @EXPORT_TYPE";

            PSDataAdapter sqlDa = new PSDataAdapter();
            DbDataReader reader = null;
            List<Device> devices = new List<Device>();

            LastExportDateRepository repoDate = new LastExportDateRepository(TraceManager);

            try
            {

                sqlDa.SetCommandText(cmdSelect, System.Data.CommandType.Text);
                // The export type is passed as its enum name, for example CMEP, and bound as a
                // parameter.
                sqlDa.AddParameterWithValue("EXPORT_TYPE", type.ToString());
                reader = sqlDa.ExecuteDataReader();

                while (reader.Read())
                {
                    Device device = MapEntity(reader);
                    // Rows of an already listed device add their export date to the stored
                    // instance.
                    Device toFindDevice = devices.Find(x => x.DeviceId == device.DeviceId);
                    if (toFindDevice == null)
                    {
                        devices.Add(device);
                    }
                    else
                    {
                        device = toFindDevice;
                    }

                    LastExportDate lastExportDate = repoDate.MapEntity(reader, true);
                    if (lastExportDate != null)
                    {
                        device.LastExportDates.Add(lastExportDate);
                    }

                }
            }
            catch
            {
                throw;
            }
            finally
            {
                if (reader != null)
                    reader.Close();

                if (sqlDa != null)
                    sqlDa.CloseConnection();
            }

            return devices;
        }

        /// <summary>
        /// Loads devices with their IEE export dates, one query per chunk of up to 1000 ids,
        /// accumulating everything in result. Devices with no export row still appear because of
        /// the LEFT JOIN. An error is traced and rethrown, and the remaining chunks are skipped.
        /// </summary>
        public List<Device> GetDeviceToExport(List<string> devicesIds)
        {
            List<Device> result = new List<Device>();

            // 2500 ids give chunks of 1000, 1000 and 500. An empty list gives no chunks and
            // returns an empty result without querying.
            List<List<string>> chunks = Split(devicesIds, 1000);
            foreach (List<string> e in chunks)
            {
                List<string> dev = new List<string>();
                // Each id is quoted with inner single quotes doubled, and a null id becomes ''.
                e.ForEach(x => dev.Add(string.Format("'{0}'", x?.Replace("'", "''"))));
                string list = string.Join(",", dev);

                string cmdSelect =
                    $"SELECT TOPOLOGY.NOINS, TOPOLOGY.NOINTERVALS, LAST_EXPORT.LAST_EXPORT, LAST_EXPORT.EXPORT_TYPE from TOPOLOGY" +
                    $" LEFT JOIN LAST_EXPORT ON TOPOLOGY.NOINS = LAST_EXPORT.NOINS WHERE TOPOLOGY.NOINS IN ({list})";

                // Each chunk gets its own adapter and reader, and both are closed in the chunk's
                // finally block.
                PSDataAdapter sqlDa = new PSDataAdapter();
                DbDataReader reader = null;


                LastExportDateRepository repoDate = new LastExportDateRepository(TraceManager);

                try
                {

                    sqlDa.SetCommandText(cmdSelect, System.Data.CommandType.Text);
                    reader = sqlDa.ExecuteDataReader();

                    while (reader.Read())
                    {
                        Device device = MapEntity(reader);
                        // Deduplication searches all chunks' results, so a device id repeated
                        // across chunks is still listed once.
                        Device toFindDevice = result.Find(x => x.DeviceId == device.DeviceId);
                        if (toFindDevice == null)
                        {
                            result.Add(device);
                        }
                        else
                        {
                            device = toFindDevice;
                        }


                        LastExportDate lastExportDate = repoDate.MapEntity(reader, true);
                        // Only export rows with a type string that maps to IEE are kept.
                        // AcceptChanges is called on their tracker before they are attached.
                        if (lastExportDate != null && !string.IsNullOrEmpty(lastExportDate.ExportTypeString) &&
                            lastExportDate.Type == ExportType.IEE)
                        {
                            lastExportDate.ChangeTracker.AcceptChanges();
                            device.LastExportDates.Add(lastExportDate);
                        }

                    }
                }
                catch (Exception ex)
                {
                    TraceManager.TraceError(new PSException(Errors.IERR_OP_DEVICE_LOADING_TO_EXPORT, "Error loading devices for IEE", ex));
                    throw;
                }
                finally
                {
                    if (reader != null)
                        reader.Close();

                    if (sqlDa != null)
                        sqlDa.CloseConnection();
                }
            }
            return result;
        }

        /// <summary>
        /// Loads devices with their fields, client and CMEP export dates for a CMEP export. Two
        /// configurable columns are inlined under fixed aliases. Errors are traced and rethrown.
        /// </summary>
        public List<Device> GetDevicesForCMEPExport(List<string> deviceIds, string deviceColumn, string customerColumn)
        {

            String ids = string.Empty;
            // Builds the quoted, comma-separated id list by hand. The first id starts it and each
            // later id is appended with a leading comma.
            foreach (string id in deviceIds)
            {
                if (string.IsNullOrEmpty(ids))
                    ids = string.Format("'{0}'", id?.Replace("'", "''"));
                else
                    ids += string.Format(",'{0}'", id?.Replace("'", "''"));
            }
            // The chosen columns are aliased USER_DEFINED30 and USER_DEFINED5, so the mappers read
            // them under those names whatever the underlying column is.
            string cmdSelect = "SELECT TOPOLOGY.NOINS, TOPOLOGY.NOINTERVALS, [DeviceColumn] USER_DEFINED30, [CustomerColumn] USER_DEFINED5, " +
                " LAST_EXPORT.LAST_EXPORT, LAST_EXPORT.EXPORT_TYPE, LAST_EXPORT.IDVAR, LAST_EXPORT.START_EXPORT  FROM TOPOLOGY " +
                    " LEFT JOIN TOPOLOGY_USER_DEFINED ON TOPOLOGY_USER_DEFINED.NOINS = TOPOLOGY.NOINS  " +
                    " LEFT JOIN CLIENTS ON TOPOLOGY.IDCLIENT = CLIENTS.IDCLIENT " +
                    " LEFT JOIN LAST_EXPORT ON TOPOLOGY.NOINS = LAST_EXPORT.NOINS " +
                    " WHERE TOPOLOGY.NOINS IN (" + ids + ")";

            // GetCustomColumn turns the caller's display names into table-qualified columns before
            // the query runs.
            cmdSelect = cmdSelect.Replace("[CustomerColumn]", GetCustomColumn(customerColumn, false));
            cmdSelect = cmdSelect.Replace("[DeviceColumn]", GetCustomColumn(deviceColumn, true));

            PSDataAdapter sqlDa = new PSDataAdapter();
            DbDataReader reader = null;
            List<Device> devices = new List<Device>();

            LastExportDateRepository repoDate = new LastExportDateRepository(TraceManager);
            {
                DeviceUserDefinedFieldsRepository repoUDF = new DeviceUserDefinedFieldsRepository(TraceManager);
                {
                    ClientCustomRepository clientRepo = new ClientCustomRepository(TraceManager);
                    {


                        try
                        {
                            sqlDa.SetCommandText(cmdSelect, System.Data.CommandType.Text);
                            reader = sqlDa.ExecuteDataReader();

                            while (reader.Read())
                            {
                                // New devices take their fields and client from the first row.
                                // Later rows for the same device only supply export dates.
                                Device device = MapEntity(reader);
                                Device toFindDevice = devices.Find(x => x.DeviceId == device.DeviceId);
                                if (toFindDevice == null)
                                {

                                    device.DeviceUserDefinedFields = repoUDF.MapEntity(reader, true);
                                    device.Client = clientRepo.MapEntity(reader, true);
                                    devices.Add(device);
                                }
                                else
                                {
                                    device = toFindDevice;
                                }

                                LastExportDate lastExportDate = repoDate.MapEntity(reader, true);
                                try
                                {


                                    // Only non-empty export types that map to CMEP are kept, with
                                    // AcceptChanges called before attaching.
                                    if (lastExportDate != null && !string.IsNullOrEmpty(lastExportDate.ExportTypeString) &&
                                        lastExportDate.Type == ExportType.CMEP)
                                    {
                                        lastExportDate.ChangeTracker.AcceptChanges();
                                        device.LastExportDates.Add(lastExportDate);
                                    }
                                }
                                catch (Exception e)
                                {

                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            TraceManager.TraceError(new PSException(Errors.IERR_OP_DEVICE_LOADING_TO_EXPORT, "Error loading devices for CMEP", ex));
                            throw;
                        }
                        finally
                        {
                            if (reader != null)
                                reader.Close();

                            if (sqlDa != null)
                                sqlDa.CloseConnection();
                        }
                        return devices;
                    }
                }
            }
        }

        /// <summary>
        /// Returns true when at least one row of the mapped table has the given NOINS. Errors are
        /// rethrown after the reader and connection are closed.
        /// </summary>
        public bool DeviceExists(string deviceId)
        {
            string sql = "SELECT NOINS FROM [SCHEMA].[TABLE] WHERE NOINS = @deviceId";
            sql = sql.Replace("[SCHEMA]", Mapper.Schema)
                     .Replace("[TABLE]", Mapper.TableName);

            PSDataAdapter sqlDa = new PSDataAdapter();
            DbDataReader reader = null;

            try
            {
                sqlDa.SetCommandText(sql, System.Data.CommandType.Text);
                sqlDa.AddParameterWithValue("deviceId", deviceId);
                reader = sqlDa.ExecuteDataReader();

                if (reader.Read())
                {
                    return true;
                }
                return false;
            }
            catch
            {
                throw;
            }
            finally
            {
                if (reader != null)
                    reader.Close();

                if (sqlDa != null)
                    sqlDa.CloseConnection();
            }
        }

        /// <summary>
        /// Returns every NOINS value of the mapped table as a string. A DBNull value becomes an
        /// empty string through ToString.
        /// </summary>
        public List<string> GetDevicesIds()
        {
            string cmdSelectRead = "SELECT NOINS FROM [SCHEMA].[TABLE]";
            cmdSelectRead = cmdSelectRead.Replace("[SCHEMA]", Mapper.Schema).Replace("[TABLE]", Mapper.TableName);

            PSDataAdapter sqlDa = new PSDataAdapter();
            DbDataReader reader = null;
            List<string> ids = new List<string>();

            try
            {

                sqlDa.SetCommandText(cmdSelectRead, System.Data.CommandType.Text);


                reader = sqlDa.ExecuteDataReader();

                while (reader.Read())
                {
                    ids.Add(reader[ConstantHelper.NOINS].ToString());
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                if (reader != null)
                    reader.Close();

                if (sqlDa != null)
                    sqlDa.CloseConnection();
            }
            return ids;

        }

        /// <summary>
        /// Maps a device from only the id, DST and time-zone columns, so MapEntity works from these
        /// columns alone. Returns null when the id is not found and rethrows errors.
        /// </summary>
        public Device GetDeviceForStandardImport(string deviceId)
        {
            string cmdSelectRead = "SELECT NOINS, DSTINI, DSTEND, METERTIMEZONE, DSTSETTINGS," 
                +" DST_ENABLED, BIAS FROM [SCHEMA].[TABLE] WHERE NOINS = @deviceId";
            cmdSelectRead = cmdSelectRead.Replace("[SCHEMA]", Mapper.Schema).Replace("[TABLE]", Mapper.TableName);

            PSDataAdapter sqlDa = new PSDataAdapter();
            DbDataReader reader = null;
            Device device = null;

            try
            {

                sqlDa.SetCommandText(cmdSelectRead, System.Data.CommandType.Text);
                sqlDa.AddParameterWithValue("deviceId", deviceId);

                reader = sqlDa.ExecuteDataReader();

                if (reader.Read())
                {
                    device = MapEntity(reader);
                }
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
            }
            return device;
        }       

        /// <summary>
        /// Returns the devices that exist for the given ids, each mapped from TOPOLOGY joined to
        /// LASTREAD. Ids are queried in chunks of 1000. An empty list returns immediately without a
        /// query.
        /// </summary>
        public List<Device> GetDevicesExist(List<string> deviceIds)
        {
            List<Device> result = new List<Device>();
          

            if (deviceIds.Count == 0)
            {
                return result;
            }
            string ids = string.Empty;

            // One adapter serves every chunk; only its command text changes between chunks.
            PSDataAdapter sqlDa = new PSDataAdapter();
            DbDataReader reader = null;
            List<List<string>> chunks = Split(deviceIds, 1000);
            foreach (List<string> e in chunks)
            {
                List<string> dev = new List<string>();
                e.ForEach(x => dev.Add(string.Format("'{0}'", x?.Replace("'", "''"))));
                ids = string.Join(",", dev);
                try
                {
                    var cmdSelectRead = string.Format("SELECT *" +
                                                          "FROM TOPOLOGY " +
                                                          "LEFT OUTER JOIN LASTREAD ON LASTREAD.NOINS = TOPOLOGY.NOINS " +
                                                          "WHERE TOPOLOGY.NOINS  " +
                                                          "IN (" + ids + ")"

                                                          );
                    sqlDa.SetCommandText(cmdSelectRead, System.Data.CommandType.Text);
                    reader = sqlDa.ExecuteDataReader();

                    // Rows are not deduplicated, so any device the join returns several times
                    // appears several times.
                    while (reader.Read())
                    {
                        var device = MapEntity(reader);
                        if (device != null)
                            result.Add(device);
                    }
                }
                catch (Exception ex)
                {
                    TraceManager.TraceError(new PSException(Errors.IERR_OP_DEVICE_LOAD_FOR_IMPORT, "Error loading device for import", ex));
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

            return result;
        }

        /// <summary>
        /// Returns the existing devices for the given ids with their variables attached, querying
        /// ConstantHelper.GET_DEVICES_WITH_VAR in chunks of 1000. Errors in a chunk are traced and
        /// the next chunk still runs.
        /// </summary>
        public List<Device> GetDevicesExistWithVariables(List<string> deviceIds)
        {
            List<Device> result = new List<Device>();
            List<DeviceVariable> variables = new List<DeviceVariable>();

            if (deviceIds.Count == 0)
            {
                return result;
            }
            string ids = string.Empty;

            PSDataAdapter sqlDa = new PSDataAdapter();
            DbDataReader reader = null;
            DeviceVariableRepository variableRepository = new DeviceVariableRepository(TraceManager);
            List<List<string>> chunks = Split(deviceIds, 1000);
            foreach (List<string> e in chunks)
            {
                List<string> dev = new List<string>();
                e.ForEach(x => dev.Add(string.Format("'{0}'", x?.Replace("'", "''"))));
                ids = string.Join(",", dev);
                try
                {
                    // The joined list holds a single element, so the already comma-joined ids pass
                    // through unchanged before the closing parenthesis.
                    string cmdSelectRead = string.Format(ConstantHelper.GET_DEVICES_WITH_VAR +
                    string.Join(ConstantHelper.COMMA, new List<string> { ids }) + ")");
                    sqlDa.SetCommandText(cmdSelectRead, System.Data.CommandType.Text);
                    reader = sqlDa.ExecuteDataReader();

                    while (reader.Read())
                    {
                        var device = MapEntity(reader);
                        // A device is listed once per DeviceId (exact ==), but every row
                        // contributes a variable to the shared list.
                        if (device != null && !result.Exists(x => x.DeviceId == device.DeviceId))
                            result.Add(device);

                        variables.Add(variableRepository.MapEntity(reader));
                    }
                }
                catch (Exception ex)
                {
                    TraceManager.TraceError(new PSException(Errors.IERR_OP_DEVICE_LOAD_FOR_IMPORT, "Error loading device for import", ex));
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
            // Variables are attached after all chunks, matched ignoring case and surrounding
            // spaces. The variables' DeviceId values must be non-null for ToLower.
            foreach (Device item in result)
            {
               
                variables.Where(x => x.DeviceId.ToLower().Trim() == item.DeviceId.Trim().ToLower()).ToList().ForEach(x => item.DeviceVariables.Add(x));
                
            }

            return result;


           
        }


        /// <summary>
        /// Turns a display name into a table-qualified column. For a customer name containing
        /// "Device User", the trailing number selects a device user-defined column. Otherwise, a
        /// name containing "Defined" uses the trailing number on the template chosen by isDevice.
        /// Any other name is mapped as a device property with "Customer" read as "Client".
        /// int.Parse throws FormatException when the last word is not a number.
        /// </summary>
        private string GetCustomColumn(string referenceName, bool isDevice)
        {
            string field = isDevice ? "TOPOLOGY_USER_DEFINED.USER_DEFINED{0}" : "CLIENTS.USER_DEFINED{0}";
            string result = string.Format(field, isDevice ? 5 : 30);

            if (!isDevice && referenceName.Contains("Device User"))
            {
                field = "TOPOLOGY_USER_DEFINED.USER_DEFINED{0}";
                // Example: customer name "Device User Defined 12" gives
                // TOPOLOGY_USER_DEFINED.USER_DEFINED12.
                result = string.Format(field, int.Parse(referenceName.Substring(referenceName.LastIndexOf(" ") + 1)));
                return result;
            }

            // Example: customer name "User Defined 7" gives CLIENTS.USER_DEFINED7, and device name
            // "User Defined 3" gives TOPOLOGY_USER_DEFINED.USER_DEFINED3.
            if (referenceName.Contains("Defined"))
                result = string.Format(field, int.Parse(referenceName.Substring(referenceName.LastIndexOf(" ") + 1)));
            else
            {
                // A separate repository is created here only for its Mapper. Creating it also
                // builds that repository's five child repositories.
                DeviceCustomRepository repo = new DeviceCustomRepository(TraceManager);
                string compName = referenceName.Replace("Customer", "Client");
                // "Customer Name" becomes "ClientName", and the mapper's column for that property
                // is prefixed with TOPOLOGY.
                result = string.Format("TOPOLOGY.{0}", repo.Mapper.GetPropertyColumnName(compName.Replace(" ", string.Empty)));
            }
            return result;
        }

        /// <summary>
        /// Returns the name unchanged when it starts with a letter or underscore and contains only
        /// letters, digits, _, $ and #. Otherwise it throws ArgumentException. USER_DEFINED5
        /// passes; 1ABC, A-B and [X] are rejected. char.IsLetter accepts any Unicode letter.
        /// </summary>
        private static string ColumnIdentifier(string name)
        {
            if (string.IsNullOrEmpty(name)
                || !(char.IsLetter(name[0]) || name[0] == '_')
                || !name.All(c => char.IsLetterOrDigit(c) || c == '_' || c == '$' || c == '#'))
                throw new ArgumentException("Invalid column name.", nameof(name));
            return name;
        }

        /// <summary>
        /// Splits the list into consecutive chunks of at most cnt items by grouping on index / cnt,
        /// keeping the original order. 2500 ids with cnt 1000 give 1000, 1000 and 500. An empty
        /// list gives no chunks, and a cnt of 0 with any items throws DivideByZeroException.
        /// </summary>
        public static List<List<string>> Split(List<string> devices, int cnt)
        {
            return devices
              .Select((x, i) => new { Index = i, Value = x })
              .GroupBy(x => x.Index / cnt)
              .Select(x => x.Select(v => v.Value).ToList())
              .ToList();
        }

        /// <summary>
        /// Returns the IDSOCKET of the first DEVICE_SOCKET_DATES row for the device whose END_DATE
        /// is null, or an empty string when there is none. Errors are rethrown after cleanup.
        /// </summary>
        public string GetDeviceSocket(string deviceId)
        {
            string sql = "SELECT * FROM [SCHEMA].DEVICE_SOCKET_DATES WHERE NOINS = @deviceId AND END_DATE IS NULL";
            sql = sql.Replace("[SCHEMA]", Mapper.Schema);

            PSDataAdapter sqlDa = new PSDataAdapter();
            DbDataReader reader = null;
            string idSocket = string.Empty;

            try
            {
                sqlDa.SetCommandText(sql, System.Data.CommandType.Text);
                sqlDa.AddParameterWithValue("deviceId", deviceId);
                reader = sqlDa.ExecuteDataReader();

                if (reader.Read())
                {
                    idSocket = reader["IDSOCKET"].ToString();
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                if (reader != null)
                    reader.Close();

                if (sqlDa != null)
                    sqlDa.CloseConnection();
            }
            return idSocket;

        }       

        /// <summary>
        /// Lists devices to ping for a workstation, mapping only NOINS, PHONE and PING_TIMEOUT.
        /// Errors are traced and the devices read so far are returned.
        /// </summary>
        public List<Device> GetDevicesForPing(string Workstation)
        {
            PSDataAdapter sqlDa = new PSDataAdapter();

            DbDataReader reader = null;
            List<Device> result = new List<Device>();

            try
            {
                // There is no WHERE clause. The filters on timeout, connection type, schedule and
                // port group follow the PORTS join condition as part of its ON clause, which for
                // inner joins filters the same way. A device reached through several matching
                // ports or schedule rows is returned once per match.
                string cmdSelectRead = "SELECT "
                    + "TOPOLOGY.NOINS, "
                    + "TOPOLOGY.PHONE, TOPOLOGY.PING_TIMEOUT "
                    + "FROM TOPOLOGY " 
                    + "INNER JOIN CALL_SCHEDULE ON TOPOLOGY.NOINS = CALL_SCHEDULE.NOINS "
                    + "INNER JOIN METER_PORTGROUPS_ASSIGNMENT ON TOPOLOGY.NOINS = METER_PORTGROUPS_ASSIGNMENT.NOINS "
                    + "INNER JOIN PORTS ON METER_PORTGROUPS_ASSIGNMENT.PORT_GROUPID = PORTS.PORT_GROUPID "
                    + "AND TOPOLOGY.PING_TIMEOUT <> -1 "
                    + "AND TOPOLOGY.IDCONN IN('TCP/Ethernet', 'TCP/Ethernet Master', 'TCP/Ethernet Slave',"
                    + "'TCP/GPRS','TCP/Satellite','TCP/CDPD','Dynamic IP2Name System') "
                    + "AND CALL_SCHEDULE.IS_MANUAL = 'No' "
                    + "AND CALL_SCHEDULE.period <> 0"
                    + "AND (METER_PORTGROUPS_ASSIGNMENT.PORT_GROUPID = 'All workstations' OR PORTS.OWNERX =@WS) ";

                sqlDa.SetCommandText(cmdSelectRead, System.Data.CommandType.Text);
                // The workstation name is upper-cased before binding, so it matches PORTS.OWNERX
                // only where that column holds upper-case names.
                sqlDa.AddParameterWithValue("WS", Workstation.ToUpper());
                reader = sqlDa.ExecuteDataReader();

                while (reader.Read())
                {
                    Device device = MapEntity(reader);
                    result.Add(device);
                }
            }
            catch (Exception ex)
            {

                TraceManager.TraceError(new PSException(Errors.IERR_OP_DEVICE_LOAD_FOR_PING, "Error loading device for ping", ex));

            }
            finally
            {
                if (reader != null)
                    reader.Close();

                if (sqlDa != null)
                    sqlDa.CloseConnection();
            }
            return result;
        }

      
        #endregion
    }
}
