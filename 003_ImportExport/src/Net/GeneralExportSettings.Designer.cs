namespace ImportExport.Net
{
    partial class GeneralExportSettings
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
            this.chkAutosweep = new DevExpress.XtraEditors.CheckEdit();
            this.lblAutosweep = new DevExpress.XtraEditors.LabelControl();
            this.seAutosweep = new DevExpress.XtraEditors.SpinEdit();
            this.grpLogAutosweep = new DevExpress.XtraEditors.GroupControl();
            ((System.ComponentModel.ISupportInitialize)(this.chkAutosweep.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seAutosweep.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpLogAutosweep)).BeginInit();
            this.grpLogAutosweep.SuspendLayout();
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
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.Location = new System.Drawing.Point(212, 453);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 4;
            this.btnOk.Text = "Ok";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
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
            this.lblAutosweep.Location = new System.Drawing.Point(5, 50);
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
            this.seAutosweep.Location = new System.Drawing.Point(281, 50);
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
            this.seAutosweep.Size = new System.Drawing.Size(70, 20);
            this.seAutosweep.TabIndex = 10;
            // 
            // grpLogAutosweep
            // 
            this.grpLogAutosweep.Controls.Add(this.chkAutosweep);
            this.grpLogAutosweep.Controls.Add(this.seAutosweep);
            this.grpLogAutosweep.Controls.Add(this.lblAutosweep);
            this.grpLogAutosweep.Location = new System.Drawing.Point(12, 12);
            this.grpLogAutosweep.Name = "grpLogAutosweep";
            this.grpLogAutosweep.Size = new System.Drawing.Size(356, 77);
            this.grpLogAutosweep.TabIndex = 11;
            this.grpLogAutosweep.Text = "Autosweep";
            // 
            // GeneralExportSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(380, 488);
            this.ControlBox = false;
            this.Controls.Add(this.grpLogAutosweep);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "GeneralExportSettings";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "AMRDEFSettings";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            ((System.ComponentModel.ISupportInitialize)(this.chkAutosweep.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seAutosweep.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpLogAutosweep)).EndInit();
            this.grpLogAutosweep.ResumeLayout(false);
            this.grpLogAutosweep.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnOk;
        private DevExpress.XtraEditors.CheckEdit chkAutosweep;
        private DevExpress.XtraEditors.LabelControl lblAutosweep;
        private DevExpress.XtraEditors.SpinEdit seAutosweep;
        private DevExpress.XtraEditors.GroupControl grpLogAutosweep;
    }
}
