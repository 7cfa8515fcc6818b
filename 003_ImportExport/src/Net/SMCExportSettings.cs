/*
 * Edits the single SMC export folder held in the static ImportSettings. Load fills the read-only
 * text box, the "..." button replaces it with a folder picked in the dialog, Save writes it back
 * and confirms, and Close shuts the active form without saving.
 */
using System;
using System.Windows.Forms;
using Meldelia.SynoVan.Application.ImportExport.Core.Settings;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Globalization.Resources;
using Meldelia.SynoVan.Winforms.Core;

namespace ImportExport.Net
{
    public partial class SMCExportSettings : DevExpress.XtraEditors.XtraForm
    {
        public SMCExportSettings()
        {
            InitializeComponent();
            InitializeCaptions();
            // The designer wires no Load handler here, so this is the only place the text box gets
            // filled.
            this.Load += new EventHandler(AMRDEFSettings_Load);
        }

        private void InitializeCaptions()
        {
            this.grpFolders.Text = Language.Caption_Folders;
            this.lblExportFolder.Text = Language.Caption_ExportFolder;
            this.btnOk.Text = Language.Caption_Save;
            this.btnCancel.Text = Language.Caption_Close;
        }

        private void AMRDEFSettings_Load(object sender, EventArgs e)
        {
            LoadData();
        }

        private void LoadData()
        {
            this.tbExportFolder.Text = ImportSettings.SMCExportFolder;
        }

        /// <summary>
        /// Saves without closing; the form stays open after the confirmation.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            ImportSettings.SMCExportFolder = this.tbExportFolder.Text;

            PSMessageBox.Show(Language.Caption_Done, Language.Caption_Information, PSButtons.OK, PSIcon.Information);
        }

        private void btnSuccessfolder_Click(object sender, EventArgs e)
        {
            if (folderBrowserDialog1.ShowDialog() != System.Windows.Forms.DialogResult.Cancel)
            {
                this.tbExportFolder.Text = folderBrowserDialog1.SelectedPath;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closes whichever form is currently active, not necessarily this instance.
            Form.ActiveForm.Close();
        }
    }
}
