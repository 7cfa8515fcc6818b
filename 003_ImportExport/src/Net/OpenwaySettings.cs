/*
 * A settings form for the Openway import: it edits a list of import folders plus one success
 * folder and one unsuccess folder, all held in ImportSettings. On Load, LoadData copies these
 * values into the list box and the two read-only text boxes. The add, remove and browse handlers
 * change only these controls, working on the list box's data source cast back to List<string>.
 * Ok_Click then assigns the list and both folder texts to ImportSettings and shows a confirmation.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Meldelia.SynoVan.Application.ImportExport.Core.Settings;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Globalization.Resources;
using Meldelia.SynoVan.Winforms.Core;

namespace ImportExport.Net
{
    public class OpenwaySettings : DevExpress.XtraEditors.XtraForm
    {
        private System.ComponentModel.IContainer components = null;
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

        public OpenwaySettings()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because the controls it captions are created there;
            // it replaces the designer's fixed English captions with localized ones.
            InitializeCaptions();
            // Settings are read when the form loads, not at construction.
            Load += OpenwaySettings_Load;
        }

        private void InitializeCaptions()
        {
            grpFolders.Text = Language.Caption_Folders;
            grpImportFolders.Text = Language.Caption_ImportFolders;
            lblSuccessFolder.Text = Language.Caption_SuccessFolder;
            lblUnSuccessFolder.Text = Language.Caption_UnSuccessFolder;
            btnOk.Text = Language.Caption_Save;
            btnCancel.Text = Language.Caption_Close;
        }

        void OpenwaySettings_Load(object sender, EventArgs e)
        {
            LoadData();
        }

        private void LoadData()
        {
            lbFolders.DataSource = ImportSettings.OpenwayPath;
            tbSuccessFolder.Text = ImportSettings.OpenwaySuccessFolder;
            tbUnSuccessFolder.Text = ImportSettings.OpenwayUnSuccessFolder;
        }

        private void AddFolder_Click(object sender, EventArgs e)
        {
            if (folderBrowserDialog1.ShowDialog() != DialogResult.Cancel)
            {
                // The cast relies on LoadData having bound a List<string>; any other data source
                // type yields null here.
                List<string> folders = lbFolders.DataSource as List<string>;
                folders.Add(folderBrowserDialog1.SelectedPath);
                // Clearing and reassigning the same list instance makes the list box rebind and
                // show the new entry.
                lbFolders.DataSource = null;
                lbFolders.DataSource = folders;
            }
        }
        private void RemoveFolder_Click(object sender, EventArgs e)
        {
            if (lbFolders.SelectedItems.Count > 0)
            {
                List<string> folders = lbFolders.DataSource as List<string>;
                // With exactly one folder listed, nothing is removed; the check is on the list's
                // size, not on how many items are selected.
                if (folders.Count == 1)
                    return;
                foreach (var item in lbFolders.SelectedItems)
                {
                    // List.Remove drops the first equal string, so a path listed twice loses one
                    // copy per removal.
                    folders.Remove(item as string);
                }
                lbFolders.DataSource = null;
                lbFolders.DataSource = folders;
            }
        }
        private void Ok_Click(object sender, EventArgs e)
        {
            List<string> folders = lbFolders.DataSource as List<string>;
            // The text box values are stored as they are, including empty text if no folder was
            // ever chosen.
            ImportSettings.OpenwayPath = folders;
            ImportSettings.OpenwaySuccessFolder = tbSuccessFolder.Text;
            ImportSettings.OpenwayUnSuccessFolder = tbUnSuccessFolder.Text;
            PSMessageBox.Show(Language.Caption_Done, Language.Caption_Information, PSButtons.OK, PSIcon.Information);
        }

        private void Successfolder_Click(object sender, EventArgs e)
        {
            // Seeding SelectedPath opens the dialog at the current folder; the text box is
            // read-only, so this dialog is the only way to change it.
            folderBrowserDialog1.SelectedPath = tbSuccessFolder.Text;
            if (folderBrowserDialog1.ShowDialog() != DialogResult.Cancel)
            {
                tbSuccessFolder.Text = folderBrowserDialog1.SelectedPath;
            }
        }
        private void UnSuccessFolder_Click(object sender, EventArgs e)
        {
            // Same as the success folder: the dialog starts at the current path, and Cancel leaves
            // the text unchanged.
            folderBrowserDialog1.SelectedPath = tbUnSuccessFolder.Text;
            if (folderBrowserDialog1.ShowDialog() != DialogResult.Cancel)
            {
                tbUnSuccessFolder.Text = folderBrowserDialog1.SelectedPath;
            }
        }

        private void Cancel_Click(object sender, EventArgs e)
        {
            // The form is borderless and has no control box, so this button is its on-form way to
            // close.
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            // Only the designer's components container is disposed here; the base class handles
            // the child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: two group boxes sit above Save and Close buttons that are anchored
        /// bottom-right.
        /// </summary>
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
            this.lbFolders.MinimumSize = new System.Drawing.Size(346, 95);
            this.lbFolders.Name = "lbFolders";
            this.lbFolders.Size = new System.Drawing.Size(346, 95);
            this.lbFolders.TabIndex = 0;
            // 
            // btnAddFolder
            // 
            this.btnAddFolder.Image = global::ImportExport.Resources.Images.Add;
            this.btnAddFolder.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.btnAddFolder.Location = new System.Drawing.Point(5, 25);
            this.btnAddFolder.Name = "btnAddFolder";
            this.btnAddFolder.Size = new System.Drawing.Size(30, 23);
            this.btnAddFolder.TabIndex = 1;
            this.btnAddFolder.Click += new System.EventHandler(this.AddFolder_Click);
            // 
            // btnRemoveFolder
            // 
            this.btnRemoveFolder.Image = global::ImportExport.Resources.Images.Remove;
            this.btnRemoveFolder.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.btnRemoveFolder.Location = new System.Drawing.Point(41, 25);
            this.btnRemoveFolder.Name = "btnRemoveFolder";
            this.btnRemoveFolder.Size = new System.Drawing.Size(30, 23);
            this.btnRemoveFolder.TabIndex = 2;
            this.btnRemoveFolder.Click += new System.EventHandler(this.RemoveFolder_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(293, 453);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.Cancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.Location = new System.Drawing.Point(212, 453);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 4;
            this.btnOk.Text = "Ok";
            this.btnOk.Click += new System.EventHandler(this.Ok_Click);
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
            this.btnSuccessfolder.Click += new System.EventHandler(this.Successfolder_Click);
            // 
            // btnUnSuccessFolder
            // 
            this.btnUnSuccessFolder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnUnSuccessFolder.Location = new System.Drawing.Point(321, 96);
            this.btnUnSuccessFolder.Name = "btnUnSuccessFolder";
            this.btnUnSuccessFolder.Size = new System.Drawing.Size(30, 20);
            this.btnUnSuccessFolder.TabIndex = 11;
            this.btnUnSuccessFolder.Text = "...";
            this.btnUnSuccessFolder.Click += new System.EventHandler(this.UnSuccessFolder_Click);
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
            this.grpFolders.Location = new System.Drawing.Point(12, 174);
            this.grpFolders.Name = "grpFolders";
            this.grpFolders.Size = new System.Drawing.Size(356, 127);
            this.grpFolders.TabIndex = 14;
            this.grpFolders.Text = "Folders";
            // 
            // OpenwaySettings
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
            this.Name = "AMRDEFSettings";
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



    }
}
