namespace ImportExport.Net
{
    partial class CMEPExportSettings
    {

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnOk = new DevExpress.XtraEditors.SimpleButton();
            this.xtcSettings = new DevExpress.XtraTab.XtraTabControl();
            this.xtpGeneral = new DevExpress.XtraTab.XtraTabPage();
            this.grpExportFormat = new DevExpress.XtraEditors.GroupControl();
            this.rdbConsumptionValue = new System.Windows.Forms.RadioButton();
            this.rdbTraditionalFormat = new System.Windows.Forms.RadioButton();
            this.rdbOneValueTotalized = new System.Windows.Forms.RadioButton();
            this.grpGlobalSettings = new DevExpress.XtraEditors.GroupControl();
            this.chkAppendSuffix = new DevExpress.XtraEditors.CheckEdit();
            this.lblDeviceID = new DevExpress.XtraEditors.LabelControl();
            this.cbeDeviceID = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cbeReceiverCustomerID = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblReceiverCustomerID = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.cmbExportDataAt = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblExportData = new DevExpress.XtraEditors.LabelControl();
            this.cmbExportDataType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.grpFolders = new DevExpress.XtraEditors.GroupControl();
            this.tbExportFolder = new DevExpress.XtraEditors.TextEdit();
            this.lblExportFolder = new DevExpress.XtraEditors.LabelControl();
            this.btnSuccessfolder = new DevExpress.XtraEditors.SimpleButton();
            this.xtpRemote = new DevExpress.XtraTab.XtraTabPage();
            this.grpRemoteOptions = new DevExpress.XtraEditors.GroupControl();
            this.cmbIntervalToWait = new DevExpress.XtraEditors.ComboBoxEdit();
            this.speTimeToWait = new DevExpress.XtraEditors.SpinEdit();
            this.lblTimeToWait = new DevExpress.XtraEditors.LabelControl();
            this.btnRemoteFolder = new DevExpress.XtraEditors.SimpleButton();
            this.tbRemoteFolder = new DevExpress.XtraEditors.TextEdit();
            this.lblRemoteFolder = new DevExpress.XtraEditors.LabelControl();
            this.chkUseRemoteSettings = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.xtcSettings)).BeginInit();
            this.xtcSettings.SuspendLayout();
            this.xtpGeneral.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpExportFormat)).BeginInit();
            this.grpExportFormat.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpGlobalSettings)).BeginInit();
            this.grpGlobalSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkAppendSuffix.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbeDeviceID.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbeReceiverCustomerID.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbExportDataAt.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbExportDataType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpFolders)).BeginInit();
            this.grpFolders.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbExportFolder.Properties)).BeginInit();
            this.xtpRemote.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpRemoteOptions)).BeginInit();
            this.grpRemoteOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbIntervalToWait.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.speTimeToWait.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbRemoteFolder.Properties)).BeginInit();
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
            // xtcSettings
            // 
            this.xtcSettings.Appearance.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.xtcSettings.Appearance.Options.UseBackColor = true;
            this.xtcSettings.Location = new System.Drawing.Point(6, 4);
            this.xtcSettings.Name = "xtcSettings";
            this.xtcSettings.PaintStyleName = "Standard";
            this.xtcSettings.SelectedTabPage = this.xtpGeneral;
            this.xtcSettings.Size = new System.Drawing.Size(373, 443);
            this.xtcSettings.TabIndex = 15;
            this.xtcSettings.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtpGeneral,
            this.xtpRemote});
            // 
            // xtpGeneral
            // 
            this.xtpGeneral.Appearance.PageClient.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.xtpGeneral.Appearance.PageClient.Options.UseBackColor = true;
            this.xtpGeneral.Controls.Add(this.grpExportFormat);
            this.xtpGeneral.Controls.Add(this.grpGlobalSettings);
            this.xtpGeneral.Controls.Add(this.grpFolders);
            this.xtpGeneral.Name = "xtpGeneral";
            this.xtpGeneral.Size = new System.Drawing.Size(369, 419);
            this.xtpGeneral.Text = "General";
            // 
            // grpExportFormat
            // 
            this.grpExportFormat.Controls.Add(this.rdbConsumptionValue);
            this.grpExportFormat.Controls.Add(this.rdbTraditionalFormat);
            this.grpExportFormat.Controls.Add(this.rdbOneValueTotalized);
            this.grpExportFormat.Location = new System.Drawing.Point(5, 272);
            this.grpExportFormat.Name = "grpExportFormat";
            this.grpExportFormat.Size = new System.Drawing.Size(356, 85);
            this.grpExportFormat.TabIndex = 16;
            this.grpExportFormat.Text = "Export Format";
            // 
            // rdbConsumptionValue
            // 
            this.rdbConsumptionValue.AutoSize = true;
            this.rdbConsumptionValue.Location = new System.Drawing.Point(6, 57);
            this.rdbConsumptionValue.Name = "rdbConsumptionValue";
            this.rdbConsumptionValue.Size = new System.Drawing.Size(167, 17);
            this.rdbConsumptionValue.TabIndex = 2;
            this.rdbConsumptionValue.Text = "Consumption calculated value";
            this.rdbConsumptionValue.UseVisualStyleBackColor = true;
            // 
            // rdbTraditionalFormat
            // 
            this.rdbTraditionalFormat.AutoSize = true;
            this.rdbTraditionalFormat.Checked = true;
            this.rdbTraditionalFormat.Location = new System.Drawing.Point(200, 34);
            this.rdbTraditionalFormat.Name = "rdbTraditionalFormat";
            this.rdbTraditionalFormat.Size = new System.Drawing.Size(110, 17);
            this.rdbTraditionalFormat.TabIndex = 1;
            this.rdbTraditionalFormat.TabStop = true;
            this.rdbTraditionalFormat.Text = "Traditional format";
            this.rdbTraditionalFormat.UseVisualStyleBackColor = true;
            // 
            // rdbOneValueTotalized
            // 
            this.rdbOneValueTotalized.AutoSize = true;
            this.rdbOneValueTotalized.Location = new System.Drawing.Point(6, 34);
            this.rdbOneValueTotalized.Name = "rdbOneValueTotalized";
            this.rdbOneValueTotalized.Size = new System.Drawing.Size(118, 17);
            this.rdbOneValueTotalized.TabIndex = 0;
            this.rdbOneValueTotalized.Text = "One value totalized";
            this.rdbOneValueTotalized.UseVisualStyleBackColor = true;
            // 
            // grpGlobalSettings
            // 
            this.grpGlobalSettings.Controls.Add(this.chkAppendSuffix);
            this.grpGlobalSettings.Controls.Add(this.lblDeviceID);
            this.grpGlobalSettings.Controls.Add(this.cbeDeviceID);
            this.grpGlobalSettings.Controls.Add(this.cbeReceiverCustomerID);
            this.grpGlobalSettings.Controls.Add(this.lblReceiverCustomerID);
            this.grpGlobalSettings.Controls.Add(this.labelControl1);
            this.grpGlobalSettings.Controls.Add(this.cmbExportDataAt);
            this.grpGlobalSettings.Controls.Add(this.lblExportData);
            this.grpGlobalSettings.Controls.Add(this.cmbExportDataType);
            this.grpGlobalSettings.Location = new System.Drawing.Point(5, 90);
            this.grpGlobalSettings.Name = "grpGlobalSettings";
            this.grpGlobalSettings.Size = new System.Drawing.Size(356, 176);
            this.grpGlobalSettings.TabIndex = 15;
            this.grpGlobalSettings.Text = "Global Settings";
            // 
            // chkAppendSuffix
            // 
            this.chkAppendSuffix.Location = new System.Drawing.Point(3, 127);
            this.chkAppendSuffix.Name = "chkAppendSuffix";
            this.chkAppendSuffix.Properties.Appearance.Options.UseTextOptions = true;
            this.chkAppendSuffix.Properties.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.chkAppendSuffix.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.chkAppendSuffix.Properties.Caption = "Append the REG suffix to the UOM value for the selected registers in the Configuration - Device channels, registers and events - Registers window in the Use in CMEP export column.";
            this.chkAppendSuffix.Size = new System.Drawing.Size(348, 43);
            this.chkAppendSuffix.TabIndex = 17;
            // 
            // lblDeviceID
            // 
            this.lblDeviceID.Location = new System.Drawing.Point(5, 108);
            this.lblDeviceID.Name = "lblDeviceID";
            this.lblDeviceID.Size = new System.Drawing.Size(101, 13);
            this.lblDeviceID.TabIndex = 16;
            this.lblDeviceID.Text = "Device ID is stored in";
            // 
            // cbeDeviceID
            // 
            this.cbeDeviceID.Location = new System.Drawing.Point(178, 105);
            this.cbeDeviceID.Name = "cbeDeviceID";
            this.cbeDeviceID.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbeDeviceID.Size = new System.Drawing.Size(173, 20);
            this.cbeDeviceID.TabIndex = 15;
            // 
            // cbeReceiverCustomerID
            // 
            this.cbeReceiverCustomerID.Location = new System.Drawing.Point(178, 79);
            this.cbeReceiverCustomerID.Name = "cbeReceiverCustomerID";
            this.cbeReceiverCustomerID.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbeReceiverCustomerID.Size = new System.Drawing.Size(173, 20);
            this.cbeReceiverCustomerID.TabIndex = 14;
            // 
            // lblReceiverCustomerID
            // 
            this.lblReceiverCustomerID.Location = new System.Drawing.Point(5, 82);
            this.lblReceiverCustomerID.Name = "lblReceiverCustomerID";
            this.lblReceiverCustomerID.Size = new System.Drawing.Size(160, 13);
            this.lblReceiverCustomerID.TabIndex = 13;
            this.lblReceiverCustomerID.Text = "Receiver Customer ID is stored in";
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(5, 56);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(71, 13);
            this.labelControl1.TabIndex = 11;
            this.labelControl1.Text = "Export LP data";
            // 
            // cmbExportDataAt
            // 
            this.cmbExportDataAt.EditValue = "At the start of interval";
            this.cmbExportDataAt.Location = new System.Drawing.Point(178, 53);
            this.cmbExportDataAt.Name = "cmbExportDataAt";
            this.cmbExportDataAt.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbExportDataAt.Properties.Items.AddRange(new object[] {
            "At the start of interval",
            "At the end of interval"});
            this.cmbExportDataAt.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cmbExportDataAt.Size = new System.Drawing.Size(173, 20);
            this.cmbExportDataAt.TabIndex = 12;
            // 
            // lblExportData
            // 
            this.lblExportData.Location = new System.Drawing.Point(5, 28);
            this.lblExportData.Name = "lblExportData";
            this.lblExportData.Size = new System.Drawing.Size(71, 13);
            this.lblExportData.TabIndex = 9;
            this.lblExportData.Text = "Export data in ";
            // 
            // cmbExportDataType
            // 
            this.cmbExportDataType.EditValue = "Raw";
            this.cmbExportDataType.Location = new System.Drawing.Point(178, 25);
            this.cmbExportDataType.Name = "cmbExportDataType";
            this.cmbExportDataType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbExportDataType.Properties.Items.AddRange(new object[] {
            "Raw",
            "Usage"});
            this.cmbExportDataType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cmbExportDataType.Size = new System.Drawing.Size(173, 20);
            this.cmbExportDataType.TabIndex = 10;
            // 
            // grpFolders
            // 
            this.grpFolders.Controls.Add(this.tbExportFolder);
            this.grpFolders.Controls.Add(this.lblExportFolder);
            this.grpFolders.Controls.Add(this.btnSuccessfolder);
            this.grpFolders.Location = new System.Drawing.Point(5, 3);
            this.grpFolders.Name = "grpFolders";
            this.grpFolders.Size = new System.Drawing.Size(356, 81);
            this.grpFolders.TabIndex = 14;
            this.grpFolders.Text = "Folders";
            // 
            // tbExportFolder
            // 
            this.tbExportFolder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbExportFolder.Location = new System.Drawing.Point(5, 48);
            this.tbExportFolder.Name = "tbExportFolder";
            this.tbExportFolder.Properties.ReadOnly = true;
            this.tbExportFolder.Size = new System.Drawing.Size(310, 20);
            this.tbExportFolder.TabIndex = 7;
            // 
            // lblExportFolder
            // 
            this.lblExportFolder.Location = new System.Drawing.Point(5, 29);
            this.lblExportFolder.Name = "lblExportFolder";
            this.lblExportFolder.Size = new System.Drawing.Size(65, 13);
            this.lblExportFolder.TabIndex = 6;
            this.lblExportFolder.Text = "Export Folder";
            // 
            // btnSuccessfolder
            // 
            this.btnSuccessfolder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSuccessfolder.Location = new System.Drawing.Point(321, 48);
            this.btnSuccessfolder.Name = "btnSuccessfolder";
            this.btnSuccessfolder.Size = new System.Drawing.Size(30, 20);
            this.btnSuccessfolder.TabIndex = 8;
            this.btnSuccessfolder.Text = "...";
            this.btnSuccessfolder.Click += new System.EventHandler(this.BtnSuccessfolder_Click);
            // 
            // xtpRemote
            // 
            this.xtpRemote.Controls.Add(this.grpRemoteOptions);
            this.xtpRemote.Name = "xtpRemote";
            this.xtpRemote.Size = new System.Drawing.Size(369, 419);
            this.xtpRemote.Text = "Remote";
            // 
            // grpRemoteOptions
            // 
            this.grpRemoteOptions.Controls.Add(this.cmbIntervalToWait);
            this.grpRemoteOptions.Controls.Add(this.speTimeToWait);
            this.grpRemoteOptions.Controls.Add(this.lblTimeToWait);
            this.grpRemoteOptions.Controls.Add(this.btnRemoteFolder);
            this.grpRemoteOptions.Controls.Add(this.tbRemoteFolder);
            this.grpRemoteOptions.Controls.Add(this.lblRemoteFolder);
            this.grpRemoteOptions.Controls.Add(this.chkUseRemoteSettings);
            this.grpRemoteOptions.Location = new System.Drawing.Point(5, 3);
            this.grpRemoteOptions.Name = "grpRemoteOptions";
            this.grpRemoteOptions.Size = new System.Drawing.Size(356, 119);
            this.grpRemoteOptions.TabIndex = 15;
            this.grpRemoteOptions.Text = "Remote Options";
            // 
            // cmbIntervalToWait
            // 
            this.cmbIntervalToWait.Location = new System.Drawing.Point(259, 91);
            this.cmbIntervalToWait.Name = "cmbIntervalToWait";
            this.cmbIntervalToWait.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbIntervalToWait.Size = new System.Drawing.Size(92, 20);
            this.cmbIntervalToWait.TabIndex = 6;
            this.cmbIntervalToWait.SelectedIndexChanged += new System.EventHandler(this.CmbIntervalToWait_SelectedIndexChanged);
            // 
            // speTimeToWait
            // 
            this.speTimeToWait.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.speTimeToWait.Location = new System.Drawing.Point(202, 91);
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
            this.speTimeToWait.TabIndex = 5;
            // 
            // lblTimeToWait
            // 
            this.lblTimeToWait.Location = new System.Drawing.Point(7, 94);
            this.lblTimeToWait.Name = "lblTimeToWait";
            this.lblTimeToWait.Size = new System.Drawing.Size(137, 13);
            this.lblTimeToWait.TabIndex = 4;
            this.lblTimeToWait.Text = "Check remote folders every:";
            // 
            // btnRemoteFolder
            // 
            this.btnRemoteFolder.Location = new System.Drawing.Point(321, 68);
            this.btnRemoteFolder.Name = "btnRemoteFolder";
            this.btnRemoteFolder.Size = new System.Drawing.Size(30, 20);
            this.btnRemoteFolder.TabIndex = 3;
            this.btnRemoteFolder.Text = "...";
            this.btnRemoteFolder.Click += new System.EventHandler(this.BtnRemoteFolder_Click);
            // 
            // tbRemoteFolder
            // 
            this.tbRemoteFolder.Location = new System.Drawing.Point(5, 68);
            this.tbRemoteFolder.Name = "tbRemoteFolder";
            this.tbRemoteFolder.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(247)))));
            this.tbRemoteFolder.Properties.Appearance.Options.UseBackColor = true;
            this.tbRemoteFolder.Properties.ReadOnly = true;
            this.tbRemoteFolder.Size = new System.Drawing.Size(310, 20);
            this.tbRemoteFolder.TabIndex = 2;
            // 
            // lblRemoteFolder
            // 
            this.lblRemoteFolder.Location = new System.Drawing.Point(7, 49);
            this.lblRemoteFolder.Name = "lblRemoteFolder";
            this.lblRemoteFolder.Size = new System.Drawing.Size(70, 13);
            this.lblRemoteFolder.TabIndex = 1;
            this.lblRemoteFolder.Text = "Remote Folder";
            // 
            // chkUseRemoteSettings
            // 
            this.chkUseRemoteSettings.Location = new System.Drawing.Point(5, 24);
            this.chkUseRemoteSettings.Name = "chkUseRemoteSettings";
            this.chkUseRemoteSettings.Properties.Caption = "Enable remote settings";
            this.chkUseRemoteSettings.Size = new System.Drawing.Size(139, 19);
            this.chkUseRemoteSettings.TabIndex = 0;
            this.chkUseRemoteSettings.CheckedChanged += new System.EventHandler(this.ChkUseRemoteSettings_CheckedChanged);
            // 
            // CMEPExportSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(380, 488);
            this.ControlBox = false;
            this.Controls.Add(this.xtcSettings);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "CMEPExportSettings";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "AMRDEFSettings";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            ((System.ComponentModel.ISupportInitialize)(this.xtcSettings)).EndInit();
            this.xtcSettings.ResumeLayout(false);
            this.xtpGeneral.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpExportFormat)).EndInit();
            this.grpExportFormat.ResumeLayout(false);
            this.grpExportFormat.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpGlobalSettings)).EndInit();
            this.grpGlobalSettings.ResumeLayout(false);
            this.grpGlobalSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkAppendSuffix.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbeDeviceID.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbeReceiverCustomerID.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbExportDataAt.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbExportDataType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpFolders)).EndInit();
            this.grpFolders.ResumeLayout(false);
            this.grpFolders.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbExportFolder.Properties)).EndInit();
            this.xtpRemote.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpRemoteOptions)).EndInit();
            this.grpRemoteOptions.ResumeLayout(false);
            this.grpRemoteOptions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbIntervalToWait.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.speTimeToWait.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbRemoteFolder.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUseRemoteSettings.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnOk;
        private DevExpress.XtraTab.XtraTabControl xtcSettings;
        private DevExpress.XtraTab.XtraTabPage xtpGeneral;
        private DevExpress.XtraEditors.GroupControl grpExportFormat;
        private System.Windows.Forms.RadioButton rdbTraditionalFormat;
        private System.Windows.Forms.RadioButton rdbOneValueTotalized;
        private DevExpress.XtraEditors.GroupControl grpGlobalSettings;
        private DevExpress.XtraEditors.LabelControl lblDeviceID;
        private DevExpress.XtraEditors.ComboBoxEdit cbeDeviceID;
        private DevExpress.XtraEditors.ComboBoxEdit cbeReceiverCustomerID;
        private DevExpress.XtraEditors.LabelControl lblReceiverCustomerID;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.ComboBoxEdit cmbExportDataAt;
        private DevExpress.XtraEditors.LabelControl lblExportData;
        private DevExpress.XtraEditors.ComboBoxEdit cmbExportDataType;
        private DevExpress.XtraEditors.GroupControl grpFolders;
        private DevExpress.XtraEditors.TextEdit tbExportFolder;
        private DevExpress.XtraEditors.LabelControl lblExportFolder;
        private DevExpress.XtraEditors.SimpleButton btnSuccessfolder;
        private DevExpress.XtraTab.XtraTabPage xtpRemote;
        private DevExpress.XtraEditors.GroupControl grpRemoteOptions;
        private DevExpress.XtraEditors.ComboBoxEdit cmbIntervalToWait;
        private DevExpress.XtraEditors.SpinEdit speTimeToWait;
        private DevExpress.XtraEditors.LabelControl lblTimeToWait;
        private DevExpress.XtraEditors.SimpleButton btnRemoteFolder;
        private DevExpress.XtraEditors.TextEdit tbRemoteFolder;
        private DevExpress.XtraEditors.LabelControl lblRemoteFolder;
        private DevExpress.XtraEditors.CheckEdit chkUseRemoteSettings;
        private System.Windows.Forms.RadioButton rdbConsumptionValue;
        private DevExpress.XtraEditors.CheckEdit chkAppendSuffix;
    }
}
