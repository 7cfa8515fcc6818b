/*
 * A settings form that edits one stored value, the PQDIF export folder kept in the static
 * ImportSettings.PQDIFExportFolder. On load, the stored folder is copied into a read-only text
 * box. The browse button replaces that text with a folder picked in a dialog. Ok writes the text
 * back to the setting and shows a confirmation, while Cancel reloads the stored value into the
 * box.
 */
using System;
using System.Windows.Forms;
using Meldelia.SynoVan.Application.ImportExport.Core.Settings;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Globalization.Resources;
using Meldelia.SynoVan.Winforms.Core;

namespace ImportExport.Net
{
    public class PQDIFEExportSettings : DevExpress.XtraEditors.XtraForm
    {
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraTab.XtraTabControl xtcPQDifTabCtrl;
        private DevExpress.XtraTab.XtraTabPage xtpGeneral;
        private DevExpress.XtraTab.XtraTabPage xtpContainerSettings;
        private DevExpress.XtraTab.XtraTabPage xtpDataSource;
        private DevExpress.XtraEditors.GroupControl grpExportFmt;
        private DevExpress.XtraEditors.CheckEdit chkExportWithOptional;
        private DevExpress.XtraEditors.GroupControl grpFolders;
        /// <summary>
        /// Read-only, so its text changes only through LoadData or the folder dialog, never by
        /// typing.
        /// </summary>
        private DevExpress.XtraEditors.TextEdit tbExportFolder;
        private DevExpress.XtraEditors.LabelControl lblExportFolder;
        private DevExpress.XtraEditors.SimpleButton btnSuccessfolder;
        private DevExpress.XtraEditors.GroupControl grpContainerSettings;
        private DevExpress.XtraEditors.TextEdit txtComments;
        private DevExpress.XtraEditors.TextEdit txtKeyWords;
        private DevExpress.XtraEditors.TextEdit txtAuthor;
        private DevExpress.XtraEditors.TextEdit txtSubject;
        private DevExpress.XtraEditors.TextEdit txtTitle;
        private DevExpress.XtraEditors.ComboBoxEdit cmbCompressionAlgorithm;
        private DevExpress.XtraEditors.ComboBoxEdit cmbCompressionStyle;
        private DevExpress.XtraEditors.LabelControl lblCompressionAlgorithm;
        private DevExpress.XtraEditors.LabelControl lblCompressionStyle;
        private DevExpress.XtraEditors.LabelControl lblComments;
        private DevExpress.XtraEditors.LabelControl lblKeywords;
        private DevExpress.XtraEditors.LabelControl lblAuthor;
        private DevExpress.XtraEditors.LabelControl lblSubject;
        private DevExpress.XtraEditors.LabelControl lblTitle;
        private DevExpress.XtraEditors.LabelControl lblVersion;
        private DevExpress.XtraEditors.ComboBoxEdit cmbVersion;
        private DevExpress.XtraEditors.GroupControl grpDataSourceSettings;
        private DevExpress.XtraEditors.ComboBoxEdit cmbVersionDs;
        private DevExpress.XtraEditors.ComboBoxEdit cmbInstrumentModelNumber;
        private DevExpress.XtraEditors.ComboBoxEdit cmbInstrumentModelName;
        private DevExpress.XtraEditors.ComboBoxEdit cmbVendor;
        private DevExpress.XtraEditors.TextEdit txtSignificantDigits;
        private DevExpress.XtraEditors.ComboBoxEdit cmbStorageMethod;
        private DevExpress.XtraEditors.ComboBoxEdit cmbResolution;
        private DevExpress.XtraEditors.ComboBoxEdit cmbDataSourceType;
        private DevExpress.XtraEditors.LabelControl lblStorageMethod;
        private DevExpress.XtraEditors.LabelControl lblResolution;
        private DevExpress.XtraEditors.LabelControl lblSignificantDigits;
        private DevExpress.XtraEditors.LabelControl lblVersionDs;
        private DevExpress.XtraEditors.LabelControl lblInstrumentModelNumber;
        private DevExpress.XtraEditors.LabelControl lblInstrumentModelName;
        private DevExpress.XtraEditors.LabelControl lblVendor;
        private DevExpress.XtraEditors.LabelControl lblDataSourceType;
        private DevExpress.XtraEditors.SimpleButton btnOk;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;

        /// <summary>
        /// InitializeComponent must run before the Load subscription can fire, because LoadData
        /// writes to tbExportFolder, which is null until InitializeComponent creates it.
        /// </summary>
        public PQDIFEExportSettings()
        {
            InitializeComponent();
            this.Load += PQDifSettings_Load;
        }

        private void PQDifSettings_Load(object sender, EventArgs e)
        {
            this.LoadData();
        }

        /// <summary>
        /// Shared by the Load and Cancel handlers, so both show the same stored value.
        /// </summary>
        private void LoadData()
        {
            this.tbExportFolder.Text = Meldelia.SynoVan.Application.ImportExport.Core.Settings.ImportSettings.PQDIFExportFolder;
        }
        
        private void btnSuccessfolder_Click(object sender, EventArgs e)
        {
            // Cancel leaves the previous path in place; any other result takes the dialog's
            // SelectedPath.
            if (folderBrowserDialog1.ShowDialog() != DialogResult.Cancel)
            {
                tbExportFolder.Text = folderBrowserDialog1.SelectedPath;
            }
        }
        /// <summary>
        /// Leaves the form open; the handler neither closes it nor sets a DialogResult.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            // Stores the box text as it is, without checking that the folder exists, so an
            // unchanged box writes back the value LoadData read.
            Meldelia.SynoVan.Application.ImportExport.Core.Settings.ImportSettings.PQDIFExportFolder = tbExportFolder.Text;
            PSMessageBox.Show(Language.Caption_Done, Language.Caption_Information, PSButtons.OK, PSIcon.Information);
        }

        /// <summary>
        /// Discards only a folder picked since the last Ok, because Ok has already written earlier
        /// choices to the setting.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            LoadData();
        }

        /// <summary>
        /// Disposes the designer container only when called from Dispose() and only if one was
        /// created, then lets the base form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out every control, bracketing the setup with BeginInit/SuspendLayout
        /// and matching EndInit/ResumeLayout so properties apply in one pass. Only the General
        /// tab's folder group is shown: the Container and Data source pages have PageVisible false
        /// and the export format group is hidden. The combo boxes get fixed items and defaults,
        /// such as "None" for compression and "MEASURE" for data source type.
        /// </summary>
        private void InitializeComponent()
        {
            this.xtcPQDifTabCtrl = new DevExpress.XtraTab.XtraTabControl();
            this.xtpGeneral = new DevExpress.XtraTab.XtraTabPage();
            this.grpExportFmt = new DevExpress.XtraEditors.GroupControl();
            this.chkExportWithOptional = new DevExpress.XtraEditors.CheckEdit();
            this.grpFolders = new DevExpress.XtraEditors.GroupControl();
            this.tbExportFolder = new DevExpress.XtraEditors.TextEdit();
            this.lblExportFolder = new DevExpress.XtraEditors.LabelControl();
            this.btnSuccessfolder = new DevExpress.XtraEditors.SimpleButton();
            this.xtpContainerSettings = new DevExpress.XtraTab.XtraTabPage();
            this.grpContainerSettings = new DevExpress.XtraEditors.GroupControl();
            this.txtComments = new DevExpress.XtraEditors.TextEdit();
            this.txtKeyWords = new DevExpress.XtraEditors.TextEdit();
            this.txtAuthor = new DevExpress.XtraEditors.TextEdit();
            this.txtSubject = new DevExpress.XtraEditors.TextEdit();
            this.txtTitle = new DevExpress.XtraEditors.TextEdit();
            this.cmbCompressionAlgorithm = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cmbCompressionStyle = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblCompressionAlgorithm = new DevExpress.XtraEditors.LabelControl();
            this.lblCompressionStyle = new DevExpress.XtraEditors.LabelControl();
            this.lblComments = new DevExpress.XtraEditors.LabelControl();
            this.lblKeywords = new DevExpress.XtraEditors.LabelControl();
            this.lblAuthor = new DevExpress.XtraEditors.LabelControl();
            this.lblSubject = new DevExpress.XtraEditors.LabelControl();
            this.lblTitle = new DevExpress.XtraEditors.LabelControl();
            this.lblVersion = new DevExpress.XtraEditors.LabelControl();
            this.cmbVersion = new DevExpress.XtraEditors.ComboBoxEdit();
            this.xtpDataSource = new DevExpress.XtraTab.XtraTabPage();
            this.grpDataSourceSettings = new DevExpress.XtraEditors.GroupControl();
            this.cmbVersionDs = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cmbInstrumentModelNumber = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cmbInstrumentModelName = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cmbVendor = new DevExpress.XtraEditors.ComboBoxEdit();
            this.txtSignificantDigits = new DevExpress.XtraEditors.TextEdit();
            this.cmbStorageMethod = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cmbResolution = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cmbDataSourceType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblStorageMethod = new DevExpress.XtraEditors.LabelControl();
            this.lblResolution = new DevExpress.XtraEditors.LabelControl();
            this.lblSignificantDigits = new DevExpress.XtraEditors.LabelControl();
            this.lblVersionDs = new DevExpress.XtraEditors.LabelControl();
            this.lblInstrumentModelNumber = new DevExpress.XtraEditors.LabelControl();
            this.lblInstrumentModelName = new DevExpress.XtraEditors.LabelControl();
            this.lblVendor = new DevExpress.XtraEditors.LabelControl();
            this.lblDataSourceType = new DevExpress.XtraEditors.LabelControl();
            this.btnOk = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            ((System.ComponentModel.ISupportInitialize)(this.xtcPQDifTabCtrl)).BeginInit();
            this.xtcPQDifTabCtrl.SuspendLayout();
            this.xtpGeneral.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpExportFmt)).BeginInit();
            this.grpExportFmt.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkExportWithOptional.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpFolders)).BeginInit();
            this.grpFolders.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbExportFolder.Properties)).BeginInit();
            this.xtpContainerSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpContainerSettings)).BeginInit();
            this.grpContainerSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtComments.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtKeyWords.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAuthor.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSubject.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTitle.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbCompressionAlgorithm.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbCompressionStyle.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbVersion.Properties)).BeginInit();
            this.xtpDataSource.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpDataSourceSettings)).BeginInit();
            this.grpDataSourceSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbVersionDs.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbInstrumentModelNumber.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbInstrumentModelName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbVendor.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSignificantDigits.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbStorageMethod.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbResolution.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbDataSourceType.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // xtcPQDifTabCtrl
            // 
            this.xtcPQDifTabCtrl.Appearance.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.xtcPQDifTabCtrl.Appearance.Options.UseBackColor = true;
            this.xtcPQDifTabCtrl.Location = new System.Drawing.Point(6, 4);
            this.xtcPQDifTabCtrl.Name = "xtcPQDifTabCtrl";
            this.xtcPQDifTabCtrl.PaintStyleName = "Standard";
            this.xtcPQDifTabCtrl.SelectedTabPage = this.xtpGeneral;
            this.xtcPQDifTabCtrl.Size = new System.Drawing.Size(373, 443);
            this.xtcPQDifTabCtrl.TabIndex = 0;
            this.xtcPQDifTabCtrl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtpGeneral,
            this.xtpContainerSettings,
            this.xtpDataSource});
            // 
            // xtpGeneral
            // 
            this.xtpGeneral.Appearance.PageClient.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.xtpGeneral.Appearance.PageClient.Options.UseBackColor = true;
            this.xtpGeneral.Controls.Add(this.grpExportFmt);
            this.xtpGeneral.Controls.Add(this.grpFolders);
            this.xtpGeneral.Name = "xtpGeneral";
            this.xtpGeneral.Size = new System.Drawing.Size(369, 419);
            this.xtpGeneral.Text = "General";
            // 
            // grpExportFmt
            // 
            this.grpExportFmt.Controls.Add(this.chkExportWithOptional);
            this.grpExportFmt.Location = new System.Drawing.Point(5, 90);
            this.grpExportFmt.Name = "grpExportFmt";
            this.grpExportFmt.Size = new System.Drawing.Size(356, 81);
            this.grpExportFmt.TabIndex = 9;
            this.grpExportFmt.Text = "Export format";
            this.grpExportFmt.Visible = false;
            // 
            // chkExportWithOptional
            // 
            this.chkExportWithOptional.Location = new System.Drawing.Point(5, 42);
            this.chkExportWithOptional.Name = "chkExportWithOptional";
            this.chkExportWithOptional.Properties.Caption = "Export with optional fields";
            this.chkExportWithOptional.Size = new System.Drawing.Size(150, 19);
            this.chkExportWithOptional.TabIndex = 6;
            // 
            // grpFolders
            // 
            this.grpFolders.Controls.Add(this.tbExportFolder);
            this.grpFolders.Controls.Add(this.lblExportFolder);
            this.grpFolders.Controls.Add(this.btnSuccessfolder);
            this.grpFolders.Location = new System.Drawing.Point(5, 3);
            this.grpFolders.Name = "grpFolders";
            this.grpFolders.Size = new System.Drawing.Size(356, 81);
            this.grpFolders.TabIndex = 8;
            this.grpFolders.Text = "Folders";
            // 
            // tbExportFolder
            // 
            this.tbExportFolder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbExportFolder.Location = new System.Drawing.Point(5, 48);
            this.tbExportFolder.Name = "tbExportFolder";
            this.tbExportFolder.Properties.ReadOnly = true;
            this.tbExportFolder.Size = new System.Drawing.Size(310, 20);
            this.tbExportFolder.TabIndex = 3;
            // 
            // lblExportFolder
            // 
            this.lblExportFolder.Location = new System.Drawing.Point(5, 29);
            this.lblExportFolder.Name = "lblExportFolder";
            this.lblExportFolder.Size = new System.Drawing.Size(65, 13);
            this.lblExportFolder.TabIndex = 6;
            this.lblExportFolder.Text = "Export Folder";
            // 
            // btnSuccessfolder
            // 
            this.btnSuccessfolder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSuccessfolder.Location = new System.Drawing.Point(321, 48);
            this.btnSuccessfolder.Name = "btnSuccessfolder";
            this.btnSuccessfolder.Size = new System.Drawing.Size(30, 20);
            this.btnSuccessfolder.TabIndex = 4;
            this.btnSuccessfolder.Text = "...";
            this.btnSuccessfolder.Click += new System.EventHandler(this.btnSuccessfolder_Click);
            // 
            // xtpContainerSettings
            // 
            this.xtpContainerSettings.Appearance.PageClient.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.xtpContainerSettings.Appearance.PageClient.Options.UseBackColor = true;
            this.xtpContainerSettings.Controls.Add(this.grpContainerSettings);
            this.xtpContainerSettings.Name = "xtpContainerSettings";
            this.xtpContainerSettings.PageVisible = false;
            this.xtpContainerSettings.Size = new System.Drawing.Size(369, 419);
            this.xtpContainerSettings.Text = "Container";
            // 
            // grpContainerSettings
            // 
            this.grpContainerSettings.Controls.Add(this.txtComments);
            this.grpContainerSettings.Controls.Add(this.txtKeyWords);
            this.grpContainerSettings.Controls.Add(this.txtAuthor);
            this.grpContainerSettings.Controls.Add(this.txtSubject);
            this.grpContainerSettings.Controls.Add(this.txtTitle);
            this.grpContainerSettings.Controls.Add(this.cmbCompressionAlgorithm);
            this.grpContainerSettings.Controls.Add(this.cmbCompressionStyle);
            this.grpContainerSettings.Controls.Add(this.lblCompressionAlgorithm);
            this.grpContainerSettings.Controls.Add(this.lblCompressionStyle);
            this.grpContainerSettings.Controls.Add(this.lblComments);
            this.grpContainerSettings.Controls.Add(this.lblKeywords);
            this.grpContainerSettings.Controls.Add(this.lblAuthor);
            this.grpContainerSettings.Controls.Add(this.lblSubject);
            this.grpContainerSettings.Controls.Add(this.lblTitle);
            this.grpContainerSettings.Controls.Add(this.lblVersion);
            this.grpContainerSettings.Controls.Add(this.cmbVersion);
            this.grpContainerSettings.Location = new System.Drawing.Point(0, 0);
            this.grpContainerSettings.Name = "grpContainerSettings";
            this.grpContainerSettings.Size = new System.Drawing.Size(369, 247);
            this.grpContainerSettings.TabIndex = 9;
            this.grpContainerSettings.Text = "Container settings";
            // 
            // txtComments
            // 
            this.txtComments.Location = new System.Drawing.Point(168, 160);
            this.txtComments.Name = "txtComments";
            this.txtComments.Size = new System.Drawing.Size(183, 20);
            this.txtComments.TabIndex = 14;
            // 
            // txtKeyWords
            // 
            this.txtKeyWords.Location = new System.Drawing.Point(168, 134);
            this.txtKeyWords.Name = "txtKeyWords";
            this.txtKeyWords.Size = new System.Drawing.Size(183, 20);
            this.txtKeyWords.TabIndex = 13;
            // 
            // txtAuthor
            // 
            this.txtAuthor.Location = new System.Drawing.Point(168, 108);
            this.txtAuthor.Name = "txtAuthor";
            this.txtAuthor.Size = new System.Drawing.Size(183, 20);
            this.txtAuthor.TabIndex = 12;
            // 
            // txtSubject
            // 
            this.txtSubject.Location = new System.Drawing.Point(168, 82);
            this.txtSubject.Name = "txtSubject";
            this.txtSubject.Size = new System.Drawing.Size(183, 20);
            this.txtSubject.TabIndex = 11;
            // 
            // txtTitle
            // 
            this.txtTitle.Location = new System.Drawing.Point(168, 56);
            this.txtTitle.Name = "txtTitle";
            this.txtTitle.Size = new System.Drawing.Size(183, 20);
            this.txtTitle.TabIndex = 10;
            // 
            // cmbCompressionAlgorithm
            // 
            this.cmbCompressionAlgorithm.EditValue = "None";
            this.cmbCompressionAlgorithm.Location = new System.Drawing.Point(168, 212);
            this.cmbCompressionAlgorithm.Name = "cmbCompressionAlgorithm";
            this.cmbCompressionAlgorithm.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbCompressionAlgorithm.Properties.DropDownRows = 2;
            this.cmbCompressionAlgorithm.Properties.Items.AddRange(new object[] {
            "None",
            "Zlib"});
            this.cmbCompressionAlgorithm.Size = new System.Drawing.Size(183, 20);
            this.cmbCompressionAlgorithm.TabIndex = 16;
            // 
            // cmbCompressionStyle
            // 
            this.cmbCompressionStyle.EditValue = "None";
            this.cmbCompressionStyle.Location = new System.Drawing.Point(168, 186);
            this.cmbCompressionStyle.Name = "cmbCompressionStyle";
            this.cmbCompressionStyle.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbCompressionStyle.Properties.DropDownRows = 3;
            this.cmbCompressionStyle.Properties.Items.AddRange(new object[] {
            "None",
            "Record level",
            "Total file"});
            this.cmbCompressionStyle.Size = new System.Drawing.Size(183, 20);
            this.cmbCompressionStyle.TabIndex = 15;
            // 
            // lblCompressionAlgorithm
            // 
            this.lblCompressionAlgorithm.Location = new System.Drawing.Point(5, 215);
            this.lblCompressionAlgorithm.Name = "lblCompressionAlgorithm";
            this.lblCompressionAlgorithm.Size = new System.Drawing.Size(108, 13);
            this.lblCompressionAlgorithm.TabIndex = 0;
            this.lblCompressionAlgorithm.Text = "Compression algorithm";
            // 
            // lblCompressionStyle
            // 
            this.lblCompressionStyle.Location = new System.Drawing.Point(5, 189);
            this.lblCompressionStyle.Name = "lblCompressionStyle";
            this.lblCompressionStyle.Size = new System.Drawing.Size(85, 13);
            this.lblCompressionStyle.TabIndex = 0;
            this.lblCompressionStyle.Text = "CompressionStyle";
            // 
            // lblComments
            // 
            this.lblComments.Location = new System.Drawing.Point(5, 163);
            this.lblComments.Name = "lblComments";
            this.lblComments.Size = new System.Drawing.Size(50, 13);
            this.lblComments.TabIndex = 0;
            this.lblComments.Text = "Comments";
            // 
            // lblKeywords
            // 
            this.lblKeywords.Location = new System.Drawing.Point(5, 137);
            this.lblKeywords.Name = "lblKeywords";
            this.lblKeywords.Size = new System.Drawing.Size(47, 13);
            this.lblKeywords.TabIndex = 0;
            this.lblKeywords.Text = "Keywords";
            // 
            // lblAuthor
            // 
            this.lblAuthor.Location = new System.Drawing.Point(5, 111);
            this.lblAuthor.Name = "lblAuthor";
            this.lblAuthor.Size = new System.Drawing.Size(33, 13);
            this.lblAuthor.TabIndex = 0;
            this.lblAuthor.Text = "Author";
            // 
            // lblSubject
            // 
            this.lblSubject.Location = new System.Drawing.Point(5, 85);
            this.lblSubject.Name = "lblSubject";
            this.lblSubject.Size = new System.Drawing.Size(36, 13);
            this.lblSubject.TabIndex = 0;
            this.lblSubject.Text = "Subject";
            // 
            // lblTitle
            // 
            this.lblTitle.Location = new System.Drawing.Point(5, 59);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(20, 13);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "Title";
            // 
            // lblVersion
            // 
            this.lblVersion.Location = new System.Drawing.Point(5, 33);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(35, 13);
            this.lblVersion.TabIndex = 0;
            this.lblVersion.Text = "Version";
            // 
            // cmbVersion
            // 
            this.cmbVersion.EditValue = "1.5.1.5";
            this.cmbVersion.Location = new System.Drawing.Point(168, 30);
            this.cmbVersion.Name = "cmbVersion";
            this.cmbVersion.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbVersion.Properties.DropDownRows = 1;
            this.cmbVersion.Properties.ImmediatePopup = true;
            this.cmbVersion.Size = new System.Drawing.Size(183, 20);
            this.cmbVersion.TabIndex = 9;
            // 
            // xtpDataSource
            // 
            this.xtpDataSource.Controls.Add(this.grpDataSourceSettings);
            this.xtpDataSource.Name = "xtpDataSource";
            this.xtpDataSource.PageVisible = false;
            this.xtpDataSource.Size = new System.Drawing.Size(369, 419);
            this.xtpDataSource.Text = "Data source monitor settings";
            // 
            // grpDataSourceSettings
            // 
            this.grpDataSourceSettings.Controls.Add(this.cmbVersionDs);
            this.grpDataSourceSettings.Controls.Add(this.cmbInstrumentModelNumber);
            this.grpDataSourceSettings.Controls.Add(this.cmbInstrumentModelName);
            this.grpDataSourceSettings.Controls.Add(this.cmbVendor);
            this.grpDataSourceSettings.Controls.Add(this.txtSignificantDigits);
            this.grpDataSourceSettings.Controls.Add(this.cmbStorageMethod);
            this.grpDataSourceSettings.Controls.Add(this.cmbResolution);
            this.grpDataSourceSettings.Controls.Add(this.cmbDataSourceType);
            this.grpDataSourceSettings.Controls.Add(this.lblStorageMethod);
            this.grpDataSourceSettings.Controls.Add(this.lblResolution);
            this.grpDataSourceSettings.Controls.Add(this.lblSignificantDigits);
            this.grpDataSourceSettings.Controls.Add(this.lblVersionDs);
            this.grpDataSourceSettings.Controls.Add(this.lblInstrumentModelNumber);
            this.grpDataSourceSettings.Controls.Add(this.lblInstrumentModelName);
            this.grpDataSourceSettings.Controls.Add(this.lblVendor);
            this.grpDataSourceSettings.Controls.Add(this.lblDataSourceType);
            this.grpDataSourceSettings.Location = new System.Drawing.Point(0, 0);
            this.grpDataSourceSettings.Name = "grpDataSourceSettings";
            this.grpDataSourceSettings.Size = new System.Drawing.Size(369, 244);
            this.grpDataSourceSettings.TabIndex = 2;
            this.grpDataSourceSettings.Text = "Data source settings";
            // 
            // cmbVersionDs
            // 
            this.cmbVersionDs.Location = new System.Drawing.Point(168, 134);
            this.cmbVersionDs.Name = "cmbVersionDs";
            this.cmbVersionDs.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbVersionDs.Size = new System.Drawing.Size(183, 20);
            this.cmbVersionDs.TabIndex = 22;
            // 
            // cmbInstrumentModelNumber
            // 
            this.cmbInstrumentModelNumber.Location = new System.Drawing.Point(168, 108);
            this.cmbInstrumentModelNumber.Name = "cmbInstrumentModelNumber";
            this.cmbInstrumentModelNumber.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbInstrumentModelNumber.Size = new System.Drawing.Size(183, 20);
            this.cmbInstrumentModelNumber.TabIndex = 21;
            // 
            // cmbInstrumentModelName
            // 
            this.cmbInstrumentModelName.Location = new System.Drawing.Point(168, 82);
            this.cmbInstrumentModelName.Name = "cmbInstrumentModelName";
            this.cmbInstrumentModelName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbInstrumentModelName.Size = new System.Drawing.Size(183, 20);
            this.cmbInstrumentModelName.TabIndex = 20;
            // 
            // cmbVendor
            // 
            this.cmbVendor.Location = new System.Drawing.Point(168, 56);
            this.cmbVendor.Name = "cmbVendor";
            this.cmbVendor.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbVendor.Size = new System.Drawing.Size(183, 20);
            this.cmbVendor.TabIndex = 19;
            // 
            // txtSignificantDigits
            // 
            this.txtSignificantDigits.Location = new System.Drawing.Point(168, 160);
            this.txtSignificantDigits.Name = "txtSignificantDigits";
            this.txtSignificantDigits.Size = new System.Drawing.Size(183, 20);
            this.txtSignificantDigits.TabIndex = 23;
            // 
            // cmbStorageMethod
            // 
            this.cmbStorageMethod.Location = new System.Drawing.Point(168, 212);
            this.cmbStorageMethod.Name = "cmbStorageMethod";
            this.cmbStorageMethod.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbStorageMethod.Size = new System.Drawing.Size(183, 20);
            this.cmbStorageMethod.TabIndex = 25;
            // 
            // cmbResolution
            // 
            this.cmbResolution.Location = new System.Drawing.Point(168, 186);
            this.cmbResolution.Name = "cmbResolution";
            this.cmbResolution.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbResolution.Size = new System.Drawing.Size(183, 20);
            this.cmbResolution.TabIndex = 24;
            // 
            // cmbDataSourceType
            // 
            this.cmbDataSourceType.EditValue = "MEASURE";
            this.cmbDataSourceType.Location = new System.Drawing.Point(168, 30);
            this.cmbDataSourceType.Name = "cmbDataSourceType";
            this.cmbDataSourceType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbDataSourceType.Properties.DropDownRows = 5;
            this.cmbDataSourceType.Properties.Items.AddRange(new object[] {
            "MEASURE",
            "MANUAL",
            "SIMULATE",
            "BENCHMARK",
            "DEBUG"});
            this.cmbDataSourceType.Size = new System.Drawing.Size(183, 20);
            this.cmbDataSourceType.TabIndex = 18;
            // 
            // lblStorageMethod
            // 
            this.lblStorageMethod.Location = new System.Drawing.Point(5, 215);
            this.lblStorageMethod.Name = "lblStorageMethod";
            this.lblStorageMethod.Size = new System.Drawing.Size(77, 13);
            this.lblStorageMethod.TabIndex = 0;
            this.lblStorageMethod.Text = "Storage method";
            // 
            // lblResolution
            // 
            this.lblResolution.Location = new System.Drawing.Point(5, 189);
            this.lblResolution.Name = "lblResolution";
            this.lblResolution.Size = new System.Drawing.Size(50, 13);
            this.lblResolution.TabIndex = 0;
            this.lblResolution.Text = "Resolution";
            // 
            // lblSignificantDigits
            // 
            this.lblSignificantDigits.Location = new System.Drawing.Point(5, 163);
            this.lblSignificantDigits.Name = "lblSignificantDigits";
            this.lblSignificantDigits.Size = new System.Drawing.Size(77, 13);
            this.lblSignificantDigits.TabIndex = 0;
            this.lblSignificantDigits.Text = "Significant digits";
            // 
            // lblVersionDs
            // 
            this.lblVersionDs.Location = new System.Drawing.Point(5, 137);
            this.lblVersionDs.Name = "lblVersionDs";
            this.lblVersionDs.Size = new System.Drawing.Size(51, 13);
            this.lblVersionDs.TabIndex = 0;
            this.lblVersionDs.Text = "Version DS";
            // 
            // lblInstrumentModelNumber
            // 
            this.lblInstrumentModelNumber.Location = new System.Drawing.Point(5, 111);
            this.lblInstrumentModelNumber.Name = "lblInstrumentModelNumber";
            this.lblInstrumentModelNumber.Size = new System.Drawing.Size(123, 13);
            this.lblInstrumentModelNumber.TabIndex = 0;
            this.lblInstrumentModelNumber.Text = "Instrument model number";
            // 
            // lblInstrumentModelName
            // 
            this.lblInstrumentModelName.Location = new System.Drawing.Point(5, 85);
            this.lblInstrumentModelName.Name = "lblInstrumentModelName";
            this.lblInstrumentModelName.Size = new System.Drawing.Size(113, 13);
            this.lblInstrumentModelName.TabIndex = 0;
            this.lblInstrumentModelName.Text = "Instrument model name";
            // 
            // lblVendor
            // 
            this.lblVendor.Location = new System.Drawing.Point(5, 59);
            this.lblVendor.Name = "lblVendor";
            this.lblVendor.Size = new System.Drawing.Size(34, 13);
            this.lblVendor.TabIndex = 0;
            this.lblVendor.Text = "Vendor";
            // 
            // lblDataSourceType
            // 
            this.lblDataSourceType.Location = new System.Drawing.Point(5, 33);
            this.lblDataSourceType.Name = "lblDataSourceType";
            this.lblDataSourceType.Size = new System.Drawing.Size(83, 13);
            this.lblDataSourceType.TabIndex = 0;
            this.lblDataSourceType.Text = "Data source type";
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.Location = new System.Drawing.Point(212, 453);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 6;
            this.btnOk.Text = "Ok";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(293, 453);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // PQDIFEExportSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(380, 488);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.xtcPQDifTabCtrl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "PQDIFEExportSettings";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "PQDIFEExportSettings";
            ((System.ComponentModel.ISupportInitialize)(this.xtcPQDifTabCtrl)).EndInit();
            this.xtcPQDifTabCtrl.ResumeLayout(false);
            this.xtpGeneral.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpExportFmt)).EndInit();
            this.grpExportFmt.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkExportWithOptional.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpFolders)).EndInit();
            this.grpFolders.ResumeLayout(false);
            this.grpFolders.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbExportFolder.Properties)).EndInit();
            this.xtpContainerSettings.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpContainerSettings)).EndInit();
            this.grpContainerSettings.ResumeLayout(false);
            this.grpContainerSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtComments.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtKeyWords.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAuthor.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSubject.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTitle.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbCompressionAlgorithm.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbCompressionStyle.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbVersion.Properties)).EndInit();
            this.xtpDataSource.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpDataSourceSettings)).EndInit();
            this.grpDataSourceSettings.ResumeLayout(false);
            this.grpDataSourceSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbVersionDs.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbInstrumentModelNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbInstrumentModelName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbVendor.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSignificantDigits.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbStorageMethod.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbResolution.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbDataSourceType.Properties)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
