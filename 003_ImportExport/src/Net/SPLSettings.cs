/*
 * Edits the SPL import settings: a list of import folders plus one success and one unsuccess
 * folder, read from and written to the static ImportSettings properties. The constructor builds
 * the controls, then LoadData copies the stored values into them. The add, remove and browse
 * buttons work on the controls through one shared FolderBrowserDialog, whose description is reset
 * before each use. Ok writes the shown values back to ImportSettings and confirms with a message
 * box, while Cancel reruns LoadData.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using DevExpress.XtraEditors;

using Meldelia.SynoVan.Application.ImportExport.Core.Settings;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Globalization.Resources;
using Meldelia.SynoVan.Winforms.Core;

namespace ImportExport.Net
{
    public class SPLSettings : XtraForm
    {
        #region Private Field
        private System.ComponentModel.IContainer components;
        private GroupControl grpImportFolders;
        private SimpleButton btnAddFolder;
        private ListBoxControl lblFolders;
        private SimpleButton btnRemoveFolder;
        private SimpleButton btnOk;
        private SimpleButton btnCancel;
        private GroupControl grpFolders;
        private LabelControl lblSuccessFolder;
        private TextEdit txeSuccessFolder;
        private SimpleButton btnSuccessfolder;
        private SimpleButton btnUnSuccessFolder;
        private LabelControl lblUnSuccessFolder;
        private TextEdit txeUnSuccessFolder;
        private System.Windows.Forms.FolderBrowserDialog fbdFolders;
        #endregion Private Field

        #region Public Method
        #region SPLSettings
        public SPLSettings()
        {
            InitializeComponent();
            // LoadData must follow InitializeComponent, because it sets the dialog and list box
            // that method creates.
            LoadData();
        }
        #endregion SPLSettings
        #endregion Public Method

        #region Private Method
        #region LoadData
        private void LoadData()
        {
            // Rooting the browse dialog at the computer level makes every drive reachable from its
            // tree.
            this.fbdFolders.RootFolder = System.Environment.SpecialFolder.MyComputer;

            // The list box is bound to the list object from SPLPath; the add and remove handlers
            // cast DataSource back to List<string> and change it in place.
            this.lblFolders.DataSource = ImportSettings.SPLPath;
            this.txeSuccessFolder.Text = ImportSettings.SPLSuccessFolder;
            this.txeUnSuccessFolder.Text = ImportSettings.SPLUnSuccessFolder;
        }
        #endregion LoadData

        #region BtnAddFolder_Click
        private void BtnAddFolder_Click(object sender, EventArgs e)
        {
            this.fbdFolders.Description = "Add new import folder";
            if (this.fbdFolders.ShowDialog() != System.Windows.Forms.DialogResult.Cancel)
            {
                List<string> dsSource = (this.lblFolders.DataSource as List<string>);
                dsSource.Add(this.fbdFolders.SelectedPath);
                // Clearing DataSource before binding the same list again makes the list box
                // rebuild its items from the changed list.
                this.lblFolders.DataSource = null;
                this.lblFolders.DataSource = dsSource;
            }
        }
        #endregion BtnAddFolder_Click

        #region BtnRemoveFolder_Click
        private void BtnRemoveFolder_Click(object sender, EventArgs e)
        {
            if (this.lblFolders.SelectedItems.Count > 0)
            {
                List<string> dsSource = (this.lblFolders.DataSource as List<string>);
                // With a single folder in the list the click does nothing, but a list of two with
                // both entries selected ends up empty.
                if (dsSource.Count == 1)
                    return;

                foreach (object item in this.lblFolders.SelectedItems)
                {
                    // Each selected path is removed by value, and List.Remove drops only the first
                    // matching entry.
                    dsSource.Remove(item as string);
                }
                this.lblFolders.DataSource = null;
                this.lblFolders.DataSource = dsSource;
            }
        }
        #endregion BtnRemoveFolder_Click

        #region BtnSuccessfolder_Click
        private void BtnSuccessfolder_Click(object sender, EventArgs e)
        {
            this.fbdFolders.Description = "Select success import folder";
            // Seeding SelectedPath with the current text opens the dialog at the folder already
            // chosen.
            this.fbdFolders.SelectedPath = this.txeSuccessFolder.Text;
            if (this.fbdFolders.ShowDialog() != System.Windows.Forms.DialogResult.Cancel)
            {
                // The text box is read-only, so apart from LoadData this handler is the only way
                // its path changes.
                this.txeSuccessFolder.Text = this.fbdFolders.SelectedPath;
            }
        }
        #endregion BtnSuccessfolder_Click

        #region BtnUnSuccessFolder_Click
        private void BtnUnSuccessFolder_Click(object sender, EventArgs e)
        {
            this.fbdFolders.Description = "Select unsuccess import folder";
            this.fbdFolders.SelectedPath = this.txeUnSuccessFolder.Text;
            if (this.fbdFolders.ShowDialog() != System.Windows.Forms.DialogResult.Cancel)
            {
                this.txeUnSuccessFolder.Text = this.fbdFolders.SelectedPath;
            }
        }
        #endregion BtnUnSuccessFolder_Click

        #region BtnOk_Click
        private void BtnOk_Click(object sender, EventArgs e)
        {
            List<string> dsSource = (this.lblFolders.DataSource as List<string>);
            // The list goes back as a whole, and the form stays open after saving.
            ImportSettings.SPLPath = dsSource;
            ImportSettings.SPLSuccessFolder = this.txeSuccessFolder.Text;
            ImportSettings.SPLUnSuccessFolder = this.txeUnSuccessFolder.Text;

            PSMessageBox.Show(Language.Caption_Done, Language.Caption_Information, PSButtons.OK, PSIcon.Information);
        }
        #endregion BtnOk_Click

        #region BtnCancel_Click
        private void BtnCancel_Click(object sender, EventArgs e)
        {
            // Reloads the controls from ImportSettings, replacing the paths shown in both text
            // boxes.
            LoadData();
        }
        #endregion BtnCancel_Click
        #endregion Private Method

        #region Dispose
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion Dispose

        #region InitializeComponent

        /// <summary>
        /// Creates the controls and hooks their click handlers; the form has no border or control
        /// box and opens maximized.
        /// </summary>
        private void InitializeComponent()
        {
            this.grpImportFolders = new DevExpress.XtraEditors.GroupControl();
            this.btnAddFolder = new DevExpress.XtraEditors.SimpleButton();
            this.lblFolders = new DevExpress.XtraEditors.ListBoxControl();
            this.btnRemoveFolder = new DevExpress.XtraEditors.SimpleButton();
            this.btnOk = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.grpFolders = new DevExpress.XtraEditors.GroupControl();
            this.lblSuccessFolder = new DevExpress.XtraEditors.LabelControl();
            this.txeSuccessFolder = new DevExpress.XtraEditors.TextEdit();
            this.btnSuccessfolder = new DevExpress.XtraEditors.SimpleButton();
            this.btnUnSuccessFolder = new DevExpress.XtraEditors.SimpleButton();
            this.lblUnSuccessFolder = new DevExpress.XtraEditors.LabelControl();
            this.txeUnSuccessFolder = new DevExpress.XtraEditors.TextEdit();
            this.fbdFolders = new System.Windows.Forms.FolderBrowserDialog();
            ((System.ComponentModel.ISupportInitialize)(this.grpImportFolders)).BeginInit();
            this.grpImportFolders.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblFolders)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpFolders)).BeginInit();
            this.grpFolders.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txeSuccessFolder.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txeUnSuccessFolder.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // grpImportFolders
            // 
            this.grpImportFolders.Controls.Add(this.btnAddFolder);
            this.grpImportFolders.Controls.Add(this.lblFolders);
            this.grpImportFolders.Controls.Add(this.btnRemoveFolder);
            this.grpImportFolders.Location = new System.Drawing.Point(12, 12);
            this.grpImportFolders.Name = "grpImportFolders";
            this.grpImportFolders.Size = new System.Drawing.Size(356, 156);
            this.grpImportFolders.TabIndex = 14;
            this.grpImportFolders.Text = "Import Folders";
            // 
            // btnAddFolder
            // 
            this.btnAddFolder.Image = global::ImportExport.Resources.Images.Add;
            this.btnAddFolder.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnAddFolder.Location = new System.Drawing.Point(5, 25);
            this.btnAddFolder.Name = "btnAddFolder";
            this.btnAddFolder.Size = new System.Drawing.Size(30, 23);
            this.btnAddFolder.TabIndex = 1;
            this.btnAddFolder.Click += new System.EventHandler(this.BtnAddFolder_Click);
            // 
            // lblFolders
            // 
            this.lblFolders.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblFolders.HorizontalScrollbar = true;
            this.lblFolders.Location = new System.Drawing.Point(5, 54);
            this.lblFolders.MinimumSize = new System.Drawing.Size(346, 95);
            this.lblFolders.Name = "lbFolders";
            this.lblFolders.Size = new System.Drawing.Size(346, 95);
            this.lblFolders.TabIndex = 0;
            // 
            // btnRemoveFolder
            // 
            this.btnRemoveFolder.Image = global::ImportExport.Resources.Images.Remove;
            this.btnRemoveFolder.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnRemoveFolder.Location = new System.Drawing.Point(41, 25);
            this.btnRemoveFolder.Name = "btnRemoveFolder";
            this.btnRemoveFolder.Size = new System.Drawing.Size(30, 23);
            this.btnRemoveFolder.TabIndex = 2;
            this.btnRemoveFolder.Click += new System.EventHandler(this.BtnRemoveFolder_Click);
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.Location = new System.Drawing.Point(212, 453);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 6;
            this.btnOk.Text = "Ok";
            this.btnOk.Click += new System.EventHandler(this.BtnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(293, 453);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.BtnCancel_Click);
            // 
            // grpFolders
            // 
            this.grpFolders.Controls.Add(this.lblSuccessFolder);
            this.grpFolders.Controls.Add(this.txeSuccessFolder);
            this.grpFolders.Controls.Add(this.btnSuccessfolder);
            this.grpFolders.Controls.Add(this.btnUnSuccessFolder);
            this.grpFolders.Controls.Add(this.lblUnSuccessFolder);
            this.grpFolders.Controls.Add(this.txeUnSuccessFolder);
            this.grpFolders.Location = new System.Drawing.Point(12, 174);
            this.grpFolders.Name = "grpFolders";
            this.grpFolders.Size = new System.Drawing.Size(356, 127);
            this.grpFolders.TabIndex = 15;
            this.grpFolders.Text = "Folders";
            // 
            // lblSuccessFolder
            // 
            this.lblSuccessFolder.Location = new System.Drawing.Point(5, 25);
            this.lblSuccessFolder.Name = "lblSuccessFolder";
            this.lblSuccessFolder.Size = new System.Drawing.Size(71, 13);
            this.lblSuccessFolder.TabIndex = 6;
            this.lblSuccessFolder.Text = "Success Folder";
            // 
            // txeSuccessFolder
            // 
            this.txeSuccessFolder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txeSuccessFolder.Location = new System.Drawing.Point(5, 44);
            this.txeSuccessFolder.Name = "tbSuccessFolder";
            this.txeSuccessFolder.Properties.ReadOnly = true;
            this.txeSuccessFolder.Size = new System.Drawing.Size(310, 20);
            this.txeSuccessFolder.TabIndex = 7;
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
            // lblUnSuccessFolder
            // 
            this.lblUnSuccessFolder.Location = new System.Drawing.Point(5, 77);
            this.lblUnSuccessFolder.Name = "lblUnSuccessFolder";
            this.lblUnSuccessFolder.Size = new System.Drawing.Size(84, 13);
            this.lblUnSuccessFolder.TabIndex = 9;
            this.lblUnSuccessFolder.Text = "UnSuccess Folder";
            // 
            // txeUnSuccessFolder
            // 
            this.txeUnSuccessFolder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txeUnSuccessFolder.Location = new System.Drawing.Point(5, 96);
            this.txeUnSuccessFolder.Name = "tbUnSuccessFolder";
            this.txeUnSuccessFolder.Properties.ReadOnly = true;
            this.txeUnSuccessFolder.Size = new System.Drawing.Size(310, 20);
            this.txeUnSuccessFolder.TabIndex = 10;
            // 
            // SPLSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(380, 488);
            this.ControlBox = false;
            this.Controls.Add(this.grpFolders);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.grpImportFolders);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "SPLSettings";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "SPLSettings";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            ((System.ComponentModel.ISupportInitialize)(this.grpImportFolders)).EndInit();
            this.grpImportFolders.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lblFolders)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpFolders)).EndInit();
            this.grpFolders.ResumeLayout(false);
            this.grpFolders.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txeSuccessFolder.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txeUnSuccessFolder.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion InitializeComponent
    }
}
