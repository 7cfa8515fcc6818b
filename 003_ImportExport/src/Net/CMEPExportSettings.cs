/*
 * Shows the CMEP export settings and writes them back. The constructor localizes captions and
 * hooks Load, and LoadData then fills the controls from two stores: the system settings list
 * reached through ISystemSettingsService, and the static ImportSettings properties. LoadData adds
 * any missing system setting with a default value, so BtnOk can later find every entry it
 * modifies. BtnOk maps control states back to the stored string codes, and BtnCancel reloads the
 * stored values. The remote-option controls are enabled or disabled by CheckRemoteSettings, which
 * also adjusts the wait spinner's upper bound through CheckIntervalBounds.
 */
using System;
using System.Collections.Generic;

using Meldelia.SynoVan.Application.Core;
using Meldelia.SynoVan.Application.ImportExport.Core.Settings;
using Meldelia.SynoVan.Domain.MainModule;
using Meldelia.SynoVan.Domain.MainModule.Entities;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Globalization.Resources;
using Meldelia.SynoVan.Infrastructure.CrossCutting.IoC;
using Meldelia.SynoVan.Winforms.Core;

namespace ImportExport.Net
{
    public partial class CMEPExportSettings : DevExpress.XtraEditors.XtraForm
    {
        public CMEPExportSettings()
        {
            InitializeComponent();

            // Captions are set after InitializeComponent so the localized texts replace the
            // designer's fixed English ones.
            this.InitializeCaptions();
            // Loading is deferred to the Load event rather than done here in the constructor.
            this.Load += new System.EventHandler(this.AMRDEFSettings_Load);
        }

        /// <summary>
        /// Besides captions, this is the only place cmbIntervalToWait gets items: Hours at index 0
        /// and Minutes at index 1. CheckIntervalBounds, LoadData and BtnOk all compare against
        /// these same localized strings.
        /// </summary>
        private void InitializeCaptions()
        {
            this.grpFolders.Text = Language.Caption_Folders;

            this.grpGlobalSettings.Text = Language.Caption_GlobalSettings;
            this.lblExportFolder.Text = Language.Caption_ExportFolder;
            this.lblExportData.Text = Language.Caption_ExportDataIn;
            this.btnOk.Text = Language.Caption_OK;
            this.btnCancel.Text = Language.Caption_Cancel;

            this.grpExportFormat.Text = Language.Caption_Format;
            this.rdbOneValueTotalized.Text = Language.Caption_OneValueTotalized;
            this.rdbTraditionalFormat.Text = Language.Caption_TraditionalFormat;

            this.grpRemoteOptions.Text = Language.Caption_RemoteOptions;
            this.chkUseRemoteSettings.Text = Language.Caption_EnableRemoteSettings;
            this.lblTimeToWait.Text = Language.Caption_CheckRemoteFolders;
            this.cmbIntervalToWait.Properties.Items.Add(Language.Caption_Hours);
            this.cmbIntervalToWait.Properties.Items.Add(Language.Caption_Minutes);
        }

        private void AMRDEFSettings_Load(object sender, EventArgs e)
        {
            this.LoadData();
        }

        /// <summary>
        /// Reads the settings list once, adding a default for each missing entry before mapping it
        /// onto its control. Any stored value not matched by a known code falls to a fallback
        /// branch.
        /// </summary>
        private void LoadData()
        {
            ISystemSettingsService systemSettingsService = IoCFactory.Resolve<ISystemSettingsService>();

            var systemSettings = systemSettingsService.GetSystemSettings();

            // The export folder comes from ImportSettings, not from the system settings list.
            this.tbExportFolder.Text = ImportSettings.CMEPExportFolder;

            var exportDataType = systemSettings.Find(x => x.ParameterName == "CMEP_EXPORT_DATA_IN");

            if (exportDataType == null)
            {
                // A new entry is both added to the store and used at once. The list fetched above
                // is not refreshed, but BtnOk fetches its own list.
                exportDataType = new SystemSetting() { ParameterName = "CMEP_EXPORT_DATA_IN", Value = "RAW" };
                systemSettingsService.AddSystemSettings(exportDataType);
            }

            // Only the exact code "RAW" selects Raw. Any other value, such as "USAGE", selects
            // index 1 (Usage).
            if (exportDataType.Value == "RAW")
            {
                this.cmbExportDataType.SelectedIndex = 0;
            }
            else
            {
                this.cmbExportDataType.SelectedIndex = 1;
            }

            var exportValue = systemSettings.Find(x => x.ParameterName == "EXPORT_ONE_VALUE_TOTALIZED");

            if (exportValue == null)
            {
                exportValue = new SystemSetting() { ParameterName = "EXPORT_ONE_VALUE_TOTALIZED", Value = "TRADITIONAL_FORMAT" };
                systemSettingsService.AddSystemSettings(exportValue);
            }

            switch (exportValue.Value)
            {
                case "ONE_VALUE_TOTALIZED":
                    this.rdbOneValueTotalized.Checked = true;
                    break;

                case "TRADITIONAL_FORMAT":
                    this.rdbTraditionalFormat.Checked = true;
                    break;

                case "CONSUMPTION_CALCULATED_VALUE":
                    this.rdbConsumptionValue.Checked = true;
                    break;

                // An unknown code shows the traditional format, the same as the default written
                // above.
                default:
                    this.rdbTraditionalFormat.Checked = true;
                    break;
            }

            var exportLPAt = systemSettings.Find(x => x.ParameterName == "CMEP_EXPORT_LP_AT");

            if (exportLPAt == null)
            {
                exportLPAt = new SystemSetting() { ParameterName = "CMEP_EXPORT_LP_AT", Value = "START" };
                systemSettingsService.AddSystemSettings(exportLPAt);
            }

            // Only "START" selects the start of the interval. Any other code, such as "END",
            // selects index 1.
            if (exportLPAt.Value == "START")
            {
                this.cmbExportDataAt.SelectedIndex = 0;
            }
            else
            {
                this.cmbExportDataAt.SelectedIndex = 1;
            }

            // Both lists begin with the same device columns, so a stored value naming one of them
            // matches in either combo.
            this.cbeDeviceID.Properties.Items.AddRange(PSConstants.DeviceColumns.ToArray());
            this.cbeReceiverCustomerID.Properties.Items.AddRange(PSConstants.DeviceColumns.ToArray());

            // After this loop and the next, the receiver list holds the device columns, then
            // Customer fields 1–100, then Device fields 1–100. The device list holds the device
            // columns, then Device fields 1–100.
            for (int i = 1; i <= 100; i++)
            {
                this.cbeReceiverCustomerID.Properties.Items.Add(string.Format("Customer User Defined Field {0}", i));
                this.cbeDeviceID.Properties.Items.Add(string.Format("Device User Defined Field {0}", i));
            }

            for (int i = 1; i <= 100; i++)
            {
                this.cbeReceiverCustomerID.Properties.Items.Add(string.Format("Device User Defined Field {0}", i));
            }

            var receiverCustomerID = systemSettings.Find(x => x.ParameterName.Equals("EXPORT_RECEIVER_CUSTOMER_ID"));

            if(receiverCustomerID == null)
            {
                receiverCustomerID = new SystemSetting()
                {
                    ParameterName = "EXPORT_RECEIVER_CUSTOMER_ID",
                    Value = string.Format("Customer User Defined Field {0}",5)
                };

                systemSettingsService.AddSystemSettings(receiverCustomerID);
            }

            // Matching is by item text, and the first equal item wins. If nothing matches,
            // SelectedIndex is left as it was.
            for (int i = 0; i < cbeReceiverCustomerID.Properties.Items.Count; i++)
            {
                if(cbeReceiverCustomerID.Properties.Items[i].ToString().Equals(receiverCustomerID.Value))
                {
                    cbeReceiverCustomerID.SelectedIndex = i;
                    break;
                }
            }

            var deviceID = systemSettings.Find(x => x.ParameterName.Equals("EXPORT_DEVICE_ID"));

            if(deviceID == null)
            {
                deviceID = new SystemSetting()
                {
                    ParameterName = "EXPORT_DEVICE_ID",
                    Value = string.Format("Device User Defined Field {0}", 30)
                };

                systemSettingsService.AddSystemSettings(deviceID);
            }

            for (int i = 0; i < cbeDeviceID.Properties.Items.Count; i++)
            {
                if (cbeDeviceID.Properties.Items[i].ToString().Equals(deviceID.Value))
                {
                    cbeDeviceID.SelectedIndex = i;
                    break;
                }
            }

            var addSuffix = systemSettings.Find(x => x.ParameterName.Equals("EXPORT_ADD_SUFFIX"));

            if(addSuffix == null)
            {
                addSuffix = new SystemSetting()
                {
                    ParameterName = "EXPORT_ADD_SUFFIX",
                    Value = "False"
                };

                systemSettingsService.AddSystemSettings(addSuffix);
            }

            // Only the exact text "True" checks the box. Any other stored text leaves it
            // unchecked.
            this.chkAppendSuffix.Checked = addSuffix.Value.Equals("True");

            // The parent of the remote group is the Remote tab page.
            grpRemoteOptions.Parent.Visible = true;
            tbRemoteFolder.Text = ImportSettings.RemoteCMEPPath;
            speTimeToWait.Value = ImportSettings.RemoteCMEPTimeToWatch;

            // Each item is compared with the stored interval string. If none is equal, no interval
            // is selected and CheckIntervalBounds leaves the spinner maximum unchanged.
            for (int i = 0; i < cmbIntervalToWait.Properties.Items.Count; i++)
            {
                if(cmbIntervalToWait.Properties.Items[i].Equals(ImportSettings.RemoteCMEPTimeInterval))
                {
                    cmbIntervalToWait.SelectedIndex = i;
                    break;
                }
            }

            // Setting Checked raises CheckedChanged only when the value actually changes.
            chkUseRemoteSettings.Checked = ImportSettings.UseRemoteCMEPSettings;

            // This explicit call applies the enabled states even when the checkbox value did not
            // change.
            this.CheckRemoteSettings();
        }

        /// <summary>
        /// The folder text box stays read-only whatever the checkbox says, so the remote folder can
        /// only be changed through its browse button, and the button is disabled with the rest.
        /// </summary>
        private void CheckRemoteSettings()
        {
            this.btnRemoteFolder.Enabled = chkUseRemoteSettings.Checked;
            this.speTimeToWait.Enabled = chkUseRemoteSettings.Checked;
            this.cmbIntervalToWait.Enabled = chkUseRemoteSettings.Checked;

            this.CheckIntervalBounds();
        }

        /// <summary>
        /// Keeps the spinner's upper bound in line with the unit. Hours allow 1–24, and any other
        /// non-empty choice allows 1–60, so choosing Minutes lets a value such as 45 through. The
        /// minimum of 1 comes from the designer.
        /// </summary>
        private void CheckIntervalBounds()
        {
            if (this.cmbIntervalToWait.EditValue != null && !string.IsNullOrEmpty(this.cmbIntervalToWait.EditValue.ToString()))
            {
                // The test compares against the localized Hours caption, so it only works with the
                // items added in InitializeCaptions.
                this.speTimeToWait.Properties.MaxValue = this.cmbIntervalToWait.EditValue.Equals(Language.Caption_Hours) ? 24 : 60;
            }
        }

        /// <summary>
        /// Each Find relies on LoadData having already created the entry, since the result is used
        /// without a null check. The export folder is written to ImportSettings before anything
        /// else.
        /// </summary>
        private void BtnOk_Click(object sender, EventArgs e)
        {
            ImportSettings.CMEPExportFolder = this.tbExportFolder.Text;

            ISystemSettingsService systemSettingsService = IoCFactory.Resolve<ISystemSettingsService>();
            var systemSettings = systemSettingsService.GetSystemSettings();
            var setting = systemSettings.Find(x => x.ParameterName == "CMEP_EXPORT_DATA_IN");

            // Index 0 writes "RAW" and index 1 writes "USAGE", the reverse of LoadData's mapping.
            if (this.cmbExportDataType.SelectedIndex == 0)
            {
                setting.Value = "RAW";
            }
            else
            {
                setting.Value = "USAGE";
            }

            systemSettingsService.ModifySystemSettings(setting);

            var exportLPAt = systemSettings.Find(x => x.ParameterName == "CMEP_EXPORT_LP_AT");

            if (this.cmbExportDataAt.SelectedIndex == 0)
            {
                exportLPAt.Value = "START";
            }
            else
            {
                exportLPAt.Value = "END";
            }

            systemSettingsService.ModifySystemSettings(exportLPAt);

            var exportValue = systemSettings.Find(x => x.ParameterName.Equals("EXPORT_ONE_VALUE_TOTALIZED"));

            // The radio buttons share one group, so exactly one is checked. If the first two are
            // off, the consumption format is saved.
            if (this.rdbOneValueTotalized.Checked)
            {
                exportValue.Value = "ONE_VALUE_TOTALIZED";
            }
            else if (this.rdbTraditionalFormat.Checked)
            {
                exportValue.Value = "TRADITIONAL_FORMAT";
            }
            else
            {
                exportValue.Value = "CONSUMPTION_CALCULATED_VALUE";
            }

            systemSettingsService.ModifySystemSettings(exportValue);

            var receiverCustomerID = systemSettings.Find(x => x.ParameterName.Equals("EXPORT_RECEIVER_CUSTOMER_ID"));
            // The item text itself is stored, and LoadData later matches that same text back to an
            // index.
            receiverCustomerID.Value = this.cbeReceiverCustomerID.SelectedItem.ToString();

            systemSettingsService.ModifySystemSettings(receiverCustomerID);

            var deviceID = systemSettings.Find(x => x.ParameterName.Equals("EXPORT_DEVICE_ID"));
            deviceID.Value = this.cbeDeviceID.SelectedItem.ToString();

            systemSettingsService.ModifySystemSettings(deviceID);

            var addSuffix = systemSettings.Find(x => x.ParameterName.Equals("EXPORT_ADD_SUFFIX"));
            addSuffix.Value = this.chkAppendSuffix.Checked ? "True" : "False";

            systemSettingsService.ModifySystemSettings(addSuffix);

            // This check runs after the system settings above are modified. Returning here skips
            // only the ImportSettings remote values and the confirmation message.
            if (chkUseRemoteSettings.Checked && string.IsNullOrEmpty(tbRemoteFolder.Text))
            {
                PSMessageBox.Show("You must select a remote folder", "Error", PSButtons.OK, PSIcon.Stop);
                return;
            }

            ImportSettings.UseRemoteCMEPSettings = chkUseRemoteSettings.Checked;
            ImportSettings.RemoteCMEPPath = tbRemoteFolder.Text;
            // The spinner does not accept fractions, so the cast keeps the whole number shown,
            // e.g. 12 stays 12.
            ImportSettings.RemoteCMEPTimeToWatch = (int)speTimeToWait.Value;
            // The localized caption is stored as is, which is what LoadData compares items
            // against; with no item chosen an empty text is stored.
            ImportSettings.RemoteCMEPTimeInterval = Convert.ToString(this.cmbIntervalToWait.EditValue);

            PSMessageBox.Show(Language.Caption_Done, Language.Caption_Information, PSButtons.OK, PSIcon.Information);
        }

        /// <summary>
        /// Any result other than Cancel is taken as a choice, and its SelectedPath replaces the
        /// folder text.
        /// </summary>
        private void BtnSuccessfolder_Click(object sender, EventArgs e)
        {
            if (folderBrowserDialog1.ShowDialog() != System.Windows.Forms.DialogResult.Cancel)
            {
                this.tbExportFolder.Text = folderBrowserDialog1.SelectedPath;
            }
        }

        /// <summary>
        /// Cancel does not close the form. It runs LoadData again, putting back the stored values
        /// over any unsaved edits.
        /// </summary>
        private void BtnCancel_Click(object sender, EventArgs e)
        {
            this.LoadData();
        }

        /// <summary>
        /// The dialog opens at the current remote folder when one is set and is disposed once it
        /// closes.
        /// </summary>
        private void BtnRemoteFolder_Click(object sender, EventArgs e)
        {
            using (var dialog = new Net.Helpers.FileFolderDialog())
            {
                if (!string.IsNullOrEmpty(tbRemoteFolder.Text))
                {
                    dialog.InitialDirectory = tbRemoteFolder.Text;
                }

                if (dialog.ShowDialog() != System.Windows.Forms.DialogResult.Cancel)
                {
                    tbRemoteFolder.Text = dialog.SelectedPath;
                }
            }
        }

        /// <summary>
        /// Toggling the checkbox re-applies both the enabled states and the interval bound.
        /// </summary>
        private void ChkUseRemoteSettings_CheckedChanged(object sender, EventArgs e)
        {
            this.CheckRemoteSettings();
        }

        /// <summary>
        /// Switching between Hours and Minutes updates the spinner's upper bound right away.
        /// </summary>
        private void CmbIntervalToWait_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.CheckIntervalBounds();
        }
    }
}
