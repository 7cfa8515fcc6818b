namespace ImportExport.Net
{
    partial class ExportFrm
    {
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraGrid.GridControl gcExports;
        private DevExpress.XtraGrid.Views.Grid.GridView gvExports;
        private System.Windows.Forms.Timer timer1;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private System.Windows.Forms.BindingSource exportScheduleWithProgressBindingSource;
        private DevExpress.XtraGrid.Columns.GridColumn colFileName;
        private DevExpress.XtraGrid.Columns.GridColumn colExportType;
        private DevExpress.XtraGrid.Columns.GridColumn colPercent;
        private DevExpress.XtraGrid.Columns.GridColumn colProgressDescription;
        private DevExpress.XtraEditors.Repository.RepositoryItemProgressBar repositoryItemProgressBar1;
        private DevExpress.XtraBars.BarButtonItem btnRefresh;
        private DevExpress.XtraBars.BarButtonItem btnAdd;
        private DevExpress.XtraGrid.Columns.GridColumn colDeviceId;
        private DevExpress.XtraGrid.Columns.GridColumn colExecutionDate;
        private DevExpress.XtraGrid.Columns.GridColumn colOnExecution;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repositoryItemImageComboBox1;
        private DevExpress.XtraBars.BarButtonItem btnEdit;
        private DevExpress.XtraBars.BarButtonItem btnRemove;
        private DevExpress.XtraBars.BarButtonItem btnStop;
        private DevExpress.XtraGrid.Columns.GridColumn colIsActive;
        private DevExpress.XtraGrid.Columns.GridColumn colFrequency;
        private DevExpress.XtraGrid.Columns.GridColumn colPeriod;
        private DevExpress.XtraBars.BarButtonItem btnMoveFiles;
        private System.Windows.Forms.Timer tmrMoveFiles;
        private System.ComponentModel.BackgroundWorker bkwMoveFiles;

        /// <summary>
        /// Libérer les ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.btnAdd = new DevExpress.XtraBars.BarButtonItem();
            this.btnRefresh = new DevExpress.XtraBars.BarButtonItem();
            this.btnEdit = new DevExpress.XtraBars.BarButtonItem();
            this.btnRemove = new DevExpress.XtraBars.BarButtonItem();
            this.btnStop = new DevExpress.XtraBars.BarButtonItem();
            this.btnMoveFiles = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.gcExports = new DevExpress.XtraGrid.GridControl();
            this.exportScheduleWithProgressBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.gvExports = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colFileName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colExportType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPercent = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemProgressBar1 = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
            this.colProgressDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDeviceId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colExecutionDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOnExecution = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemImageComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.colIsActive = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFrequency = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPeriod = new DevExpress.XtraGrid.Columns.GridColumn();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.tmrMoveFiles = new System.Windows.Forms.Timer(this.components);
            this.bkwMoveFiles = new System.ComponentModel.BackgroundWorker();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcExports)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.exportScheduleWithProgressBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvExports)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // barManager1
            // 
            this.barManager1.AllowCustomization = false;
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.btnRefresh,
            this.btnAdd,
            this.btnEdit,
            this.btnRemove,
            this.btnStop,
            this.btnMoveFiles});
            this.barManager1.MaxItemId = 6;
            // 
            // bar1
            // 
            this.bar1.BarName = "Tools";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnAdd),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnRefresh),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnEdit),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnRemove),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnStop),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.btnMoveFiles, DevExpress.XtraBars.BarItemPaintStyle.CaptionInMenu)});
            this.bar1.OptionsBar.AllowQuickCustomization = false;
            this.bar1.OptionsBar.DisableCustomization = true;
            this.bar1.OptionsBar.UseWholeRow = true;
            this.bar1.Text = "Tools";
            // 
            // btnAdd
            // 
            this.btnAdd.Caption = "Add";
            this.btnAdd.Glyph = ImportExport.Resources.Images.Add_32;
            this.btnAdd.Id = 1;
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionInMenu;
            this.btnAdd.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BtnAdd_ItemClick);
            // 
            // btnRefresh
            // 
            this.btnRefresh.Caption = "Refresh";
            this.btnRefresh.Glyph = ImportExport.Resources.Images.refresh;
            this.btnRefresh.Id = 0;
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionInMenu;
            this.btnRefresh.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BtnRefresh_ItemClick);
            // 
            // btnEdit
            // 
            this.btnEdit.Caption = "Edit";
            this.btnEdit.Glyph = ImportExport.Resources.Images.Edit_32;
            this.btnEdit.Id = 2;
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionInMenu;
            this.btnEdit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BtnEdit_ItemClick);
            // 
            // btnRemove
            // 
            this.btnRemove.Caption = "Remove";
            this.btnRemove.Glyph = ImportExport.Resources.Images.delete_32;
            this.btnRemove.Id = 3;
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionInMenu;
            this.btnRemove.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BtnRemove_ItemClick);
            // 
            // btnStop
            // 
            this.btnStop.Caption = "Stop";
            this.btnStop.Glyph = ImportExport.Resources.Images.Stop_32;
            this.btnStop.Id = 4;
            this.btnStop.Name = "btnStop";
            this.btnStop.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionInMenu;
            this.btnStop.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BtnStop_ItemClick);
            // 
            // btnMoveFiles
            // 
            this.btnMoveFiles.Caption = "Start move files";
            this.btnMoveFiles.Glyph = Properties.Resources.Wire_transfer_32;
            this.btnMoveFiles.Id = 5;
            this.btnMoveFiles.Name = "btnMoveFiles";
            this.btnMoveFiles.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BtnMoveFiles_ItemClick);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new System.Drawing.Size(919, 47);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 618);
            this.barDockControlBottom.Size = new System.Drawing.Size(919, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 47);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 571);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(919, 47);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 571);
            // 
            // gcExports
            // 
            this.gcExports.DataSource = this.exportScheduleWithProgressBindingSource;
            this.gcExports.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gcExports.Location = new System.Drawing.Point(0, 47);
            this.gcExports.MainView = this.gvExports;
            this.gcExports.MenuManager = this.barManager1;
            this.gcExports.Name = "gcExports";
            this.gcExports.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemProgressBar1,
            this.repositoryItemImageComboBox1});
            this.gcExports.Size = new System.Drawing.Size(919, 571);
            this.gcExports.TabIndex = 4;
            this.gcExports.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvExports});
            // 
            // exportScheduleWithProgressBindingSource
            // 
            this.exportScheduleWithProgressBindingSource.DataSource = typeof(ImportExport.Net.ExportScheduleWithProgress);
            // 
            // gvExports
            // 
            this.gvExports.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colFileName,
            this.colExportType,
            this.colPercent,
            this.colProgressDescription,
            this.colDeviceId,
            this.colExecutionDate,
            this.colOnExecution,
            this.colIsActive,
            this.colFrequency,
            this.colPeriod});
            this.gvExports.GridControl = this.gcExports;
            this.gvExports.Name = "gvExports";
            // 
            // colFileName
            // 
            this.colFileName.Caption = "File Name";
            this.colFileName.FieldName = "ExportSchedule.FileName";
            this.colFileName.Name = "colFileName";
            this.colFileName.Visible = true;
            this.colFileName.VisibleIndex = 2;
            // 
            // colExportType
            // 
            this.colExportType.Caption = "Export Type";
            this.colExportType.FieldName = "ExportSchedule.Type";
            this.colExportType.Name = "colExportType";
            this.colExportType.Visible = true;
            this.colExportType.VisibleIndex = 3;
            // 
            // colPercent
            // 
            this.colPercent.Caption = "Progress";
            this.colPercent.ColumnEdit = this.repositoryItemProgressBar1;
            this.colPercent.FieldName = "ExportProgress.ActualPercent";
            this.colPercent.Name = "colPercent";
            this.colPercent.Visible = true;
            this.colPercent.VisibleIndex = 4;
            // 
            // repositoryItemProgressBar1
            // 
            this.repositoryItemProgressBar1.Name = "repositoryItemProgressBar1";
            // 
            // colProgressDescription
            // 
            this.colProgressDescription.Caption = "Progress Description";
            this.colProgressDescription.FieldName = "ExportProgress.ProcessDescription";
            this.colProgressDescription.Name = "colProgressDescription";
            this.colProgressDescription.Visible = true;
            this.colProgressDescription.VisibleIndex = 5;
            // 
            // colDeviceId
            // 
            this.colDeviceId.Caption = "Device Id";
            this.colDeviceId.FieldName = "ExportSchedule.DeviceId";
            this.colDeviceId.Name = "colDeviceId";
            this.colDeviceId.Visible = true;
            this.colDeviceId.VisibleIndex = 6;
            // 
            // colExecutionDate
            // 
            this.colExecutionDate.Caption = "Execution Date";
            this.colExecutionDate.DisplayFormat.FormatString = "yyyy/MM/dd HH:mm:ss";
            this.colExecutionDate.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.colExecutionDate.FieldName = "ExportSchedule.CommonTask.NextExecutionDate";
            this.colExecutionDate.Name = "colExecutionDate";
            this.colExecutionDate.Visible = true;
            this.colExecutionDate.VisibleIndex = 7;
            // 
            // colOnExecution
            // 
            this.colOnExecution.Caption = "Status";
            this.colOnExecution.ColumnEdit = this.repositoryItemImageComboBox1;
            this.colOnExecution.FieldName = "ExportSchedule.CommonTask.OnExecution";
            this.colOnExecution.Name = "colOnExecution";
            this.colOnExecution.Visible = true;
            this.colOnExecution.VisibleIndex = 1;
            // 
            // repositoryItemImageComboBox1
            // 
            this.repositoryItemImageComboBox1.AutoHeight = false;
            this.repositoryItemImageComboBox1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemImageComboBox1.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("On Execution", true, -1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Scheduled", false, -1)});
            this.repositoryItemImageComboBox1.Name = "repositoryItemImageComboBox1";
            // 
            // colIsActive
            // 
            this.colIsActive.Caption = "Is Active";
            this.colIsActive.FieldName = "ExportSchedule.CommonTask.IsActive";
            this.colIsActive.Name = "colIsActive";
            this.colIsActive.Visible = true;
            this.colIsActive.VisibleIndex = 0;
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 2000;
            this.timer1.Tick += new System.EventHandler(this.Timer1_Tick);
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.BackgroundWorker1_DoWork);
            // 
            // colFrequency
            // 
            this.colFrequency.Caption = "Frequency";
            this.colFrequency.FieldName = "ExportSchedule.CommonTask.PSFrequency";
            this.colFrequency.Name = "colFrequency";
            this.colFrequency.Visible = true;
            this.colFrequency.VisibleIndex = 8;
            // 
            // colPeriod
            // 
            this.colPeriod.Caption = "Period";
            this.colPeriod.FieldName = "ExportSchedule.CommonTask.Period";
            this.colPeriod.Name = "colPeriod";
            this.colPeriod.Visible = true;
            this.colPeriod.VisibleIndex = 9;
            // 
            // tmrMoveFiles
            // 
            this.tmrMoveFiles.Interval = 7200000;
            this.tmrMoveFiles.Tick += new System.EventHandler(this.TmrMoveFiles_Tick);
            // 
            // bkwMoveFiles
            // 
            this.bkwMoveFiles.DoWork += new System.ComponentModel.DoWorkEventHandler(this.BkwMoveFiles_DoWork);
            // 
            // ExportFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(919, 618);
            this.Controls.Add(this.gcExports);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Icon = ImportExport.Resources.Images.Exports;
            this.Name = "ExportFrm";
            this.Text = "ExportFrm";
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcExports)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.exportScheduleWithProgressBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvExports)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
