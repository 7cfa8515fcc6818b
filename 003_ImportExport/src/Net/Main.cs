using System;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.Grid;
using ImportExport.Net.Helpers;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Globalization.Resources;
using Meldelia.SynoVan.Winforms.Core;
using Meldelia.SynoVan.Winforms.Core.Helpers;

namespace ImportExport.Net
{
    /// <summary>
    /// The main window: opens the import/export settings, the Standard and Openway folder settings (which the
    /// settings tree does not hold) and the export schedules, and shows the files the import service is importing,
    /// whose imports it pauses and resumes. While the service does not answer, the play/pause button is disabled.
    /// </summary>
    public partial class Main : DevExpress.XtraEditors.XtraForm
    {
        private bool running;

        public Main()
        {
            InitializeComponent();
            InitializeCaptions();
            GridViewHelper.SetDefaultSettings(new GridView[] { gvImports }, new DevExpress.XtraGrid.GridControl[] { gcImports });
            Load += Main_Load;
        }

        private void InitializeCaptions()
        {
            btnSettings.Caption = Language.Caption_ImportSettings;
            btnStandard.Caption = Language.Caption_Standard;
            btnExports.Caption = Language.Caption_Exports;
            colFile.Caption = Language.Caption_file;
            colFileType.Caption = Language.Caption_FileType;
            colPercent.Caption = Language.Caption_ProcessPercent;
            colProgressDescription.Caption = Language.Caption_ProcessDescription;
        }

        private void Main_Load(object sender, EventArgs e)
        {
            RefreshImports();
        }

        /// <summary>
        /// Reads from the service whether its imports run and the files in progress.
        /// </summary>
        private void RefreshImports()
        {
            try
            {
                running = Session.ImportService.IsRunning();
                gcImports.DataSource = Session.ImportService.CurrentItems();
                btnPlayPause.Caption = running ? Language.Caption_Pause : Language.Caption_Play;
                btnPlayPause.Enabled = true;
            }
            catch
            {
                gcImports.DataSource = null;
                btnPlayPause.Enabled = false;
            }
        }

        private void Timer1_Tick(object sender, EventArgs e)
        {
            // Stopped while the service is asked, so a slow answer cannot make ticks overlap.
            timer1.Enabled = false;
            RefreshImports();
            timer1.Enabled = true;
        }

        private void BtnPlayPause_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                if (running)
                    Session.ImportService.Stop();
                else
                    Session.ImportService.Start();
            }
            catch (Exception ex)
            {
                PSMessageBox.Show((running ? Language.Message_ErrorPausingImport : Language.Message_ErrorResumingImport) + ex.Message, Language.Caption_Information, PSButtons.OK, PSIcon.Error);
            }
            RefreshImports();
        }

        private void BtnSettings_ItemClick(object sender, ItemClickEventArgs e)
        {
            using (var frm = new ImportSettingsFrm())
                frm.ShowDialog(this);
        }

        private void BtnStandard_ItemClick(object sender, ItemClickEventArgs e)
        {
            ShowSettings(new StandardSettings { Text = Language.Caption_Standard });
        }

        private void BtnOpenway_ItemClick(object sender, ItemClickEventArgs e)
        {
            ShowSettings(new OpenwaySettings { Text = "Openway" });
        }

        private void BtnExports_ItemClick(object sender, ItemClickEventArgs e)
        {
            new ExportFrm().Show(this);
        }

        /// <summary>
        /// The folder settings forms are borderless panels of the settings tree; out of it they open as a dialog.
        /// </summary>
        private void ShowSettings(Form settings)
        {
            using (settings)
            {
                settings.FormBorderStyle = FormBorderStyle.FixedDialog;
                settings.WindowState = FormWindowState.Normal;
                settings.StartPosition = FormStartPosition.CenterParent;
                settings.ShowDialog(this);
            }
        }
    }
}
