namespace ImportExport.Net
{
    partial class IEEExportSettings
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnOk = new DevExpress.XtraEditors.SimpleButton();
            this.lblExportFolder = new DevExpress.XtraEditors.LabelControl();
            this.tbExportFolder = new DevExpress.XtraEditors.TextEdit();
            this.btnSuccessfolder = new DevExpress.XtraEditors.SimpleButton();
            this.grpFolders = new DevExpress.XtraEditors.GroupControl();
            this.grpExportFormat = new DevExpress.XtraEditors.GroupControl();
            this.rdbBoth = new System.Windows.Forms.RadioButton();
            this.rdbRegisters = new System.Windows.Forms.RadioButton();
            this.rdbLoadProfile = new System.Windows.Forms.RadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.tbExportFolder.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpFolders)).BeginInit();
            this.grpFolders.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpExportFormat)).BeginInit();
            this.grpExportFormat.SuspendLayout();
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
            this.btnOk.Text = "Ok";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // lblExportFolder
            // 
            this.lblExportFolder.Location = new System.Drawing.Point(5, 25);
            this.lblExportFolder.Name = "lblExportFolder";
            this.lblExportFolder.Size = new System.Drawing.Size(65, 13);
            this.lblExportFolder.TabIndex = 6;
            this.lblExportFolder.Text = "Export Folder";
            // 
            // tbExportFolder
            // 
            this.tbExportFolder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tbExportFolder.Location = new System.Drawing.Point(5, 44);
            this.tbExportFolder.Name = "tbExportFolder";
            this.tbExportFolder.Properties.ReadOnly = true;
            this.tbExportFolder.Size = new System.Drawing.Size(310, 20);
            this.tbExportFolder.TabIndex = 7;
            // 
            // btnSuccessfolder
            // 
            this.btnSuccessfolder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSuccessfolder.Location = new System.Drawing.Point(321, 44);
            this.btnSuccessfolder.Name = "btnSuccessfolder";
            this.btnSuccessfolder.Size = new System.Drawing.Size(30, 20);
            this.btnSuccessfolder.TabIndex = 8;
            this.btnSuccessfolder.Text = "...";
            this.btnSuccessfolder.Click += new System.EventHandler(this.btnSuccessfolder_Click);
            // 
            // grpFolders
            // 
            this.grpFolders.Controls.Add(this.lblExportFolder);
            this.grpFolders.Controls.Add(this.btnSuccessfolder);
            this.grpFolders.Controls.Add(this.tbExportFolder);
            this.grpFolders.Location = new System.Drawing.Point(12, 12);
            this.grpFolders.Name = "grpFolders";
            this.grpFolders.Size = new System.Drawing.Size(356, 77);
            this.grpFolders.TabIndex = 9;
            this.grpFolders.Text = "Folders";
            // 
            // grpExportFormat
            // 
            this.grpExportFormat.Controls.Add(this.rdbBoth);
            this.grpExportFormat.Controls.Add(this.rdbRegisters);
            this.grpExportFormat.Controls.Add(this.rdbLoadProfile);
            this.grpExportFormat.Location = new System.Drawing.Point(12, 105);
            this.grpExportFormat.Name = "grpExportFormat";
            this.grpExportFormat.Size = new System.Drawing.Size(356, 60);
            this.grpExportFormat.TabIndex = 17;
            this.grpExportFormat.Text = "Reading type to export";
            // 
            // rdbBoth
            // 
            this.rdbBoth.AutoSize = true;
            this.rdbBoth.Location = new System.Drawing.Point(238, 34);
            this.rdbBoth.Name = "rdbBoth";
            this.rdbBoth.Size = new System.Drawing.Size(47, 17);
            this.rdbBoth.TabIndex = 2;
            this.rdbBoth.Text = "Both";
            this.rdbBoth.UseVisualStyleBackColor = true;
            // 
            // rdbRegisters
            // 
            this.rdbRegisters.AutoSize = true;
            this.rdbRegisters.Checked = true;
            this.rdbRegisters.Location = new System.Drawing.Point(128, 34);
            this.rdbRegisters.Name = "rdbRegisters";
            this.rdbRegisters.Size = new System.Drawing.Size(70, 17);
            this.rdbRegisters.TabIndex = 1;
            this.rdbRegisters.TabStop = true;
            this.rdbRegisters.Text = "Registers";
            this.rdbRegisters.UseVisualStyleBackColor = true;
            // 
            // rdbLoadProfile
            // 
            this.rdbLoadProfile.AutoSize = true;
            this.rdbLoadProfile.Location = new System.Drawing.Point(16, 34);
            this.rdbLoadProfile.Name = "rdbLoadProfile";
            this.rdbLoadProfile.Size = new System.Drawing.Size(81, 17);
            this.rdbLoadProfile.TabIndex = 0;
            this.rdbLoadProfile.Text = "Load Profile";
            this.rdbLoadProfile.UseVisualStyleBackColor = true;
            // 
            // IEEExportSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(380, 488);
            this.ControlBox = false;
            this.Controls.Add(this.grpExportFormat);
            this.Controls.Add(this.grpFolders);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "IEEExportSettings";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "AMRDEFSettings";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            ((System.ComponentModel.ISupportInitialize)(this.tbExportFolder.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpFolders)).EndInit();
            this.grpFolders.ResumeLayout(false);
            this.grpFolders.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpExportFormat)).EndInit();
            this.grpExportFormat.ResumeLayout(false);
            this.grpExportFormat.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnOk;
        private DevExpress.XtraEditors.LabelControl lblExportFolder;
        private DevExpress.XtraEditors.TextEdit tbExportFolder;
        private DevExpress.XtraEditors.SimpleButton btnSuccessfolder;
        private DevExpress.XtraEditors.GroupControl grpFolders;
        private DevExpress.XtraEditors.GroupControl grpExportFormat;
        private System.Windows.Forms.RadioButton rdbBoth;
        private System.Windows.Forms.RadioButton rdbRegisters;
        private System.Windows.Forms.RadioButton rdbLoadProfile;
    }
}
