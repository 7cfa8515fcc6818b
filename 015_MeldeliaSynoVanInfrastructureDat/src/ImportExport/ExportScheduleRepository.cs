/*
 * Persists export schedules, each keyed by the ID of a linked common task, together with the
 * devices it covers and an optional file setting. Every write goes through the common task
 * repository first, because the schedule, device and file setting rows all take that task's ID as
 * their foreign key. Reads join EXPORT_SCHEDULE with COMMON_TASK and EXPORT_SCHEDULE_DEVICE, which
 * yields one row per device. They fold those rows back into one schedule object. The helper
 * repositories are created per call from the shared TraceManager, so no state is kept between
 * calls.
 */
namespace Meldelia.SynoVan.Infrastructure.Data.MainModule.ImportExport
{
    using System;
    using System.Collections.Generic;
    using System.Data.Common;
    using System.Linq;
    using System.Text;

    using CrossCutting.Core.Exceptions;
    using CrossCutting.Core.Tracing;

    using Meldelia.SynoVan.Domain.MainModule.Entities;
    using Meldelia.SynoVan.Domain.MainModule.ImportExport;
    using Meldelia.SynoVan.Infrastructure.Data.Core.Custom;
    using Meldelia.SynoVan.Infrastructure.Data.MainModule.CustomMapping;
    using Meldelia.SynoVan.Infrastructure.Data.MainModule.CustomRepositories;

    /// <summary>
    /// Repository for ExportSchedule that builds on the generic repository's MapEntity, Add and
    /// Modify. It also coordinates the common task, file setting and schedule-device repositories.
    /// </summary>
    public class ExportScheduleRepository : CustomGenericRepository<ExportSchedule>, IExportScheduleRepository
    {
        #region Constructors

        public ExportScheduleRepository(ITraceManager traceManager): base(traceManager)
        {       
        }

        #endregion

        #region Methods

        /// <summary>
        /// Agrega una nueva programación de Exportación
        /// </summary>
        public bool Add(ExportSchedule exportSchedule, bool ignorePrimaryKeyError = false)
        {
            var status = true;
            try
            {
                var scheduleDeviceRepository = new ExportScheduleDeviceRepository(TraceManager);
                var fileSettingsRepository = new FileSettingsRepository(TraceManager);
                var commonTaskRepository = new CommonTaskRepository(TraceManager);
                status = commonTaskRepository.Add(exportSchedule.CommonTask);
                // The task must have received a positive ID from its add before anything else is
                // saved. If it did not, only the common task add was attempted, and its status is
                // returned.
                if (exportSchedule.CommonTask.Id > 0)
                {
                    exportSchedule.CommonTaskId = exportSchedule.CommonTask.Id;
                    status = base.Add(exportSchedule);
                    if(exportSchedule.ExportFileSetting != null)
                    {
                        exportSchedule.ExportFileSetting.CommonTaskId = exportSchedule.CommonTask.Id;
                        status = fileSettingsRepository.Add(exportSchedule.ExportFileSetting);
                    }

                    foreach (var scheduleDevice in exportSchedule.ExportScheduleDevices)
                    {
                        // Devices point at the schedule through the common task ID, because the
                        // schedule has no key of its own.
                        scheduleDevice.ExportScheduleId = exportSchedule.CommonTaskId;

                        scheduleDeviceRepository.Add(scheduleDevice);
                    }
                }

            }
            catch (Exception e)
            {
                TraceManager.TraceError(new PSException(15250, "Error adding export Schedule", e));
                return false;
            }

            return status;
        }

        /// <summary>
        /// Obtiene la lista de programaciones de exportación
        /// </summary>
        public IEnumerable<ExportSchedule> GetAll()
        {
            var dataAdapter = new PSDataAdapter();
            DbDataReader dataReader = null;

            var exportSchedules = new List<ExportSchedule>();

            const string GetExportSchedulings = @"SELECT * FROM EXPORT_SCHEDULE, COMMON_TASK WHERE COMMON_TASK.ID_COMMON_TASK = EXPORT_SCHEDULE.ID_COMMON_TASK ";

            try
            {
                dataAdapter.SetCommandText(GetExportSchedulings);
                dataAdapter.AddParameterWithValue("executionDate", DateTime.Now);
                dataReader = dataAdapter.ExecuteDataReader();
                var commonTaskRepository = new CommonTaskRepository(TraceManager);
                while (dataReader.Read())
                {
                    var exportSchedule = MapEntity(dataReader, false);
                    // The joined row also carries the COMMON_TASK columns, so the task is mapped
                    // from the same reader position.
                    exportSchedule.CommonTask = commonTaskRepository.MapEntity(dataReader);
                    exportSchedules.Add(exportSchedule);
                }
            }
            catch { }
            finally { if (dataReader != null) { dataReader.Close(); dataReader.Dispose(); } if (dataAdapter != null) { dataAdapter.CloseConnection(); } }

            return exportSchedules;
        }

        /// <summary>
        /// Modifica la programación de exportación seleccionada
        /// </summary>
        public bool Modify(ExportSchedule exportSchedule)
        {
            try
            {
                var commonTaskRepository = new CommonTaskRepository(TraceManager);
                var fileSettingsRepository = new FileSettingsRepository(TraceManager);
                var scheduleDeviceRepository = new ExportScheduleDeviceRepository(TraceManager);
                commonTaskRepository.Modify(exportSchedule.CommonTask);
                // The stored state is read back after the task update. If no schedule is found,
                // the null result makes the next statement throw, and the method returns false.
                var exportScheduleWithDevices = GetExportScheduleById(exportSchedule.CommonTaskId);
                // Example: stored devices {1, 2} and incoming devices {2, 3} give deleteDevices =
                // {1} and addDevices = {3}. Device 2 is left untouched.
                var deleteDevices = exportScheduleWithDevices.ExportScheduleDevices
                                    .Where(d => !exportSchedule.ExportScheduleDevices.Select(x => x.DeviceId).ToList().Contains(d.DeviceId)).ToList();
                var addDevices = exportSchedule.ExportScheduleDevices
                                                .Where(d=>!exportScheduleWithDevices.ExportScheduleDevices.Select(x=>x.DeviceId).ToList().Contains(d.DeviceId)).ToList();

                if (addDevices.Count() > 0)
                {
                    foreach (var device in addDevices)
                    {
                        device.ExportScheduleId = exportSchedule.CommonTaskId;
                        scheduleDeviceRepository.Add(device);
                    }
                }
                if (deleteDevices.Count() > 0)
                {
                    foreach (var device in deleteDevices)
                    {
                        scheduleDeviceRepository.Remove(device);
                    }
                }
                // Which action is taken depends on whether a file setting was stored before. If
                // one was, the incoming setting is sent to Modify. If none was, the incoming
                // setting is added only when it is present.
                if (exportScheduleWithDevices.ExportFileSetting != null)
                {
                    fileSettingsRepository.Modify(exportSchedule.ExportFileSetting);
                }
                else if (exportSchedule.ExportFileSetting != null)
                {
                    fileSettingsRepository.Add(exportSchedule.ExportFileSetting);
                }

                base.Modify(exportSchedule);
                return true;
            }
            catch {return false;}
        }

        /// <summary>
        /// Elimina la programación de exportación seleccionada
        /// </summary>
        public void Remove(ExportSchedule exportSchedule)
        {
            var commonTaskRepository = new CommonTaskRepository(TraceManager);
            commonTaskRepository.Remove(exportSchedule.CommonTask);
        }

        /// <summary>
        /// Obtiene la programación de exportación filtrada por ID
        /// </summary>
        public ExportSchedule GetExportScheduleById(int id)
        {
            var dataAdapter = new PSDataAdapter();
            DbDataReader dataReader = null;
            ExportSchedule exportSchedule = null;
            var sentence = new StringBuilder(@"SELECT EXPORT_SCHEDULE.ID_COMMON_TASK, EXPORT_SCHEDULE.FILE_NAME, EXPORT_SCHEDULE.EXPORT_TYPE_ID, EXPORT_SCHEDULE.IDSOCKET, ");
            sentence.Append(@"EXPORT_SCHEDULE.DATE_FILTER, COMMON_TASK.EXECUTION_DATE, COMMON_TASK.NEXT_EXECUTION_DATE, COMMON_TASK.RETRY_NR, ");
            sentence.Append(@"COMMON_TASK.RETRY_PERIOD, COMMON_TASK.IS_REPETITIVE, COMMON_TASK.FREQUENCY, COMMON_TASK.ON_EXECUTION, ");
            sentence.Append(@"COMMON_TASK.PRIORITY, COMMON_TASK.MAX_DURATION, COMMON_TASK.CURRENT_RETRY, COMMON_TASK.START_DATETIME, COMMON_TASK.OWNERX, ");
            sentence.Append(@"COMMON_TASK.IS_ACTIVE, EXPORT_SCHEDULE_DEVICE.ID_EXPORT_SCHEDULE_DEVICE, EXPORT_SCHEDULE_DEVICE.NOINS ");
            sentence.Append(@"FROM EXPORT_SCHEDULE LEFT JOIN COMMON_TASK ON EXPORT_SCHEDULE.ID_COMMON_TASK = COMMON_TASK.ID_COMMON_TASK ");
            // Because of the left join, a schedule with N devices comes back as N rows. The
            // schedule and task columns are the same on every row.
            sentence.Append(@" LEFT JOIN EXPORT_SCHEDULE_DEVICE ON EXPORT_SCHEDULE_DEVICE.ID_COMMON_TASK = EXPORT_SCHEDULE.ID_COMMON_TASK ");
            sentence.Append(@"WHERE EXPORT_SCHEDULE.ID_COMMON_TASK = @ID_COMMON_TASK");

            try
            {
                dataAdapter.SetCommandText(sentence.ToString());
                dataAdapter.AddParameterWithValue("ID_COMMON_TASK", id);
                dataReader = dataAdapter.ExecuteDataReader();                
                var commonTaskRepository = new CommonTaskRepository(TraceManager);
                var exportScheduleDeviceRepository = new ExportScheduleDeviceRepository(TraceManager);
                var fileSettingsRepository = new FileSettingsRepository(TraceManager);
                while (dataReader.Read())
                {
                    // Only the first row creates the schedule and its task. Later rows contribute
                    // only their device.
                    if (exportSchedule == null)
                    {
                        exportSchedule = MapEntity(dataReader, false);
                        exportSchedule.CommonTask = commonTaskRepository.MapEntity(dataReader);
                    }
                    // Runs on every row, loading all file settings and picking the first one whose
                    // CommonTaskId matches. Each pass gives the same result.
                    exportSchedule.ExportFileSetting = fileSettingsRepository.GetAll().Where(x => x.CommonTaskId == exportSchedule.CommonTaskId).FirstOrDefault();
                    var scheduleDevice = exportScheduleDeviceRepository.MapEntity(dataReader);
                    // Only devices whose mapped Id is positive are added.
                    if(scheduleDevice.Id>0)
                        exportSchedule.ExportScheduleDevices.Add(scheduleDevice);
                }
            }
            catch {}
            finally 
            { 
                if (dataReader != null) 
                { 
                    dataReader.Close(); 
                    dataReader.Dispose(); 
                } 
                if (dataAdapter != null) 
                { 
                    dataAdapter.CloseConnection(); 
                } 
            }
            return exportSchedule;

        }

        /// <summary>
        /// Obtiene la lista de exportaciones a ser ejecutadas
        /// </summary>
        public List<ExportSchedule> GetSchedulestoExport()
        {
            var dataAdapter = new PSDataAdapter();
            DbDataReader dataReader = null;
            var Schedules = new List<ExportSchedule>();

            var GetExportSchedulings = new System.Text.StringBuilder(@"SELECT EXPORT_SCHEDULE.ID_COMMON_TASK," +
                "EXPORT_SCHEDULE.FILE_NAME,EXPORT_SCHEDULE.EXPORT_TYPE_ID,EXPORT_SCHEDULE.IDSOCKET,EXPORT_SCHEDULE_DEVICE.NOINS,EXPORT_SCHEDULE.DATE_FILTER,COMMON_TASK.EXECUTION_DATE," +
                "COMMON_TASK.NEXT_EXECUTION_DATE,COMMON_TASK.RETRY_NR,COMMON_TASK.RETRY_PERIOD,COMMON_TASK.IS_REPETITIVE," +
                "COMMON_TASK.FREQUENCY,COMMON_TASK.ON_EXECUTION,COMMON_TASK.PRIORITY,COMMON_TASK.TASK_TYPE_ID,COMMON_TASK.MAX_DURATION," +
                "COMMON_TASK.CURRENT_RETRY,COMMON_TASK.START_DATETIME,COMMON_TASK.OWNERX,COMMON_TASK.IS_ACTIVE,EXPORT_SCHEDULE_DEVICE.ID_EXPORT_SCHEDULE_DEVICE ");
            GetExportSchedulings.Append("FROM EXPORT_SCHEDULE LEFT JOIN COMMON_TASK ON EXPORT_SCHEDULE.ID_COMMON_TASK = COMMON_TASK.ID_COMMON_TASK ");
            GetExportSchedulings.Append(" LEFT JOIN EXPORT_SCHEDULE_DEVICE ON EXPORT_SCHEDULE_DEVICE.ID_COMMON_TASK = EXPORT_SCHEDULE.ID_COMMON_TASK ");
            GetExportSchedulings.Append("WHERE COMMON_TASK.ID_COMMON_TASK = EXPORT_SCHEDULE.ID_COMMON_TASK");
            GetExportSchedulings.Append(" AND COMMON_TASK.NEXT_EXECUTION_DATE <= @executionDate");
            try
            {
                dataAdapter.SetCommandText(GetExportSchedulings.ToString());
                dataAdapter.AddParameterWithValue("executionDate", DateTime.Now);
                dataReader = dataAdapter.ExecuteDataReader();
                var commonTaskRepository = new CommonTaskRepository(TraceManager);
                var exportScheduleDeviceRepository = new ExportScheduleDeviceRepository(TraceManager);
                var fileSettingsRepository = new FileSettingsRepository(TraceManager);
                while (dataReader.Read())
                {
                    var newSchedule = MapEntity(dataReader, false);
                    newSchedule.CommonTask = commonTaskRepository.MapEntity(dataReader);
                    // Rows for the same task are merged. For example, schedule 7 with devices A
                    // and B gives two rows. The first creates the entry with A. The second finds
                    // that entry, drops its own freshly mapped copy and adds B.
                    var findSchedule = Schedules.Where(r => r.CommonTaskId == newSchedule.CommonTaskId).FirstOrDefault();
                    var device = exportScheduleDeviceRepository.MapEntity(dataReader);
                    if(findSchedule!=null)
                    {
                        // The existing entry is removed here and added again at the end of the
                        // loop, so the list holds one object per task ID.
                        Schedules.Remove(findSchedule);
                        newSchedule = findSchedule;
                    }
                    // A device is skipped if it has no positive Id or if its DeviceId is already
                    // on the schedule, so duplicate join rows do not duplicate devices.
                    if(device.Id>0 && !newSchedule.ExportScheduleDevices.Any(d => d.DeviceId == device.DeviceId))
                    {
                        newSchedule.ExportScheduleDevices.Add(device);
                    }
                    newSchedule.ExportFileSetting = fileSettingsRepository.GetAll().Where(x => x.CommonTaskId == newSchedule.CommonTaskId).FirstOrDefault();
                    Schedules.Add(newSchedule);
                }
            }
            catch { }
            finally { if (dataReader != null) { dataReader.Close(); dataReader.Dispose(); } if (dataAdapter != null) { dataAdapter.CloseConnection(); } }

            return Schedules;
        }

        #endregion
    }
}
