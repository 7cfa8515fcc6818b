/*
 * Backs a DevExpress settings form for an import process, covering its import folders, success and
 * unsuccess folders, last-read validation flag and a remote-folder tab. Values are read from the
 * static ImportSettings properties, except the stored interval flag, which is a system setting
 * fetched and saved through ISystemSettingsService. The constructor builds the controls and
 * captions, and the Load event then calls LoadData to fill them. The OK button writes the controls
 * back and calls LoadData again. Two rules run on the remote tab: the remote checkbox switches its
 * editors on or off, and the interval combo sets the spin editor's maximum.
 */
#region Directives

using System;
using System.Collections.Generic;
using DevExpress.XtraEditors;
using Meldelia.SynoVan.Application.ImportExport.Core.Settings;
using Meldelia.SynoVan.Domain.MainModule;
using Meldelia.SynoVan.Domain.MainModule.Entities;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Globalization.Resources;
using Meldelia.SynoVan.Infrastructure.CrossCutting.IoC;
using Meldelia.SynoVan.Winforms.Core;
using ImportExport.Net.Helpers;

#endregion

namespace ImportExport.Net
{
    /// <summary>
    /// Borderless, maximized form whose two add/remove folder lists are edited in place through the
    /// List&lt;string&gt; bound as each list box's DataSource.
    /// </summary>
    public class AMRDEFSettings : XtraForm
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="AMRDEFSettings" /> class.
        /// </summary>
        public AMRDEFSettings()
        {
            // InitializeComponent must run first, because InitializeCaptions writes to the
            // controls it creates; the localized captions then replace the designer's literal
            // texts.
            InitializeComponent();
            InitializeCaptions();

            // Data is loaded on Load rather than here, so the settings are read when the form is
            // shown, not when it is built.
            Load += AMRDEFSettings_Load;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Only forwards to LoadData; the OK handler also calls LoadData directly to refresh the
        /// form after saving.
        /// </summary>
        public void AMRDEFSettings_Load(object sender, EventArgs e)
        {
            LoadData();
        }

        /// <summary>
        ///     Initializes the captions.
        /// </summary>
        private void InitializeCaptions()
        {
            grpFolders.Text = Language.Caption_Folders;
            grpImportFolders.Text = Language.Caption_ImportFolders;
            grpGlobalSettings.Text = Language.Caption_GlobalSettings;
            lblSuccessFolder.Text = Language.Caption_SuccessFolder;
            lblUnSuccessFolder.Text = Language.Caption_UnSuccessFolder;
            btnOk.Text = Language.Caption_Save;
            btnCancel.Text = Language.Caption_Close;
            xtpImportSettings.Text = Language.Caption_ImportSettings;
            xtpRemoteSettings.Text = Language.Caption_RemoteSettings;
            grpRemoteOptions.Text = Language.Caption_RemoteOptions;
            chkUseRemoteSettings.Text = Language.Caption_EnableRemoteSettings;
            grpRemoteFolders.Text = Language.Caption_RemoteFolders;
            lblTimeToWait.Text = Language.Caption_CheckRemoteFolders;
            // The add order fixes the indexes: Hours is 0 and Minutes is 1. RemoteTimeInterval
            // stores SelectedIndex, so swapping these lines changes what saved values mean.
            cmbIntervalToWait.Properties.Items.Add(Language.Caption_Hours);
            cmbIntervalToWait.Properties.Items.Add(Language.Caption_Minutes);
            lblTargetFolder.Text = Language.Caption_TargetFolder;
        }


        /// <summary>
        ///     Loads the data.
        /// </summary>
        private void LoadData()
        {
            // The list bound here is the one the add and remove handlers later cast back from
            // DataSource and modify.
            lbFolders.DataSource = ImportSettings.AMRDEFPath;
            tbSuccessFolder.Text = ImportSettings.AMRDEFSuccessFolder;
            tbUnSuccessFolder.Text = ImportSettings.AMRDEFUnSuccessFolder;

            chkStrongLastRead.Checked = ImportSettings.AMRDEFStrongLastReadValidation;

            var systemSettingsService = IoCFactory.Resolve<ISystemSettingsService>();
            var settings = systemSettingsService.GetSystemSettings();
            // Find returns null when no setting has this parameter name, which the next block
            // handles.
            SystemSetting settingInterval = settings.Find(x => x.ParameterName == "AMRDEF_STORE_DATA_INTERVAL");

            // On first use the setting is created with "END" and stored, so BtnOk_Click can rely
            // on finding it later.
            if (settingInterval == null)
            {
                settingInterval = new SystemSetting() {ParameterName = "AMRDEF_STORE_DATA_INTERVAL", Value = "END"};
                systemSettingsService.AddSystemSettings(settingInterval);
            }

            // Only the exact string "END" ticks the box; "START" or any other stored value leaves
            // it unticked.
            chkEOI.Checked = settingInterval.Value == "END";

            // The parent of grpRemoteOptions is the remote settings tab page, so this shows that
            // tab's content.
            grpRemoteOptions.Parent.Visible = true;

            lbRemoteFolders.DataSource = ImportSettings.RemotePath;
            speTimeToWait.Value = ImportSettings.RemoteTimeToWatch;
            // Setting the index raises SelectedIndexChanged, which recomputes the spin editor's
            // maximum for hours or minutes.
            cmbIntervalToWait.SelectedIndex = ImportSettings.RemoteTimeInterval;
            txtTargetFolder.Text = ImportSettings.AMRDEFTargetFolder;
            chkUseRemoteSettings.Checked = ImportSettings.UseRemoteSettings;

            // Called directly so the enabled state matches the loaded checkbox even when Checked
            // did not change and CheckedChanged did not fire.
            CheckRemoteSettings();
        }

        /// <summary>
        /// Enables or disables all remote editors together from the single checkbox, then refreshes
        /// the interval bound.
        /// </summary>
        private void CheckRemoteSettings()
        {
            btnAddRemoteFolder.Enabled = chkUseRemoteSettings.Checked;
            btnRemoveRemoteFolder.Enabled = chkUseRemoteSettings.Checked;
            lbRemoteFolders.Enabled = chkUseRemoteSettings.Checked;
            speTimeToWait.Enabled = chkUseRemoteSettings.Checked;
            cmbIntervalToWait.Enabled = chkUseRemoteSettings.Checked;
            txtTargetFolder.Enabled = chkUseRemoteSettings.Checked;
            CheckIntervalBounds();
        }

        private void CheckIntervalBounds()
        {
            // Compares the combo's value with the localized Hours caption. Hours gives a maximum
            // of 24 and anything else gives 60; for example, Minutes allows 1 to 60, with the
            // minimum of 1 set in the designer.
            speTimeToWait.Properties.MaxValue = cmbIntervalToWait.EditValue.Equals(Language.Caption_Hours) ? 24 : 60;
        }

        /// <summary>
        ///     Handles the Click event of the btnAddFolder control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void BtnAddFolder_Click(object sender, EventArgs e)
        {
            using (FileFolderDialog fbd = new FileFolderDialog())
            {
                List<string> folderList = lbFolders.DataSource as List<string>;
                // Indexes the first folder, so this handler expects at least one import folder;
                // the remove handler refuses to act when only one folder is listed.
                fbd.InitialDirectory = folderList[0];
                if (fbd.ShowDialog() != System.Windows.Forms.DialogResult.Cancel)
                {
                    folderList.Add(fbd.SelectedPath);
                    // Clearing and rebinding the same list makes the list box re-read it, because
                    // a plain List<string> raises no change notifications.
                    lbFolders.DataSource = null;
                    lbFolders.DataSource = folderList;
                }
            }
        }


        /// <summary>
        ///     Handles the Click event of the btnRemoveFolder control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void BtnRemoveFolder_Click(object sender, EventArgs e)
        {
            // Nothing happens when no item is selected.
            if (lbFolders.SelectedItems.Count > 0)
            {
                List<string> folderList = lbFolders.DataSource as List<string>;

                //if there is just one do not allow to remove
                if (folderList.Count == 1)
                    return;

                foreach (object selectedItem in lbFolders.SelectedItems)
                {
                    // Remove drops only the first matching string, so a path listed twice keeps
                    // its other copy.
                    folderList.Remove(selectedItem as string);
                }
                lbFolders.DataSource = null;
                lbFolders.DataSource = folderList;
            }
        }

        /// <summary>
        ///     Handles the Click event of the btnOk control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void BtnOk_Click(object sender, EventArgs e)
        {
            // Writes back the same list instance that the add and remove handlers modified.
            List<string> folderList = lbFolders.DataSource as List<string>;

            ImportSettings.AMRDEFPath = folderList;
            ImportSettings.AMRDEFSuccessFolder = tbSuccessFolder.Text;
            ImportSettings.AMRDEFUnSuccessFolder = tbUnSuccessFolder.Text;

            ImportSettings.AMRDEFStrongLastReadValidation = chkStrongLastRead.Checked;

            var systemSettingsService = IoCFactory.Resolve<ISystemSettingsService>();
            var settings = systemSettingsService.GetSystemSettings();
            // The setting is expected to exist because LoadData creates it when missing.
            SystemSetting settingInterval = settings.Find(x => x.ParameterName == "AMRDEF_STORE_DATA_INTERVAL");

            if (chkEOI.Checked)
                settingInterval.Value = "END";
            else
                settingInterval.Value = "START";

            // The interval flag is saved as "END" or "START" before the remote values are checked.
            systemSettingsService.ModifySystemSettings(settingInterval);

            folderList = lbRemoteFolders.DataSource as List<string>;
            // When this check fails, the import values and the interval flag above are already
            // written, and returning skips only the remote values and the confirmation message.
            if (chkUseRemoteSettings.Checked && folderList.Count == 0)
            {
                PSMessageBox.Show("You must add at least one remote folder", "Error", PSButtons.Ok, PSIcon.Error);
                return;
            }
            ImportSettings.UseRemoteSettings = chkUseRemoteSettings.Checked;
            ImportSettings.RemotePath = folderList;
            // The spin editor has IsFloatValue off, so its decimal value holds a whole number and
            // the cast keeps it unchanged, for example 15m becomes 15.
            ImportSettings.RemoteTimeToWatch = (int)speTimeToWait.Value;
            // Stores the combo index, 0 for hours or 1 for minutes, as described where the items
            // are added.
            ImportSettings.RemoteTimeInterval = cmbIntervalToWait.SelectedIndex;

            ImportSettings.AMRDEFTargetFolder = txtTargetFolder.Text;

            PSMessageBox.Show(Language.Caption_Done, Language.Caption_Information, PSButtons.Ok, PSIcon.Info);

            // Reloading rereads every value from ImportSettings and the system settings and
            // reapplies the remote enabled state and interval bound.
            LoadData();
        }

        /// <summary>
        ///     Handles the Click event of the btnSuccessfolder control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void BtnSuccessfolder_Click(object sender, EventArgs e)
        {
            using (FileFolderDialog fbd = new FileFolderDialog())
            {
                // The dialog starts at the folder currently shown; the text box is read-only, so
                // this dialog is the only way to change it.
                fbd.InitialDirectory = tbSuccessFolder.Text;
                if (fbd.ShowDialog() != System.Windows.Forms.DialogResult.Cancel)
                {
                    tbSuccessFolder.Text = fbd.SelectedPath;
                }
            }
        }


        /// <summary>
        ///     Handles the Click event of the btnUnSuccessFolder control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void BtnUnSuccessFolder_Click(object sender, EventArgs e)
        {
            using (FileFolderDialog fbd = new FileFolderDialog())
            {
                // Same pattern as the success folder: the read-only text box changes only through
                // the dialog result.
                fbd.InitialDirectory = tbUnSuccessFolder.Text;
                if (fbd.ShowDialog() != System.Windows.Forms.DialogResult.Cancel)
                {
                    tbUnSuccessFolder.Text = fbd.SelectedPath;
                }
            }
        }

        /// <summary>
        ///     Handles the Click event of the btnCancel control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void BtnCancel_Click(object sender, EventArgs e)
        {
            // Closes whichever form is active in the application at that moment, which is not
            // required to be this instance.
            System.Windows.Forms.Form.ActiveForm.Close();
        }

        /// <summary>
        /// Keeps the remote editors' enabled state in step with the checkbox whenever the user
        /// toggles it.
        /// </summary>
        private void ChkUseRemoteSettings_CheckedChanged(object sender, EventArgs e)
        {
            CheckRemoteSettings();
        }

        /// <summary>
        /// Switching between hours and minutes updates the spin editor's upper limit right away.
        /// </summary>
        private void CmbIntervalToWait_SelectedIndexChanged(object sender, EventArgs e)
        {
            CheckIntervalBounds();
        }

        private void BtnAddRemoteFolder_Click(object sender, EventArgs e)
        {
            using (FileFolderDialog fbd = new FileFolderDialog())
            {
                List<string> folderList = lbRemoteFolders.DataSource as List<string>;
                // Unlike the import list, the remote list may be empty, so the first folder is
                // used as the start directory only when one exists.
                if (folderList.Count > 0)
                {
                    fbd.InitialDirectory = folderList[0];
                }
                if (fbd.ShowDialog() != System.Windows.Forms.DialogResult.Cancel)
                {
                    // The new path is added to the bound list and the list box is rebound so it
                    // shows the change.
                    folderList.Add(fbd.SelectedPath);
                    lbRemoteFolders.DataSource = null;
                    lbRemoteFolders.DataSource = folderList;
                }
            }
        }

        private void BtnRemoveRemoteFolder_Click(object sender, EventArgs e)
        {
            // Any exception during removal is swallowed, so the list keeps whatever removals
            // completed before it.
            try
            {
                if (lbRemoteFolders.SelectedItems.Count > 0)
                {
                    List<string> folderList = lbRemoteFolders.DataSource as List<string>;
                    foreach (object selectedItem in lbRemoteFolders.SelectedItems)
                    {
                        // As with the import list, only the first matching string is removed, and
                        // an empty remote list is allowed here.
                        folderList.Remove(selectedItem as string);
                    }
                    lbRemoteFolders.DataSource = null;
                    lbRemoteFolders.DataSource = folderList;
                }
            }
            catch { }
        }

        private void btnTargetFolder_Click(object sender, EventArgs e)
        {
            using (FileFolderDialog fbd = new FileFolderDialog())
            {
                // The target folder starts from its current text and changes only when the dialog
                // is not cancelled.
                fbd.InitialDirectory = txtTargetFolder.Text;
                if (fbd.ShowDialog() != System.Windows.Forms.DialogResult.Cancel)
                {
                    txtTargetFolder.Text = fbd.SelectedPath;
                }
            }
        }

        #endregion

        #region Private fields

        /// <summary>
        ///     The components
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        ///     The folders
        /// </summary>
        private ListBoxControl lbFolders;

        /// <summary>
        ///     The add folder
        /// </summary>
        private SimpleButton btnAddFolder;

        /// <summary>
        ///     The remove folder
        /// </summary>
        private SimpleButton btnRemoveFolder;

        /// <summary>
        ///     The cancel button
        /// </summary>
        private SimpleButton btnCancel;

        /// <summary>
        ///     The ok button
        /// </summary>
        private SimpleButton btnOk;

        /// <summary>
        ///     The lbl success folder
        /// </summary>
        private LabelControl lblSuccessFolder;

        /// <summary>
        ///     The tb success folder
        /// </summary>
        private TextEdit tbSuccessFolder;

        /// <summary>
        ///     The btnsuccessfolder
        /// </summary>
        private SimpleButton btnSuccessfolder;

        /// <summary>
        ///     The buttun un success folder
        /// </summary>
        private SimpleButton btnUnSuccessFolder;

        /// <summary>
        ///     The tb un success folder
        /// </summary>
        private TextEdit tbUnSuccessFolder;

        /// <summary>
        ///     The lbl un success folder
        /// </summary>
        private LabelControl lblUnSuccessFolder;

        /// <summary>
        /// Hidden in the designer together with grpGlobalSettings, yet LoadData still sets it and
        /// BtnOk_Click still saves its state.
        /// </summary>
        private CheckEdit chkEOI;

        private GroupControl grpImportFolders;
        private GroupControl grpFolders;
        private GroupControl grpGlobalSettings;
        private GroupControl grpLastReadValidation;
        private LabelControl lblStrongLastRead;
        private CheckEdit chkStrongLastRead;

        private DevExpress.XtraTab.XtraTabControl xtcAMRDFSettings;
        private DevExpress.XtraTab.XtraTabPage xtpImportSettings;
        private DevExpress.XtraTab.XtraTabPage xtpRemoteSettings;
        private GroupControl grpRemoteOptions;
        private CheckEdit chkUseRemoteSettings;
        private GroupControl grpRemoteFolders;
        private SimpleButton btnAddRemoteFolder;
        private SimpleButton btnRemoveRemoteFolder;
        private ListBoxControl lbRemoteFolders;
        private LabelControl lblTimeToWait;
        private SpinEdit speTimeToWait;
        private ComboBoxEdit cmbIntervalToWait;
        private LabelControl lblTargetFolder;
        private TextEdit txtTargetFolder;
        private SimpleButton btnTargetFolder;

        #endregion Private fields

        #region Private Methods

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on an explicit dispose call, then base
            // disposal runs in either case.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        ///     Required method for Designer support - do not modify
        ///     the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lbFolders = new DevExpress.XtraEditors.ListBoxControl();
            this.btnAddFolder = new DevExpress.XtraEditors.SimpleButton();
            this.btnRemoveFolder = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnOk = new DevExpress.XtraEditors.SimpleButton();
            this.lblSuccessFolder = new DevExpress.XtraEditors.LabelControl();
            this.tbSuccessFolder = new DevExpress.XtraEditors.TextEdit();
            this.btnSuccessfolder = new DevExpress.XtraEditors.SimpleButton();
            this.btnUnSuccessFolder = new DevExpress.XtraEditors.SimpleButton();
            this.tbUnSuccessFolder = new DevExpress.XtraEditors.TextEdit();
            this.lblUnSuccessFolder = new DevExpress.XtraEditors.LabelControl();
            this.chkEOI = new DevExpress.XtraEditors.CheckEdit();
            this.grpImportFolders = new DevExpress.XtraEditors.GroupControl();
            this.grpFolders = new DevExpress.XtraEditors.GroupControl();
            this.grpGlobalSettings = new DevExpress.XtraEditors.GroupControl();
            this.grpLastReadValidation = new DevExpress.XtraEditors.GroupControl();
            this.lblStrongLastRead = new DevExpress.XtraEditors.LabelControl();
            this.chkStrongLastRead = new DevExpress.XtraEditors.CheckEdit();
            this.xtcAMRDFSettings = new DevExpress.XtraTab.XtraTabControl();
            this.xtpImportSettings = new DevExpress.XtraTab.XtraTabPage();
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
            ((System.ComponentModel.ISupportInitialize)(this.lbFolders)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbSuccessFolder.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbUnSuccessFolder.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEOI.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpImportFolders)).BeginInit();
            this.grpImportFolders.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpFolders)).BeginInit();
            this.grpFolders.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpGlobalSettings)).BeginInit();
            this.grpGlobalSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpLastReadValidation)).BeginInit();
            this.grpLastReadValidation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkStrongLastRead.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtcAMRDFSettings)).BeginInit();
            this.xtcAMRDFSettings.SuspendLayout();
            this.xtpImportSettings.SuspendLayout();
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
            // lbFolders
            // 
            this.lbFolders.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.lbFolders.HorizontalScrollbar = true;
            this.lbFolders.Location = new System.Drawing.Point(5, 54);
            this.lbFolders.MinimumSize = new System.Drawing.Size(346, 95);
            this.lbFolders.Name = "lbFolders";
            this.lbFolders.Size = new System.Drawing.Size(346, 95);
            this.lbFolders.TabIndex = 0;
            // 
            // btnAddFolder
            // 
            this.btnAddFolder.Image = global::ImportExport.Resources.Images.Add;
            this.btnAddFolder.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleRight;
            this.btnAddFolder.Location = new System.Drawing.Point(5, 25);
            this.btnAddFolder.Name = "btnAddFolder";
            this.btnAddFolder.Size = new System.Drawing.Size(30, 23);
            this.btnAddFolder.TabIndex = 1;
            this.btnAddFolder.Click += new System.EventHandler(this.BtnAddFolder_Click);
            // 
            // btnRemoveFolder
            // 
            this.btnRemoveFolder.Image = global::ImportExport.Resources.Images.Remove;
            this.btnRemoveFolder.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleRight;
            this.btnRemoveFolder.Location = new System.Drawing.Point(41, 25);
            this.btnRemoveFolder.Name = "btnRemoveFolder";
            this.btnRemoveFolder.Size = new System.Drawing.Size(30, 23);
            this.btnRemoveFolder.TabIndex = 2;
            this.btnRemoveFolder.Click += new System.EventHandler(this.BtnRemoveFolder_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(293, 453);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.BtnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.Location = new System.Drawing.Point(212, 453);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 4;
            this.btnOk.Text = "Ok";
            this.btnOk.Click += new System.EventHandler(this.BtnOk_Click);
            // 
            // lblSuccessFolder
            // 
            this.lblSuccessFolder.Location = new System.Drawing.Point(5, 25);
            this.lblSuccessFolder.Name = "lblSuccessFolder";
            this.lblSuccessFolder.Size = new System.Drawing.Size(71, 13);
            this.lblSuccessFolder.TabIndex = 6;
            this.lblSuccessFolder.Text = "Success Folder";
            // 
            // tbSuccessFolder
            // 
            this.tbSuccessFolder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tbSuccessFolder.Location = new System.Drawing.Point(5, 44);
            this.tbSuccessFolder.Name = "tbSuccessFolder";
            this.tbSuccessFolder.Properties.ReadOnly = true;
            this.tbSuccessFolder.Size = new System.Drawing.Size(310, 20);
            this.tbSuccessFolder.TabIndex = 7;
            // 
            // btnSuccessfolder
            // 
            this.btnSuccessfolder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSuccessfolder.Location = new System.Drawing.Point(321, 44);
            this.btnSuccessfolder.Name = "btnSuccessfolder";
            this.btnSuccessfolder.Size = new System.Drawing.Size(30, 20);
            this.btnSuccessfolder.TabIndex = 8;
            this.btnSuccessfolder.Text = "...";
            this.btnSuccessfolder.Click += new System.EventHandler(this.BtnSuccessfolder_Click);
            // 
            // btnUnSuccessFolder
            // 
            this.btnUnSuccessFolder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnUnSuccessFolder.Location = new System.Drawing.Point(321, 96);
            this.btnUnSuccessFolder.Name = "btnUnSuccessFolder";
            this.btnUnSuccessFolder.Size = new System.Drawing.Size(30, 20);
            this.btnUnSuccessFolder.TabIndex = 11;
            this.btnUnSuccessFolder.Text = "...";
            this.btnUnSuccessFolder.Click += new System.EventHandler(this.BtnUnSuccessFolder_Click);
            // 
            // tbUnSuccessFolder
            // 
            this.tbUnSuccessFolder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tbUnSuccessFolder.Location = new System.Drawing.Point(5, 96);
            this.tbUnSuccessFolder.Name = "tbUnSuccessFolder";
            this.tbUnSuccessFolder.Properties.ReadOnly = true;
            this.tbUnSuccessFolder.Size = new System.Drawing.Size(310, 20);
            this.tbUnSuccessFolder.TabIndex = 10;
            // 
            // lblUnSuccessFolder
            // 
            this.lblUnSuccessFolder.Location = new System.Drawing.Point(5, 77);
            this.lblUnSuccessFolder.Name = "lblUnSuccessFolder";
            this.lblUnSuccessFolder.Size = new System.Drawing.Size(84, 13);
            this.lblUnSuccessFolder.TabIndex = 9;
            this.lblUnSuccessFolder.Text = "UnSuccess Folder";
            // 
            // chkEOI
            // 
            this.chkEOI.Location = new System.Drawing.Point(5, 25);
            this.chkEOI.Name = "chkEOI";
            this.chkEOI.Properties.Caption = "Store Data at End of Interval";
            this.chkEOI.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.chkEOI.Size = new System.Drawing.Size(346, 19);
            this.chkEOI.TabIndex = 12;
            this.chkEOI.Visible = false;
            // 
            // grpImportFolders
            // 
            this.grpImportFolders.Controls.Add(this.btnAddFolder);
            this.grpImportFolders.Controls.Add(this.lbFolders);
            this.grpImportFolders.Controls.Add(this.btnRemoveFolder);
            this.grpImportFolders.Location = new System.Drawing.Point(7, 3);
            this.grpImportFolders.Name = "grpImportFolders";
            this.grpImportFolders.Size = new System.Drawing.Size(356, 156);
            this.grpImportFolders.TabIndex = 13;
            this.grpImportFolders.Text = "Import Folders";
            // 
            // grpFolders
            // 
            this.grpFolders.Controls.Add(this.lblSuccessFolder);
            this.grpFolders.Controls.Add(this.tbSuccessFolder);
            this.grpFolders.Controls.Add(this.btnSuccessfolder);
            this.grpFolders.Controls.Add(this.btnUnSuccessFolder);
            this.grpFolders.Controls.Add(this.lblUnSuccessFolder);
            this.grpFolders.Controls.Add(this.tbUnSuccessFolder);
            this.grpFolders.Location = new System.Drawing.Point(7, 165);
            this.grpFolders.Name = "grpFolders";
            this.grpFolders.Size = new System.Drawing.Size(356, 127);
            this.grpFolders.TabIndex = 14;
            this.grpFolders.Text = "Folders";
            // 
            // grpGlobalSettings
            // 
            this.grpGlobalSettings.Controls.Add(this.chkEOI);
            this.grpGlobalSettings.Location = new System.Drawing.Point(6, 373);
            this.grpGlobalSettings.Name = "grpGlobalSettings";
            this.grpGlobalSettings.Size = new System.Drawing.Size(356, 52);
            this.grpGlobalSettings.TabIndex = 15;
            this.grpGlobalSettings.Text = "Global Settings";
            this.grpGlobalSettings.Visible = false;
            // 
            // grpLastReadValidation
            // 
            this.grpLastReadValidation.Controls.Add(this.lblStrongLastRead);
            this.grpLastReadValidation.Controls.Add(this.chkStrongLastRead);
            this.grpLastReadValidation.Location = new System.Drawing.Point(7, 298);
            this.grpLastReadValidation.Name = "grpLastReadValidation";
            this.grpLastReadValidation.Size = new System.Drawing.Size(355, 69);
            this.grpLastReadValidation.TabIndex = 16;
            this.grpLastReadValidation.Text = "Last Read Validations";
            // 
            // lblStrongLastRead
            // 
            this.lblStrongLastRead.Location = new System.Drawing.Point(21, 47);
            this.lblStrongLastRead.Name = "lblStrongLastRead";
            this.lblStrongLastRead.Size = new System.Drawing.Size(306, 13);
            this.lblStrongLastRead.TabIndex = 15;
            this.lblStrongLastRead.Text = "This option may cause a slow performance in the import process";
            // 
            // chkStrongLastRead
            // 
            this.chkStrongLastRead.Location = new System.Drawing.Point(5, 24);
            this.chkStrongLastRead.Name = "chkStrongLastRead";
            this.chkStrongLastRead.Properties.Caption = "Apply strong last read validation";
            this.chkStrongLastRead.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.chkStrongLastRead.Size = new System.Drawing.Size(346, 19);
            this.chkStrongLastRead.TabIndex = 14;
            // 
            // xtcAMRDFSettings
            // 
            this.xtcAMRDFSettings.Appearance.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.xtcAMRDFSettings.Appearance.Options.UseBackColor = true;
            this.xtcAMRDFSettings.Dock = System.Windows.Forms.DockStyle.Top;
            this.xtcAMRDFSettings.Location = new System.Drawing.Point(0, 0);
            this.xtcAMRDFSettings.Name = "xtcAMRDFSettings";
            this.xtcAMRDFSettings.PaintStyleName = "Standard";
            this.xtcAMRDFSettings.SelectedTabPage = this.xtpImportSettings;
            this.xtcAMRDFSettings.Size = new System.Drawing.Size(380, 444);
            this.xtcAMRDFSettings.TabIndex = 17;
            this.xtcAMRDFSettings.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtpImportSettings,
            this.xtpRemoteSettings});
            // 
            // xtpImportSettings
            // 
            this.xtpImportSettings.Appearance.PageClient.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.xtpImportSettings.Appearance.PageClient.Options.UseBackColor = true;
            this.xtpImportSettings.Controls.Add(this.grpImportFolders);
            this.xtpImportSettings.Controls.Add(this.grpLastReadValidation);
            this.xtpImportSettings.Controls.Add(this.grpFolders);
            this.xtpImportSettings.Controls.Add(this.grpGlobalSettings);
            this.xtpImportSettings.Name = "xtpImportSettings";
            this.xtpImportSettings.Size = new System.Drawing.Size(376, 420);
            this.xtpImportSettings.Text = "Import Settings";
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
            this.cmbIntervalToWait.SelectedIndexChanged += new System.EventHandler(this.CmbIntervalToWait_SelectedIndexChanged);
            // 
            // speTimeToWait
            // 
            this.speTimeToWait.EditValue = ((decimal)(new decimal(new int[] {
            1,
            0,
            0,
            0})));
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
            this.btnAddRemoteFolder.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleRight;
            this.btnAddRemoteFolder.Location = new System.Drawing.Point(5, 24);
            this.btnAddRemoteFolder.Name = "btnAddRemoteFolder";
            this.btnAddRemoteFolder.Size = new System.Drawing.Size(30, 23);
            this.btnAddRemoteFolder.TabIndex = 3;
            this.btnAddRemoteFolder.Click += new System.EventHandler(this.BtnAddRemoteFolder_Click);
            // 
            // btnRemoveRemoteFolder
            // 
            this.btnRemoveRemoteFolder.Image = global::ImportExport.Resources.Images.Remove;
            this.btnRemoveRemoteFolder.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleRight;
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
            this.chkUseRemoteSettings.CheckedChanged += new System.EventHandler(this.ChkUseRemoteSettings_CheckedChanged);
            // 
            // AMRDEFSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(380, 488);
            this.Controls.Add(this.xtcAMRDFSettings);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AMRDEFSettings";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "AMRDEFSettings";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            ((System.ComponentModel.ISupportInitialize)(this.lbFolders)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbSuccessFolder.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbUnSuccessFolder.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEOI.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpImportFolders)).EndInit();
            this.grpImportFolders.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpFolders)).EndInit();
            this.grpFolders.ResumeLayout(false);
            this.grpFolders.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpGlobalSettings)).EndInit();
            this.grpGlobalSettings.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpLastReadValidation)).EndInit();
            this.grpLastReadValidation.ResumeLayout(false);
            this.grpLastReadValidation.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkStrongLastRead.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtcAMRDFSettings)).EndInit();
            this.xtcAMRDFSettings.ResumeLayout(false);
            this.xtpImportSettings.ResumeLayout(false);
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

        #endregion Private Methods

    }
}
