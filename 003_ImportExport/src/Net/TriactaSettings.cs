/*
 * Edits the import folder settings: a list of import folders plus one success folder and one
 * unsuccess folder. The constructor builds the controls, applies localized captions and hooks
 * Load, which reads the current values from ImportSettings into the controls. The add and remove
 * buttons change the List<string> bound to the folder list box and then rebind it. Ok writes all
 * three values back to ImportSettings and reports completion, and Cancel closes the active form.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.Data.Mask;
using DevExpress.XtraEditors.Repository;
using Meldelia.SynoVan.Application.ImportExport.Core.Settings;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Globalization.Resources;
using Meldelia.SynoVan.Winforms.Core;

namespace ImportExport.Net
{
    public partial class TriactaSettings :DevExpress.XtraEditors.XtraForm
    {
        public TriactaSettings()
        {
            InitializeComponent();
            InitializeCaptions();
            Load += TriactaSettings_Load;
        }

        /// <summary>
        /// Overwrites the designer's fixed English texts with localized captions, so it must run
        /// after InitializeComponent.
        /// </summary>
        private void InitializeCaptions()
        {
            grpFolders.Text = Language.Caption_Folders;
            grpImportFolders.Text = Language.Caption_ImportFolders;
            lblSuccessFolder.Text = Language.Caption_SuccessFolder;
            lblUnSuccessFolder.Text = Language.Caption_UnSuccessFolder;

            btnOk.Text = Language.Caption_Save;
            btnCancel.Text = Language.Caption_Close;
        }

        private void TriactaSettings_Load(object sender, EventArgs e)
        {
            LoadData();
        }

        private void LoadData()
        {
            // The add, remove and save handlers cast this DataSource back to List<string>, so
            // TriactaPath must supply that type.
            lbFolders.DataSource = ImportSettings.TriactaPath;

            tbSuccessFolder.Text = ImportSettings.TriactaSuccessFolder;
            tbUnSuccessFolder.Text = ImportSettings.TriactaUnSuccessFolder;
        }

        private void btnAddFolder_Click(object sender, EventArgs e)
        {
            if (folderBrowserDialog1.ShowDialog() != DialogResult.Cancel)
            {
                var source = lbFolders.DataSource as List<string>;
                source.Add(folderBrowserDialog1.SelectedPath);
                // A List<string> raises no change notifications, so clearing and re-setting
                // DataSource is what makes the list box show the edit.
                lbFolders.DataSource = null;
                lbFolders.DataSource = source;
            }

        }

        private void btnRemoveFolder_Click(object sender, EventArgs e)
        {
            if(lbFolders.SelectedItems.Count>0)
            {

                var source = lbFolders.DataSource as List<string>;
                // When only one folder is listed, nothing is removed.
                if (source.Count == 1) return;
                
                foreach ( object dir in lbFolders.SelectedItems)
                    source.Remove(dir as string);
                lbFolders.DataSource = null;
                lbFolders.DataSource = source;

            }


        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            var listFolders = lbFolders.DataSource as List<string>;
            // Saves the folder list and both folder paths but leaves the form open.
            ImportSettings.TriactaPath = listFolders;

            ImportSettings.TriactaSuccessFolder = tbSuccessFolder.Text;
            ImportSettings.TriactaUnSuccessFolder = tbUnSuccessFolder.Text;

            PSMessageBox.Show(Language.Caption_Done, Language.Caption_Information, PSButtons.OK, PSIcon.Information);
        }

        private void btnSuccessfolder_Click(object sender, EventArgs e)
        {
            // Starts the dialog at the current success folder; a cancelled dialog leaves the text
            // unchanged.
            folderBrowserDialog1.SelectedPath = tbSuccessFolder.Text;
            if (folderBrowserDialog1.ShowDialog() != DialogResult.Cancel)
            {
                tbSuccessFolder.Text = folderBrowserDialog1.SelectedPath;
            }
        }

        private void btnUnSuccessFolder_Click(object sender, EventArgs e)
        {
            folderBrowserDialog1.SelectedPath = tbUnSuccessFolder.Text;
            if(folderBrowserDialog1.ShowDialog()!=DialogResult.Cancel)
            {
                tbUnSuccessFolder.Text = folderBrowserDialog1.SelectedPath;
            }

        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Form.ActiveForm.Close();
        }
    }
}
