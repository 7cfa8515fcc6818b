/*
 * Edits two export settings: the export folder and the reading type to export. The folder is held
 * in ImportSettings.IEEExportFolder. The reading type is the system setting
 * "READINGS_TYPE_TO_EXPORT", with the value "Load Profile", "Registers" or "Both". On Load,
 * LoadData resolves the settings service into the svc field, shows the folder and checks the radio
 * button that matches the stored value. The browse button fills the read-only folder box from a
 * folder dialog, and Ok writes both values back.
 */
using System;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Meldelia.SynoVan.Application.ImportExport.Core.Settings;
using Meldelia.SynoVan.Domain.MainModule;
using Meldelia.SynoVan.Domain.MainModule.Entities;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Globalization.Resources;
using Meldelia.SynoVan.Infrastructure.CrossCutting.IoC;
using Meldelia.SynoVan.Winforms.Core;
using Meldelia.SynoVan.Application.ImportExport.Main.Helpers;

namespace ImportExport.Net
{
    public partial class IEEExportSettings : XtraForm
    {
        #region --- Constructors ---
        public IEEExportSettings()
        {
            InitializeComponent();
            InitializeCaptions();

            Load += AMRDEFSettings_Load;
        }
        #endregion

        private void InitializeCaptions()
        {
            grpFolders.Text = Language.Caption_Folders;
            lblExportFolder.Text = Language.Caption_ExportFolder;

            btnOk.Text = Language.Caption_Save;
            btnCancel.Text = Language.Caption_Close;
        }

        private void AMRDEFSettings_Load(object sender, EventArgs e)
        {
            LoadData();
        }

        /// <summary>
        /// LoadData sets this field and btnOk_Click reuses it, so Ok relies on the Load event
        /// having run first.
        /// </summary>
        ISystemSettingsService svc;
        private void LoadData()
        {
            svc = IoCFactory.Resolve<ISystemSettingsService>();
            var settings = svc.GetSystemSettings();

            tbExportFolder.Text = ImportSettings.IEEExportFolder;

            // A stored value that matches none of the cases changes no radio button, which leaves
            // the designer default with Registers checked.
            switch (settings.Find(x => x.ParameterName == "READINGS_TYPE_TO_EXPORT").Value)
            {
                case "Load Profile" :
                    rdbBoth.Checked = false;
                    rdbLoadProfile.Checked = true;
                    rdbRegisters.Checked = false;
                    break;
                case "Registers":
                    rdbBoth.Checked = false;
                    rdbLoadProfile.Checked = false;
                    rdbRegisters.Checked = true;
                    break;
                case "Both":
                    rdbBoth.Checked = true;
                    rdbLoadProfile.Checked = false;
                    rdbRegisters.Checked = false;
                    break;
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            ImportSettings.IEEExportFolder = tbExportFolder.Text;
            // The nested conditional takes the first checked button in the order Both, Load
            // Profile, Registers and falls back to "Both" if none is checked; with only Registers
            // checked it saves "Registers".
            SaveSystemSettingChanges(svc, "READINGS_TYPE_TO_EXPORT", rdbBoth.Checked ? "Both" : rdbLoadProfile.Checked ? "Load Profile" : rdbRegisters.Checked ? "Registers" : "Both");
            PSMessageBox.Show(Language.Caption_Done, Language.Caption_Information, PSButtons.OK, PSIcon.Information);
        }

        /// <summary>
        /// Re-reads the full settings list and updates the one entry whose ParameterName equals the
        /// parameter; it only changes an existing entry and adds none.
        /// </summary>
        private static void SaveSystemSettingChanges(ISystemSettingsService svc, string parameter, string value)
        {
            var settings = svc.GetSystemSettings();
            var setting = settings.Find(x => x.ParameterName.Equals(parameter));
            setting.Value = value;
            svc.ModifySystemSettings(setting);
        }

        private void btnSuccessfolder_Click(object sender, EventArgs e)
        {
            // Any result other than Cancel copies the chosen path; this is the only way to change
            // the read-only folder box.
            if (folderBrowserDialog1.ShowDialog() != DialogResult.Cancel)
                tbExportFolder.Text = folderBrowserDialog1.SelectedPath;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            ActiveForm.Close();
        }
    }
}
