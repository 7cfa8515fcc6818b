/*
 * Edits one setting, ImportSettings.CCEEExportFolder. On Load the read-only text box shows the
 * stored value, the "..." button replaces it with a folder chosen in the browser dialog, and Save
 * writes the box back to the setting. The box never takes typed input, so the dialog is the only
 * way to change the value before saving.
 */
using System;
using System.Windows.Forms;
using Meldelia.SynoVan.Application.ImportExport.Core.Settings;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Globalization.Resources;
using Meldelia.SynoVan.Winforms.Core;

namespace ImportExport.Net
{
    /// <summary>
    /// The CCEE node of the settings tree: the folder the CCEE export writes to.
    /// </summary>
    public partial class CCEEExportSettings : DevExpress.XtraEditors.XtraForm
    {
        public CCEEExportSettings()
        {
            InitializeComponent();
            // Must follow InitializeComponent, which sets the English designer texts that these
            // localized captions overwrite.
            InitializeCaptions();
            this.Load += new EventHandler(CCEEExportSettings_Load);
        }

        private void InitializeCaptions()
        {
            this.grpFolders.Text = Language.Caption_Folders;
            this.lblExportFolder.Text = Language.Caption_ExportFolder;
            this.btnOk.Text = Language.Caption_Save;
            this.btnCancel.Text = Language.Caption_Close;
        }

        private void CCEEExportSettings_Load(object sender, EventArgs e)
        {
            this.tbExportFolder.Text = ImportSettings.CCEEExportFolder;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Stores whatever the box holds, even if nothing was picked; an empty stored value is
            // saved back as empty.
            ImportSettings.CCEEExportFolder = this.tbExportFolder.Text;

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
            // Form.ActiveForm is whichever form currently has focus, so this closes that form,
            // which is not necessarily this one.
            Form.ActiveForm.Close();
        }
    }
}
