/*
 * Shows the meter-sync import and remote-folder settings from the static ImportSettings in a
 * two-tab form and writes edits back to them. On Load, LoadData copies each setting into its
 * control and then calls CheckRemoteSettings, which enables the remote controls according to the
 * checkbox and caps the wait-time spinner by the chosen unit. Save copies the controls back,
 * refuses remote mode with an empty folder list, and then reloads the form from the stored values.
 * The add and remove buttons change the List<string> bound to the list box and then rebind it, and
 * the folder buttons fill read-only text boxes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using ImportExport.Net.Helpers;
using Meldelia.SynoVan.Application.ImportExport.Core.Settings;
using Meldelia.SynoVan.Winforms.Core;

namespace ImportExport.Net
{
    public class MeterSyncSettings : DevExpress.XtraEditors.XtraForm
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// One dialog serves both the import and output folder buttons, and its SelectedPath is
        /// preset from the matching text box before each use.
        /// </summary>
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnOk;
        private DevExpress.XtraTab.XtraTabControl xtcMeterSyncSettings;
        private DevExpress.XtraTab.XtraTabPage xtpImportSettings;
        private DevExpress.XtraEditors.GroupControl grpFolders;
        private DevExpress.XtraEditors.LabelControl lblSuccessFolder;
        private DevExpress.XtraEditors.TextEdit tbImportFolder;
        /// <summary>
        /// Despite its name, this button is wired to btnOutputFolder_Click and fills
        /// tbOutputFolder.
        /// </summary>
        private DevExpress.XtraEditors.SimpleButton btnUnSuccessFolder;
        /// <summary>
        /// Wired to btnImportFolder_Click and fills tbImportFolder.
        /// </summary>
        private DevExpress.XtraEditors.SimpleButton btnSuccessfolder;
        private DevExpress.XtraEditors.TextEdit tbOutputFolder;
        private DevExpress.XtraEditors.LabelControl lblUnSuccessFolder;
        private DevExpress.XtraEditors.GroupControl gbTrailSettings;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.SpinEdit spnTrailSize;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl lblStrongLastRead;
        private DevExpress.XtraEditors.CheckEdit chkEnableTrail;
        private DevExpress.XtraTab.XtraTabPage xtpRemoteSettings;
        private GroupControl grpRemoteOptions;
        private LabelControl lblTargetFolder;
        private TextEdit txtTargetFolder;
        private SimpleButton btnTargetFolder;
        private ComboBoxEdit cmbIntervalToWait;
        private SpinEdit speTimeToWait;
        private LabelControl lblTimeToWait;
        private GroupControl grpRemoteFolders;
        private ListBoxControl lbRemoteFolders;
        private SimpleButton btnAddRemoteFolder;
        private SimpleButton btnRemoveRemoteFolder;
        private CheckEdit chkUseRemoteSettings;

        /// <summary>
        /// Captions and combo items are set here, before Load fires LoadData, so the combo already
        /// has items when LoadData sets its SelectedIndex.
        /// </summary>
        public MeterSyncSettings()
        {
            this.InitializeComponent();
            this.InitializeCaptions();
            this.Load += MeterSyncSettings_Load;
            this.btnOk.Text = Meldelia.SynoVan.Infrastructure.CrossCutting.Globalization.Resources.Language.Caption_Save;
            this.btnCancel.Text = Meldelia.SynoVan.Infrastructure.CrossCutting.Globalization.Resources.Language.Caption_Close;
        }

        /// <summary>
        /// Hours is added before Minutes, so index 0 means hours and index 1 means minutes, which
        /// is the meaning of the stored MeterSyncRemoteTimeInterval.
        /// </summary>
        private void InitializeCaptions()
        {
            this.grpFolders.Text = Meldelia.SynoVan.Infrastructure.CrossCutting.Globalization.Resources.Language.Caption_Folders;
            this.lblSuccessFolder.Text = Meldelia.SynoVan.Infrastructure.CrossCutting.Globalization.Resources.Language.Caption_SuccessFolder;
            this.lblUnSuccessFolder.Text = Meldelia.SynoVan.Infrastructure.CrossCutting.Globalization.Resources.Language.Caption_UnSuccessFolder;
            this.cmbIntervalToWait.Properties.Items.Add(Meldelia.SynoVan.Infrastructure.CrossCutting.Globalization.Resources.Language.Caption_Hours);
            this.cmbIntervalToWait.Properties.Items.Add(Meldelia.SynoVan.Infrastructure.CrossCutting.Globalization.Resources.Language.Caption_Minutes);
            this.lblTargetFolder.Text = Meldelia.SynoVan.Infrastructure.CrossCutting.Globalization.Resources.Language.Caption_TargetFolder;
            this.btnOk.Text = Meldelia.SynoVan.Infrastructure.CrossCutting.Globalization.Resources.Language.Caption_Save;
            this.btnCancel.Text = Meldelia.SynoVan.Infrastructure.CrossCutting.Globalization.Resources.Language.Caption_Close;
        }

        void MeterSyncSettings_Load(object sender, EventArgs e)
        {
            LoadData();
        }

        void LoadData()
        {
            // Needs MeterSyncPath to hold at least one entry, and only the first is shown; Save
            // writes it back as a one-element list.
            this.tbImportFolder.Text = ImportSettings.MeterSyncPath[0];
            this.tbOutputFolder.Text = ImportSettings.MeterSyncOutputFolder;
            this.chkEnableTrail.Checked = ImportSettings.MeterSyncTrailEnabled;
            this.spnTrailSize.Value = ImportSettings.MeterSyncTrailSize;
            // grpRemoteOptions sits on xtpRemoteSettings, so this shows the remote tab page.
            this.grpRemoteOptions.Parent.Visible = true;
            this.lbRemoteFolders.DataSource = ImportSettings.MeterSyncRemotePaths;
            this.speTimeToWait.Value = ImportSettings.MeterSyncRemoteTimeToWatch;
            // The stored interval is used directly as the combo index (0 = hours, 1 = minutes).
            this.cmbIntervalToWait.SelectedIndex = ImportSettings.MeterSyncRemoteTimeInterval;
            this.txtTargetFolder.Text = ImportSettings.MeterSyncTargetFolder;
            this.chkUseRemoteSettings.Checked = ImportSettings.MeterSyncUseRemoteSettings;

            // Runs after every value is loaded so that the enabled states and the spinner maximum
            // match the loaded checkbox and unit.
            this.CheckRemoteSettings();
        }

        /// <summary>
        /// Enables or disables the folder list, its add and remove buttons, the wait-time spinner,
        /// the unit combo and the target text box together, all following chkUseRemoteSettings.
        /// </summary>
        private void CheckRemoteSettings()
        {
            this.btnAddRemoteFolder.Enabled = this.chkUseRemoteSettings.Checked;
            this.btnRemoveRemoteFolder.Enabled = this.chkUseRemoteSettings.Checked;
            this.lbRemoteFolders.Enabled = this.chkUseRemoteSettings.Checked;
            this.speTimeToWait.Enabled = this.chkUseRemoteSettings.Checked;
            this.cmbIntervalToWait.Enabled = this.chkUseRemoteSettings.Checked;
            this.txtTargetFolder.Enabled = this.chkUseRemoteSettings.Checked;
            this.CheckIntervalBounds();
        }

        private void CheckIntervalBounds()
        {
            // Compares the selected text with the localized Hours caption, so it depends on the
            // same Language resource used in InitializeCaptions; for example, choosing Minutes
            // allows 1 to 60, and choosing Hours allows 1 to 24.
            this.speTimeToWait.Properties.MaxValue = this.cmbIntervalToWait.EditValue.Equals(Meldelia.SynoVan.Infrastructure.CrossCutting.Globalization.Resources.Language.Caption_Hours) ? 24 : 60;
        }

        void btnOk_Click(object sender, EventArgs e)
        {
            // The import-tab values are stored before the remote check below, so they stay saved
            // even when that check stops the rest of the save.
            ImportSettings.MeterSyncPath = new List<string>(){this.tbImportFolder.Text};
            ImportSettings.MeterSyncOutputFolder = this.tbOutputFolder.Text;
            ImportSettings.MeterSyncTrailEnabled = this.chkEnableTrail.Checked;
            // The spinner holds a decimal, and it is converted to int with the invariant culture
            // before storing.
            ImportSettings.MeterSyncTrailSize = Convert.ToInt32(this.spnTrailSize.Value, System.Globalization.CultureInfo.InvariantCulture);
            var remoteFolders = this.lbRemoteFolders.DataSource as List<string>;

            // Remote mode needs at least one folder; when it fails, none of the remote values are
            // written.
            if (this.chkUseRemoteSettings.Checked && remoteFolders.Count == 0)
            {
                PSMessageBox.Show("You must add at least one remote folder", "Error", PSButtons.OK);
                return;
            }

            ImportSettings.MeterSyncUseRemoteSettings = this.chkUseRemoteSettings.Checked;
            ImportSettings.MeterSyncRemotePaths = remoteFolders;
            // The spinner has IsFloatValue set to false, so the cast normally drops no fraction.
            ImportSettings.MeterSyncRemoteTimeToWatch = (int)this.speTimeToWait.Value;
            ImportSettings.MeterSyncRemoteTimeInterval = this.cmbIntervalToWait.SelectedIndex;
            ImportSettings.MeterSyncTargetFolder = this.txtTargetFolder.Text;

            // Reloads the controls from ImportSettings so the form shows what was stored, and this
            // also re-runs the enable and bounds logic.
            LoadData();
            PSMessageBox.Show(Meldelia.SynoVan.Infrastructure.CrossCutting.Globalization.Resources.Language.Caption_Done,
                Meldelia.SynoVan.Infrastructure.CrossCutting.Globalization.Resources.Language.Caption_Information, PSButtons.OK, PSIcon.Information);
        }

        private void btnImportFolder_Click(object sender, EventArgs e)
        {
            this.folderBrowserDialog1.SelectedPath = this.tbImportFolder.Text;
            // Any result other than Cancel is accepted as the new folder.
            if (this.folderBrowserDialog1.ShowDialog(this) != DialogResult.Cancel)
            {
                this.tbImportFolder.Text = this.folderBrowserDialog1.SelectedPath;
            }
        }

        private void btnOutputFolder_Click(object sender, EventArgs e)
        {
            this.folderBrowserDialog1.SelectedPath = this.tbOutputFolder.Text;
            if (this.folderBrowserDialog1.ShowDialog(this) != DialogResult.Cancel)
            {
                this.tbOutputFolder.Text = this.folderBrowserDialog1.SelectedPath;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closes the currently active form, not necessarily this instance, without writing any
            // settings.
            Form.ActiveForm.Close();
        }

        private void BtnAddRemoteFolder_Click(object sender, EventArgs e)
        {
            // The using block disposes the dialog after each pick.
            using (var folderDialog = new FileFolderDialog())
            {
                var remoteFolders = this.lbRemoteFolders.DataSource as List<string>;

                if (remoteFolders.Count > 0)
                {
                    // Opens the picker at the first listed folder when the list has one.
                    folderDialog.InitialDirectory = remoteFolders[0];
                }

                if (folderDialog.ShowDialog() != DialogResult.Cancel)
                {
                    remoteFolders.Add(folderDialog.SelectedPath);
                    // Clearing and then reassigning the same list instance makes the list box show
                    // its new contents.
                    this.lbRemoteFolders.DataSource = null;
                    this.lbRemoteFolders.DataSource = remoteFolders;
                }
            }
        }

        private void BtnRemoveRemoteFolder_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.lbRemoteFolders.SelectedItems.Count > 0)
                {
                    var remoteFolders = this.lbRemoteFolders.DataSource as List<string>;
                    // Removes each selected string from the bound list by value, so if a path is
                    // listed twice only its first occurrence is removed per selected item.
                    foreach (var item in this.lbRemoteFolders.SelectedItems)
                    {
                        remoteFolders.Remove(item as string);
                    }
                    this.lbRemoteFolders.DataSource = null;
                    this.lbRemoteFolders.DataSource = remoteFolders;
                }
            }
            catch
            {
            }
        }

        private void btnTargetFolder_Click(object sender, EventArgs e)
        {
            using (var folderDialog = new FileFolderDialog())
            {
                folderDialog.InitialDirectory = this.txtTargetFolder.Text;
                // Unlike the Cancel check on the other dialog, any non-Cancel result replaces the
                // target folder.
                if (folderDialog.ShowDialog() != DialogResult.Cancel)
                {
                    this.txtTargetFolder.Text = folderDialog.SelectedPath;
                }
            }
        }

        private void chkUseRemoteSettings_CheckedChanged(object sender, EventArgs e)
        {
            // Re-applies the enabled state each time the checkbox is toggled, including when
            // LoadData sets it.
            this.CheckRemoteSettings();
        }

        private void cmbIntervalToWait_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Switching units re-caps the spinner, for example from a maximum of 60 for minutes to
            // 24 for hours.
            this.CheckIntervalBounds();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// This is a designer layout in which the spinner starts with a 1 to 24 range that
        /// CheckIntervalBounds later overrides, and the form is borderless, maximized and has no
        /// control box, so the Close button is the visible way to close it.
        /// </summary>
        private void InitializeComponent()
        {
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnOk = new DevExpress.XtraEditors.SimpleButton();
            this.xtcMeterSyncSettings = new DevExpress.XtraTab.XtraTabControl();
            this.xtpImportSettings = new DevExpress.XtraTab.XtraTabPage();
            this.grpFolders = new DevExpress.XtraEditors.GroupControl();
            this.lblSuccessFolder = new DevExpress.XtraEditors.LabelControl();
            this.tbImportFolder = new DevExpress.XtraEditors.TextEdit();
            this.btnUnSuccessFolder = new DevExpress.XtraEditors.SimpleButton();
            this.btnSuccessfolder = new DevExpress.XtraEditors.SimpleButton();
            this.tbOutputFolder = new DevExpress.XtraEditors.TextEdit();
            this.lblUnSuccessFolder = new DevExpress.XtraEditors.LabelControl();
            this.gbTrailSettings = new DevExpress.XtraEditors.GroupControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.spnTrailSize = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.lblStrongLastRead = new DevExpress.XtraEditors.LabelControl();
            this.chkEnableTrail = new DevExpress.XtraEditors.CheckEdit();
            this.xtpRemoteSettings = new DevExpress.XtraTab.XtraTabPage();
            this.grpRemoteOptions = new DevExpress.XtraEditors.GroupControl();
            this.lblTargetFolder = new DevExpress.XtraEditors.LabelControl();
            this.txtTargetFolder = new DevExpress.XtraEditors.TextEdit();
            this.btnTargetFolder = new DevExpress.XtraEditors.SimpleButton();
            this.cmbIntervalToWait = new DevExpress.XtraEditors.ComboBoxEdit();
            this.speTimeToWait = new DevExpress.XtraEditors.SpinEdit();
            this.lblTimeToWait = new DevExpress.XtraEditors.LabelControl();
            this.grpRemoteFolders = new DevExpress.XtraEditors.GroupControl();
            this.lbRemoteFolders = new DevExpress.XtraEditors.ListBoxControl();
            this.btnAddRemoteFolder = new DevExpress.XtraEditors.SimpleButton();
            this.btnRemoveRemoteFolder = new DevExpress.XtraEditors.SimpleButton();
            this.chkUseRemoteSettings = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.xtcMeterSyncSettings)).BeginInit();
            this.xtcMeterSyncSettings.SuspendLayout();
            this.xtpImportSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpFolders)).BeginInit();
            this.grpFolders.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbImportFolder.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbOutputFolder.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbTrailSettings)).BeginInit();
            this.gbTrailSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spnTrailSize.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEnableTrail.Properties)).BeginInit();
            this.xtpRemoteSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpRemoteOptions)).BeginInit();
            this.grpRemoteOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtTargetFolder.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbIntervalToWait.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.speTimeToWait.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpRemoteFolders)).BeginInit();
            this.grpRemoteFolders.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lbRemoteFolders)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUseRemoteSettings.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(293, 453);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.Location = new System.Drawing.Point(212, 453);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 4;
            this.btnOk.Text = "Save";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // xtcMeterSyncSettings
            // 
            this.xtcMeterSyncSettings.Appearance.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.xtcMeterSyncSettings.Appearance.Options.UseBackColor = true;
            this.xtcMeterSyncSettings.Dock = System.Windows.Forms.DockStyle.Top;
            this.xtcMeterSyncSettings.Location = new System.Drawing.Point(0, 0);
            this.xtcMeterSyncSettings.Name = "xtcMeterSyncSettings";
            this.xtcMeterSyncSettings.PaintStyleName = "Standard";
            this.xtcMeterSyncSettings.SelectedTabPage = this.xtpImportSettings;
            this.xtcMeterSyncSettings.Size = new System.Drawing.Size(380, 444);
            this.xtcMeterSyncSettings.TabIndex = 18;
            this.xtcMeterSyncSettings.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
                this.xtpImportSettings,
                this.xtpRemoteSettings});
            // 
            // xtpImportSettings
            // 
            this.xtpImportSettings.Appearance.PageClient.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.xtpImportSettings.Appearance.PageClient.Options.UseBackColor = true;
            this.xtpImportSettings.Controls.Add(this.grpFolders);
            this.xtpImportSettings.Controls.Add(this.gbTrailSettings);
            this.xtpImportSettings.Name = "xtpImportSettings";
            this.xtpImportSettings.Size = new System.Drawing.Size(376, 420);
            this.xtpImportSettings.Text = "Import Settings";
            // 
            // grpFolders
            // 
            this.grpFolders.Controls.Add(this.lblSuccessFolder);
            this.grpFolders.Controls.Add(this.tbImportFolder);
            this.grpFolders.Controls.Add(this.btnUnSuccessFolder);
            this.grpFolders.Controls.Add(this.btnSuccessfolder);
            this.grpFolders.Controls.Add(this.tbOutputFolder);
            this.grpFolders.Controls.Add(this.lblUnSuccessFolder);
            this.grpFolders.Location = new System.Drawing.Point(7, 3);
            this.grpFolders.Name = "grpFolders";
            this.grpFolders.Size = new System.Drawing.Size(356, 127);
            this.grpFolders.TabIndex = 0;
            this.grpFolders.Text = "Folders";
            // 
            // lblSuccessFolder
            // 
            this.lblSuccessFolder.Location = new System.Drawing.Point(5, 25);
            this.lblSuccessFolder.Name = "lblSuccessFolder";
            this.lblSuccessFolder.Size = new System.Drawing.Size(65, 13);
            this.lblSuccessFolder.TabIndex = 6;
            this.lblSuccessFolder.Text = "Import Folder";
            // 
            // tbImportFolder
            // 
            this.tbImportFolder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tbImportFolder.EditValue = "C:\\Program Files (x86)\\Meldelia\\Meter Sync\\Import";
            this.tbImportFolder.Location = new System.Drawing.Point(5, 44);
            this.tbImportFolder.Name = "tbImportFolder";
            this.tbImportFolder.Properties.ReadOnly = true;
            this.tbImportFolder.Size = new System.Drawing.Size(310, 20);
            this.tbImportFolder.TabIndex = 7;
            // 
            // btnUnSuccessFolder
            // 
            this.btnUnSuccessFolder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnUnSuccessFolder.Location = new System.Drawing.Point(321, 96);
            this.btnUnSuccessFolder.Name = "btnUnSuccessFolder";
            this.btnUnSuccessFolder.Size = new System.Drawing.Size(30, 20);
            this.btnUnSuccessFolder.TabIndex = 11;
            this.btnUnSuccessFolder.Text = "...";
            this.btnUnSuccessFolder.Click += new System.EventHandler(this.btnOutputFolder_Click);
            // 
            // btnSuccessfolder
            // 
            this.btnSuccessfolder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSuccessfolder.Location = new System.Drawing.Point(321, 44);
            this.btnSuccessfolder.Name = "btnSuccessfolder";
            this.btnSuccessfolder.Size = new System.Drawing.Size(30, 20);
            this.btnSuccessfolder.TabIndex = 8;
            this.btnSuccessfolder.Text = "...";
            this.btnSuccessfolder.Click += new System.EventHandler(this.btnImportFolder_Click);
            // 
            // tbOutputFolder
            // 
            this.tbOutputFolder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tbOutputFolder.EditValue = "C:\\Program Files (x86)\\Meldelia\\Meter Sync\\Output";
            this.tbOutputFolder.Location = new System.Drawing.Point(5, 96);
            this.tbOutputFolder.Name = "tbOutputFolder";
            this.tbOutputFolder.Properties.ReadOnly = true;
            this.tbOutputFolder.Size = new System.Drawing.Size(310, 20);
            this.tbOutputFolder.TabIndex = 10;
            // 
            // lblUnSuccessFolder
            // 
            this.lblUnSuccessFolder.Location = new System.Drawing.Point(5, 77);
            this.lblUnSuccessFolder.Name = "lblUnSuccessFolder";
            this.lblUnSuccessFolder.Size = new System.Drawing.Size(67, 13);
            this.lblUnSuccessFolder.TabIndex = 9;
            this.lblUnSuccessFolder.Text = "Output Folder";
            // 
            // gbTrailSettings
            // 
            this.gbTrailSettings.Controls.Add(this.labelControl2);
            this.gbTrailSettings.Controls.Add(this.spnTrailSize);
            this.gbTrailSettings.Controls.Add(this.labelControl1);
            this.gbTrailSettings.Controls.Add(this.lblStrongLastRead);
            this.gbTrailSettings.Controls.Add(this.chkEnableTrail);
            this.gbTrailSettings.Location = new System.Drawing.Point(7, 136);
            this.gbTrailSettings.Name = "gbTrailSettings";
            this.gbTrailSettings.Size = new System.Drawing.Size(356, 105);
            this.gbTrailSettings.TabIndex = 1;
            this.gbTrailSettings.Text = "Trails";
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(178, 72);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(12, 13);
            this.labelControl2.TabIndex = 18;
            this.labelControl2.Text = "Kb";
            // 
            // spnTrailSize
            // 
            this.spnTrailSize.EditValue = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.spnTrailSize.Location = new System.Drawing.Point(109, 69);
            this.spnTrailSize.Name = "spnTrailSize";
            this.spnTrailSize.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spnTrailSize.Properties.Increment = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.spnTrailSize.Properties.MaxValue = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.spnTrailSize.Size = new System.Drawing.Size(66, 20);
            this.spnTrailSize.TabIndex = 17;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(6, 72);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(97, 13);
            this.labelControl1.TabIndex = 16;
            this.labelControl1.Text = "Limit trail file size to:";
            // 
            // lblStrongLastRead
            // 
            this.lblStrongLastRead.Location = new System.Drawing.Point(22, 49);
            this.lblStrongLastRead.Name = "lblStrongLastRead";
            this.lblStrongLastRead.Size = new System.Drawing.Size(306, 13);
            this.lblStrongLastRead.TabIndex = 15;
            this.lblStrongLastRead.Text = "This option may cause a slow performance in the import process";
            // 
            // chkEnableTrail
            // 
            this.chkEnableTrail.Location = new System.Drawing.Point(5, 24);
            this.chkEnableTrail.Name = "chkEnableTrail";
            this.chkEnableTrail.Properties.Caption = "Enable trailing information";
            this.chkEnableTrail.Size = new System.Drawing.Size(346, 19);
            this.chkEnableTrail.TabIndex = 14;
            // 
            // xtpRemoteSettings
            // 
            this.xtpRemoteSettings.Appearance.PageClient.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.xtpRemoteSettings.Appearance.PageClient.Options.UseBackColor = true;
            this.xtpRemoteSettings.Controls.Add(this.grpRemoteOptions);
            this.xtpRemoteSettings.Name = "xtpRemoteSettings";
            this.xtpRemoteSettings.Size = new System.Drawing.Size(376, 420);
            this.xtpRemoteSettings.Text = "Remote Settings";
            // 
            // grpRemoteOptions
            // 
            this.grpRemoteOptions.Controls.Add(this.lblTargetFolder);
            this.grpRemoteOptions.Controls.Add(this.txtTargetFolder);
            this.grpRemoteOptions.Controls.Add(this.btnTargetFolder);
            this.grpRemoteOptions.Controls.Add(this.cmbIntervalToWait);
            this.grpRemoteOptions.Controls.Add(this.speTimeToWait);
            this.grpRemoteOptions.Controls.Add(this.lblTimeToWait);
            this.grpRemoteOptions.Controls.Add(this.grpRemoteFolders);
            this.grpRemoteOptions.Controls.Add(this.chkUseRemoteSettings);
            this.grpRemoteOptions.Location = new System.Drawing.Point(4, 7);
            this.grpRemoteOptions.Name = "grpRemoteOptions";
            this.grpRemoteOptions.Size = new System.Drawing.Size(366, 291);
            this.grpRemoteOptions.TabIndex = 0;
            this.grpRemoteOptions.Text = "Remote Options";
            // 
            // lblTargetFolder
            // 
            this.lblTargetFolder.Location = new System.Drawing.Point(7, 210);
            this.lblTargetFolder.Name = "lblTargetFolder";
            this.lblTargetFolder.Size = new System.Drawing.Size(65, 13);
            this.lblTargetFolder.TabIndex = 9;
            this.lblTargetFolder.Text = "Target Folder";
            // 
            // txtTargetFolder
            // 
            this.txtTargetFolder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTargetFolder.Location = new System.Drawing.Point(7, 229);
            this.txtTargetFolder.Name = "txtTargetFolder";
            this.txtTargetFolder.Properties.ReadOnly = true;
            this.txtTargetFolder.Size = new System.Drawing.Size(310, 20);
            this.txtTargetFolder.TabIndex = 10;
            // 
            // btnTargetFolder
            // 
            this.btnTargetFolder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnTargetFolder.Location = new System.Drawing.Point(329, 229);
            this.btnTargetFolder.Name = "btnTargetFolder";
            this.btnTargetFolder.Size = new System.Drawing.Size(30, 20);
            this.btnTargetFolder.TabIndex = 11;
            this.btnTargetFolder.Text = "...";
            this.btnTargetFolder.Click += new System.EventHandler(this.btnTargetFolder_Click);
            // 
            // cmbIntervalToWait
            // 
            this.cmbIntervalToWait.Location = new System.Drawing.Point(257, 256);
            this.cmbIntervalToWait.Name = "cmbIntervalToWait";
            this.cmbIntervalToWait.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbIntervalToWait.Size = new System.Drawing.Size(92, 20);
            this.cmbIntervalToWait.TabIndex = 4;
            this.cmbIntervalToWait.SelectedIndexChanged += new System.EventHandler(this.cmbIntervalToWait_SelectedIndexChanged);
            // 
            // speTimeToWait
            // 
            this.speTimeToWait.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.speTimeToWait.Location = new System.Drawing.Point(200, 256);
            this.speTimeToWait.Name = "speTimeToWait";
            this.speTimeToWait.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.speTimeToWait.Properties.IsFloatValue = false;
            this.speTimeToWait.Properties.Mask.EditMask = "N00";
            this.speTimeToWait.Properties.MaxValue = new decimal(new int[] {
            24,
            0,
            0,
            0});
            this.speTimeToWait.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.speTimeToWait.Size = new System.Drawing.Size(50, 20);
            this.speTimeToWait.TabIndex = 3;
            // 
            // lblTimeToWait
            // 
            this.lblTimeToWait.Location = new System.Drawing.Point(7, 259);
            this.lblTimeToWait.Name = "lblTimeToWait";
            this.lblTimeToWait.Size = new System.Drawing.Size(137, 13);
            this.lblTimeToWait.TabIndex = 2;
            this.lblTimeToWait.Text = "Check remote folders every:";
            // 
            // grpRemoteFolders
            // 
            this.grpRemoteFolders.Controls.Add(this.lbRemoteFolders);
            this.grpRemoteFolders.Controls.Add(this.btnAddRemoteFolder);
            this.grpRemoteFolders.Controls.Add(this.btnRemoveRemoteFolder);
            this.grpRemoteFolders.Location = new System.Drawing.Point(7, 49);
            this.grpRemoteFolders.Name = "grpRemoteFolders";
            this.grpRemoteFolders.Size = new System.Drawing.Size(352, 155);
            this.grpRemoteFolders.TabIndex = 1;
            this.grpRemoteFolders.Text = "Remote Folders";
            // 
            // lbRemoteFolders
            // 
            this.lbRemoteFolders.Location = new System.Drawing.Point(5, 53);
            this.lbRemoteFolders.Name = "lbRemoteFolders";
            this.lbRemoteFolders.Size = new System.Drawing.Size(342, 95);
            this.lbRemoteFolders.TabIndex = 5;
            // 
            // btnAddRemoteFolder
            // 
            this.btnAddRemoteFolder.Image = global::ImportExport.Resources.Images.Add;
            this.btnAddRemoteFolder.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnAddRemoteFolder.Location = new System.Drawing.Point(5, 24);
            this.btnAddRemoteFolder.Name = "btnAddRemoteFolder";
            this.btnAddRemoteFolder.Size = new System.Drawing.Size(30, 23);
            this.btnAddRemoteFolder.TabIndex = 3;
            this.btnAddRemoteFolder.Click += new System.EventHandler(this.BtnAddRemoteFolder_Click);
            // 
            // btnRemoveRemoteFolder
            // 
            this.btnRemoveRemoteFolder.Image = global::ImportExport.Resources.Images.Remove;
            this.btnRemoveRemoteFolder.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnRemoveRemoteFolder.Location = new System.Drawing.Point(41, 24);
            this.btnRemoveRemoteFolder.Name = "btnRemoveRemoteFolder";
            this.btnRemoveRemoteFolder.Size = new System.Drawing.Size(30, 23);
            this.btnRemoveRemoteFolder.TabIndex = 4;
            this.btnRemoveRemoteFolder.Click += new System.EventHandler(this.BtnRemoveRemoteFolder_Click);
            // 
            // chkUseRemoteSettings
            // 
            this.chkUseRemoteSettings.Location = new System.Drawing.Point(5, 24);
            this.chkUseRemoteSettings.Name = "chkUseRemoteSettings";
            this.chkUseRemoteSettings.Properties.Caption = "Enable remote settings";
            this.chkUseRemoteSettings.Size = new System.Drawing.Size(276, 19);
            this.chkUseRemoteSettings.TabIndex = 0;
            this.chkUseRemoteSettings.CheckedChanged += new System.EventHandler(this.chkUseRemoteSettings_CheckedChanged);
            // 
            // MeterSyncSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(380, 488);
            this.ControlBox = false;
            this.Controls.Add(this.xtcMeterSyncSettings);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "MeterSyncSettings";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "MeterSyncSettings";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            ((System.ComponentModel.ISupportInitialize)(this.xtcMeterSyncSettings)).EndInit();
            this.xtcMeterSyncSettings.ResumeLayout(false);
            this.xtpImportSettings.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpFolders)).EndInit();
            this.grpFolders.ResumeLayout(false);
            this.grpFolders.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbImportFolder.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbOutputFolder.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbTrailSettings)).EndInit();
            this.gbTrailSettings.ResumeLayout(false);
            this.gbTrailSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spnTrailSize.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEnableTrail.Properties)).EndInit();
            this.xtpRemoteSettings.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpRemoteOptions)).EndInit();
            this.grpRemoteOptions.ResumeLayout(false);
            this.grpRemoteOptions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtTargetFolder.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbIntervalToWait.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.speTimeToWait.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpRemoteFolders)).EndInit();
            this.grpRemoteFolders.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lbRemoteFolders)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUseRemoteSettings.Properties)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
