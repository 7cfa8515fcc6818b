namespace ImportExport.Net
{
    partial class Main
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.btnPlayPause = new DevExpress.XtraBars.BarButtonItem();
            this.btnSettings = new DevExpress.XtraBars.BarButtonItem();
            this.btnStandard = new DevExpress.XtraBars.BarButtonItem();
            this.btnOpenway = new DevExpress.XtraBars.BarButtonItem();
            this.btnExports = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.gcImports = new DevExpress.XtraGrid.GridControl();
            this.gvImports = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colFile = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFileType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPercent = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemProgressBar1 = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
            this.colProgressDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcImports)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvImports)).BeginInit();
            this.SuspendLayout();
            // 
            // barManager1
            // 
            this.barManager1.AllowCustomization = false;
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.btnPlayPause,
            this.btnSettings,
            this.btnStandard,
            this.btnOpenway,
            this.btnExports});
            this.barManager1.MaxItemId = 5;
            // 
            // bar1
            // 
            this.bar1.BarName = "Tools";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnPlayPause),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnSettings),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnStandard),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnOpenway),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnExports)});
            this.bar1.OptionsBar.AllowQuickCustomization = false;
            this.bar1.OptionsBar.DisableCustomization = true;
            this.bar1.OptionsBar.UseWholeRow = true;
            this.bar1.Text = "Tools";
            // 
            // btnPlayPause
            // 
            this.btnPlayPause.Caption = "Pause";
            this.btnPlayPause.Enabled = false;
            this.btnPlayPause.Id = 0;
            this.btnPlayPause.Name = "btnPlayPause";
            this.btnPlayPause.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BtnPlayPause_ItemClick);
            // 
            // btnSettings
            // 
            this.btnSettings.Caption = "Import/Export Settings";
            this.btnSettings.Id = 1;
            this.btnSettings.Name = "btnSettings";
            this.btnSettings.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BtnSettings_ItemClick);
            // 
            // btnStandard
            // 
            this.btnStandard.Caption = "Standard";
            this.btnStandard.Id = 2;
            this.btnStandard.Name = "btnStandard";
            this.btnStandard.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BtnStandard_ItemClick);
            // 
            // btnOpenway
            // 
            this.btnOpenway.Caption = "Openway";
            this.btnOpenway.Id = 3;
            this.btnOpenway.Name = "btnOpenway";
            this.btnOpenway.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BtnOpenway_ItemClick);
            // 
            // btnExports
            // 
            this.btnExports.Caption = "Exports";
            this.btnExports.Id = 4;
            this.btnExports.Name = "btnExports";
            this.btnExports.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BtnExports_ItemClick);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new System.Drawing.Size(784, 31);
            // 
            // gcImports
            // 
            this.gcImports.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gcImports.Location = new System.Drawing.Point(0, 31);
            this.gcImports.MainView = this.gvImports;
            this.gcImports.MenuManager = this.barManager1;
            this.gcImports.Name = "gcImports";
            this.gcImports.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemProgressBar1});
            this.gcImports.Size = new System.Drawing.Size(784, 430);
            this.gcImports.TabIndex = 4;
            this.gcImports.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvImports});
            // 
            // gvImports
            // 
            this.gvImports.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colFile,
            this.colFileType,
            this.colPercent,
            this.colProgressDescription});
            this.gvImports.GridControl = this.gcImports;
            this.gvImports.Name = "gvImports";
            // 
            // colFile
            // 
            this.colFile.Caption = "File";
            this.colFile.FieldName = "File";
            this.colFile.Name = "colFile";
            this.colFile.Visible = true;
            this.colFile.VisibleIndex = 0;
            // 
            // colFileType
            // 
            this.colFileType.Caption = "File Type";
            this.colFileType.FieldName = "FileType";
            this.colFileType.Name = "colFileType";
            this.colFileType.Visible = true;
            this.colFileType.VisibleIndex = 1;
            // 
            // colPercent
            // 
            this.colPercent.Caption = "Progress";
            this.colPercent.ColumnEdit = this.repositoryItemProgressBar1;
            this.colPercent.FieldName = "ActualPercent";
            this.colPercent.Name = "colPercent";
            this.colPercent.Visible = true;
            this.colPercent.VisibleIndex = 2;
            // 
            // repositoryItemProgressBar1
            // 
            this.repositoryItemProgressBar1.Name = "repositoryItemProgressBar1";
            // 
            // colProgressDescription
            // 
            this.colProgressDescription.Caption = "Progress Description";
            this.colProgressDescription.FieldName = "ProcessDescription";
            this.colProgressDescription.Name = "colProgressDescription";
            this.colProgressDescription.Visible = true;
            this.colProgressDescription.VisibleIndex = 3;
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 2000;
            this.timer1.Tick += new System.EventHandler(this.Timer1_Tick);
            // 
            // Main
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 461);
            this.Controls.Add(this.gcImports);
            this.Controls.Add(this.barDockControlTop);
            this.Icon = ImportExport.Resources.Images.Exports;
            this.Name = "Main";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Import/Export";
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcImports)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvImports)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarButtonItem btnPlayPause;
        private DevExpress.XtraBars.BarButtonItem btnSettings;
        private DevExpress.XtraBars.BarButtonItem btnStandard;
        private DevExpress.XtraBars.BarButtonItem btnOpenway;
        private DevExpress.XtraBars.BarButtonItem btnExports;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraGrid.GridControl gcImports;
        private DevExpress.XtraGrid.Views.Grid.GridView gvImports;
        private DevExpress.XtraGrid.Columns.GridColumn colFile;
        private DevExpress.XtraGrid.Columns.GridColumn colFileType;
        private DevExpress.XtraGrid.Columns.GridColumn colPercent;
        private DevExpress.XtraEditors.Repository.RepositoryItemProgressBar repositoryItemProgressBar1;
        private DevExpress.XtraGrid.Columns.GridColumn colProgressDescription;
        private System.Windows.Forms.Timer timer1;
    }
}
