namespace ImportExport.Net
{
    partial class GeneralImportSettings
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnOk = new DevExpress.XtraEditors.SimpleButton();
            this.lblMaxFiles = new DevExpress.XtraEditors.LabelControl();
            this.seTotalFiles = new DevExpress.XtraEditors.SpinEdit();
            this.chkAutosweep = new DevExpress.XtraEditors.CheckEdit();
            this.lblAutosweep = new DevExpress.XtraEditors.LabelControl();
            this.seAutosweep = new DevExpress.XtraEditors.SpinEdit();
            this.grpPerformance = new DevExpress.XtraEditors.GroupControl();
            this.chkEnableSocket = new DevExpress.XtraEditors.CheckEdit();
            this.chkBulkInsert = new DevExpress.XtraEditors.CheckEdit();
            this.grpLogAutosweep = new DevExpress.XtraEditors.GroupControl();
            this.grpLPRERules = new DevExpress.XtraEditors.GroupControl();
            this.seREFuture = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.seLPFuture = new DevExpress.XtraEditors.SpinEdit();
            this.lblREFuture = new DevExpress.XtraEditors.LabelControl();
            this.lblREPast = new DevExpress.XtraEditors.LabelControl();
            this.deREPast = new DevExpress.XtraEditors.DateEdit();
            this.lblRETitle = new DevExpress.XtraEditors.LabelControl();
            this.lblLPPast = new DevExpress.XtraEditors.LabelControl();
            this.lblLPTitle = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.seTotalFiles.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAutosweep.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seAutosweep.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpPerformance)).BeginInit();
            this.grpPerformance.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkEnableSocket.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkBulkInsert.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpLogAutosweep)).BeginInit();
            this.grpLogAutosweep.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpLPRERules)).BeginInit();
            this.grpLPRERules.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.seREFuture.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seLPFuture.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.deREPast.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.deREPast.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(293, 453);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.BtnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.Location = new System.Drawing.Point(212, 453);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 4;
            this.btnOk.Text = "Ok";
            this.btnOk.Click += new System.EventHandler(this.BtnOk_Click);
            // 
            // lblMaxFiles
            // 
            this.lblMaxFiles.Location = new System.Drawing.Point(5, 33);
            this.lblMaxFiles.Name = "lblMaxFiles";
            this.lblMaxFiles.Size = new System.Drawing.Size(98, 13);
            this.lblMaxFiles.TabIndex = 5;
            this.lblMaxFiles.Text = "Total files in memory";
            // 
            // seTotalFiles
            // 
            this.seTotalFiles.EditValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.seTotalFiles.Location = new System.Drawing.Point(252, 30);
            this.seTotalFiles.Name = "seTotalFiles";
            this.seTotalFiles.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.seTotalFiles.Properties.IsFloatValue = false;
            this.seTotalFiles.Properties.Mask.EditMask = "N00";
            this.seTotalFiles.Properties.MaxValue = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.seTotalFiles.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.seTotalFiles.Size = new System.Drawing.Size(99, 20);
            this.seTotalFiles.TabIndex = 6;
            // 
            // chkAutosweep
            // 
            this.chkAutosweep.Location = new System.Drawing.Point(5, 25);
            this.chkAutosweep.Name = "chkAutosweep";
            this.chkAutosweep.Properties.Caption = "Enable import log autosweep";
            this.chkAutosweep.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.chkAutosweep.Size = new System.Drawing.Size(346, 19);
            this.chkAutosweep.TabIndex = 8;
            // 
            // lblAutosweep
            // 
            this.lblAutosweep.Location = new System.Drawing.Point(5, 53);
            this.lblAutosweep.Name = "lblAutosweep";
            this.lblAutosweep.Size = new System.Drawing.Size(131, 13);
            this.lblAutosweep.TabIndex = 9;
            this.lblAutosweep.Text = "Import log autosweep days";
            // 
            // seAutosweep
            // 
            this.seAutosweep.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.seAutosweep.Location = new System.Drawing.Point(252, 50);
            this.seAutosweep.Name = "seAutosweep";
            this.seAutosweep.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.seAutosweep.Properties.IsFloatValue = false;
            this.seAutosweep.Properties.Mask.EditMask = "N00";
            this.seAutosweep.Properties.MaxValue = new decimal(new int[] {
            90,
            0,
            0,
            0});
            this.seAutosweep.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.seAutosweep.Size = new System.Drawing.Size(99, 20);
            this.seAutosweep.TabIndex = 10;
            // 
            // grpPerformance
            // 
            this.grpPerformance.Controls.Add(this.chkEnableSocket);
            this.grpPerformance.Controls.Add(this.chkBulkInsert);
            this.grpPerformance.Controls.Add(this.lblMaxFiles);
            this.grpPerformance.Controls.Add(this.seTotalFiles);
            this.grpPerformance.Location = new System.Drawing.Point(12, 96);
            this.grpPerformance.Name = "grpPerformance";
            this.grpPerformance.Size = new System.Drawing.Size(356, 111);
            this.grpPerformance.TabIndex = 11;
            this.grpPerformance.Text = "Performance";
            // 
            // chkEnableSocket
            // 
            this.chkEnableSocket.Location = new System.Drawing.Point(5, 81);
            this.chkEnableSocket.Name = "chkEnableSocket";
            this.chkEnableSocket.Properties.Caption = "Enable socket validation";
            this.chkEnableSocket.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.chkEnableSocket.Size = new System.Drawing.Size(346, 19);
            this.chkEnableSocket.TabIndex = 8;
            // 
            // chkBulkInsert
            // 
            this.chkBulkInsert.Location = new System.Drawing.Point(5, 56);
            this.chkBulkInsert.Name = "chkBulkInsert";
            this.chkBulkInsert.Properties.Caption = "Use bulk inserts";
            this.chkBulkInsert.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.chkBulkInsert.Size = new System.Drawing.Size(346, 19);
            this.chkBulkInsert.TabIndex = 7;
            // 
            // grpLogAutosweep
            // 
            this.grpLogAutosweep.Controls.Add(this.chkAutosweep);
            this.grpLogAutosweep.Controls.Add(this.lblAutosweep);
            this.grpLogAutosweep.Controls.Add(this.seAutosweep);
            this.grpLogAutosweep.Location = new System.Drawing.Point(12, 12);
            this.grpLogAutosweep.Name = "grpLogAutosweep";
            this.grpLogAutosweep.Size = new System.Drawing.Size(356, 78);
            this.grpLogAutosweep.TabIndex = 12;
            this.grpLogAutosweep.Text = "Autosweep";
            // 
            // grpLPRERules
            // 
            this.grpLPRERules.Controls.Add(this.seREFuture);
            this.grpLPRERules.Controls.Add(this.labelControl2);
            this.grpLPRERules.Controls.Add(this.seLPFuture);
            this.grpLPRERules.Controls.Add(this.lblREFuture);
            this.grpLPRERules.Controls.Add(this.lblREPast);
            this.grpLPRERules.Controls.Add(this.deREPast);
            this.grpLPRERules.Controls.Add(this.lblRETitle);
            this.grpLPRERules.Controls.Add(this.lblLPPast);
            this.grpLPRERules.Controls.Add(this.lblLPTitle);
            this.grpLPRERules.Location = new System.Drawing.Point(12, 214);
            this.grpLPRERules.Name = "grpLPRERules";
            this.grpLPRERules.Size = new System.Drawing.Size(356, 169);
            this.grpLPRERules.TabIndex = 13;
            this.grpLPRERules.Text = "Load Profile, Register and Event import rules";
            // 
            // seREFuture
            // 
            this.seREFuture.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.seREFuture.Location = new System.Drawing.Point(114, 129);
            this.seREFuture.Name = "seREFuture";
            this.seREFuture.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.seREFuture.Properties.MaxValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.seREFuture.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.seREFuture.Size = new System.Drawing.Size(39, 20);
            this.seREFuture.TabIndex = 8;
            // 
            // labelControl2
            // 
            this.labelControl2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl2.Location = new System.Drawing.Point(21, 113);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(66, 13);
            this.labelControl2.TabIndex = 11;
            this.labelControl2.Text = "Or";
            // 
            // seLPFuture
            // 
            this.seLPFuture.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.seLPFuture.Location = new System.Drawing.Point(207, 40);
            this.seLPFuture.Name = "seLPFuture";
            this.seLPFuture.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.seLPFuture.Properties.MaxValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.seLPFuture.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.seLPFuture.Size = new System.Drawing.Size(39, 20);
            this.seLPFuture.TabIndex = 3;
            // 
            // lblREFuture
            // 
            this.lblREFuture.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblREFuture.Location = new System.Drawing.Point(21, 132);
            this.lblREFuture.Name = "lblREFuture";
            this.lblREFuture.Size = new System.Drawing.Size(330, 26);
            this.lblREFuture.TabIndex = 9;
            this.lblREFuture.Text = "Timestamp at least               day(s) later than the importer workstation’s clock";
            // 
            // lblREPast
            // 
            this.lblREPast.Location = new System.Drawing.Point(21, 94);
            this.lblREPast.Name = "lblREPast";
            this.lblREPast.Size = new System.Drawing.Size(207, 13);
            this.lblREPast.TabIndex = 7;
            this.lblREPast.Text = "Timestamp is a date in the past earlier than";
            // 
            // deREPast
            // 
            this.deREPast.EditValue = null;
            this.deREPast.Location = new System.Drawing.Point(234, 94);
            this.deREPast.Name = "deREPast";
            this.deREPast.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.deREPast.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.deREPast.Size = new System.Drawing.Size(108, 20);
            this.deREPast.TabIndex = 6;
            // 
            // lblRETitle
            // 
            this.lblRETitle.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblRETitle.Location = new System.Drawing.Point(5, 75);
            this.lblRETitle.Name = "lblRETitle";
            this.lblRETitle.Size = new System.Drawing.Size(346, 13);
            this.lblRETitle.TabIndex = 5;
            this.lblRETitle.Text = "Ignore Register and Event readings if:";
            // 
            // lblLPPast
            // 
            this.lblLPPast.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblLPPast.Location = new System.Drawing.Point(21, 43);
            this.lblLPPast.Name = "lblLPPast";
            this.lblLPPast.Size = new System.Drawing.Size(330, 26);
            this.lblLPPast.TabIndex = 2;
            this.lblLPPast.Text = "Timestamp have a future date at least               day(s) later than the importer workstation’s clock";
            // 
            // lblLPTitle
            // 
            this.lblLPTitle.Location = new System.Drawing.Point(5, 24);
            this.lblLPTitle.Name = "lblLPTitle";
            this.lblLPTitle.Size = new System.Drawing.Size(148, 13);
            this.lblLPTitle.TabIndex = 0;
            this.lblLPTitle.Text = "Ignore Load Profile readings if:";
            // 
            // GeneralImportSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(380, 488);
            this.ControlBox = false;
            this.Controls.Add(this.grpLPRERules);
            this.Controls.Add(this.grpLogAutosweep);
            this.Controls.Add(this.grpPerformance);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "GeneralImportSettings";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "AMRDEFSettings";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            ((System.ComponentModel.ISupportInitialize)(this.seTotalFiles.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAutosweep.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seAutosweep.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpPerformance)).EndInit();
            this.grpPerformance.ResumeLayout(false);
            this.grpPerformance.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkEnableSocket.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkBulkInsert.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpLogAutosweep)).EndInit();
            this.grpLogAutosweep.ResumeLayout(false);
            this.grpLogAutosweep.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpLPRERules)).EndInit();
            this.grpLPRERules.ResumeLayout(false);
            this.grpLPRERules.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.seREFuture.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seLPFuture.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.deREPast.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.deREPast.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnOk;
        private DevExpress.XtraEditors.LabelControl lblMaxFiles;
        private DevExpress.XtraEditors.SpinEdit seTotalFiles;
        private DevExpress.XtraEditors.CheckEdit chkAutosweep;
        private DevExpress.XtraEditors.LabelControl lblAutosweep;
        private DevExpress.XtraEditors.SpinEdit seAutosweep;
        private DevExpress.XtraEditors.GroupControl grpPerformance;
        private DevExpress.XtraEditors.GroupControl grpLogAutosweep;
        private DevExpress.XtraEditors.CheckEdit chkBulkInsert;
        private DevExpress.XtraEditors.CheckEdit chkEnableSocket;
        private DevExpress.XtraEditors.GroupControl grpLPRERules;
        private DevExpress.XtraEditors.LabelControl lblREFuture;
        private DevExpress.XtraEditors.SpinEdit seREFuture;
        private DevExpress.XtraEditors.LabelControl lblREPast;
        private DevExpress.XtraEditors.DateEdit deREPast;
        private DevExpress.XtraEditors.LabelControl lblRETitle;
        private DevExpress.XtraEditors.SpinEdit seLPFuture;
        private DevExpress.XtraEditors.LabelControl lblLPPast;
        private DevExpress.XtraEditors.LabelControl lblLPTitle;
        private DevExpress.XtraEditors.LabelControl labelControl2;
    }
}
