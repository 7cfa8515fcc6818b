/*
 * Lists export schedules in a grid, polls the import service for their progress and lets the user
 * add, edit, remove or stop schedules and move exported files to a remote folder. On load the form
 * checks the service connection synchronously and fills the grid. Then timer1, which ticks every
 * two seconds, either merges fresh progress into the shared dataSource list or, while
 * disconnected, periodically retests the connection on backgroundWorker1. A second timer drives
 * bkwMoveFiles. The flags serviceConnected, checking and movingFiles coordinate the timers and the
 * workers.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Grid;
using ImportExport.Net.Helpers;
using ImportExport.Resources;
using Meldelia.SynoVan.Application.ImportExport.Core;
using Meldelia.SynoVan.Application.ImportExport.Core.Exports;
using Meldelia.SynoVan.Application.ImportExport.Core.Settings;
using Meldelia.SynoVan.Application.ImportExport.Main.Helpers;
using Meldelia.SynoVan.Domain.MainModule.Entities;
using Meldelia.SynoVan.Domain.MainModule.ImportExport;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Tracing;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Globalization.Resources;
using Meldelia.SynoVan.Infrastructure.CrossCutting.IoC;
using Meldelia.SynoVan.Winforms.Core;
using Meldelia.SynoVan.Winforms.Core.Helpers;

#endregion

namespace ImportExport.Net
{
    public partial class ExportFrm : DevExpress.XtraEditors.XtraForm
    {
        List<ExportScheduleWithProgress> dataSource = new List<ExportScheduleWithProgress>();
        private bool serviceConnected;
        private bool checking;
        private int count = 1;
        private int count2 = 1;
        private bool movingFiles = false;

        public ExportFrm()
        {
            this.InitializeComponent();
            this.InitializeCaptions();
            GridViewHelper.SetDefaultSettings(new GridView[] { gvExports }, new DevExpress.XtraGrid.GridControl[] { gcExports });
            this.Load += ExportFrm_Load;
            this.FormClosing += ExportFrm_FormClosing;
        }

        #region "Private Methods"

        /// <summary>
        /// Turns the remote watch settings into a timer interval in milliseconds. The interval unit
        /// is matched against the localized minute and hour captions, so 30 with the minutes
        /// caption gives 1,800,000. Any other unit falls back to two hours (7,200,000).
        /// </summary>
        private static int GetTimeToWait()
        {
            string timeInterval = ImportSettings.RemoteCMEPTimeInterval;
            int timeToWait = 0; ;

            if (timeInterval.Equals(Language.Caption_Minutes))
            {
                TimeSpan span = TimeSpan.FromMinutes(ImportSettings.RemoteCMEPTimeToWatch);
                timeToWait = (int)span.TotalMilliseconds;
            }
            else if (timeInterval.Equals(Language.Caption_Hours))
            {
                TimeSpan span = TimeSpan.FromHours(ImportSettings.RemoteCMEPTimeToWatch);
                timeToWait = (int)span.TotalMilliseconds;
            }
            else
            {
                timeToWait = (int)TimeSpan.FromHours(2).TotalMilliseconds;
            }

            return timeToWait;
        }

        /// <summary>
        /// Runs on the bkwMoveFiles thread. It moves every "dat" file from the export folder to the
        /// remote path and traces the start and the elapsed seconds.
        /// </summary>
        private static void MoveFilesToRemoteSource()
        {
            DateTime startDate = DateTime.Now;
            IoCFactory.Resolve<ITraceManager>().TraceInfo(Language.Message_MovingFiles, string.Empty);
            FilesHelper.MoveFiles(ImportSettings.CMEPExportFolder, ImportSettings.RemoteCMEPPath, "dat");
            IoCFactory.Resolve<ITraceManager>().TraceInfo(string.Format(Language.Message_MovingFilesFinshed, (DateTime.Now - startDate).TotalSeconds), string.Empty);
        }

        #endregion

        /// <summary>
        /// Saves the grid layout to Layouts\Exports.xml under the application path. Any failure is
        /// swallowed so closing the form is never blocked.
        /// </summary>
        private void ExportFrm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                gvExports.SaveLayoutToXml(string.Format(@"{0}\Layouts\{1}", PSCache.ApplicationPath, "Exports.xml"));
            }
            catch
            {
            }
        }

        /// <summary>
        /// Replaces the English designer captions with localized ones. The device, execution date
        /// and status columns keep their designer captions.
        /// </summary>
        private void InitializeCaptions()
        {
            btnAdd.Caption = Language.Caption_Add;
            btnRefresh.Caption = Language.Caption_Refresh;
            btnEdit.Caption = Language.Caption_Edit;
            btnRemove.Caption = Language.Caption_Remove;
            btnStop.Caption = Language.Caption_Stop;
            colExportType.Caption = Language.Caption_Type;
            colFileName.Caption = Language.Caption_file;
            colPercent.Caption = Language.Caption_ProcessPercent;
            colProgressDescription.Caption = Language.Caption_ProcessDescription;
            colIsActive.Caption = Language.Caption_IsActive;
            colFrequency.Caption = Language.Caption_Frequency;
            colPeriod.Caption = Language.Caption_Period;
            btnMoveFiles.Caption = Language.Caption_StartMoveFiles;
        }

        /// <summary>
        /// Tests the connection before loading, so serviceConnected is set before the first timer1
        /// tick reads it.
        /// </summary>
        private void ExportFrm_Load(object sender, EventArgs e)
        {
            TestConnection();
            LoadData();

            if (ImportSettings.UseRemoteCMEPSettings)
            {
                tmrMoveFiles.Interval = GetTimeToWait();
            }
            else
            {
                // Without remote settings the button that starts tmrMoveFiles is hidden. Since the
                // timer is disabled in the designer, file moving never runs in that case.
                btnMoveFiles.Visibility = BarItemVisibility.Never;
            }

            try
            {
                // Restores the layout saved on closing. A missing or unreadable file is ignored
                // and the designer layout stays.
                gvExports.RestoreLayoutFromXml(string.Format(@"{0}\Layouts\{1}", PSCache.ApplicationPath, "Exports.xml"));
            }
            catch
            {

            }
        }

        /// <summary>
        /// Rebuilds the grid rows from the schedule service. Each schedule is wrapped with no
        /// progress, so progress columns stay empty until the next poll fills them in.
        /// </summary>
        private void LoadData()
        {
            // The grid is detached before the list is cleared so it never shows the list while it
            // is half rebuilt.
            this.gcExports.DataSource = null;
            dataSource.Clear();

            var list = IoCFactory.Resolve<IExportScheduleService>().GetExportSchedules();
            foreach (ExportSchedule e in list)
            {
                dataSource.Add(new ExportScheduleWithProgress { ExportSchedule = e });
            }

            this.gcExports.DataSource = dataSource;
        }

        /// <summary>
        /// Runs off the UI thread. The checking flag stops Timer1_Tick from starting this worker
        /// again while a test is still in progress.
        /// </summary>
        private void BackgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            checking = true;
            TestConnection();
            checking = false;
        }

        /// <summary>
        /// The result of IsRunning is ignored. Reaching the service without an exception counts as
        /// connected, and any exception counts as disconnected.
        /// </summary>
        private void TestConnection()
        {
            try
            {
                Session.ImportService.IsRunning();
                SetControlVisibility(true);
            }
            catch
            {
                SetControlVisibility(false);
            }
        }

        /// <summary>
        /// Can be called from backgroundWorker1, so it marshals itself onto the UI thread before
        /// touching the toolbar. serviceConnected decides whether Timer1_Tick polls or retests.
        /// </summary>
        private void SetControlVisibility(bool value)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<bool>(SetControlVisibility), value);
                return;
            }

            serviceConnected = value;
            btnStop.Enabled = value;

            if (value)
            {
                btnStop.Visibility = BarItemVisibility.Always;
                SetPlayPauseButtons();
            }
            else
            {
                btnStop.Visibility = BarItemVisibility.Never;
            }
        }

        private void SetPlayPauseButtons()
        {
            if (serviceConnected)
            {
            }
        }

        /// <summary>
        /// The timer is disabled for the length of the tick so a slow service call cannot overlap
        /// the next tick. The finally block always turns it back on.
        /// </summary>
        private void Timer1_Tick(object sender, EventArgs e)
        {
            this.timer1.Enabled = false;
            try
            {
                if (serviceConnected)
                {
                    if (Session.ImportService != null && Session.ImportService.IsRunning())
                        ApplySchedulesOnExecution(Session.ImportService.ExportItems());
                }
                else
                    if (!checking)
                    {
                        // While disconnected, count starts at 1 and grows on each idle tick. It
                        // reaches 5 on the fifth tick, which launches a retest and resets the
                        // count, so a retest runs about every ten seconds.
                        if (this.count % 5 == 0)
                        {
                            this.backgroundWorker1.RunWorkerAsync();
                            this.count = 1;
                        }
                        else
                        {
                            this.count++;
                        }
                    }
            }
            catch
            {
                // Any failure while polling marks the service disconnected, so later ticks switch
                // to the retest cycle.
                SetControlVisibility(false);
            }
            finally
            {
                this.timer1.Enabled = true;
            }
        }

        /// <summary>
        /// Merges progress from the service into the grid rows.
        /// </summary>
        private void ApplySchedulesOnExecution(List<ExportProgress> list)
        {
            // If progress arrives while the grid is empty, the list is reloaded first so there are
            // rows to attach it to.
            if (list.Count > 0 && dataSource.Count == 0)
                LoadData();

            // Every fifth call also reloads, which picks up schedules changed elsewhere. It uses
            // the same counting as the retest cycle.
            if (this.count2 % 5 == 0)
            {
                LoadData();
                this.count2 = 1;
            }
            else
                this.count2++;

            foreach (var item in list)
            {
                // Rows are matched on CommonTaskId against ExportScheduleId, and progress for an
                // id with no row is dropped.
                ExportScheduleWithProgress scheduleWithProgress = dataSource.Find(s => s.ExportSchedule.CommonTaskId == item.ExportScheduleId);

                if (scheduleWithProgress != null)
                {
                    scheduleWithProgress.ExportProgress = item;
                }
            }
            // The plain list raises no change events, so the grid must be told to redraw.
            gcExports.RefreshDataSource();
        }

        private void BtnRefresh_ItemClick(object sender, ItemClickEventArgs e)
        {
            LoadData();
        }

        private void BtnAdd_ItemClick(object sender, ItemClickEventArgs e)
        {
            AddExportScheduleFrm frm = new AddExportScheduleFrm();
            frm.ShowDialog();
            if (frm.DialogResult != DialogResult.Cancel)
            {
                LoadData();
            }
        }

        /// <summary>
        /// Removes every selected schedule that is not running and warns once for each running one.
        /// It reloads once after the loop.
        /// </summary>
        private void BtnRemove_ItemClick(object sender, ItemClickEventArgs e)
        {
            IExportScheduleService exportService = IoCFactory.Resolve<IExportScheduleService>();

            foreach (var rowHandle in gvExports.GetSelectedRows())
            {
                ExportScheduleWithProgress scheduleWithProgress = gvExports.GetRow(rowHandle) as ExportScheduleWithProgress;

                if (scheduleWithProgress == null)
                    continue;

                if (!scheduleWithProgress.ExportSchedule.CommonTask.OnExecution)
                {
                    exportService.RemoveExportSchedule(scheduleWithProgress.ExportSchedule);
                }
                else
                    PSMessageBox.Show("The selected schedule is in execution.", Language.Caption_Information, PSButtons.OK, PSIcon.Warning);
            }
            LoadData();
        }

        /// <summary>
        /// Does nothing without a focused row or when the focused schedule is running. The list is
        /// reloaded only if the dialog was not cancelled.
        /// </summary>
        private void BtnEdit_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (gvExports.GetFocusedRow() == null)
                return;

            ExportScheduleWithProgress scheduleWithProgress = gvExports.GetFocusedRow() as ExportScheduleWithProgress;

            if (scheduleWithProgress.ExportSchedule.CommonTask.OnExecution)
                return;

            AddExportScheduleFrm frm = new AddExportScheduleFrm(scheduleWithProgress.ExportSchedule);
            frm.ShowDialog();
            if (frm.DialogResult != DialogResult.Cancel)
            {
                LoadData();
            }
        }

        /// <summary>
        /// Asks the service to cancel only the selected schedules that are executing. No reload
        /// happens here, because the new status arrives through polling.
        /// </summary>
        private void BtnStop_ItemClick(object sender, ItemClickEventArgs e)
        {
            foreach (var rowHandle in gvExports.GetSelectedRows())
            {
                ExportScheduleWithProgress scheduleWithProgress = gvExports.GetRow(rowHandle) as ExportScheduleWithProgress;

                if (scheduleWithProgress == null)
                    continue;

                if (scheduleWithProgress.ExportSchedule.CommonTask.OnExecution)
                    Session.ImportService.CancelExport(scheduleWithProgress.ExportSchedule.CommonTaskId);
            }
        }

        #region Move files

        /// <summary>
        /// Skips the tick while a previous move is still running.
        /// </summary>
        private void TmrMoveFiles_Tick(object sender, EventArgs e)
        {
            if (!movingFiles)
                bkwMoveFiles.RunWorkerAsync();
        }

        /// <summary>
        /// Toggles periodic moving. Starting also runs a move at once instead of waiting a full
        /// interval, which defaults to two hours.
        /// </summary>
        private void BtnMoveFiles_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (tmrMoveFiles.Enabled)
            {
                btnMoveFiles.Caption = Language.Caption_StartMoveFiles;
                tmrMoveFiles.Stop();
            }
            else
            {
                btnMoveFiles.Caption = Language.Caption_StopMoveFiles;
                tmrMoveFiles.Start();
                if (!movingFiles)
                    bkwMoveFiles.RunWorkerAsync();
            }
        }

        /// <summary>
        /// The flag is cleared in finally so a failed move does not block later ticks or clicks.
        /// </summary>
        private void BkwMoveFiles_DoWork(object sender, DoWorkEventArgs e)
        {
            movingFiles = true;
            try
            {
                MoveFilesToRemoteSource();
            }
            finally
            {
                movingFiles = false;
            }
        }

        #endregion
    }
}
