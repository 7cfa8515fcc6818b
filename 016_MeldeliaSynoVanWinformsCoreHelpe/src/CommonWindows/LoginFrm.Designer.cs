using Meldelia.SynoVan.Infrastructure.CrossCutting.Globalization.Resources;

namespace Meldelia.SynoVan.Winforms.Core.CommonWindows
{
    partial class LoginFrm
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
            this.lblUser = new DevExpress.XtraEditors.LabelControl();
            this.txtUser = new DevExpress.XtraEditors.TextEdit();
            this.lblPassword = new DevExpress.XtraEditors.LabelControl();
            this.txtPassword = new DevExpress.XtraEditors.TextEdit();
            this.grpDatabase = new DevExpress.XtraEditors.GroupControl();
            this.lblProvider = new DevExpress.XtraEditors.LabelControl();
            this.cmbProvider = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblDataSource = new DevExpress.XtraEditors.LabelControl();
            this.txtDataSource = new DevExpress.XtraEditors.TextEdit();
            this.lblCatalog = new DevExpress.XtraEditors.LabelControl();
            this.txtCatalog = new DevExpress.XtraEditors.TextEdit();
            this.lblDbUser = new DevExpress.XtraEditors.LabelControl();
            this.txtDbUser = new DevExpress.XtraEditors.TextEdit();
            this.lblDbPassword = new DevExpress.XtraEditors.LabelControl();
            this.txtDbPassword = new DevExpress.XtraEditors.TextEdit();
            this.lblError = new DevExpress.XtraEditors.LabelControl();
            this.btnOk = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.grpDatabase)).BeginInit();
            this.grpDatabase.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblUser
            // 
            this.lblUser.Location = new System.Drawing.Point(12, 15);
            this.lblUser.Name = "lblUser";
            this.lblUser.TabIndex = 0;
            this.lblUser.Text = Language.Caption_UserName;
            // 
            // txtUser
            // 
            this.txtUser.Location = new System.Drawing.Point(110, 12);
            this.txtUser.Name = "txtUser";
            this.txtUser.Size = new System.Drawing.Size(178, 20);
            this.txtUser.TabIndex = 1;
            // 
            // lblPassword
            // 
            this.lblPassword.Location = new System.Drawing.Point(12, 41);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.TabIndex = 2;
            this.lblPassword.Text = Language.Caption_Password;
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(110, 38);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(178, 20);
            this.txtPassword.TabIndex = 3;
            // 
            // grpDatabase
            // 
            this.grpDatabase.Controls.Add(this.lblProvider);
            this.grpDatabase.Controls.Add(this.cmbProvider);
            this.grpDatabase.Controls.Add(this.lblDataSource);
            this.grpDatabase.Controls.Add(this.txtDataSource);
            this.grpDatabase.Controls.Add(this.lblCatalog);
            this.grpDatabase.Controls.Add(this.txtCatalog);
            this.grpDatabase.Controls.Add(this.lblDbUser);
            this.grpDatabase.Controls.Add(this.txtDbUser);
            this.grpDatabase.Controls.Add(this.lblDbPassword);
            this.grpDatabase.Controls.Add(this.txtDbPassword);
            this.grpDatabase.Location = new System.Drawing.Point(12, 66);
            this.grpDatabase.Name = "grpDatabase";
            this.grpDatabase.Size = new System.Drawing.Size(276, 160);
            this.grpDatabase.TabIndex = 4;
            this.grpDatabase.Text = Language.Caption_DatabaseDconfiguration;
            // 
            // lblProvider
            // 
            this.lblProvider.Location = new System.Drawing.Point(5, 28);
            this.lblProvider.Name = "lblProvider";
            this.lblProvider.TabIndex = 0;
            this.lblProvider.Text = Language.Caption_Provider;
            // 
            // cmbProvider
            // 
            this.cmbProvider.Location = new System.Drawing.Point(98, 25);
            this.cmbProvider.Name = "cmbProvider";
            this.cmbProvider.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cmbProvider.Size = new System.Drawing.Size(170, 20);
            this.cmbProvider.TabIndex = 1;
            // 
            // lblDataSource
            // 
            this.lblDataSource.Location = new System.Drawing.Point(5, 54);
            this.lblDataSource.Name = "lblDataSource";
            this.lblDataSource.TabIndex = 2;
            this.lblDataSource.Text = Language.Caption_Datasource;
            // 
            // txtDataSource
            // 
            this.txtDataSource.Location = new System.Drawing.Point(98, 51);
            this.txtDataSource.Name = "txtDataSource";
            this.txtDataSource.Size = new System.Drawing.Size(170, 20);
            this.txtDataSource.TabIndex = 3;
            // 
            // lblCatalog
            // 
            this.lblCatalog.Location = new System.Drawing.Point(5, 80);
            this.lblCatalog.Name = "lblCatalog";
            this.lblCatalog.TabIndex = 4;
            this.lblCatalog.Text = Language.Caption_InitialCatalog;
            // 
            // txtCatalog
            // 
            this.txtCatalog.Location = new System.Drawing.Point(98, 77);
            this.txtCatalog.Name = "txtCatalog";
            this.txtCatalog.Size = new System.Drawing.Size(170, 20);
            this.txtCatalog.TabIndex = 5;
            // 
            // lblDbUser
            // 
            this.lblDbUser.Location = new System.Drawing.Point(5, 106);
            this.lblDbUser.Name = "lblDbUser";
            this.lblDbUser.TabIndex = 6;
            this.lblDbUser.Text = Language.Caption_UserName;
            // 
            // txtDbUser
            // 
            this.txtDbUser.Location = new System.Drawing.Point(98, 103);
            this.txtDbUser.Name = "txtDbUser";
            this.txtDbUser.Size = new System.Drawing.Size(170, 20);
            this.txtDbUser.TabIndex = 7;
            // 
            // lblDbPassword
            // 
            this.lblDbPassword.Location = new System.Drawing.Point(5, 132);
            this.lblDbPassword.Name = "lblDbPassword";
            this.lblDbPassword.TabIndex = 8;
            this.lblDbPassword.Text = Language.Caption_Password;
            // 
            // txtDbPassword
            // 
            this.txtDbPassword.Location = new System.Drawing.Point(98, 129);
            this.txtDbPassword.Name = "txtDbPassword";
            this.txtDbPassword.PasswordChar = '*';
            this.txtDbPassword.Size = new System.Drawing.Size(170, 20);
            this.txtDbPassword.TabIndex = 9;
            // 
            // lblError
            // 
            this.lblError.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblError.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblError.ForeColor = System.Drawing.Color.Red;
            this.lblError.Location = new System.Drawing.Point(12, 232);
            this.lblError.Name = "lblError";
            this.lblError.Size = new System.Drawing.Size(276, 26);
            this.lblError.TabIndex = 5;
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.Location = new System.Drawing.Point(132, 262);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 6;
            this.btnOk.Text = Language.Caption_OK;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(213, 262);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = Language.Caption_Cancel;
            // 
            // LoginFrm
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(300, 297);
            this.Controls.Add(this.lblUser);
            this.Controls.Add(this.txtUser);
            this.Controls.Add(this.lblPassword);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.grpDatabase);
            this.Controls.Add(this.lblError);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LoginFrm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = Language.Caption_Login;
            ((System.ComponentModel.ISupportInitialize)(this.grpDatabase)).EndInit();
            this.grpDatabase.ResumeLayout(false);
            this.grpDatabase.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private DevExpress.XtraEditors.LabelControl lblUser;
        private DevExpress.XtraEditors.TextEdit txtUser;
        private DevExpress.XtraEditors.LabelControl lblPassword;
        private DevExpress.XtraEditors.TextEdit txtPassword;
        private DevExpress.XtraEditors.GroupControl grpDatabase;
        private DevExpress.XtraEditors.LabelControl lblProvider;
        private DevExpress.XtraEditors.ComboBoxEdit cmbProvider;
        private DevExpress.XtraEditors.LabelControl lblDataSource;
        private DevExpress.XtraEditors.TextEdit txtDataSource;
        private DevExpress.XtraEditors.LabelControl lblCatalog;
        private DevExpress.XtraEditors.TextEdit txtCatalog;
        private DevExpress.XtraEditors.LabelControl lblDbUser;
        private DevExpress.XtraEditors.TextEdit txtDbUser;
        private DevExpress.XtraEditors.LabelControl lblDbPassword;
        private DevExpress.XtraEditors.TextEdit txtDbPassword;
        private DevExpress.XtraEditors.LabelControl lblError;
        private DevExpress.XtraEditors.SimpleButton btnOk;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
    }
}
