namespace ImportExport.Net
{
    partial class CCEEExportSettings
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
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
            ((System.ComponentModel.ISupportInitialize)(this.tbExportFolder.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpFolders)).BeginInit();
            this.grpFolders.SuspendLayout();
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
            this.tbExportFolder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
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
            // CCEEExportSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(380, 488);
            this.ControlBox = false;
            this.Controls.Add(this.grpFolders);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "CCEEExportSettings";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "CCEEExportSettings";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            ((System.ComponentModel.ISupportInitialize)(this.tbExportFolder.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpFolders)).EndInit();
            this.grpFolders.ResumeLayout(false);
            this.grpFolders.PerformLayout();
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
    }
}
