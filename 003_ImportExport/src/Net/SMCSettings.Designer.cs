namespace ImportExport.Net
{
    partial class SMCSettings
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
            this.lbFolders = new DevExpress.XtraEditors.ListBoxControl();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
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
            this.grpImportFolders = new DevExpress.XtraEditors.GroupControl();
            this.grpFolders = new DevExpress.XtraEditors.GroupControl();
            ((System.ComponentModel.ISupportInitialize)(this.lbFolders)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbSuccessFolder.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbUnSuccessFolder.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpImportFolders)).BeginInit();
            this.grpImportFolders.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpFolders)).BeginInit();
            this.grpFolders.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbFolders
            // 
            this.lbFolders.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbFolders.HorizontalScrollbar = true;
            this.lbFolders.Location = new System.Drawing.Point(5, 54);
            this.lbFolders.Name = "lbFolders";
            this.lbFolders.Size = new System.Drawing.Size(346, 95);
            this.lbFolders.TabIndex = 0;
            // 
            // btnAddFolder
            // 
            this.btnAddFolder.Image = global::ImportExport.Resources.Images.Add;
            this.btnAddFolder.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnAddFolder.Location = new System.Drawing.Point(5, 25);
            this.btnAddFolder.Name = "btnAddFolder";
            this.btnAddFolder.Size = new System.Drawing.Size(30, 23);
            this.btnAddFolder.TabIndex = 1;
            this.btnAddFolder.Click += new System.EventHandler(this.btnAddFolder_Click);
            // 
            // btnRemoveFolder
            // 
            this.btnRemoveFolder.Image = global::ImportExport.Resources.Images.Remove;
            this.btnRemoveFolder.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnRemoveFolder.Location = new System.Drawing.Point(41, 25);
            this.btnRemoveFolder.Name = "btnRemoveFolder";
            this.btnRemoveFolder.Size = new System.Drawing.Size(30, 23);
            this.btnRemoveFolder.TabIndex = 2;
            this.btnRemoveFolder.Click += new System.EventHandler(this.btnRemoveFolder_Click);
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
            this.btnSuccessfolder.Click += new System.EventHandler(this.btnSuccessfolder_Click);
            // 
            // btnUnSuccessFolder
            // 
            this.btnUnSuccessFolder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnUnSuccessFolder.Location = new System.Drawing.Point(321, 96);
            this.btnUnSuccessFolder.Name = "btnUnSuccessFolder";
            this.btnUnSuccessFolder.Size = new System.Drawing.Size(30, 20);
            this.btnUnSuccessFolder.TabIndex = 11;
            this.btnUnSuccessFolder.Text = "...";
            this.btnUnSuccessFolder.Click += new System.EventHandler(this.btnUnSuccessFolder_Click);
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
            // grpImportFolders
            // 
            this.grpImportFolders.Controls.Add(this.btnAddFolder);
            this.grpImportFolders.Controls.Add(this.lbFolders);
            this.grpImportFolders.Controls.Add(this.btnRemoveFolder);
            this.grpImportFolders.Location = new System.Drawing.Point(12, 12);
            this.grpImportFolders.Name = "grpImportFolders";
            this.grpImportFolders.Size = new System.Drawing.Size(356, 156);
            this.grpImportFolders.TabIndex = 12;
            this.grpImportFolders.Text = "Import Folders";
            // 
            // grpFolders
            // 
            this.grpFolders.Controls.Add(this.lblSuccessFolder);
            this.grpFolders.Controls.Add(this.tbSuccessFolder);
            this.grpFolders.Controls.Add(this.btnUnSuccessFolder);
            this.grpFolders.Controls.Add(this.btnSuccessfolder);
            this.grpFolders.Controls.Add(this.tbUnSuccessFolder);
            this.grpFolders.Controls.Add(this.lblUnSuccessFolder);
            this.grpFolders.Location = new System.Drawing.Point(12, 174);
            this.grpFolders.Name = "grpFolders";
            this.grpFolders.Size = new System.Drawing.Size(356, 127);
            this.grpFolders.TabIndex = 13;
            this.grpFolders.Text = "Folders";
            // 
            // SMCSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(380, 488);
            this.ControlBox = false;
            this.Controls.Add(this.grpFolders);
            this.Controls.Add(this.grpImportFolders);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "SMCSettings";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "AMRDEFSettings";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            ((System.ComponentModel.ISupportInitialize)(this.lbFolders)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbSuccessFolder.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbUnSuccessFolder.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpImportFolders)).EndInit();
            this.grpImportFolders.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpFolders)).EndInit();
            this.grpFolders.ResumeLayout(false);
            this.grpFolders.PerformLayout();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraEditors.ListBoxControl lbFolders;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private DevExpress.XtraEditors.SimpleButton btnAddFolder;
        private DevExpress.XtraEditors.SimpleButton btnRemoveFolder;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnOk;
        private DevExpress.XtraEditors.LabelControl lblSuccessFolder;
        private DevExpress.XtraEditors.TextEdit tbSuccessFolder;
        private DevExpress.XtraEditors.SimpleButton btnSuccessfolder;
        private DevExpress.XtraEditors.SimpleButton btnUnSuccessFolder;
        private DevExpress.XtraEditors.TextEdit tbUnSuccessFolder;
        private DevExpress.XtraEditors.LabelControl lblUnSuccessFolder;
        private DevExpress.XtraEditors.GroupControl grpImportFolders;
        private DevExpress.XtraEditors.GroupControl grpFolders;
    }
}
