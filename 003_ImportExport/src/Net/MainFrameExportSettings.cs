/*
 * A settings screen for the mainframe export: it loads the stored values into its controls, checks
 * the user's edits and writes them back as system-settings parameters. The constructor builds the
 * controls and fills the four combo lists, so those items exist before the Load handler selects
 * entries by index. LoadData reads the system settings through the service from the IoC container
 * and wraps them in MainFrameSettings to fill the controls. BtnOk_Click reverses this: it
 * validates, then changes each parameter's string Value in the same list the service returns and
 * saves the whole list in one call.
 */
using System;
using System.Windows.Forms;
using System.Linq;

using Meldelia.SynoVan.Infrastructure.CrossCutting.IoC;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Globalization.Resources;
using Meldelia.SynoVan.Domain.MainModule;
using Meldelia.SynoVan.Winforms.Core;
using Meldelia.SynoVan.Application.ImportExport.Core.Settings;
using Meldelia.SynoVan.Application.ImportExport.Main.MainFrame;
using System.IO;

namespace ImportExport.Net
{
    public class MainFrameExportSettings : DevExpress.XtraEditors.XtraForm
    {
        public MainFrameExportSettings()
        {
            InitializeComponent();
            InitializeCaptions();

            // LoadData runs on Load, which comes after InitializeCaptions has added the combo
            // items, so the SelectedIndex assignments refer to entries that already exist.
            this.Load += new System.EventHandler(MainFrameSettingsLoad);
        }

        private void InitializeCaptions()
        {
            grpFolders.Text = Language.Caption_Folders;
            lblExportFolder.Text = Language.Caption_ExportFolder;
            btnOk.Text = Language.Caption_Save;
            btnCancel.Text = Language.Caption_Close;
            grpGlobalSettings.Text = Language.Caption_GlobalSettings;
            grpFieldsSettings.Text = Language.Caption_AdditionalSettings;
            lblApplicationCodeUdfId.Text = Language.Caption_ApplicationCode;
            lblStatusCodeUdfId.Text = Language.Caption_StatusCode;
            lblNumberOfDialsUdfId.Text = Language.Caption_DialsNumber;
            lblRateCodeUdfId.Text = Language.Caption_RateCode;
            lblStopReadingDecPos.Text = Language.Caption_StopDecimals;
            lblStartReadingDecPos.Text = Language.Caption_StartDecimals;
            chkEOI.Text = Language.Caption_IncludeCRLF;

            // Each combo gets exactly 100 items, so index 0 shows the caption formatted with 1 and
            // index 99 shows it with 100. A stored index of 4 selects the item labelled with 5.
            for (var i = 1; i <= 100; i++)
            {
                cbeApplicationCodeUdfId.Properties.Items.Add(String.Format(Language.Caption_SocketUserDefined, i));
                // The dials list uses the device caption, while the other three lists use the
                // socket caption.
                cbeNumberOfDialsUdfId.Properties.Items.Add(String.Format(Language.Caption_DeviceUserDefined, i));
                cbeRateCodeUdfId.Properties.Items.Add(String.Format(Language.Caption_SocketUserDefined, i));
                cbeStatusCodeUdfId.Properties.Items.Add(String.Format(Language.Caption_SocketUserDefined, i));
            }
        }

        private void MainFrameSettingsLoad(object sender, EventArgs e)
        {
            LoadData();
        }

        private void LoadData()
        {
            string importResultsFolder = ImportSettings.MainFramexportFolder;

            // Any failure while reading or applying the settings shows the data-source message and
            // closes the active form, so the user never edits values that were only partly loaded.
            try
            {
                var systemSettingsService = IoCFactory.Resolve<ISystemSettingsService>();

                var systemSettings = systemSettingsService.GetSystemSettings();

                var settings = new MainFrameSettings(systemSettings);

                chkEOI.Checked = settings.MainFrameIncludeCRLF;
                tbExportFolder.Text = settings.MainFramexportFolder;
                speStopReadingDecPos.Value = settings.MainFrameStopReadingDecPos;
                speStartReadingDecPos.Value = settings.MainFrameStartReadingDecPos;
                // Stored codes are zero-based positions in the lists built above, not the numbers
                // shown in the items.
                cbeApplicationCodeUdfId.SelectedIndex = settings.MainFrameApplicationCode;
                cbeNumberOfDialsUdfId.SelectedIndex = settings.MainFrameNumberOfDials;
                cbeRateCodeUdfId.SelectedIndex = settings.MainFrameRateCode;
                cbeStatusCodeUdfId.SelectedIndex = settings.MainFrameStatusCode;
            }
            catch
            {
                PSMessageBox.Show(Language.Message_CRDataSourceException, Language.Message_ErrorTitle, PSButtons.OK, PSIcon.Information);
                ActiveForm.Close();
            }
        }

        private void BtnOk_Click(object sender, EventArgs e)
        {
            // Validation builds one message string, and saving happens only while that string is
            // still empty.
            var systemSettingsService = IoCFactory.Resolve<ISystemSettingsService>();
            var validation = String.Empty;

            if (String.IsNullOrEmpty(tbExportFolder.Text))
                validation = String.Format(Language.Caption_Required, Language.Caption_ExportFolder);
            else if (!Directory.Exists(tbExportFolder.Text))
                validation = Language.Message_ExportFolderNoExist;

            // The status, application and rate codes must all use different entries, while the
            // dials entry may match any of them. For example, status 3 and rate 3 prefix the
            // failure caption, which blocks the save even if the folder is valid.
            if (cbeStatusCodeUdfId.SelectedIndex == cbeApplicationCodeUdfId.SelectedIndex ||
                cbeStatusCodeUdfId.SelectedIndex == cbeRateCodeUdfId.SelectedIndex ||
                cbeApplicationCodeUdfId.SelectedIndex == cbeRateCodeUdfId.SelectedIndex)
                validation = Language.Caption_Failed + " " + validation;

            if (String.IsNullOrEmpty(validation))
            {
                try
                {
                    var systemsettings = systemSettingsService.GetSystemSettings();

                    // Each parameter is found by its exact name and given the control's value as a
                    // string. Indices are stored as digits and the checkbox as bool.ToString(), so
                    // the values round-trip through the indices that LoadData assigns.
                    systemsettings.Where(x => x.ParameterName == "MAINFRAME_EXPORT_FOLDER").FirstOrDefault().Value = tbExportFolder.Text;
                    systemsettings.Where(x => x.ParameterName == "MAINFRAME_INCLUDE_CRLF").FirstOrDefault().Value = chkEOI.Checked.ToString();
                    systemsettings.Where(x => x.ParameterName == "MAINFRAME_STATUS_CODE").FirstOrDefault().Value = cbeStatusCodeUdfId.SelectedIndex.ToString();
                    systemsettings.Where(x => x.ParameterName == "MAINFRAME_APPLICATION_CODE").FirstOrDefault().Value = cbeApplicationCodeUdfId.SelectedIndex.ToString();
                    systemsettings.Where(x => x.ParameterName == "MAINFRAME_NUMBER_OF_DIALS").FirstOrDefault().Value = cbeNumberOfDialsUdfId.SelectedIndex.ToString();
                    systemsettings.Where(x => x.ParameterName == "MAINFRAME_RATE_CODE").FirstOrDefault().Value = cbeRateCodeUdfId.SelectedIndex.ToString();
                    systemsettings.Where(x => x.ParameterName == "MAINFRAME_START_READINGS_DEC_POS").FirstOrDefault().Value = speStartReadingDecPos.Value.ToString();
                    systemsettings.Where(x => x.ParameterName == "MAINFRAME_STOP_READINGS_DEC_POS").FirstOrDefault().Value = speStopReadingDecPos.Value.ToString();

                    // One call persists the whole modified list, and the catch below reports any
                    // exception from these updates as a single failure message.
                    systemSettingsService.ModifySystemSettingsList(systemsettings);
                    PSMessageBox.Show(Language.Caption_Done, Language.Caption_Information, PSButtons.OK, PSIcon.Information);
                }
                catch
                {
                    PSMessageBox.Show(Language.Caption_Failed, Language.Caption_Information, PSButtons.OK, PSIcon.Error);
                }
            }
            else
                PSMessageBox.Show(validation, Language.Caption_Failed, PSButtons.OK, PSIcon.Error);

        }

        /// <summary>
        /// Any dialog result other than Cancel copies the chosen path. This is how the user changes
        /// the folder, because the text box is read-only.
        /// </summary>
        private void BtnSuccessfolder_Click(object sender, EventArgs e)
        {
            if (folderBrowserDialog1.ShowDialog()!=DialogResult.Cancel)
                        tbExportFolder.Text = folderBrowserDialog1.SelectedPath;
        }

        /// <summary>
        /// The form has no control box or border, so this button and a failed load are the ways
        /// shown here to close it.
        /// </summary>
        private void BtnCancel_Click(object sender, EventArgs e)
        {
            ActiveForm.Close();
        }

        /// <summary>
        /// Builds and lays out the controls and wires the button events. Both spin editors accept
        /// whole numbers only (IsFloatValue is false, with an N00 mask) up to a maximum of 5, and
        /// the folder text box is read-only.
        /// </summary>
        private void InitializeComponent()
        {
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnOk = new DevExpress.XtraEditors.SimpleButton();
            this.lblExportFolder = new DevExpress.XtraEditors.LabelControl();
            this.tbExportFolder = new DevExpress.XtraEditors.TextEdit();
            this.btnSuccessfolder = new DevExpress.XtraEditors.SimpleButton();
            this.grpFolders = new DevExpress.XtraEditors.GroupControl();
            this.grpGlobalSettings = new DevExpress.XtraEditors.GroupControl();
            this.chkEOI = new DevExpress.XtraEditors.CheckEdit();
            this.cbeApplicationCodeUdfId = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblApplicationCodeUdfId = new DevExpress.XtraEditors.LabelControl();
            this.cbeStatusCodeUdfId = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblStatusCodeUdfId = new DevExpress.XtraEditors.LabelControl();
            this.cbeNumberOfDialsUdfId = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblNumberOfDialsUdfId = new DevExpress.XtraEditors.LabelControl();
            this.cbeRateCodeUdfId = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblRateCodeUdfId = new DevExpress.XtraEditors.LabelControl();
            this.speStopReadingDecPos = new DevExpress.XtraEditors.SpinEdit();
            this.lblStopReadingDecPos = new DevExpress.XtraEditors.LabelControl();
            this.speStartReadingDecPos = new DevExpress.XtraEditors.SpinEdit();
            this.lblStartReadingDecPos = new DevExpress.XtraEditors.LabelControl();
            this.grpFieldsSettings = new DevExpress.XtraEditors.GroupControl();
            ((System.ComponentModel.ISupportInitialize)(this.tbExportFolder.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpFolders)).BeginInit();
            this.grpFolders.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpGlobalSettings)).BeginInit();
            this.grpGlobalSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkEOI.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbeApplicationCodeUdfId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbeStatusCodeUdfId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbeNumberOfDialsUdfId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbeRateCodeUdfId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.speStopReadingDecPos.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.speStartReadingDecPos.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpFieldsSettings)).BeginInit();
            this.grpFieldsSettings.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(293, 453);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.BtnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.Location = new System.Drawing.Point(212, 453);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 2;
            this.btnOk.Text = "Ok";
            this.btnOk.Click += new System.EventHandler(this.BtnOk_Click);
            // 
            // lblExportFolder
            // 
            this.lblExportFolder.Location = new System.Drawing.Point(7, 25);
            this.lblExportFolder.Name = "lblExportFolder";
            this.lblExportFolder.Size = new System.Drawing.Size(65, 13);
            this.lblExportFolder.TabIndex = 3;
            this.lblExportFolder.Text = "Export Folder";
            // 
            // tbExportFolder
            // 
            this.tbExportFolder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbExportFolder.Location = new System.Drawing.Point(7, 44);
            this.tbExportFolder.Name = "tbExportFolder";
            this.tbExportFolder.Properties.ReadOnly = true;
            this.tbExportFolder.Size = new System.Drawing.Size(308, 20);
            this.tbExportFolder.TabIndex = 4;
            // 
            // btnSuccessfolder
            // 
            this.btnSuccessfolder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSuccessfolder.Location = new System.Drawing.Point(319, 44);
            this.btnSuccessfolder.Name = "btnSuccessfolder";
            this.btnSuccessfolder.Size = new System.Drawing.Size(30, 20);
            this.btnSuccessfolder.TabIndex = 5;
            this.btnSuccessfolder.Text = "...";
            this.btnSuccessfolder.Click += new System.EventHandler(this.BtnSuccessfolder_Click);
            // 
            // grpFolders
            // 
            this.grpFolders.Controls.Add(this.lblExportFolder);
            this.grpFolders.Controls.Add(this.btnSuccessfolder);
            this.grpFolders.Controls.Add(this.tbExportFolder);
            this.grpFolders.Location = new System.Drawing.Point(12, 12);
            this.grpFolders.Name = "grpFolders";
            this.grpFolders.Size = new System.Drawing.Size(356, 77);
            this.grpFolders.TabIndex = 6;
            this.grpFolders.Text = "Folders";
            // 
            // grpGlobalSettings
            // 
            this.grpGlobalSettings.Controls.Add(this.chkEOI);
            this.grpGlobalSettings.Location = new System.Drawing.Point(12, 95);
            this.grpGlobalSettings.Name = "grpGlobalSettings";
            this.grpGlobalSettings.Size = new System.Drawing.Size(356, 52);
            this.grpGlobalSettings.TabIndex = 7;
            this.grpGlobalSettings.Text = "Global Settings";
            // 
            // chkEOI
            // 
            this.chkEOI.Location = new System.Drawing.Point(5, 25);
            this.chkEOI.Name = "chkEOI";
            this.chkEOI.Properties.Caption = "Include CRLF code";
            this.chkEOI.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.chkEOI.Size = new System.Drawing.Size(346, 19);
            this.chkEOI.TabIndex = 8;
            // 
            // cbeApplicationCodeUdfId
            // 
            this.cbeApplicationCodeUdfId.Location = new System.Drawing.Point(176, 79);
            this.cbeApplicationCodeUdfId.Name = "cbeApplicationCodeUdfId";
            this.cbeApplicationCodeUdfId.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbeApplicationCodeUdfId.Size = new System.Drawing.Size(173, 20);
            this.cbeApplicationCodeUdfId.TabIndex = 9;
            // 
            // lblApplicationCodeUdfId
            // 
            this.lblApplicationCodeUdfId.Location = new System.Drawing.Point(7, 82);
            this.lblApplicationCodeUdfId.Name = "lblApplicationCodeUdfId";
            this.lblApplicationCodeUdfId.Size = new System.Drawing.Size(78, 13);
            this.lblApplicationCodeUdfId.TabIndex = 10;
            this.lblApplicationCodeUdfId.Text = "Application code";
            // 
            // cbeStatusCodeUdfId
            // 
            this.cbeStatusCodeUdfId.Location = new System.Drawing.Point(176, 157);
            this.cbeStatusCodeUdfId.Name = "cbeStatusCodeUdfId";
            this.cbeStatusCodeUdfId.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbeStatusCodeUdfId.Size = new System.Drawing.Size(173, 20);
            this.cbeStatusCodeUdfId.TabIndex = 9;
            // 
            // lblStatusCodeUdfId
            // 
            this.lblStatusCodeUdfId.Location = new System.Drawing.Point(7, 160);
            this.lblStatusCodeUdfId.Name = "lblStatusCodeUdfId";
            this.lblStatusCodeUdfId.Size = new System.Drawing.Size(116, 13);
            this.lblStatusCodeUdfId.TabIndex = 10;
            this.lblStatusCodeUdfId.Text = "Status code";
            // 
            // cbeNumberOfDialsUdfId
            // 
            this.cbeNumberOfDialsUdfId.Location = new System.Drawing.Point(176, 131);
            this.cbeNumberOfDialsUdfId.Name = "cbeNumberOfDialsUdfId";
            this.cbeNumberOfDialsUdfId.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbeNumberOfDialsUdfId.Size = new System.Drawing.Size(173, 20);
            this.cbeNumberOfDialsUdfId.TabIndex = 18;
            // 
            // lblNumberOfDialsUdfId
            // 
            this.lblNumberOfDialsUdfId.Location = new System.Drawing.Point(7, 134);
            this.lblNumberOfDialsUdfId.Name = "lblNumberOfDialsUdfId";
            this.lblNumberOfDialsUdfId.Size = new System.Drawing.Size(133, 13);
            this.lblNumberOfDialsUdfId.TabIndex = 19;
            this.lblNumberOfDialsUdfId.Text = "Number of dials is stored in:";
            // 
            // cbeRateCodeUdfId
            // 
            this.cbeRateCodeUdfId.Location = new System.Drawing.Point(176, 105);
            this.cbeRateCodeUdfId.Name = "cbeRateCodeUdfId";
            this.cbeRateCodeUdfId.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbeRateCodeUdfId.Size = new System.Drawing.Size(173, 20);
            this.cbeRateCodeUdfId.TabIndex = 16;
            // 
            // lblRateCodeUdfId
            // 
            this.lblRateCodeUdfId.Location = new System.Drawing.Point(7, 108);
            this.lblRateCodeUdfId.Name = "lblRateCodeUdfId";
            this.lblRateCodeUdfId.Size = new System.Drawing.Size(110, 13);
            this.lblRateCodeUdfId.TabIndex = 17;
            this.lblRateCodeUdfId.Text = "Rate Code is stored in:";
            // 
            // speStopReadingDecPos
            // 
            this.speStopReadingDecPos.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.speStopReadingDecPos.Location = new System.Drawing.Point(176, 25);
            this.speStopReadingDecPos.Name = "speStopReadingDecPos";
            this.speStopReadingDecPos.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.speStopReadingDecPos.Properties.IsFloatValue = false;
            this.speStopReadingDecPos.Properties.Mask.EditMask = "N00";
            this.speStopReadingDecPos.Properties.MaxValue = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.speStopReadingDecPos.Size = new System.Drawing.Size(173, 20);
            this.speStopReadingDecPos.TabIndex = 11;
            // 
            // lblStopReadingDecPos
            // 
            this.lblStopReadingDecPos.Location = new System.Drawing.Point(7, 28);
            this.lblStopReadingDecPos.Name = "lblStopReadingDecPos";
            this.lblStopReadingDecPos.Size = new System.Drawing.Size(151, 13);
            this.lblStopReadingDecPos.TabIndex = 12;
            this.lblStopReadingDecPos.Text = "Stop reading decimal positions :";
            // 
            // speStartReadingDecPos
            // 
            this.speStartReadingDecPos.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.speStartReadingDecPos.Location = new System.Drawing.Point(176, 52);
            this.speStartReadingDecPos.Name = "speStartReadingDecPos";
            this.speStartReadingDecPos.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.speStartReadingDecPos.Properties.IsFloatValue = false;
            this.speStartReadingDecPos.Properties.Mask.EditMask = "N00";
            this.speStartReadingDecPos.Properties.MaxValue = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.speStartReadingDecPos.Size = new System.Drawing.Size(173, 20);
            this.speStartReadingDecPos.TabIndex = 13;
            // 
            // lblStartReadingDecPos
            // 
            this.lblStartReadingDecPos.Location = new System.Drawing.Point(7, 55);
            this.lblStartReadingDecPos.Name = "lblStartReadingDecPos";
            this.lblStartReadingDecPos.Size = new System.Drawing.Size(153, 13);
            this.lblStartReadingDecPos.TabIndex = 14;
            this.lblStartReadingDecPos.Text = "Start reading decimal positions :";
            // 
            // grpFieldsSettings
            // 
            this.grpFieldsSettings.Controls.Add(this.speStopReadingDecPos);
            this.grpFieldsSettings.Controls.Add(this.lblStopReadingDecPos);
            this.grpFieldsSettings.Controls.Add(this.speStartReadingDecPos);
            this.grpFieldsSettings.Controls.Add(this.lblStartReadingDecPos);
            this.grpFieldsSettings.Controls.Add(this.cbeApplicationCodeUdfId);
            this.grpFieldsSettings.Controls.Add(this.lblApplicationCodeUdfId);
            this.grpFieldsSettings.Controls.Add(this.cbeStatusCodeUdfId);
            this.grpFieldsSettings.Controls.Add(this.lblStatusCodeUdfId);
            this.grpFieldsSettings.Controls.Add(this.cbeNumberOfDialsUdfId);
            this.grpFieldsSettings.Controls.Add(this.lblNumberOfDialsUdfId);
            this.grpFieldsSettings.Controls.Add(this.cbeRateCodeUdfId);
            this.grpFieldsSettings.Controls.Add(this.lblRateCodeUdfId);
            this.grpFieldsSettings.Location = new System.Drawing.Point(12, 153);
            this.grpFieldsSettings.Name = "grpFieldsSettings";
            this.grpFieldsSettings.Size = new System.Drawing.Size(356, 187);
            this.grpFieldsSettings.TabIndex = 15;
            this.grpFieldsSettings.Text = "Fields Settings";
            // 
            // MainFrameExportSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(380, 488);
            this.ControlBox = false;
            this.Controls.Add(this.grpFolders);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.grpGlobalSettings);
            this.Controls.Add(this.grpFieldsSettings);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "MainFrameExportSettings";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "MainFrameExportSettings";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            ((System.ComponentModel.ISupportInitialize)(this.tbExportFolder.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpFolders)).EndInit();
            this.grpFolders.ResumeLayout(false);
            this.grpFolders.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpGlobalSettings)).EndInit();
            this.grpGlobalSettings.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkEOI.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbeApplicationCodeUdfId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbeStatusCodeUdfId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbeNumberOfDialsUdfId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbeRateCodeUdfId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.speStopReadingDecPos.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.speStartReadingDecPos.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpFieldsSettings)).EndInit();
            this.grpFieldsSettings.ResumeLayout(false);
            this.grpFieldsSettings.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Disposes the component container when one is present, then lets the base form release
        /// the controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Dulicated Forms Code Smell
        
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Shared by the browse handler, which reads SelectedPath after the dialog closes.
        /// </summary>
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnOk;
        private DevExpress.XtraEditors.LabelControl lblExportFolder;
        /// <summary>
        /// Filled by LoadData or the browse button, and checked for emptiness and existence before
        /// saving.
        /// </summary>
        private DevExpress.XtraEditors.TextEdit tbExportFolder;
        private DevExpress.XtraEditors.SimpleButton btnSuccessfolder;
        private DevExpress.XtraEditors.GroupControl grpFolders;
        private DevExpress.XtraEditors.GroupControl grpGlobalSettings;
        private DevExpress.XtraEditors.GroupControl grpFieldsSettings;
        /// <summary>
        /// Maps to the CRLF inclusion parameter.
        /// </summary>
        private DevExpress.XtraEditors.CheckEdit chkEOI;
        /// <summary>
        /// Stop and start decimal positions are saved as the string form of the spin values.
        /// </summary>
        private DevExpress.XtraEditors.SpinEdit speStopReadingDecPos;
        private DevExpress.XtraEditors.LabelControl lblStopReadingDecPos;
        private DevExpress.XtraEditors.SpinEdit speStartReadingDecPos;
        private DevExpress.XtraEditors.LabelControl lblStartReadingDecPos;
        /// <summary>
        /// The application, rate and status combos must hold distinct indices for a save to
        /// proceed.
        /// </summary>
        private DevExpress.XtraEditors.ComboBoxEdit cbeApplicationCodeUdfId;
        private DevExpress.XtraEditors.LabelControl lblApplicationCodeUdfId;
        private DevExpress.XtraEditors.ComboBoxEdit cbeRateCodeUdfId;
        private DevExpress.XtraEditors.LabelControl lblRateCodeUdfId;
        /// <summary>
        /// The dials combo is the only one left out of the distinctness check.
        /// </summary>
        private DevExpress.XtraEditors.ComboBoxEdit cbeNumberOfDialsUdfId;
        private DevExpress.XtraEditors.LabelControl lblNumberOfDialsUdfId;
        private DevExpress.XtraEditors.ComboBoxEdit cbeStatusCodeUdfId;
        private DevExpress.XtraEditors.LabelControl lblStatusCodeUdfId;
        #endregion
    }
}
