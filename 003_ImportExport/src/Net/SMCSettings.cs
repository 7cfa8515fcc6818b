/*
 * Lets the user edit SMC import settings: a list of import folders plus one success and one
 * unsuccess folder. On load, the list box is bound to ImportSettings.SMCPath and the text boxes
 * are filled from the two folder settings. The add and remove buttons change the bound
 * List<string> in place and rebind it, and the "..." buttons fill the read-only text boxes from
 * one shared folder browser dialog. Nothing is written back until Ok copies all three values to
 * ImportSettings.
 */
using System;
using System.Windows.Forms;
using Meldelia.SynoVan.Application.ImportExport.Core.Settings;
using Meldelia.SynoVan.Winforms.Core;

namespace ImportExport.Net
{
    using Resources = Meldelia.SynoVan.Infrastructure.CrossCutting.Globalization.Resources;

    public partial class SMCSettings : DevExpress.XtraEditors.XtraForm
    {
        public SMCSettings()
        {
            InitializeComponent();
            // Captions replace the designer texts with localized ones, so this must run after
            // InitializeComponent has created the controls.
            InitializeCaptions();
            Load += new EventHandler(AMRDEFSettings_Load);
        }

        private void InitializeCaptions()
        {
            grpImportFolders.Text = Resources.Language.Caption_ImportFolders;
            grpFolders.Text = Resources.Language.Caption_Folders;
            lblSuccessFolder.Text = Resources.Language.Caption_SuccessFolder;
            lblUnSuccessFolder.Text = Resources.Language.Caption_UnSuccessFolder;
            btnOk.Text = Resources.Language.Caption_Save;
            btnCancel.Text = Resources.Language.Caption_Close;
        }

        private void AMRDEFSettings_Load(object sender, EventArgs e)
        {
            LoadData();
        }

        private void LoadData()
        {
            lbFolders.DataSource = ImportSettings.SMCPath;
            tbSuccessFolder.Text = ImportSettings.SMCSuccessFolder;
            tbUnSuccessFolder.Text = ImportSettings.SMCUnsuccessFolder;
        }

        private void btnAddFolder_Click(object sender, EventArgs e)
        {
            if (folderBrowserDialog1.ShowDialog() != DialogResult.Cancel)
            {
                var list = lbFolders.DataSource as System.Collections.Generic.List<string>;
                list.Add(folderBrowserDialog1.SelectedPath);
                // Clearing DataSource before assigning the same list again makes the control
                // rebind, so it shows the changed contents.
                lbFolders.DataSource = null;
                lbFolders.DataSource = list;
            }
        }

        private void btnRemoveFolder_Click(object sender, EventArgs e)
        {
            if (lbFolders.SelectedItems.Count > 0)
            {
                var list = lbFolders.DataSource as System.Collections.Generic.List<string>;
                // When exactly one folder is listed, nothing is removed.
                if (list.Count == 1) return;

                // Items are removed by string value.
                foreach (object item in lbFolders.SelectedItems)
                    list.Remove(item as string);
                lbFolders.DataSource = null;
                lbFolders.DataSource = list;
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            var list = lbFolders.DataSource as System.Collections.Generic.List<string>;
            // Ok saves and shows a confirmation but leaves the form open.
            ImportSettings.SMCPath = list;
            ImportSettings.SMCSuccessFolder = tbSuccessFolder.Text;
            ImportSettings.SMCUnsuccessFolder = tbUnSuccessFolder.Text;
            PSMessageBox.Show(Resources.Language.Caption_Done, Resources.Language.Caption_Information,
                              PSButtons.OK, PSIcon.Information);
        }

        private void btnSuccessfolder_Click(object sender, EventArgs e)
        {
            if (folderBrowserDialog1.ShowDialog() != DialogResult.Cancel)
            {
                tbSuccessFolder.Text = folderBrowserDialog1.SelectedPath;
            }
        }

        private void btnUnSuccessFolder_Click(object sender, EventArgs e)
        {
            if (folderBrowserDialog1.ShowDialog() != DialogResult.Cancel)
            {
                tbUnSuccessFolder.Text = folderBrowserDialog1.SelectedPath;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closes whichever form is currently active.
            Form.ActiveForm.Close();
        }
    }
}
