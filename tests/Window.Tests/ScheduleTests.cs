/*
 * Drives the export schedule windows. AddExportScheduleFrm saves a schedule of each export type
 * with devices chosen in the picker, and ExportFrm adds, edits, runs, stops and removes one while
 * the in-process Exporter singleton runs it. Schedules are read back from the database through the
 * fixture, which must hold none when a test starts because both tests call Single(). Dispose keeps
 * it that way.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using ImportExport;
using ImportExport.Net;
using Meldelia.SynoVan.Application.ImportExport.Core.Exports;
using Meldelia.SynoVan.Application.ImportExport.Core.Settings;
using Meldelia.SynoVan.Application.ImportExport.Main;
using Meldelia.SynoVan.Domain.MainModule.Entities;
using Meldelia.SynoVan.Domain.MainModule.Entities.ImportExport;
using Meldelia.SynoVan.Domain.MainModule.ImportExport;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Globalization.Resources;
using Meldelia.SynoVan.Infrastructure.CrossCutting.IoC;
using Xunit;

namespace Window.Tests
{
    /// <summary>
    /// Export schedules made, listed, run, stopped and removed through the window, stored in the database,
    /// run by the service's Exporter behind the remote control.
    /// </summary>
    [Collection("Window")]
    public class ScheduleTests : IDisposable
    {
        readonly WindowFixture fixture;

        public ScheduleTests(WindowFixture fixture)
        {
            this.fixture = fixture;
        }

        public void Dispose()
        {
            // The Exporter is stopped and every schedule removed, so the next test starts with
            // none and its Single() calls see only its own schedule.
            Exporter.Instance().Stop();
            fixture.Schedules().ForEach(IoCFactory.Resolve<IExportScheduleService>().RemoveExportSchedule);
        }

        /// <summary>Picks the devices of the page in the device picker, found by a search on their id.</summary>
        Action<Form> PickDevices(string search, int page)
        {
            // The handler ignores every form but the device picker, so it can be handed to a run
            // in which other dialogs also open.
            return form =>
            {
                if (!(form is DeviceSelectorFrm picker))
                    return;
                Ui.Find<TextEdit>(picker, "teSearchString").Text = search;
                Ui.Find<ComboBoxEdit>(picker, "cmbPage").SelectedIndex = page;
                // Page index 1 is the second page, and the predicate accepts every row, so all
                // devices shown on that page are picked.
                Ui.Select(Ui.Find<GridControl>(picker, "gcDevices"), row => true);
                Ui.Find<Button>(picker, "btnOk").PerformClick();
            };
        }

        [Theory]
        [InlineData(0, ExportType.CCEE)]
        [InlineData(1, ExportType.CMEP)]
        [InlineData(2, ExportType.PQDIF)]
        [InlineData(3, ExportType.IEE)]
        [InlineData(4, ExportType.MainFrame)]
        public void A_schedule_of_each_type_is_saved_with_the_devices_picked_on_the_second_page_of_a_search(int index, ExportType type)
        {
            using (var add = new AddExportScheduleFrm())
            {
                add.Show();
                // Picked in the list, as a click does.
                ((ComboBox)Ui.Find<ComboBoxEdit>(add, "cmbExportType")).SelectedIndex = index;
                Ui.Find<DateEdit>(add, "deExecutionDate").EditValue = DateTime.Now.AddYears(1);
                // The prefix box is enabled only for MainFrame; the other four types leave it
                // disabled.
                Assert.Equal(type == ExportType.MainFrame, Ui.Find<TextEdit>(add, "tePrefix").Enabled);
                if (type == ExportType.MainFrame)
                {
                    Ui.Find<TextEdit>(add, "tePrefix").Text = "P";
                    Ui.Find<TextEdit>(add, "teSuffix").Text = "S";
                    Ui.Find<ComboBoxEdit>(add, "cmbApCode").SelectedIndex = 1;
                    Ui.Find<ComboBoxEdit>(add, "cmbTransType").SelectedIndex = 2;
                }
                // 55 devices of the tag: the second page of 50 holds the last five.
                Ui.Run(() => Ui.Bar(add, "Add").PerformClick(), PickDevices(fixture.Tag, 1));

                Assert.Empty(Ui.Run(() => Ui.Find<Button>(add, "btnAccept").PerformClick()));
                Assert.Equal(DialogResult.OK, add.DialogResult);
            }

            ExportSchedule schedule = fixture.Schedules().Single();
            Assert.Equal(type, schedule.Type);
            // Range(50, 5) gives 50 to 54, the five devices on the second page. Both sides are
            // sorted because the stored order is not part of the check.
            Assert.Equal(Enumerable.Range(50, 5).Select(fixture.DeviceId), schedule.ExportScheduleDevices.Select(d => d.DeviceId).OrderBy(d => d));
            if (type == ExportType.MainFrame)
            {
                FileSettings file = schedule.ExportFileSetting.FileSettings;
                // Prefix P, suffix S, application code index 1 and transmission type index 2, as
                // set above.
                Assert.Equal("P S 1 2", string.Join(" ", file.Prefix, file.Suffix, file.ApplicationCodeIndex, file.TransmissionTypeIndex));
            }
        }

        [Fact]
        public void The_export_schedules_screen_adds_edits_runs_stops_removes_a_schedule_and_moves_the_CMEP_files()
        {
            string remote = Directory.CreateDirectory(Path.Combine(fixture.Folder, "RemoteCMEP")).FullName;
            // Exported CMEP files are written here, and with the remote settings on, the
            // move-files command copies them to the remote folder.
            ImportSettings.CMEPExportFolder = Path.Combine(fixture.Folder, "CMEP");
            ImportSettings.RemoteCMEPPath = remote;
            ImportSettings.UseRemoteCMEPSettings = true;
            using (var exports = new ExportFrm())
            {
                exports.Show();
                var grid = Ui.Find<GridControl>(exports, "gcExports");

                // Add: a CMEP schedule of one device picked by its id, due in a year, over all days since 1900.
                Ui.Run(() => Ui.Bar(exports, Language.Caption_Add).PerformClick(), form =>
                {
                    // Any form other than the add window is the device picker opened by its Add
                    // item, handled with a search for device 0.
                    if (!(form is AddExportScheduleFrm add))
                    {
                        PickDevices(fixture.DeviceId(0), 0)(form);
                        return;
                    }
                    Ui.Find<ComboBoxEdit>(add, "cmbExportType").SelectedIndex = 1;
                    Ui.Find<DateEdit>(add, "deExecutionDate").EditValue = DateTime.Now.AddYears(1);
                    // A start date in 1900 puts all of the device's data inside the export range.
                    Ui.Find<DateEdit>(add, "deStartDate").DateTime = new DateTime(1900, 1, 1);
                    Ui.Bar(add, "Add").PerformClick();
                    Ui.Find<Button>(add, "btnAccept").PerformClick();
                });
                // The saved schedule's task id identifies its grid row for the rest of the test.
                int id = fixture.Schedules().Single().CommonTaskId;
                // The lambda queries the grid anew on each call, so it sees the rows after each
                // refresh and returns null once the schedule is gone.
                Func<ExportScheduleWithProgress> row = () => Ui.Rows<ExportScheduleWithProgress>(grid).SingleOrDefault(r => r.ExportSchedule.CommonTaskId == id);
                Assert.Equal(ExportType.CMEP, row().ExportSchedule.Type);

                // Edit: due now, every second day, with a second device.
                Ui.Select(grid, r => r == row());
                Ui.Run(() => Ui.Bar(exports, Language.Caption_Edit).PerformClick(), form =>
                {
                    if (!(form is AddExportScheduleFrm edit))
                    {
                        PickDevices(fixture.DeviceId(1), 0)(form);
                        return;
                    }
                    // An execution time a minute in the past makes the schedule due as soon as the
                    // Exporter starts.
                    Ui.Find<DateEdit>(edit, "deExecutionDate").EditValue = DateTime.Now.AddMinutes(-1);
                    Ui.Find<SpinEdit>(edit, "seFrecuencyPeriod").Value = 2;
                    Ui.Bar(edit, "Add").PerformClick();
                    Ui.Find<Button>(edit, "btnAccept").PerformClick();
                });
                // The period spin value of 2 is stored as the task's Period.
                Assert.Equal(2, row().ExportSchedule.CommonTask.Period);
                Assert.Equal(new[] { fixture.DeviceId(0), fixture.DeviceId(1) }, fixture.Schedules().Single().ExportScheduleDevices.Select(d => d.DeviceId).OrderBy(d => d));

                // The service runs it; the screen shows it running with its progress, and keeps it when asked to remove it.
                Exporter.Instance().Start();
                // The running export is found among the Exporter's current items by this
                // schedule's id. It is null before the export starts and after it ends.
                Func<IExporter> export = () => Exporter.Instance().CurrentItems.SingleOrDefault(e => e.GetProgress().ExportScheduleId == id);
                Assert.True(Ui.WaitFor(() => export() != null));
                // Kept so its progress can still be read after the Exporter drops it from its
                // current items.
                IExporter running = export();
                Ui.Bar(exports, Language.Caption_Refresh).PerformClick();
                Assert.True(Ui.WaitFor(() => row().ExportProgress != null));
                Assert.True(row().ExportSchedule.CommonTask.OnExecution);
                Assert.Equal("Exporting", row().ExportProgress.ProcessDescription);
                Ui.Select(grid, r => r == row());
                // Removal is refused with this message while the schedule runs, and the row stays.
                Assert.Equal(new[] { "The selected schedule is in execution." }, Ui.Run(() => Ui.Bar(exports, Language.Caption_Remove).PerformClick()));
                Assert.NotNull(row());

                // Stop cancels the export; the service ends it and its file is written.
                Ui.Select(grid, r => r == row());
                Ui.Bar(exports, Language.Caption_Stop).PerformClick();
                Assert.True(Ui.WaitFor(() => export() == null));
                Assert.Equal("Cancelled", running.GetProgress().ProcessDescription);
                Ui.Bar(exports, Language.Caption_Refresh).PerformClick();
                // After the refresh, the task is no longer marked as executing.
                Assert.False(row().ExportSchedule.CommonTask.OnExecution);

                // The CMEP files go to the remote folder.
                string file = Path.GetFileName(Directory.GetFiles(ImportSettings.CMEPExportFolder, "*.dat").Single());
                Ui.Bar(exports, Language.Caption_StartMoveFiles).PerformClick();
                Assert.True(Ui.WaitFor(() => File.Exists(Path.Combine(remote, file))));
                Ui.Bar(exports, Language.Caption_StopMoveFiles).PerformClick();

                Ui.Select(grid, r => r == row());
                // Once stopped, the schedule is removed with no message and disappears from both
                // the grid and the database.
                Assert.Empty(Ui.Run(() => Ui.Bar(exports, Language.Caption_Remove).PerformClick()));
                Assert.Null(row());
                Assert.Empty(fixture.Schedules());
            }
        }
    }
}
