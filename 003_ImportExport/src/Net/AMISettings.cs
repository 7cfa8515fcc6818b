/*
 * Edits the import settings. On Load, the form fills the folder list and the success and unsuccess
 * folder boxes from ImportSettings. It also reads the AMRDEF_STORE_DATA_INTERVAL system setting
 * through an IoC-resolved ISystemSettingsService. The add and remove buttons change the
 * List<string> bound to lbFolders in place. Save writes that list, both folder paths and the
 * setting back. Captions come from Language after InitializeComponent, so they replace the
 * designer's fixed texts.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Meldelia.SynoVan.Application.ImportExport.Core.Settings;
using Meldelia.SynoVan.Winforms.Core;
using Meldelia.SynoVan.Infrastructure.CrossCutting.IoC;
using Meldelia.SynoVan.Domain.MainModule.Entities;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Globalization.Resources;
using Meldelia.SynoVan.Domain.MainModule;

namespace ImportExport.Net
{
    public partial class AMISettings : DevExpress.XtraEditors.XtraForm
    {
        public AMISettings()
        {
            InitializeComponent();
            InitializeCaptions();
            // Data is read in the Load handler rather than here, so the service is only queried
            // when the form is shown.
            this.Load += new EventHandler(AMRDEFSettings_Load);
        }

        #region Private Methods
        #region Initialize Captions
        private void InitializeCaptions()
        {
            this.grpFolders.Text = Language.Caption_Folders;
            this.grpImportFolders.Text = Language.Caption_ImportFolders;
            this.grpGlobalSettings.Text = Language.Caption_GlobalSettings;

            this.lblSuccessFolder.Text = Language.Caption_SuccessFolder;
            this.lblUnSuccessFolder.Text = Language.Caption_UnSuccessFolder;

            this.btnOk.Text = Language.Caption_Save;
            this.btnCancel.Text = Language.Caption_Close;
        }
        #endregion

        private void AMRDEFSettings_Load(object sender, EventArgs e)
        {
            LoadData();
        }

        private void LoadData()
        {
            // The add, remove and save handlers all cast this DataSource back to List<string> and
            // work on that same list object.
            this.lbFolders.DataSource = ImportSettings.CMSCRFPath;
            this.tbSuccessFolder.Text = ImportSettings.CMSCRFSuccessFolder;
            this.tbUnSuccessFolder.Text = ImportSettings.CMSCRFUnSuccessFolder;

            ISystemSettingsService systemSettingsService = IoCFactory.Resolve<ISystemSettingsService>();
            List<SystemSetting> systemSettings = systemSettingsService.GetSystemSettings();
            SystemSetting sysSettings = systemSettings.Find(x => x.ParameterName == "AMRDEF_STORE_DATA_INTERVAL");
            // If the setting is missing, it is created with "END" and stored. btnOk_Click then
            // finds a record to modify, and the checkbox starts checked.
            if (sysSettings == null)
            {
                sysSettings = new SystemSetting();
                sysSettings.ParameterName = "AMRDEF_STORE_DATA_INTERVAL";
                sysSettings.Value = "END";
                systemSettingsService.AddSystemSettings(sysSettings);
            }

            // Only the exact value "END" checks the box; "START" or any other value leaves it
            // unchecked.
            this.chkEOI.Checked = sysSettings.Value == "END";
        }
        #endregion

        #region Control Methods
        private void btnAddFolder_Click(object sender, EventArgs e)
        {
            if (this.folderBrowserDialog1.ShowDialog() != DialogResult.Cancel)
            {
                List<string> folders = this.lbFolders.DataSource as List<string>;
                folders.Add(folderBrowserDialog1.SelectedPath);
                // The same list instance is rebound, so clearing DataSource first makes the
                // control rebind and show the added path.
                this.lbFolders.DataSource = null;
                this.lbFolders.DataSource = folders;
            }
        }

        private void btnRemoveFolder_Click(object sender, EventArgs e)
        {
            if (this.lbFolders.SelectedItems.Count > 0)
            {
                List<string> folders = this.lbFolders.DataSource as List<string>;
                // A list holding exactly one folder is left unchanged. With three folders and one
                // selected, two remain.
                if (folders.Count == 1)
                {
                    return;
                }

                // Each selected string is removed by value, and List.Remove drops only the first
                // equal entry.
                foreach (object item in this.lbFolders.SelectedItems)
                {
                    folders.Remove((item as string));

                }
                this.lbFolders.DataSource = null;
                this.lbFolders.DataSource = folders;
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            List<string> folders = this.lbFolders.DataSource as List<string>;
            // The list is assigned as read from the control, including any additions and removals
            // made since loading.
            ImportSettings.CMSCRFPath = folders;

            ImportSettings.CMSCRFSuccessFolder = this.tbSuccessFolder.Text;
            ImportSettings.CMSCRFUnSuccessFolder = this.tbUnSuccessFolder.Text;

            ISystemSettingsService systemSettingsService = IoCFactory.Resolve<ISystemSettingsService>();
            List<SystemSetting> systemSettings = systemSettingsService.GetSystemSettings();
            SystemSetting sysSettings = systemSettings.Find(x => x.ParameterName == "AMRDEF_STORE_DATA_INTERVAL");
            // A checked box saves "END" and an unchecked box saves "START". This relies on
            // LoadData having ensured the record exists.
            if (chkEOI.Checked)
            {
                sysSettings.Value = "END";
            }
            else
            {
                sysSettings.Value = "START";
            }
            systemSettingsService.ModifySystemSettings(sysSettings);

            // The confirmation is shown after saving, and the form stays open.
            PSMessageBox.Show(Language.Caption_Done, Language.Caption_Information, PSButtons.OK, PSIcon.Information);
        }

        private void btnSuccessfolder_Click(object sender, EventArgs e)
        {
            // The dialog opens on the current path; the text changes only if the user does not
            // cancel.
            this.folderBrowserDialog1.SelectedPath = this.tbSuccessFolder.Text;
            if (this.folderBrowserDialog1.ShowDialog() != DialogResult.Cancel)
            {
                this.tbSuccessFolder.Text = folderBrowserDialog1.SelectedPath;
            }
        }

        private void btnUnSuccessFolder_Click(object sender, EventArgs e)
        {
            this.folderBrowserDialog1.SelectedPath = this.tbUnSuccessFolder.Text;
            if (this.folderBrowserDialog1.ShowDialog() != DialogResult.Cancel)
            {
                this.tbUnSuccessFolder.Text = folderBrowserDialog1.SelectedPath;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closes whichever form is currently active rather than referencing this instance
            // directly.
            Form.ActiveForm.Close();
        }
        #endregion



    }
}
