/*
 * Backs an import settings form whose controls mirror named system settings. On load, each setting
 * is looked up by parameter name, created with a default if missing, and shown in its control. Ok
 * writes every control's value back as a string and then shows a confirmation. The file-count
 * value is the exception: it goes through ImportSettings rather than the settings service. Saving
 * expects that loading has already created each setting.
 */
using System;
using System.Windows.Forms;
using Meldelia.SynoVan.Domain.MainModule;
using Meldelia.SynoVan.Domain.MainModule.Entities;
using Meldelia.SynoVan.Infrastructure.CrossCutting.IoC;
using Meldelia.SynoVan.Winforms.Core;
using Meldelia.SynoVan.Application.ImportExport.Core.Settings;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Globalization.Resources;

namespace ImportExport.Net
{
    public partial class GeneralImportSettings : DevExpress.XtraEditors.XtraForm
    {
        public GeneralImportSettings()
        {
            InitializeComponent();
            // Runs after InitializeComponent so the localized captions replace the designer texts.
            InitializeCaptions();

            // Values are read in the Load event, not in the constructor, so building the form does
            // not query the settings service.
            Load += AMRDEFSettings_Load;
        }

        public void AMRDEFSettings_Load(object sender, EventArgs e)
        {
            LoadData();
        }

        #region Support Methods

        /// <summary>
        /// Finds a setting by exact, case-sensitive name. If none exists, it adds one with the
        /// given default and returns it, so a first load seeds the store.
        /// </summary>
        private static SystemSetting GetSystemValue(ISystemSettingsService svc, string parameter, string value)
        {
            var ss = svc.GetSystemSettings().Find(x => x.ParameterName.Equals(parameter));
            if (ss == null)
            {
                ss = new SystemSetting() { ParameterName = parameter, Value = value };
                svc.AddSystemSettings(ss);
            }
            return ss;
        }

        /// <summary>
        /// Needs the setting to exist already; Find returns null when no setting has that name.
        /// LoadData creates every setting this form saves.
        /// </summary>
        private static void SaveSystemSettingChanges(ISystemSettingsService svc, string parameter, string value)
        {
            var ss = svc.GetSystemSettings().Find(x => x.ParameterName.Equals(parameter));
            ss.Value = value;
            svc.ModifySystemSettings(ss);
        }

        #endregion

        #region Language

        private void InitializeCaptions()
        {
            grpPerformance.Text = Language.Caption_Performance;
            grpLogAutosweep.Text = Language.Caption_LogAutosweep;
            chkAutosweep.Text = Language.Caption_ImportAutosweep;
            lblAutosweep.Text = Language.Caption_ImportAutosweepDays;

            lblMaxFiles.Text = Language.Caption_TotalFilesInMemory;
            chkBulkInsert.Text = Language.Caption_UseBulkInsert;
            chkEnableSocket.Text = Language.Caption_Enablesocketvalidation;

            btnOk.Text = Language.Caption_Save;
            btnCancel.Text = Language.Caption_Close;
        }

        #endregion

        #region Process

        private void LoadData()
        {
            // One service instance is resolved per load, and each GetSystemValue call below reuses
            // it.
            var svc = IoCFactory.Resolve<ISystemSettingsService>();

            #region Performance

            seTotalFiles.Value = ImportSettings.TotalFilesInMemory;

            #endregion

            #region Autosweep

            // Flags are stored as the strings "True"/"False". Any other text, including "true",
            // leaves the box unchecked.
            chkAutosweep.Checked = GetSystemValue(svc, "IMPORTER_LOG_AUTOSWEEP_CHECK", "True").Value.Equals("True");
            seAutosweep.Value = Convert.ToInt32(GetSystemValue(svc, "IMPORTER_LOG_AUTOSWEEP_VALUE", "1").Value);

            #endregion

            #region Options
            chkBulkInsert.Checked = GetSystemValue(svc, "IMPORT_USE_BULK_INSERT", "True").Value.Equals("True");

            #region Socket

            chkEnableSocket.Checked = GetSystemValue(svc, "IMPORT_ENABLE_SOCKET_VALIDATION", "True").Value.Equals("True");

            #endregion

            #endregion

            #region Load Profile, Register and Event

            #region Load Profile

            // Stored as an integer string such as "2". The spin edit's designer range for this
            // value is 1 to 10.
            seLPFuture.Value = Convert.ToInt32(GetSystemValue(svc, "LOAD PROFILE DAYS AFTER NOW", "2").Value);

            #endregion

            #region Register And Event

            // The lower date is kept as an OLE Automation date number and converted to a DateTime
            // for the date editor.
            deREPast.EditValue = DateTime.FromOADate(Convert.ToDouble(GetSystemValue(svc, "REG EVENT LOWER DATE", "32874").Value));
            seREFuture.Value = Convert.ToInt32(GetSystemValue(svc, "REG EVENT DAYS AFTER NOW", "2").Value);


            #endregion

            #endregion
        }

        private void BtnOk_Click(object sender, EventArgs e)
        {
            var svc = IoCFactory.Resolve<ISystemSettingsService>();

            #region Performance

            // Written to ImportSettings directly; it is not stored as a system setting.
            ImportSettings.TotalFilesInMemory = (int)seTotalFiles.Value;

            #endregion

            #region Autosweep

            SaveSystemSettingChanges(svc, "IMPORTER_LOG_AUTOSWEEP_VALUE", seAutosweep.Value.ToString());
            // Uses the same "True"/"False" spelling that LoadData compares against.
            SaveSystemSettingChanges(svc, "IMPORTER_LOG_AUTOSWEEP_CHECK", chkAutosweep.Checked ? "True" : "False");

            #endregion

            #region Options

            #region Bulk Insert

            SaveSystemSettingChanges(svc, "IMPORT_USE_BULK_INSERT", chkBulkInsert.Checked ? "True" : "False");

            #endregion

            #region Socket

            SaveSystemSettingChanges(svc, "IMPORT_ENABLE_SOCKET_VALIDATION", chkEnableSocket.Checked ? "True" : "False");

            #endregion

            #endregion

            #region Load Profile, Register and Event

            #region Load Profile

            SaveSystemSettingChanges(svc, "LOAD PROFILE DAYS AFTER NOW", seLPFuture.Value.ToString());

            #endregion

            #region Register and Event

            // Converted back to an OLE Automation number so that LoadData's FromOADate can read
            // it.
            SaveSystemSettingChanges(svc, "REG EVENT LOWER DATE", Convert.ToDateTime(deREPast.EditValue).ToOADate().ToString());
            SaveSystemSettingChanges(svc, "REG EVENT DAYS AFTER NOW", seREFuture.Value.ToString());

            #endregion

            #endregion

            // Shown only after every save call above has returned.
            PSMessageBox.Show(Language.Caption_Done, Language.Caption_Information, PSButtons.OK, PSIcon.Information);
        }

        private void BtnCancel_Click(object sender, EventArgs e)
        {
            // Closes the form that is active at the moment of the click.
            ActiveForm.Close();
        }

        #endregion
    }
}
