/*
 * Edits two stored system settings for import log autosweep: whether it is enabled and how many
 * days it uses. On Load, LoadData reads both entries from the settings service and shows them in
 * the check box and spin editor. If an entry is absent, LoadData first creates it with the default
 * "True" or "1". The Ok handler fetches the list again, writes the control values back as strings
 * and saves each entry through the service. Localized captions replace the designer texts once the
 * layout is built.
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
    public partial class GeneralExportSettings : XtraForm
    {
        #region --- Constructors ---
        public GeneralExportSettings()
        {
            InitializeComponent();
            // Runs after InitializeComponent so the localized captions overwrite the designer's
            // default texts.
            InitializeCaptions();

            // Reading the stored settings waits for the Load event instead of running inside the
            // constructor.
            Load += AMRDEFSettings_Load;
        }
        #endregion

        private void InitializeCaptions()
        {
            grpLogAutosweep.Text = Language.Caption_LogAutosweep;
            chkAutosweep.Text = Language.Caption_ExportAutosweep;
            lblAutosweep.Text = Language.Caption_ExportAutosweepDays;

            btnOk.Text = Language.Caption_Save;
            btnCancel.Text = Language.Caption_Close;
        }

        private void AMRDEFSettings_Load(object sender, EventArgs e)
        {
            LoadData();
        }

        private void LoadData()
        {
            ISystemSettingsService svc = IoCFactory.Resolve<ISystemSettingsService>();
            var settings = svc.GetSystemSettings();

            var enableAutosweepSetting = settings.Find(x => x.ParameterName == "EXPORT_LOG_AUTOSWEEP_CHECK");
            if (enableAutosweepSetting == null)
            {
                enableAutosweepSetting = new SystemSetting
                {
                    ParameterName = "EXPORT_LOG_AUTOSWEEP_CHECK",
                    Value = "True"
                };
                // Persisting the default here means the Ok handler can find the entry later, since
                // it re-reads the list and creates no entries itself.
                svc.AddSystemSettings(enableAutosweepSetting);
            }
            // Only the exact string "True" checks the box; any other stored value, such as "true"
            // or "False", leaves it unchecked.
            chkAutosweep.Checked = enableAutosweepSetting.Value == "True";

            var autosweepValueSetting = settings.Find(x => x.ParameterName == "EXPORT_LOG_AUTOSWEEP_VALUE");
            if (autosweepValueSetting == null)
            {
                autosweepValueSetting = new SystemSetting
                {
                    ParameterName = "EXPORT_LOG_AUTOSWEEP_VALUE",
                    Value = "1"
                };
                svc.AddSystemSettings(autosweepValueSetting);
            }

            // The stored text is parsed as an integer, so "1" becomes 1; the spin editor takes
            // whole numbers from 1 to 90.
            seAutosweep.Value = Convert.ToInt32(autosweepValueSetting.Value);
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            ISystemSettingsService svc = IoCFactory.Resolve<ISystemSettingsService>();
            var settings = svc.GetSystemSettings();

            var enableAutosweepSetting = settings.Find(x => x.ParameterName == "EXPORT_LOG_AUTOSWEEP_CHECK");
            var autosweepValueSetting = settings.Find(x => x.ParameterName == "EXPORT_LOG_AUTOSWEEP_VALUE");

            // Writes the flag in the same "True"/"False" spelling that LoadData compares against.
            if (chkAutosweep.Checked == true)
                enableAutosweepSetting.Value = "True";
            else
                enableAutosweepSetting.Value = "False";

            // The spin value is a decimal with whole-number editing, so 30 is saved as "30", which
            // LoadData parses back with Convert.ToInt32.
            autosweepValueSetting.Value = seAutosweep.Value.ToString();

            // Each entry is saved by its own ModifySystemSettings call.
            svc.ModifySystemSettings(autosweepValueSetting);
            svc.ModifySystemSettings(enableAutosweepSetting);

            PSMessageBox.Show(Language.Caption_Done, Language.Caption_Information, PSButtons.OK, PSIcon.Information);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            ActiveForm.Close();
        }
    }
}
