/*
 * Edits the SCADA import settings held in the static ImportSettings: a list of import folders, a
 * success folder and an unsuccess folder. The constructor builds the controls, swaps in localized
 * captions and hooks a Load handler that fills them through LoadData. The folder buttons change
 * only what is on screen; nothing reaches ImportSettings until Ok is clicked.
 */
using System;
using System.Collections.Generic;
using Meldelia.SynoVan.Application.ImportExport.Core.Settings;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Globalization.Resources;
using Meldelia.SynoVan.Winforms.Core;

namespace ImportExport.Net
{
    public partial class SCADAImportSettings : DevExpress.XtraEditors.XtraForm
    {
        public SCADAImportSettings()
        {
            InitializeComponent();
            // Must run after InitializeComponent, because it overwrites the English texts the
            // designer set on controls that only exist from then on.
            InitializeCaptions();
            // Load then has two handlers: the empty one the designer wired and this one, which
            // fills the controls.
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
            this.btnOk.Text = Language.Caption_OK;
            this.btnCancel.Text = Language.Caption_Cancel;
        }

        private void AMRDEFSettings_Load(object sender, EventArgs e)
        {
            LoadData();
        }

        private void LoadData()
        {
            this.lbFolders.DataSource = ImportSettings.SCADAPath;
            this.tbSuccessFolder.Text = ImportSettings.SCADASuccessFolder;
            this.tbUnSuccessFolder.Text = ImportSettings.SCADAUnSuccessFolder;
        }

        /// <summary>
        /// Any dialog result other than Cancel counts as a choice, and the path is appended even if
        /// it is already listed.
        /// </summary>
        private void btnAddFolder_Click(object sender, EventArgs e)
        {
            if (folderBrowserDialog1.ShowDialog() != System.Windows.Forms.DialogResult.Cancel)
            {
                List<string> folders = lbFolders.DataSource as List<string>;
                folders.Add(folderBrowserDialog1.SelectedPath);
                // Clearing the data source first makes the list box read the changed list again,
                // since a plain List<string> raises no change events.
                lbFolders.DataSource = null;
                lbFolders.DataSource = folders;
            }
        }

        private void btnRemoveFolder_Click(object sender, EventArgs e)
        {
            if (lbFolders.SelectedItems.Count > 0)
            {
                List<string> folders = lbFolders.DataSource as List<string>;

                if (folders.Count == 1) return; // Leave at least 1 folder
                
                // Entries are removed by value, so with duplicate paths List.Remove drops the
                // first match.
                foreach (object item in lbFolders.SelectedItems)
                {
                    folders.Remove(item as string);
                }
                lbFolders.DataSource = null;
                lbFolders.DataSource = folders;
            }
        }

        /// <summary>
        /// Writes all three values back together and shows a confirmation; the form stays open.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            List<string> folders = lbFolders.DataSource as List<string>;

            ImportSettings.SCADAPath = folders;
            ImportSettings.SCADASuccessFolder = this.tbSuccessFolder.Text;
            ImportSettings.SCADAUnSuccessFolder = this.tbUnSuccessFolder.Text;

            PSMessageBox.Show(Language.Caption_Done, Language.Caption_Information, PSButtons.OK, PSIcon.Information);
         }

        private void btnSuccessfolder_Click(object sender, EventArgs e)
        {
            if (folderBrowserDialog1.ShowDialog() != System.Windows.Forms.DialogResult.Cancel)
            {
                this.tbSuccessFolder.Text = folderBrowserDialog1.SelectedPath;
            }
        }

        private void btnUnSuccessFolder_Click(object sender, EventArgs e)
        {
            if (folderBrowserDialog1.ShowDialog() != System.Windows.Forms.DialogResult.Cancel)
            {
                this.tbUnSuccessFolder.Text = folderBrowserDialog1.SelectedPath;
            }
        }

        /// <summary>
        /// Discards unsaved edits by reloading the stored settings; the form is not closed.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            LoadData();
        }

        /// <summary>
        /// Wired to Load by the designer and empty; filling happens in AMRDEFSettings_Load.
        /// </summary>
        private void StandardSettings_Load(object sender, EventArgs e)
        {
        }
    }
}
