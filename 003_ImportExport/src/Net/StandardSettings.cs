/*
 * Edits the standard import settings: the list of import folders, the success and unsuccess
 * folders, and whether successful files are stored. Values are read from ImportSettings into the
 * controls when the form loads. The folder buttons change only the controls, all through one
 * shared folder browser dialog. Only the Ok click writes the control values back to
 * ImportSettings.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Meldelia.SynoVan.Application.ImportExport.Core.Settings;
using DevExpress.Data;
using Meldelia.SynoVan.Winforms.Core;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Globalization.Resources;

namespace ImportExport.Net
{
    public partial class StandardSettings : DevExpress.XtraEditors.XtraForm
    {
        public StandardSettings()
        {
            InitializeComponent();
            // Runs after InitializeComponent because it needs the controls created there, and it
            // overwrites their designer texts with localized captions.
            InitializeCaptions();
            // Data is loaded on the Load event rather than in the constructor.
            this.Load += new EventHandler(AMRDEFSettings_Load);
        }

        private void InitializeCaptions()
        {
            this.grpFolders.Text = Language.Caption_Folders;
            this.grpImportFolders.Text = Language.Caption_ImportFolders;
            this.grpBackup.Text = Language.Caption_Back;

            this.lblSuccessFolder.Text = Language.Caption_SuccessFolder;
            this.lblUnSuccessFolder.Text = Language.Caption_UnSuccessFolder;
            this.chkStoreFiles.Text = Language.Caption_StoreFiles;
            this.btnOk.Text = Language.Caption_Save;
            this.btnCancel.Text = Language.Caption_Close;
        }
        
        private void AMRDEFSettings_Load(object sender, EventArgs e)
        {
            LoadData();
        }

        private void LoadData()
        {
            // The add and remove handlers cast DataSource back with "as List<string>", so this
            // value must be a List<string> for them to work.
            lbFolders.DataSource = ImportSettings.StandardPath;
            tbSuccessFolder.Text = ImportSettings.StandardSuccessFolder;
            tbUnSuccessFolder.Text = ImportSettings.StandardUnSuccessFolder;
            chkStoreFiles.Checked = ImportSettings.StandardStoreFiles;
        }

        private void btnAddFolder_Click(object sender, EventArgs e)
        {
            // Any dialog result other than Cancel is taken as a chosen folder.
            if (folderBrowserDialog1.ShowDialog() != System.Windows.Forms.DialogResult.Cancel)
            {
                List<string> Folders = lbFolders.DataSource as List<string>;
                Folders.Add(folderBrowserDialog1.SelectedPath);
                // A plain List<string> raises no change notifications, so clearing and reassigning
                // DataSource makes the list box show the edited list.
                lbFolders.DataSource = null;
                lbFolders.DataSource = Folders;
            }
        }

        private void btnRemoveFolder_Click(object sender, EventArgs e)
        {
            if (lbFolders.SelectedItems.Count > 0)
            {
                List<string> Folders = lbFolders.DataSource as List<string>;
                // Only the list length is checked, not the selection: one listed folder is never
                // removed, but with two listed and both selected, both are removed.
                if (Folders.Count == 1)
                {
                    return;
                }
                foreach (object item in lbFolders.SelectedItems)
                {
                    // Remove drops the first equal string, so with a duplicated path only one copy
                    // goes per selected item.
                    Folders.Remove(item as string);
                }
                lbFolders.DataSource = null;
                lbFolders.DataSource = Folders;
            }
           
        }
        /// <summary>
        /// Saves and shows a confirmation but leaves the form open.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            List<string> Folders = lbFolders.DataSource as List<string>;
            ImportSettings.StandardPath = Folders;
            ImportSettings.StandardSuccessFolder = tbSuccessFolder.Text;
            ImportSettings.StandardUnSuccessFolder = tbUnSuccessFolder.Text;
            ImportSettings.StandardStoreFiles = chkStoreFiles.Checked;
            PSMessageBox.Show(Language.Caption_Done, Language.Caption_Information, PSButtons.OK, PSIcon.Information);
        }

        private void btnSuccessfolder_Click(object sender, EventArgs e)
        {
            if (folderBrowserDialog1.ShowDialog() != System.Windows.Forms.DialogResult.Cancel)
            {
                tbSuccessFolder.Text = folderBrowserDialog1.SelectedPath;
            }
        }

        private void btnUnSuccessFolder_Click(object sender, EventArgs e)
        {
            if (folderBrowserDialog1.ShowDialog() != System.Windows.Forms.DialogResult.Cancel)
            {
                tbUnSuccessFolder.Text = folderBrowserDialog1.SelectedPath;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closes without writing any control values back to ImportSettings.
            this.Close();
        }
    }
}
