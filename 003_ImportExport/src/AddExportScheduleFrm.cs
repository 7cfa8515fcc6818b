/*
 * Dialog for creating or editing one export schedule from the settings panel and the device grid.
 * The edit constructor reloads the stored schedule through IExportScheduleService and writes its
 * values into the editors; their change handlers then enable, clear or recompute the dependent
 * fields. On Accept, InsertSchedules builds a single schedule, either for all devices through
 * GetDeviceSchedule or for the grid rows through GetScheduleForDevices. Both builders share
 * GetCommonTask and SetEditedTaskIds, and the editing flag decides between adding and modifying.
 * Combo indices are turned into enums by fixed offsets, so the designer item order must follow the
 * enum order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using System.Windows.Forms;

using Meldelia.SynoVan.Winforms.Core.Helpers;
using Meldelia.SynoVan.Infrastructure.CrossCutting.IoC;
using Meldelia.SynoVan.Domain.MainModule;
using Meldelia.SynoVan.Winforms.Core;
using Meldelia.SynoVan.Domain.Core.Entities;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Globalization.Resources;
using Meldelia.SynoVan.Domain.MainModule.Entities;
using Meldelia.SynoVan.Domain.MainModule.Entities.ImportExport;
using Meldelia.SynoVan.Domain.MainModule.Entities.Custom;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using Meldelia.SynoVan.Domain.MainModule.ImportExport;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core;
using System.Security.Cryptography;
using System.Reflection;
using System.ComponentModel.DataAnnotations;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Tracing;
using DevExpress.XtraEditors.Controls;
namespace ImportExport
{
    public partial class AddExportScheduleFrm : XtraForm
    {
        /// <summary>
        /// Set only by the edit constructor. It makes InsertSchedules call ModifyExportSchedule
        /// instead of AddExportSchedules, and makes GetCommonTask and SetEditedTaskIds reuse the
        /// stored task id.
        /// </summary>
        private bool editing;
        /// <summary>
        /// In edit mode this holds the schedule reloaded by LoadValues, and later code reads its
        /// CommonTaskId and ExportFileSetting. It stays null on the add path, which LoadMachines
        /// uses to pick the placeholder machine.
        /// </summary>
        private ExportSchedule schedule;

        public AddExportScheduleFrm()
        {
            InitializeComponent();

            // Besides captions, this fills the application-code, transmission-type and machine
            // combos, so it must run before anything selects an index in them.
            InitializeCaptions();
            this.Text = String.Format("{0} {1}", Language.Caption_Add, Language.Caption_ExportSchedule);
            InitializeDefaultValues();
            GridViewHelper.SetDefaultSettings(new GridView[] { gvDevices }, new GridControl[] { gcDevices });
            Load += new EventHandler(AddExportScheduleFrm_Load);
            this.FormClosing += new FormClosingEventHandler(AddExportScheduleFrm_FormClosing);
            // Both range editors start at the current time, giving a zero-length range until the
            // user or a dynamic date changes them.
            deStartDate.DateTime = DateTime.Now;
            deFinalDate.DateTime = DateTime.Now;
        }

        public AddExportScheduleFrm(ExportSchedule schedule)
        {
            // Assigned before InitializeCaptions on purpose: InitializeCaptions calls
            // LoadMachines, which reads schedule.CommonTask.OwnerX to preselect the executing
            // machine.
            this.schedule = schedule;
            InitializeComponent();
            InitializeCaptions();

            this.Text = String.Format("{0} {1}", Language.Caption_Edit, Language.Caption_ExportSchedule);
            GridViewHelper.SetDefaultSettings(new GridView[] { gvDevices }, new GridControl[] { gcDevices });
            Load += new EventHandler(AddExportScheduleFrm_Load);
            this.FormClosing += new FormClosingEventHandler(AddExportScheduleFrm_FormClosing);
            editing = true;
            // Runs after the combos are filled, because it sets SelectedIndex values that index
            // into those item lists.
            LoadValues();
        }

        private void LoadValues()
        {
            // Replaces the object passed to the constructor with a fresh copy looked up by
            // CommonTaskId. SetEditedTaskIds later compares against this copy.
            schedule = IoCFactory.Resolve<IExportScheduleService>().GetExportScheduleById(schedule.CommonTaskId);
            deExecutionDate.DateTime = schedule.CommonTask.NextExecutionDate;
            if (schedule.Type == ExportType.CCEE)
            {
                // Setting SelectedIndex fires CmbExportType_SelectedValueChanged, which enables
                // the MainFrame-only editors for index 4 and blanks them otherwise.
                cmbExportType.SelectedIndex = 0;
            }
            else if (schedule.Type == ExportType.CMEP)
            {
                cmbExportType.SelectedIndex = 1;
            }
            else if (schedule.Type == ExportType.PQDIF)
            {
                cmbExportType.SelectedIndex = 2;
            }
            else if (schedule.Type == ExportType.IEE)
            {
                cmbExportType.SelectedIndex = 3;
            }
            else if (schedule.Type == ExportType.MainFrame)
            {
                // The index is selected before the file settings are written. Otherwise the change
                // handler would run with a non-MainFrame index and clear the prefix, suffix and
                // both combos.
                cmbExportType.SelectedIndex = 4;

                if (schedule.ExportFileSetting != null && schedule.ExportFileSetting.FileSettings != null)
                {
                    teSuffix.Text = schedule.ExportFileSetting.FileSettings.Suffix;
                    tePrefix.Text = schedule.ExportFileSetting.FileSettings.Prefix;
                    // The stored values are combo positions. Position 0 is the blank entry, and
                    // position n is the enum value at position n-1 of Enum.GetValues.
                    cmbTransType.SelectedIndex = schedule.ExportFileSetting.FileSettings.TransmissionTypeIndex;
                    cmbApCode.SelectedIndex = schedule.ExportFileSetting.FileSettings.ApplicationCodeIndex;
                }

            }

            // An empty device list is how an all-devices schedule is stored, matching
            // GetDeviceSchedule, which adds no ExportScheduleDevice rows.
            if (schedule.ExportScheduleDevices.Count == 0)
            {
                // Checking this runs CheckBox1_CheckedChanged, which disables the grid and the Add
                // button.
                chkAllDevices.Checked = true;
            }
            else
            {
                chkAllDevices.Checked = false;
                IDeviceService deviceSrv = IoCFactory.Resolve<IDeviceService>();
                List<Device> devs = new List<Device>();
                foreach (var dev in schedule.ExportScheduleDevices)
                {
                    // One service call per device id. The result is a List<Device>, the type that
                    // InsertSchedules and BtnAddDevice_ItemClick test for.
                    devs.Add(deviceSrv.GetDeviceById(dev.DeviceId));
                }
                gcDevices.DataSource = devs;
            }

            if (schedule.DateFilter == null)
            {
                deStartDate.DateTime = DateTime.Now;
                deFinalDate.DateTime = DateTime.Now;
                // A schedule saved without a date filter is shown as "export from last export
                // date", which disables the range editors through
                // ChkLastExportDate_CheckedChanged.
                chkLastExportDate.Checked = true;
            }
            else
            {
                deStartDate.DateTime = schedule.DateFilter.InitialDate;
                deFinalDate.DateTime = schedule.DateFilter.FinalDate;
                // Inverse of the +1 offset used when saving: enum value 1 maps to index 0
                // (StaticDate). Selecting a non-static entry fires
                // CmbDinamycDate_SelectedIndexChanged, which overwrites the two dates just loaded
                // with values from DynamicDateHelper.
                cmbDinamycDate.SelectedIndex = (int)schedule.DateFilter.DynamicDate - 1;
                chkLastExportDate.Checked = schedule.DateFilter.FromLastExportDate;
            }


            if (schedule.CommonTask.IsRepetitive)
            {
                // Inverse of the +2 offset in GetCommonTask. For example, a stored frequency of 3
                // selects index 1, which is "Day".
                cmbFrecuency.SelectedIndex = (int)schedule.CommonTask.PSFrequency - 2;
                seFrecuencyPeriod.Value = schedule.CommonTask.Period;
            }
            else
            {
                // Checking this runs ChkOnDemand_CheckedChanged, which resets deExecutionDate to
                // the current time and disables the frequency and execution-date editors.
                chkOnDemand.Checked = true;
            }
            chkEnabled.Checked = schedule.CommonTask.IsActive;
        }

        void AddExportScheduleFrm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // Persists the user's column layout. Any failure, such as a missing Layouts
                // folder, is swallowed so it cannot block closing.
                gvDevices.SaveLayoutToXml(string.Format("{0}\\Layouts\\{1}", PSCache.ApplicationPath, "AddExports.xml"));
            }
            catch { }
        }

        void AddExportScheduleFrm_Load(object sender, EventArgs e)
        {
            try
            {
                // Restores the same file written on closing. A missing or unreadable file leaves
                // the designer layout in place.
                gvDevices.RestoreLayoutFromXml(string.Format("{0}\\Layouts\\{1}", PSCache.ApplicationPath, "AddExports.xml"));
            }
            catch { }
            LoadData();
        }

        private void LoadData()
        {
        }

        private void InitializeDefaultValues()
        {
            // GetCommonTask casts EditValue straight to DateTime, so the editor has to hold a
            // DateTime before Accept.
            deExecutionDate.EditValue = DateTime.Now;
        }

        private void InitializeCaptions()
        {
            colAccountNo.Caption = Language.Caption_AccountNo;
            colAddressComments.Caption = Language.Caption_AddComments;
            colCity.Caption = Language.Caption_City;
            colClientId.Caption = Language.Caption_ClientId;
            colComments.Caption = Language.Caption_Comments;
            colDescription.Caption = Language.Caption_Description;
            colDeviceId.Caption = Language.Caption_DeviceId;
            // No separate caption resource is used here; the second device-id column reuses the
            // first caption with "2" appended.
            colDeviceId2.Caption = Language.Caption_DeviceId + "2";
            colDeviceTypeDescription.Caption = Language.Caption_DeviceType;
            grpScheduleOn.Text = Language.Caption_ScheduleOn;
            chkOnDemand.Text = Language.Caption_OnDemand;
            grpExportFrequency.Text = Language.Caption_ExportFrequency;
            lblFrecuencyPeriod.Text = Language.Caption_Period;
            lblFrecuency.Text = Language.Caption_Frequency;
            grpExportFormat.Text = Language.Caption_ExportFormat;
            chkAllDevices.Text = Language.Caption_AllDevices;
            grpExportDates.Text = Language.Caption_ExportDates;
            chkLastExportDate.Text = Language.Caption_FromLastExportDate;
            lblInitialDate.Text = Language.Caption_InitialDate;
            lblFinalDate.Text = Language.Caption_FinalDate;
            btnCancel.Text = Language.Caption_Cancel;
            btnAccept.Text = Language.Caption_OK;
            grpFileName.Text = Language.Caption_FileName;
            lblPrefix.Text = Language.Caption_Prefix;
            lblSuffix.Text = Language.Caption_Suffix;
            
            lblTransType.Text = Language.Caption_TransmissionType;
            lblAppCode.Text = Language.Caption_ApplicationCode;

            // The blank first entry lets index 0 mean "none". It is also the index that
            // CmbExportType_SelectedValueChanged resets to for non-MainFrame exports.
            cmbApCode.Properties.Items.Add(string.Empty);
            foreach (PSApplicationCode code in Enum.GetValues(typeof(PSApplicationCode)))
            {
                cmbApCode.Properties.Items.Add(GetEnumDisplayValue(code));
            }

            cmbTransType.Properties.Items.Add(string.Empty);
            foreach (PSTransmissionType code in Enum.GetValues(typeof(PSTransmissionType)))
            {
                cmbTransType.Properties.Items.Add(GetEnumDisplayValue(code));
            }

            LoadMachines();
        }

        /// <summary>
        /// Reads the DisplayAttribute on the enum member through reflection and returns its
        /// localized name. With no attribute it returns the member name, and it throws for a
        /// non-enum T.
        /// </summary>
        private string GetEnumDisplayValue<T>(T value)
        {
            if (!typeof(T).IsEnum)
            {
                throw new ArgumentException("T must be an enumerated type");
            }
            // Looks up the public static field whose name matches the value, so this works only
            // for values that are defined members of the enum.
            FieldInfo fi = value.GetType().GetField(value.ToString());
            DisplayAttribute[] attributes = (fi.GetCustomAttributes(typeof(DisplayAttribute), false) as DisplayAttribute[]);
            if (attributes == null)
            {
                return string.Empty;
            }
            if (attributes.Length <= 0)
            {
                return value.ToString();
            }
            return attributes[0].GetName();
        }

        private void LoadMachines()
        {
            var workstations = IoCFactory.Resolve<ILicensedWorkstationService>().GetLicensedWorkstations();
            cmbExecutingMachine.Properties.Items.Clear();
            // The fixed first entry is selected whenever no licensed workstation matches.
            // GetCommonTask stores the combo text, so this string becomes OwnerX in that case.
            cmbExecutingMachine.Properties.Items.Add("UNKNOWN_OWNERX");
            foreach (var mach in workstations)
            {
                cmbExecutingMachine.Properties.Items.Add(mach.Owner);
            }

            // Only preselects the stored owner if it is still among the licensed workstations.
            // Otherwise index 0 is used, so saving an edit reassigns the task to the placeholder.
            if (schedule != null && workstations.Where(m => m.Owner == schedule.CommonTask.OwnerX).Count() > 0)
            {
                cmbExecutingMachine.SelectedIndex = cmbExecutingMachine.Properties.Items.IndexOf(schedule.CommonTask.OwnerX);
            }
            else
            {
                cmbExecutingMachine.SelectedIndex = 0;
            }
        }

        private void CheckBox1_CheckedChanged(object sender, EventArgs e)
        {
            // When all devices are exported, the grid and the Add button are disabled, but the
            // grid keeps its rows. InsertSchedules ignores those rows while the box is checked.
            gcDevices.Enabled = !chkAllDevices.Checked;
            btnAddDevice.Enabled = !chkAllDevices.Checked;
        }

        private void ChkOnDemand_CheckedChanged(object sender, EventArgs e)
        {
            // Every toggle, in either direction, resets the execution date to now.
            deExecutionDate.EditValue = DateTime.Now;
            lblFrecuency.Enabled = !chkOnDemand.Checked;
            lblFrecuencyPeriod.Enabled = !chkOnDemand.Checked;
            seFrecuencyPeriod.Enabled = !chkOnDemand.Checked;
            cmbFrecuency.Enabled = !chkOnDemand.Checked;
            deExecutionDate.Enabled = !chkOnDemand.Checked;
        }

        private void CmbExportType_SelectedValueChanged(object sender, EventArgs e)
        {
            // Index 4 is "MainFrame", the only format that uses file-name prefix, suffix,
            // application code and transmission type.
            lblSuffix.Enabled = cmbExportType.SelectedIndex == 4;
            lblPrefix.Enabled = cmbExportType.SelectedIndex == 4;
            teSuffix.Enabled = cmbExportType.SelectedIndex == 4;
            // Leaving MainFrame blanks these fields, so values typed earlier are not saved with
            // another format.
            teSuffix.Text =  cmbExportType.SelectedIndex != 4 ? string.Empty : teSuffix.Text;
            tePrefix.Enabled = cmbExportType.SelectedIndex == 4;
            tePrefix.Text = cmbExportType.SelectedIndex != 4 ? string.Empty : tePrefix.Text;

            cmbApCode.Enabled = cmbExportType.SelectedIndex == 4;
            cmbTransType.Enabled = cmbExportType.SelectedIndex == 4;
            lblAppCode.Enabled = cmbExportType.SelectedIndex == 4;
            lblTransType.Enabled = cmbExportType.SelectedIndex == 4;
            cmbApCode.SelectedIndex = cmbExportType.SelectedIndex != 4 ? 0 : cmbApCode.SelectedIndex;
            cmbTransType.SelectedIndex = cmbExportType.SelectedIndex != 4 ? 0 : cmbTransType.SelectedIndex;
        }

        private void BtnCancel_Click(object sender, EventArgs e)
        {
            // The designer also gives btnCancel a DialogResult of Cancel, so the form closes
            // either way.
            DialogResult = DialogResult.Cancel;
        }

        private bool InsertSchedules()
        {
            IoCFactory.Resolve<ITraceManager>().TraceInfo("Inserting Schedules", "Process Start");
            List<ExportSchedule> schedules = new List<ExportSchedule>();
            bool res = true;
            try
            {
                // Only one schedule is ever built. Its empty device list marks it as all-devices,
                // and the deviceId argument passed here is not read by GetDeviceSchedule.
                if (chkAllDevices.Checked)
                {
                    schedules.Add(GetDeviceSchedule(""));
                }
                else
                {
                    // Device-specific export needs a non-empty List<Device> in the grid. Otherwise
                    // the user is told and the method returns false, so BtnAccept_Click keeps the
                    // dialog open.
                    if (gcDevices.DataSource == null || !(gcDevices.DataSource is List<Device>) || (gcDevices.DataSource as List<Device>).Count == 0)
                    {
                        res = false;
                        PSMessageBox.Show(Language.Message_NoDevicesAssigned, Language.Caption_Information, PSButtons.OK, PSIcon.Information);
                        return res;
                    }
                    else
                    {
                        schedules.Add(GetScheduleForDevices());
                    }
                }

                if (!editing)
                {
                    res = IoCFactory.Resolve<IExportScheduleService>().AddExportSchedules(schedules);
                }
                else
                {
                    // The return value of the modify call is not captured, so res stays true on
                    // this path unless an exception is thrown.
                    IoCFactory.Resolve<IExportScheduleService>().ModifyExportSchedule(schedules[0]);
                }
                IoCFactory.Resolve<ITraceManager>().TraceInfo("Inserting Schedules, Done", "Process End");
                if (!res)
                {
                    PSMessageBox.Show(Language.Caption_Failed, Language.Caption_Information, PSButtons.OK, PSIcon.Information);
                }
            }
            catch (Exception ex)
            {
                // Any exception from the builders or the service is reported with the same generic
                // failure message and turned into false.
                PSMessageBox.Show(Language.Caption_Failed, Language.Caption_Information, PSButtons.OK, PSIcon.Information);
                res = false;
            }

            return res;
        }

        private ExportSchedule GetScheduleForDevices()
        {
            CommonTask common = GetCommonTask();

            ExportSchedule schedule = new ExportSchedule();
            schedule.CommonTask = common;

            // Index 0 (StaticDate) becomes enum value 1, matching the -1 applied in LoadValues.
            DateFilter filter = new DateFilter()
            {
                FromLastExportDate = chkLastExportDate.Checked,
                DynamicDate = (DynamicDate)cmbDinamycDate.SelectedIndex + 1,
                InitialDate = deStartDate.DateTime,
                FinalDate = deFinalDate.DateTime
            };

            schedule.DateFilter = filter;

            if (cmbExportType.SelectedIndex == 0)
            {
                schedule.Type = ExportType.CCEE;
            }
            else if (cmbExportType.SelectedIndex == 1)
            {
                schedule.Type = ExportType.CMEP;
            }
            else if (cmbExportType.SelectedIndex == 2)
            {
                schedule.Type = ExportType.PQDIF;
            }
            else if (cmbExportType.SelectedIndex == 3)
            {
                schedule.Type = ExportType.IEE;
            }
            else if (cmbExportType.SelectedIndex == 4)
            {
                schedule.Type = ExportType.MainFrame;
                schedule.ExportFileSetting = new ExportFileSetting();
                schedule.ExportFileSetting.FileSettings = new FileSettings();
                schedule.ExportFileSetting.FileSettings.Prefix = tePrefix.Text;
                schedule.ExportFileSetting.FileSettings.Suffix = teSuffix.Text;
                schedule.ExportFileSetting.FileSettings.ApplicationCodeIndex = cmbApCode.SelectedIndex;

                schedule.ExportFileSetting.FileSettings.TransmissionTypeIndex = cmbTransType.SelectedIndex;
            }

            // Safe to iterate because InsertSchedules has already checked that the data source is
            // a non-empty List<Device>. Each row becomes one ExportScheduleDevice carrying only
            // its DeviceId.
            foreach (Device dev in gcDevices.DataSource as List<Device>)
            {
                ExportScheduleDevice d = new ExportScheduleDevice() { DeviceId = dev.DeviceId };
                schedule.ExportScheduleDevices.Add(d);
            }

            // Must run after Type and ExportFileSetting are set, because it branches on the export
            // type and may attach a file setting.
            SetEditedTaskIds(schedule);

            return schedule;
        }

        private void SetEditedTaskIds(ExportSchedule schedule)
        {
            if (editing)
            {
                // In edit mode the new object reuses the stored task id, so ModifyExportSchedule
                // targets the existing record.
                schedule.CommonTask.Id = this.schedule.CommonTaskId;
                if (cmbExportType.SelectedIndex == 4)
                {
                    // Safe without a null check because the index-4 branch of both builders always
                    // creates ExportFileSetting before this is called.
                    schedule.ExportFileSetting.CommonTaskId = this.schedule.CommonTaskId;
                }
                else
                {
                    // When an edited schedule switches away from MainFrame, a blank file setting
                    // (empty prefix and suffix, indices 0) is sent under the same task id instead
                    // of none.
                    if (this.schedule.ExportFileSetting != null)
                    {
                        schedule.ExportFileSetting = new ExportFileSetting();
                        schedule.ExportFileSetting.FileSettings = new FileSettings();
                        schedule.ExportFileSetting.CommonTaskId = this.schedule.CommonTaskId;
                        schedule.ExportFileSetting.FileSettings.Prefix = string.Empty;
                        schedule.ExportFileSetting.FileSettings.Suffix = string.Empty;
                        schedule.ExportFileSetting.FileSettings.ApplicationCodeIndex = 0;
                        schedule.ExportFileSetting.FileSettings.TransmissionTypeIndex = 0;
                    }
                }
            }
        }

        private ExportSchedule GetDeviceSchedule(string deviceId)
        {
            CommonTask common = GetCommonTask();

            ExportSchedule schedule = new ExportSchedule();
            schedule.CommonTask = common;

            DateFilter filter = new DateFilter()
            {
                FromLastExportDate = chkLastExportDate.Checked,
                DynamicDate = (DynamicDate)cmbDinamycDate.SelectedIndex + 1,
                InitialDate = deStartDate.DateTime,
                FinalDate = deFinalDate.DateTime
            };

            schedule.DateFilter = filter;

            if (cmbExportType.SelectedIndex == 0)
            {
                schedule.Type = ExportType.CCEE;
            }
            else if (cmbExportType.SelectedIndex == 1)
            {
                schedule.Type = ExportType.CMEP;
            }
            else if (cmbExportType.SelectedIndex == 2)
            {
                schedule.Type = ExportType.PQDIF;
            }
            else if (cmbExportType.SelectedIndex == 3)
            {
                schedule.Type = ExportType.IEE;
            }
            else if (cmbExportType.SelectedIndex == 4)
            {
                schedule.Type = ExportType.MainFrame;
                ExportFileSetting eset = new ExportFileSetting();
                eset.FileSettings = new FileSettings();
                eset.FileSettings.Prefix = tePrefix.Text;
                eset.FileSettings.Suffix = teSuffix.Text;
                eset.FileSettings.ApplicationCodeIndex = cmbApCode.SelectedIndex;
                eset.FileSettings.TransmissionTypeIndex = cmbTransType.SelectedIndex;
                schedule.ExportFileSetting = eset;
            }

            SetEditedTaskIds(schedule);

            return schedule;
        }

        private CommonTask GetCommonTask()
        {
            // Retry counts and MaxDuration are fixed here and are not editable in the form. OwnerX
            // takes the combo text, which can be the placeholder entry.
            CommonTask common = new CommonTask()
            {
                CurrentRetry = 1,
                ExecutionDate = (DateTime)deExecutionDate.EditValue,
                IsRepetitive = !chkOnDemand.Checked,
                MaxDuration = 100,
                OnExecution = false,
                NextExecutionDate = (DateTime)deExecutionDate.EditValue,
                OwnerX = cmbExecutingMachine.Text,
                RetryNo = 1,
                Type = TaskType.PSExportTask,
                IsActive = chkEnabled.Checked,
            };

            // Combo index plus 2 gives the Frequency value, for example "Hour" at index 0 becomes
            // 2. It is written even for on-demand tasks, where IsRepetitive is false.
            common.PSFrequency = (Frequency)(cmbFrecuency.SelectedIndex + 2);
            common.Period = (int)seFrecuencyPeriod.Value;

            if (editing)
            {
                common.Id = schedule.CommonTaskId;
            }
            return common;
        }

        private void BtnAccept_Click(object sender, EventArgs e)
        {
            bool res = InsertSchedules();
            if (res)
            {
                DialogResult = DialogResult.OK;
            }
            else
            {
                // DialogResult.None keeps the modal dialog open after a validation or save
                // failure.
                DialogResult = DialogResult.None;
            }
        }

        private void BtnAddDevice_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DeviceSelectorFrm frm = new DeviceSelectorFrm();
            frm.Text = String.Format("{0} {1}", Language.Caption_Add, Language.Caption_Devices);
            frm.ShowDialog();
            // Any result other than Cancel is treated as a confirmed selection.
            if (frm.DialogResult != DialogResult.Cancel)
            {
                if (gcDevices.DataSource == null || !(gcDevices.DataSource is List<Device>))
                {
                    // The selector's list becomes the grid source itself, so later AddRange calls
                    // append to that same list.
                    gcDevices.DataSource = frm.SelectedDevices;
                }
                else
                {
                    (gcDevices.DataSource as List<Device>).AddRange(frm.SelectedDevices);
                    // List<Device> raises no change notifications, so the grid has to be told to
                    // re-read it. No duplicate check is made, so picking a device again adds a
                    // second row.
                    gcDevices.RefreshDataSource();
                }
            }
        }

        private void ChkLastExportDate_CheckedChanged(object sender, EventArgs e)
        {
            // These editors are re-enabled on uncheck even when a dynamic date is selected, in
            // which case CmbDinamycDate_SelectedIndexChanged had disabled them.
            deStartDate.Enabled = !chkLastExportDate.Checked;
            deFinalDate.Enabled = !chkLastExportDate.Checked;
            cmbDinamycDate.Enabled = !chkLastExportDate.Checked;
            lblInitialDate.Enabled = !chkLastExportDate.Checked;
            lblFinalDate.Enabled = !chkLastExportDate.Checked;
        }

        private void CmbDinamycDate_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Same +1 offset as the builders. Index 0 is StaticDate and leaves the range editable.
            DynamicDate date = (DynamicDate)cmbDinamycDate.SelectedIndex + 1;
            if (date != DynamicDate.StaticDate)
            {
                deFinalDate.Enabled = false;
                deStartDate.Enabled = false;
                // Element 0 is used as the start and element 1 as the end of the range for the
                // chosen dynamic period. The editors stay disabled so the computed range cannot be
                // edited.
                DateTime[] dates = DynamicDateHelper.GetDates(date);
                deStartDate.DateTime = dates[0];
                deFinalDate.DateTime = dates[1];
            }
            else
            {
                deFinalDate.Enabled = true;
                deStartDate.Enabled = true;
            }
        }

    }
}
