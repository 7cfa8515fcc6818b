namespace ImportExport
{
    partial class AddExportScheduleFrm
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
            this.components = new System.ComponentModel.Container();
            this.panel1 = new System.Windows.Forms.Panel();
            this.grpAditionaSettings = new DevExpress.XtraEditors.GroupControl();
            this.cmbTransType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cmbApCode = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblTransType = new DevExpress.XtraEditors.LabelControl();
            this.lblAppCode = new DevExpress.XtraEditors.LabelControl();
            this.grpMachine = new DevExpress.XtraEditors.GroupControl();
            this.lblExecutingMachine = new DevExpress.XtraEditors.LabelControl();
            this.cmbExecutingMachine = new DevExpress.XtraEditors.ComboBoxEdit();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.btnAddDevice = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.chkEnabled = new DevExpress.XtraEditors.CheckEdit();
            this.grpExportFormat = new DevExpress.XtraEditors.GroupControl();
            this.cmbExportType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.chkAllDevices = new System.Windows.Forms.CheckBox();
            this.grpFileName = new DevExpress.XtraEditors.GroupControl();
            this.lblPrefix = new DevExpress.XtraEditors.LabelControl();
            this.lblSuffix = new DevExpress.XtraEditors.LabelControl();
            this.teSuffix = new DevExpress.XtraEditors.TextEdit();
            this.tePrefix = new DevExpress.XtraEditors.TextEdit();
            this.grpScheduleOn = new DevExpress.XtraEditors.GroupControl();
            this.chkOnDemand = new System.Windows.Forms.CheckBox();
            this.deExecutionDate = new DevExpress.XtraEditors.DateEdit();
            this.grpExportFrequency = new DevExpress.XtraEditors.GroupControl();
            this.lblFrecuencyPeriod = new DevExpress.XtraEditors.LabelControl();
            this.cmbFrecuency = new DevExpress.XtraEditors.ComboBoxEdit();
            this.seFrecuencyPeriod = new DevExpress.XtraEditors.SpinEdit();
            this.lblFrecuency = new DevExpress.XtraEditors.LabelControl();
            this.grpExportDates = new DevExpress.XtraEditors.GroupControl();
            this.lblFinalDate = new DevExpress.XtraEditors.LabelControl();
            this.deFinalDate = new DevExpress.XtraEditors.DateEdit();
            this.lblInitialDate = new DevExpress.XtraEditors.LabelControl();
            this.deStartDate = new DevExpress.XtraEditors.DateEdit();
            this.cmbDinamycDate = new DevExpress.XtraEditors.ComboBoxEdit();
            this.chkLastExportDate = new DevExpress.XtraEditors.CheckEdit();
            this.btnAccept = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.gcDevices = new DevExpress.XtraGrid.GridControl();
            this.deviceBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.gvDevices = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colDeviceId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAreaCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPhone = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNoIntervals = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colResolution = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDeviceTypeId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colConnectionId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSetting = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMaster = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colClientId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colComments = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOwner = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDomain = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDeviceTypeDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colVerifyId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCommAddress = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTimeOut = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTries = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTimeSyncEnabled = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMinBoundary = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMaxBoundary = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTimeZone = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDstSettings = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDstEnabled = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBias = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSerialNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCallReceptionTime = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTimeZoneId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocationAddress1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocationAddress2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocationAddress3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCity = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colState = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAddressComments = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colGPSLongitude = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colGPSLatitude = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDeviceId2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDeviceCategory = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAccountNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSubType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colInstallationDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIsDeviceUpdated = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPT = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCT = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTensionLevel = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIP2N = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDTR = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRTS = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCD = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPingTimeOut = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colEmail = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemProgressBar1 = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpAditionaSettings)).BeginInit();
            this.grpAditionaSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbTransType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbApCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpMachine)).BeginInit();
            this.grpMachine.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbExecutingMachine.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEnabled.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpExportFormat)).BeginInit();
            this.grpExportFormat.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbExportType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpFileName)).BeginInit();
            this.grpFileName.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.teSuffix.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tePrefix.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpScheduleOn)).BeginInit();
            this.grpScheduleOn.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.deExecutionDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.deExecutionDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpExportFrequency)).BeginInit();
            this.grpExportFrequency.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbFrecuency.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seFrecuencyPeriod.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpExportDates)).BeginInit();
            this.grpExportDates.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.deFinalDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.deFinalDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.deStartDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.deStartDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbDinamycDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkLastExportDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcDevices)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.deviceBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvDevices)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBar1)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.grpAditionaSettings);
            this.panel1.Controls.Add(this.grpMachine);
            this.panel1.Controls.Add(this.chkEnabled);
            this.panel1.Controls.Add(this.grpExportFormat);
            this.panel1.Controls.Add(this.grpFileName);
            this.panel1.Controls.Add(this.grpScheduleOn);
            this.panel1.Controls.Add(this.grpExportFrequency);
            this.panel1.Controls.Add(this.grpExportDates);
            this.panel1.Controls.Add(this.btnAccept);
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel1.Location = new System.Drawing.Point(468, 47);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(516, 515);
            this.panel1.TabIndex = 0;
            // 
            // grpAditionaSettings
            // 
            this.grpAditionaSettings.Controls.Add(this.cmbTransType);
            this.grpAditionaSettings.Controls.Add(this.cmbApCode);
            this.grpAditionaSettings.Controls.Add(this.lblTransType);
            this.grpAditionaSettings.Controls.Add(this.lblAppCode);
            this.grpAditionaSettings.Location = new System.Drawing.Point(268, 314);
            this.grpAditionaSettings.Name = "grpAditionaSettings";
            this.grpAditionaSettings.Size = new System.Drawing.Size(231, 86);
            this.grpAditionaSettings.TabIndex = 70;
            this.grpAditionaSettings.Text = "Aditiona Settings";
            // 
            // cmbTransType
            // 
            this.cmbTransType.EditValue = "";
            this.cmbTransType.Enabled = false;
            this.cmbTransType.Location = new System.Drawing.Point(103, 58);
            this.cmbTransType.Name = "cmbTransType";
            this.cmbTransType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbTransType.Size = new System.Drawing.Size(123, 20);
            this.cmbTransType.TabIndex = 70;
            // 
            // cmbApCode
            // 
            this.cmbApCode.EditValue = "";
            this.cmbApCode.Enabled = false;
            this.cmbApCode.Location = new System.Drawing.Point(103, 32);
            this.cmbApCode.Name = "cmbApCode";
            this.cmbApCode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbApCode.Size = new System.Drawing.Size(123, 20);
            this.cmbApCode.TabIndex = 51;
            // 
            // lblTransType
            // 
            this.lblTransType.Enabled = false;
            this.lblTransType.Location = new System.Drawing.Point(5, 61);
            this.lblTransType.Name = "lblTransType";
            this.lblTransType.Size = new System.Drawing.Size(86, 13);
            this.lblTransType.TabIndex = 68;
            this.lblTransType.Text = "Transmission type";
            // 
            // lblAppCode
            // 
            this.lblAppCode.Enabled = false;
            this.lblAppCode.Location = new System.Drawing.Point(5, 35);
            this.lblAppCode.Name = "lblAppCode";
            this.lblAppCode.Size = new System.Drawing.Size(78, 13);
            this.lblAppCode.TabIndex = 69;
            this.lblAppCode.Text = "Application code";
            // 
            // grpMachine
            // 
            this.grpMachine.Controls.Add(this.lblExecutingMachine);
            this.grpMachine.Controls.Add(this.cmbExecutingMachine);
            this.grpMachine.Location = new System.Drawing.Point(268, 213);
            this.grpMachine.Name = "grpMachine";
            this.grpMachine.Size = new System.Drawing.Size(231, 91);
            this.grpMachine.TabIndex = 60;
            this.grpMachine.Text = "Machine";
            // 
            // lblExecutingMachine
            // 
            this.lblExecutingMachine.Location = new System.Drawing.Point(9, 40);
            this.lblExecutingMachine.Name = "lblExecutingMachine";
            this.lblExecutingMachine.Size = new System.Drawing.Size(89, 13);
            this.lblExecutingMachine.TabIndex = 51;
            this.lblExecutingMachine.Text = "Executing Machine";
            // 
            // cmbExecutingMachine
            // 
            this.cmbExecutingMachine.Location = new System.Drawing.Point(7, 60);
            this.cmbExecutingMachine.MenuManager = this.barManager1;
            this.cmbExecutingMachine.Name = "cmbExecutingMachine";
            this.cmbExecutingMachine.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbExecutingMachine.Size = new System.Drawing.Size(219, 20);
            this.cmbExecutingMachine.TabIndex = 0;
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.btnAddDevice});
            this.barManager1.MaxItemId = 1;
            // 
            // bar1
            // 
            this.bar1.BarName = "Tools";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnAddDevice)});
            this.bar1.OptionsBar.AllowQuickCustomization = false;
            this.bar1.OptionsBar.DisableCustomization = true;
            this.bar1.OptionsBar.UseWholeRow = true;
            this.bar1.Text = "Tools";
            // 
            // btnAddDevice
            // 
            this.btnAddDevice.Caption = "Add";
            this.btnAddDevice.Glyph = global::ImportExport.Resources.Images.Add_32;
            this.btnAddDevice.Id = 0;
            this.btnAddDevice.Name = "btnAddDevice";
            this.btnAddDevice.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.btnAddDevice.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BtnAddDevice_ItemClick);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new System.Drawing.Size(984, 47);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 562);
            this.barDockControlBottom.Size = new System.Drawing.Size(984, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 47);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 515);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(984, 47);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 515);
            // 
            // chkEnabled
            // 
            this.chkEnabled.EditValue = true;
            this.chkEnabled.Location = new System.Drawing.Point(273, 424);
            this.chkEnabled.MenuManager = this.barManager1;
            this.chkEnabled.Name = "chkEnabled";
            this.chkEnabled.Properties.Caption = "Enabled";
            this.chkEnabled.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.chkEnabled.Size = new System.Drawing.Size(226, 19);
            this.chkEnabled.TabIndex = 59;
            // 
            // grpExportFormat
            // 
            this.grpExportFormat.Controls.Add(this.cmbExportType);
            this.grpExportFormat.Controls.Add(this.chkAllDevices);
            this.grpExportFormat.Location = new System.Drawing.Point(14, 213);
            this.grpExportFormat.Name = "grpExportFormat";
            this.grpExportFormat.Size = new System.Drawing.Size(248, 91);
            this.grpExportFormat.TabIndex = 58;
            this.grpExportFormat.Text = "Export Format";
            // 
            // cmbExportType
            // 
            this.cmbExportType.EditValue = "CCEE";
            this.cmbExportType.Location = new System.Drawing.Point(5, 37);
            this.cmbExportType.Name = "cmbExportType";
            this.cmbExportType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbExportType.Properties.Items.AddRange(new object[] {
            "CCEE",
            "CMEP",
            "PQDIF",
            "IEE",
            "MainFrame"});
            this.cmbExportType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cmbExportType.Size = new System.Drawing.Size(228, 20);
            this.cmbExportType.TabIndex = 46;
            this.cmbExportType.SelectedValueChanged += new System.EventHandler(this.CmbExportType_SelectedValueChanged);
            // 
            // chkAllDevices
            // 
            this.chkAllDevices.AutoSize = true;
            this.chkAllDevices.Location = new System.Drawing.Point(5, 63);
            this.chkAllDevices.Name = "chkAllDevices";
            this.chkAllDevices.Size = new System.Drawing.Size(110, 17);
            this.chkAllDevices.TabIndex = 52;
            this.chkAllDevices.Text = "Export all devices";
            this.chkAllDevices.UseVisualStyleBackColor = true;
            this.chkAllDevices.CheckedChanged += new System.EventHandler(this.CheckBox1_CheckedChanged);
            // 
            // grpFileName
            // 
            this.grpFileName.Controls.Add(this.lblPrefix);
            this.grpFileName.Controls.Add(this.lblSuffix);
            this.grpFileName.Controls.Add(this.teSuffix);
            this.grpFileName.Controls.Add(this.tePrefix);
            this.grpFileName.Location = new System.Drawing.Point(14, 314);
            this.grpFileName.Name = "grpFileName";
            this.grpFileName.Size = new System.Drawing.Size(248, 86);
            this.grpFileName.TabIndex = 61;
            this.grpFileName.Text = "File Name";
            // 
            // lblPrefix
            // 
            this.lblPrefix.Enabled = false;
            this.lblPrefix.Location = new System.Drawing.Point(5, 61);
            this.lblPrefix.Name = "lblPrefix";
            this.lblPrefix.Size = new System.Drawing.Size(28, 13);
            this.lblPrefix.TabIndex = 68;
            this.lblPrefix.Text = "Prefix";
            // 
            // lblSuffix
            // 
            this.lblSuffix.Enabled = false;
            this.lblSuffix.Location = new System.Drawing.Point(5, 35);
            this.lblSuffix.Name = "lblSuffix";
            this.lblSuffix.Size = new System.Drawing.Size(28, 13);
            this.lblSuffix.TabIndex = 69;
            this.lblSuffix.Text = "Suffix";
            // 
            // teSuffix
            // 
            this.teSuffix.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.teSuffix.Enabled = false;
            this.teSuffix.Location = new System.Drawing.Point(76, 32);
            this.teSuffix.Name = "teSuffix";
            this.teSuffix.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(245, 245, 247);
            this.teSuffix.Properties.Appearance.Options.UseBackColor = true;
            this.teSuffix.Properties.Mask.EditMask = "[a-zA-Z1-9]+";
            this.teSuffix.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.teSuffix.Properties.MaxLength = 30;
            this.teSuffix.Size = new System.Drawing.Size(167, 20);
            this.teSuffix.TabIndex = 63;
            // 
            // tePrefix
            // 
            this.tePrefix.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tePrefix.Enabled = false;
            this.tePrefix.Location = new System.Drawing.Point(76, 58);
            this.tePrefix.Name = "tePrefix";
            this.tePrefix.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(245, 245, 247);
            this.tePrefix.Properties.Appearance.Options.UseBackColor = true;
            this.tePrefix.Properties.Mask.EditMask = "[a-zA-Z1-9]+";
            this.tePrefix.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.tePrefix.Properties.MaxLength = 30;
            this.tePrefix.Size = new System.Drawing.Size(167, 20);
            this.tePrefix.TabIndex = 62;
            // 
            // grpScheduleOn
            // 
            this.grpScheduleOn.Controls.Add(this.chkOnDemand);
            this.grpScheduleOn.Controls.Add(this.deExecutionDate);
            this.grpScheduleOn.Location = new System.Drawing.Point(14, 9);
            this.grpScheduleOn.Name = "grpScheduleOn";
            this.grpScheduleOn.Size = new System.Drawing.Size(248, 91);
            this.grpScheduleOn.TabIndex = 57;
            this.grpScheduleOn.Text = "Schedule On";
            // 
            // chkOnDemand
            // 
            this.chkOnDemand.AutoSize = true;
            this.chkOnDemand.Location = new System.Drawing.Point(5, 34);
            this.chkOnDemand.Name = "chkOnDemand";
            this.chkOnDemand.Size = new System.Drawing.Size(82, 17);
            this.chkOnDemand.TabIndex = 51;
            this.chkOnDemand.Text = "On Demand";
            this.chkOnDemand.UseVisualStyleBackColor = true;
            this.chkOnDemand.CheckedChanged += new System.EventHandler(this.ChkOnDemand_CheckedChanged);
            // 
            // deExecutionDate
            // 
            this.deExecutionDate.EditValue = null;
            this.deExecutionDate.Location = new System.Drawing.Point(5, 57);
            this.deExecutionDate.Name = "deExecutionDate";
            this.deExecutionDate.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.deExecutionDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.deExecutionDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.deExecutionDate.Properties.DisplayFormat.FormatString = "g";
            this.deExecutionDate.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.deExecutionDate.Properties.EditFormat.FormatString = "g";
            this.deExecutionDate.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.deExecutionDate.Properties.Mask.EditMask = "g";
            this.deExecutionDate.Size = new System.Drawing.Size(228, 20);
            this.deExecutionDate.TabIndex = 40;
            // 
            // grpExportFrequency
            // 
            this.grpExportFrequency.Controls.Add(this.lblFrecuencyPeriod);
            this.grpExportFrequency.Controls.Add(this.cmbFrecuency);
            this.grpExportFrequency.Controls.Add(this.seFrecuencyPeriod);
            this.grpExportFrequency.Controls.Add(this.lblFrecuency);
            this.grpExportFrequency.Location = new System.Drawing.Point(14, 106);
            this.grpExportFrequency.Name = "grpExportFrequency";
            this.grpExportFrequency.Size = new System.Drawing.Size(248, 101);
            this.grpExportFrequency.TabIndex = 56;
            this.grpExportFrequency.Text = "Export Frequency";
            // 
            // lblFrecuencyPeriod
            // 
            this.lblFrecuencyPeriod.Location = new System.Drawing.Point(5, 36);
            this.lblFrecuencyPeriod.Name = "lblFrecuencyPeriod";
            this.lblFrecuencyPeriod.Size = new System.Drawing.Size(30, 13);
            this.lblFrecuencyPeriod.TabIndex = 48;
            this.lblFrecuencyPeriod.Text = "Period";
            // 
            // cmbFrecuency
            // 
            this.cmbFrecuency.EditValue = "Day";
            this.cmbFrecuency.Location = new System.Drawing.Point(76, 33);
            this.cmbFrecuency.Name = "cmbFrecuency";
            this.cmbFrecuency.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbFrecuency.Properties.Items.AddRange(new object[] {
            "Hour",
            "Day",
            "Week",
            "Month"});
            this.cmbFrecuency.Size = new System.Drawing.Size(167, 20);
            this.cmbFrecuency.TabIndex = 47;
            // 
            // seFrecuencyPeriod
            // 
            this.seFrecuencyPeriod.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.seFrecuencyPeriod.Location = new System.Drawing.Point(76, 59);
            this.seFrecuencyPeriod.Name = "seFrecuencyPeriod";
            this.seFrecuencyPeriod.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.seFrecuencyPeriod.Properties.IsFloatValue = false;
            this.seFrecuencyPeriod.Properties.Mask.EditMask = "N00";
            this.seFrecuencyPeriod.Properties.MaxValue = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.seFrecuencyPeriod.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.seFrecuencyPeriod.Size = new System.Drawing.Size(167, 20);
            this.seFrecuencyPeriod.TabIndex = 49;
            // 
            // lblFrecuency
            // 
            this.lblFrecuency.Location = new System.Drawing.Point(5, 59);
            this.lblFrecuency.Name = "lblFrecuency";
            this.lblFrecuency.Size = new System.Drawing.Size(50, 13);
            this.lblFrecuency.TabIndex = 50;
            this.lblFrecuency.Text = "Frecuency";
            // 
            // grpExportDates
            // 
            this.grpExportDates.Controls.Add(this.lblFinalDate);
            this.grpExportDates.Controls.Add(this.deFinalDate);
            this.grpExportDates.Controls.Add(this.lblInitialDate);
            this.grpExportDates.Controls.Add(this.deStartDate);
            this.grpExportDates.Controls.Add(this.cmbDinamycDate);
            this.grpExportDates.Controls.Add(this.chkLastExportDate);
            this.grpExportDates.Location = new System.Drawing.Point(268, 9);
            this.grpExportDates.Name = "grpExportDates";
            this.grpExportDates.Size = new System.Drawing.Size(236, 198);
            this.grpExportDates.TabIndex = 55;
            this.grpExportDates.Text = "Export Dates";
            // 
            // lblFinalDate
            // 
            this.lblFinalDate.Location = new System.Drawing.Point(7, 134);
            this.lblFinalDate.Name = "lblFinalDate";
            this.lblFinalDate.Size = new System.Drawing.Size(48, 13);
            this.lblFinalDate.TabIndex = 5;
            this.lblFinalDate.Text = "Final Date";
            // 
            // deFinalDate
            // 
            this.deFinalDate.EditValue = null;
            this.deFinalDate.Location = new System.Drawing.Point(7, 153);
            this.deFinalDate.MenuManager = this.barManager1;
            this.deFinalDate.Name = "deFinalDate";
            this.deFinalDate.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.deFinalDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.deFinalDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.deFinalDate.Properties.DisplayFormat.FormatString = "G";
            this.deFinalDate.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.deFinalDate.Properties.EditFormat.FormatString = "G";
            this.deFinalDate.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.deFinalDate.Properties.Mask.EditMask = "g";
            this.deFinalDate.Size = new System.Drawing.Size(224, 20);
            this.deFinalDate.TabIndex = 4;
            // 
            // lblInitialDate
            // 
            this.lblInitialDate.Location = new System.Drawing.Point(7, 86);
            this.lblInitialDate.Name = "lblInitialDate";
            this.lblInitialDate.Size = new System.Drawing.Size(52, 13);
            this.lblInitialDate.TabIndex = 3;
            this.lblInitialDate.Text = "Initial Date";
            // 
            // deStartDate
            // 
            this.deStartDate.EditValue = null;
            this.deStartDate.Location = new System.Drawing.Point(7, 105);
            this.deStartDate.MenuManager = this.barManager1;
            this.deStartDate.Name = "deStartDate";
            this.deStartDate.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.deStartDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.deStartDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.deStartDate.Properties.DisplayFormat.FormatString = "G";
            this.deStartDate.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.deStartDate.Properties.EditFormat.FormatString = "G";
            this.deStartDate.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.deStartDate.Properties.Mask.EditMask = "g";
            this.deStartDate.Size = new System.Drawing.Size(224, 20);
            this.deStartDate.TabIndex = 2;
            // 
            // cmbDinamycDate
            // 
            this.cmbDinamycDate.EditValue = "StaticDate";
            this.cmbDinamycDate.Location = new System.Drawing.Point(7, 57);
            this.cmbDinamycDate.MenuManager = this.barManager1;
            this.cmbDinamycDate.Name = "cmbDinamycDate";
            this.cmbDinamycDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbDinamycDate.Properties.Items.AddRange(new object[] {
            "StaticDate",
            "Today",
            "Yesterday",
            "Last2Days",
            "Last3Days",
            "Last4Days",
            "Last5Days",
            "Last6Days",
            "Last7Days",
            "LastWeek",
            "LastMonth",
            "CurrentMonth"});
            this.cmbDinamycDate.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cmbDinamycDate.Size = new System.Drawing.Size(224, 20);
            this.cmbDinamycDate.TabIndex = 1;
            this.cmbDinamycDate.SelectedIndexChanged += new System.EventHandler(this.CmbDinamycDate_SelectedIndexChanged);
            // 
            // chkLastExportDate
            // 
            this.chkLastExportDate.Location = new System.Drawing.Point(5, 32);
            this.chkLastExportDate.MenuManager = this.barManager1;
            this.chkLastExportDate.Name = "chkLastExportDate";
            this.chkLastExportDate.Properties.Caption = "Export from last export date";
            this.chkLastExportDate.Size = new System.Drawing.Size(226, 19);
            this.chkLastExportDate.TabIndex = 0;
            this.chkLastExportDate.CheckedChanged += new System.EventHandler(this.ChkLastExportDate_CheckedChanged);
            // 
            // btnAccept
            // 
            this.btnAccept.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAccept.Location = new System.Drawing.Point(348, 480);
            this.btnAccept.Name = "btnAccept";
            this.btnAccept.Size = new System.Drawing.Size(75, 23);
            this.btnAccept.TabIndex = 54;
            this.btnAccept.Text = "Accept";
            this.btnAccept.Click += new System.EventHandler(this.BtnAccept_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(429, 480);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 53;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.BtnCancel_Click);
            // 
            // gcDevices
            // 
            this.gcDevices.DataSource = this.deviceBindingSource;
            this.gcDevices.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gcDevices.Location = new System.Drawing.Point(0, 47);
            this.gcDevices.MainView = this.gvDevices;
            this.gcDevices.Name = "gcDevices";
            this.gcDevices.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemProgressBar1});
            this.gcDevices.Size = new System.Drawing.Size(468, 515);
            this.gcDevices.TabIndex = 5;
            this.gcDevices.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvDevices});
            // 
            // gvDevices
            // 
            this.gvDevices.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colDeviceId,
            this.colDescription,
            this.colAreaCode,
            this.colPhone,
            this.colNoIntervals,
            this.colResolution,
            this.colDeviceTypeId,
            this.colConnectionId,
            this.colSetting,
            this.colMaster,
            this.colClientId,
            this.colComments,
            this.colOwner,
            this.colDomain,
            this.colDeviceTypeDescription,
            this.colVerifyId,
            this.colCommAddress,
            this.colTimeOut,
            this.colTries,
            this.colTimeSyncEnabled,
            this.colMinBoundary,
            this.colMaxBoundary,
            this.colTimeZone,
            this.colDstSettings,
            this.colDstEnabled,
            this.colBias,
            this.colSerialNo,
            this.colCallReceptionTime,
            this.colTimeZoneId,
            this.colLocationAddress1,
            this.colLocationAddress2,
            this.colLocationAddress3,
            this.colCity,
            this.colState,
            this.colAddressComments,
            this.colGPSLongitude,
            this.colGPSLatitude,
            this.colDeviceId2,
            this.colDeviceCategory,
            this.colType,
            this.colAccountNo,
            this.colSubType,
            this.colInstallationDate,
            this.colIsDeviceUpdated,
            this.colPT,
            this.colCT,
            this.colTensionLevel,
            this.colIP2N,
            this.colDTR,
            this.colRTS,
            this.colCD,
            this.colPingTimeOut,
            this.colEmail});
            this.gvDevices.GridControl = this.gcDevices;
            this.gvDevices.Name = "gvDevices";
            this.gvDevices.OptionsView.ColumnAutoWidth = false;
            // 
            // colDeviceId
            // 
            this.colDeviceId.FieldName = "DeviceId";
            this.colDeviceId.Name = "colDeviceId";
            this.colDeviceId.Visible = true;
            this.colDeviceId.VisibleIndex = 0;
            // 
            // colDescription
            // 
            this.colDescription.FieldName = "Description";
            this.colDescription.Name = "colDescription";
            this.colDescription.Visible = true;
            this.colDescription.VisibleIndex = 1;
            // 
            // colAreaCode
            // 
            this.colAreaCode.FieldName = "AreaCode";
            this.colAreaCode.Name = "colAreaCode";
            this.colAreaCode.Visible = true;
            this.colAreaCode.VisibleIndex = 2;
            // 
            // colPhone
            // 
            this.colPhone.FieldName = "Phone";
            this.colPhone.Name = "colPhone";
            this.colPhone.Visible = true;
            this.colPhone.VisibleIndex = 3;
            // 
            // colNoIntervals
            // 
            this.colNoIntervals.FieldName = "NoIntervals";
            this.colNoIntervals.Name = "colNoIntervals";
            this.colNoIntervals.Visible = true;
            this.colNoIntervals.VisibleIndex = 4;
            // 
            // colResolution
            // 
            this.colResolution.FieldName = "Resolution";
            this.colResolution.Name = "colResolution";
            this.colResolution.Visible = true;
            this.colResolution.VisibleIndex = 5;
            // 
            // colDeviceTypeId
            // 
            this.colDeviceTypeId.FieldName = "DeviceTypeId";
            this.colDeviceTypeId.Name = "colDeviceTypeId";
            this.colDeviceTypeId.OptionsColumn.AllowShowHide = false;
            // 
            // colConnectionId
            // 
            this.colConnectionId.FieldName = "ConnectionId";
            this.colConnectionId.Name = "colConnectionId";
            this.colConnectionId.Visible = true;
            this.colConnectionId.VisibleIndex = 6;
            // 
            // colSetting
            // 
            this.colSetting.FieldName = "Setting";
            this.colSetting.Name = "colSetting";
            this.colSetting.Visible = true;
            this.colSetting.VisibleIndex = 7;
            // 
            // colMaster
            // 
            this.colMaster.FieldName = "Master";
            this.colMaster.Name = "colMaster";
            this.colMaster.Visible = true;
            this.colMaster.VisibleIndex = 8;
            // 
            // colClientId
            // 
            this.colClientId.FieldName = "ClientId";
            this.colClientId.Name = "colClientId";
            this.colClientId.Visible = true;
            this.colClientId.VisibleIndex = 9;
            // 
            // colComments
            // 
            this.colComments.FieldName = "Comments";
            this.colComments.Name = "colComments";
            this.colComments.Visible = true;
            this.colComments.VisibleIndex = 10;
            // 
            // colOwner
            // 
            this.colOwner.FieldName = "Owner";
            this.colOwner.Name = "colOwner";
            this.colOwner.Visible = true;
            this.colOwner.VisibleIndex = 11;
            // 
            // colDomain
            // 
            this.colDomain.FieldName = "Domain";
            this.colDomain.Name = "colDomain";
            this.colDomain.Visible = true;
            this.colDomain.VisibleIndex = 12;
            // 
            // colDeviceTypeDescription
            // 
            this.colDeviceTypeDescription.FieldName = "DeviceTypeDescription";
            this.colDeviceTypeDescription.Name = "colDeviceTypeDescription";
            this.colDeviceTypeDescription.Visible = true;
            this.colDeviceTypeDescription.VisibleIndex = 13;
            // 
            // colVerifyId
            // 
            this.colVerifyId.FieldName = "VerifyId";
            this.colVerifyId.Name = "colVerifyId";
            this.colVerifyId.Visible = true;
            this.colVerifyId.VisibleIndex = 14;
            // 
            // colCommAddress
            // 
            this.colCommAddress.FieldName = "CommAddress";
            this.colCommAddress.Name = "colCommAddress";
            this.colCommAddress.Visible = true;
            this.colCommAddress.VisibleIndex = 15;
            // 
            // colTimeOut
            // 
            this.colTimeOut.FieldName = "TimeOut";
            this.colTimeOut.Name = "colTimeOut";
            this.colTimeOut.Visible = true;
            this.colTimeOut.VisibleIndex = 16;
            // 
            // colTries
            // 
            this.colTries.FieldName = "Tries";
            this.colTries.Name = "colTries";
            this.colTries.Visible = true;
            this.colTries.VisibleIndex = 17;
            // 
            // colTimeSyncEnabled
            // 
            this.colTimeSyncEnabled.FieldName = "TimeSyncEnabled";
            this.colTimeSyncEnabled.Name = "colTimeSyncEnabled";
            this.colTimeSyncEnabled.OptionsColumn.AllowShowHide = false;
            // 
            // colMinBoundary
            // 
            this.colMinBoundary.FieldName = "MinBoundary";
            this.colMinBoundary.Name = "colMinBoundary";
            this.colMinBoundary.OptionsColumn.AllowShowHide = false;
            // 
            // colMaxBoundary
            // 
            this.colMaxBoundary.FieldName = "MaxBoundary";
            this.colMaxBoundary.Name = "colMaxBoundary";
            this.colMaxBoundary.OptionsColumn.AllowShowHide = false;
            // 
            // colTimeZone
            // 
            this.colTimeZone.FieldName = "TimeZone";
            this.colTimeZone.Name = "colTimeZone";
            this.colTimeZone.Visible = true;
            this.colTimeZone.VisibleIndex = 18;
            // 
            // colDstSettings
            // 
            this.colDstSettings.FieldName = "DstSettings";
            this.colDstSettings.Name = "colDstSettings";
            this.colDstSettings.OptionsColumn.AllowShowHide = false;
            // 
            // colDstEnabled
            // 
            this.colDstEnabled.FieldName = "DstEnabled";
            this.colDstEnabled.Name = "colDstEnabled";
            this.colDstEnabled.OptionsColumn.AllowShowHide = false;
            // 
            // colBias
            // 
            this.colBias.FieldName = "Bias";
            this.colBias.Name = "colBias";
            this.colBias.Visible = true;
            this.colBias.VisibleIndex = 19;
            // 
            // colSerialNo
            // 
            this.colSerialNo.FieldName = "SerialNo";
            this.colSerialNo.Name = "colSerialNo";
            this.colSerialNo.Visible = true;
            this.colSerialNo.VisibleIndex = 20;
            // 
            // colCallReceptionTime
            // 
            this.colCallReceptionTime.FieldName = "CallReceptionTime";
            this.colCallReceptionTime.Name = "colCallReceptionTime";
            this.colCallReceptionTime.OptionsColumn.AllowShowHide = false;
            // 
            // colTimeZoneId
            // 
            this.colTimeZoneId.FieldName = "TimeZoneId";
            this.colTimeZoneId.Name = "colTimeZoneId";
            this.colTimeZoneId.OptionsColumn.AllowShowHide = false;
            // 
            // colLocationAddress1
            // 
            this.colLocationAddress1.FieldName = "LocationAddress1";
            this.colLocationAddress1.Name = "colLocationAddress1";
            this.colLocationAddress1.Visible = true;
            this.colLocationAddress1.VisibleIndex = 21;
            // 
            // colLocationAddress2
            // 
            this.colLocationAddress2.FieldName = "LocationAddress2";
            this.colLocationAddress2.Name = "colLocationAddress2";
            this.colLocationAddress2.Visible = true;
            this.colLocationAddress2.VisibleIndex = 22;
            // 
            // colLocationAddress3
            // 
            this.colLocationAddress3.FieldName = "LocationAddress3";
            this.colLocationAddress3.Name = "colLocationAddress3";
            this.colLocationAddress3.Visible = true;
            this.colLocationAddress3.VisibleIndex = 23;
            // 
            // colCity
            // 
            this.colCity.FieldName = "City";
            this.colCity.Name = "colCity";
            this.colCity.Visible = true;
            this.colCity.VisibleIndex = 24;
            // 
            // colState
            // 
            this.colState.FieldName = "State";
            this.colState.Name = "colState";
            this.colState.Visible = true;
            this.colState.VisibleIndex = 25;
            // 
            // colAddressComments
            // 
            this.colAddressComments.FieldName = "AddressComments";
            this.colAddressComments.Name = "colAddressComments";
            this.colAddressComments.Visible = true;
            this.colAddressComments.VisibleIndex = 26;
            // 
            // colGPSLongitude
            // 
            this.colGPSLongitude.FieldName = "GPSLongitude";
            this.colGPSLongitude.Name = "colGPSLongitude";
            this.colGPSLongitude.Visible = true;
            this.colGPSLongitude.VisibleIndex = 27;
            // 
            // colGPSLatitude
            // 
            this.colGPSLatitude.FieldName = "GPSLatitude";
            this.colGPSLatitude.Name = "colGPSLatitude";
            this.colGPSLatitude.Visible = true;
            this.colGPSLatitude.VisibleIndex = 28;
            // 
            // colDeviceId2
            // 
            this.colDeviceId2.FieldName = "DeviceId2";
            this.colDeviceId2.Name = "colDeviceId2";
            this.colDeviceId2.OptionsColumn.AllowShowHide = false;
            // 
            // colDeviceCategory
            // 
            this.colDeviceCategory.FieldName = "DeviceCategory";
            this.colDeviceCategory.Name = "colDeviceCategory";
            this.colDeviceCategory.OptionsColumn.AllowShowHide = false;
            // 
            // colType
            // 
            this.colType.FieldName = "Type";
            this.colType.Name = "colType";
            this.colType.OptionsColumn.AllowShowHide = false;
            // 
            // colAccountNo
            // 
            this.colAccountNo.FieldName = "AccountNo";
            this.colAccountNo.Name = "colAccountNo";
            this.colAccountNo.Visible = true;
            this.colAccountNo.VisibleIndex = 29;
            // 
            // colSubType
            // 
            this.colSubType.FieldName = "SubType";
            this.colSubType.Name = "colSubType";
            this.colSubType.Visible = true;
            this.colSubType.VisibleIndex = 30;
            // 
            // colInstallationDate
            // 
            this.colInstallationDate.FieldName = "InstallationDate";
            this.colInstallationDate.Name = "colInstallationDate";
            this.colInstallationDate.Visible = true;
            this.colInstallationDate.VisibleIndex = 31;
            // 
            // colIsDeviceUpdated
            // 
            this.colIsDeviceUpdated.FieldName = "IsDeviceUpdated";
            this.colIsDeviceUpdated.Name = "colIsDeviceUpdated";
            this.colIsDeviceUpdated.Visible = true;
            this.colIsDeviceUpdated.VisibleIndex = 32;
            // 
            // colPT
            // 
            this.colPT.FieldName = "PT";
            this.colPT.Name = "colPT";
            this.colPT.Visible = true;
            this.colPT.VisibleIndex = 33;
            // 
            // colCT
            // 
            this.colCT.FieldName = "CT";
            this.colCT.Name = "colCT";
            this.colCT.Visible = true;
            this.colCT.VisibleIndex = 34;
            // 
            // colTensionLevel
            // 
            this.colTensionLevel.FieldName = "TensionLevel";
            this.colTensionLevel.Name = "colTensionLevel";
            this.colTensionLevel.Visible = true;
            this.colTensionLevel.VisibleIndex = 35;
            // 
            // colIP2N
            // 
            this.colIP2N.FieldName = "IP2N";
            this.colIP2N.Name = "colIP2N";
            this.colIP2N.Visible = true;
            this.colIP2N.VisibleIndex = 36;
            // 
            // colDTR
            // 
            this.colDTR.FieldName = "DTR";
            this.colDTR.Name = "colDTR";
            this.colDTR.Visible = true;
            this.colDTR.VisibleIndex = 37;
            // 
            // colRTS
            // 
            this.colRTS.FieldName = "RTS";
            this.colRTS.Name = "colRTS";
            this.colRTS.Visible = true;
            this.colRTS.VisibleIndex = 38;
            // 
            // colCD
            // 
            this.colCD.FieldName = "CD";
            this.colCD.Name = "colCD";
            this.colCD.Visible = true;
            this.colCD.VisibleIndex = 39;
            // 
            // colPingTimeOut
            // 
            this.colPingTimeOut.FieldName = "PingTimeOut";
            this.colPingTimeOut.Name = "colPingTimeOut";
            this.colPingTimeOut.Visible = true;
            this.colPingTimeOut.VisibleIndex = 40;
            // 
            // colEmail
            // 
            this.colEmail.FieldName = "Email";
            this.colEmail.Name = "colEmail";
            this.colEmail.Visible = true;
            this.colEmail.VisibleIndex = 41;
            // 
            // repositoryItemProgressBar1
            // 
            this.repositoryItemProgressBar1.Name = "repositoryItemProgressBar1";
            // 
            // AddExportScheduleFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(984, 562);
            this.Controls.Add(this.gcDevices);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.MinimizeBox = false;
            this.Name = "AddExportScheduleFrm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Add Export Schedule";
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpAditionaSettings)).EndInit();
            this.grpAditionaSettings.ResumeLayout(false);
            this.grpAditionaSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbTransType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbApCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpMachine)).EndInit();
            this.grpMachine.ResumeLayout(false);
            this.grpMachine.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbExecutingMachine.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEnabled.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpExportFormat)).EndInit();
            this.grpExportFormat.ResumeLayout(false);
            this.grpExportFormat.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbExportType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpFileName)).EndInit();
            this.grpFileName.ResumeLayout(false);
            this.grpFileName.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.teSuffix.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tePrefix.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpScheduleOn)).EndInit();
            this.grpScheduleOn.ResumeLayout(false);
            this.grpScheduleOn.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.deExecutionDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.deExecutionDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpExportFrequency)).EndInit();
            this.grpExportFrequency.ResumeLayout(false);
            this.grpExportFrequency.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbFrecuency.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seFrecuencyPeriod.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpExportDates)).EndInit();
            this.grpExportDates.ResumeLayout(false);
            this.grpExportDates.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.deFinalDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.deFinalDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.deStartDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.deStartDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbDinamycDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkLastExportDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcDevices)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.deviceBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvDevices)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBar1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private DevExpress.XtraGrid.GridControl gcDevices;
        private DevExpress.XtraGrid.Views.Grid.GridView gvDevices;
        private DevExpress.XtraEditors.Repository.RepositoryItemProgressBar repositoryItemProgressBar1;
        private System.Windows.Forms.BindingSource deviceBindingSource;
        private DevExpress.XtraGrid.Columns.GridColumn colDeviceId;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colAreaCode;
        private DevExpress.XtraGrid.Columns.GridColumn colPhone;
        private DevExpress.XtraGrid.Columns.GridColumn colNoIntervals;
        private DevExpress.XtraGrid.Columns.GridColumn colResolution;
        private DevExpress.XtraGrid.Columns.GridColumn colDeviceTypeId;
        private DevExpress.XtraGrid.Columns.GridColumn colConnectionId;
        private DevExpress.XtraGrid.Columns.GridColumn colSetting;
        private DevExpress.XtraGrid.Columns.GridColumn colMaster;
        private DevExpress.XtraGrid.Columns.GridColumn colClientId;
        private DevExpress.XtraGrid.Columns.GridColumn colComments;
        private DevExpress.XtraGrid.Columns.GridColumn colOwner;
        private DevExpress.XtraGrid.Columns.GridColumn colDomain;
        private DevExpress.XtraGrid.Columns.GridColumn colDeviceTypeDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colVerifyId;
        private DevExpress.XtraGrid.Columns.GridColumn colCommAddress;
        private DevExpress.XtraGrid.Columns.GridColumn colTimeOut;
        private DevExpress.XtraGrid.Columns.GridColumn colTries;
        private DevExpress.XtraGrid.Columns.GridColumn colTimeSyncEnabled;
        private DevExpress.XtraGrid.Columns.GridColumn colMinBoundary;
        private DevExpress.XtraGrid.Columns.GridColumn colMaxBoundary;
        private DevExpress.XtraGrid.Columns.GridColumn colTimeZone;
        private DevExpress.XtraGrid.Columns.GridColumn colDstSettings;
        private DevExpress.XtraGrid.Columns.GridColumn colDstEnabled;
        private DevExpress.XtraGrid.Columns.GridColumn colBias;
        private DevExpress.XtraGrid.Columns.GridColumn colSerialNo;
        private DevExpress.XtraGrid.Columns.GridColumn colCallReceptionTime;
        private DevExpress.XtraGrid.Columns.GridColumn colTimeZoneId;
        private DevExpress.XtraGrid.Columns.GridColumn colLocationAddress1;
        private DevExpress.XtraGrid.Columns.GridColumn colLocationAddress2;
        private DevExpress.XtraGrid.Columns.GridColumn colLocationAddress3;
        private DevExpress.XtraGrid.Columns.GridColumn colCity;
        private DevExpress.XtraGrid.Columns.GridColumn colState;
        private DevExpress.XtraGrid.Columns.GridColumn colAddressComments;
        private DevExpress.XtraGrid.Columns.GridColumn colGPSLongitude;
        private DevExpress.XtraGrid.Columns.GridColumn colGPSLatitude;
        private DevExpress.XtraGrid.Columns.GridColumn colDeviceId2;
        private DevExpress.XtraGrid.Columns.GridColumn colDeviceCategory;
        private DevExpress.XtraGrid.Columns.GridColumn colType;
        private DevExpress.XtraGrid.Columns.GridColumn colAccountNo;
        private DevExpress.XtraGrid.Columns.GridColumn colSubType;
        private DevExpress.XtraGrid.Columns.GridColumn colInstallationDate;
        private DevExpress.XtraGrid.Columns.GridColumn colIsDeviceUpdated;
        private DevExpress.XtraGrid.Columns.GridColumn colPT;
        private DevExpress.XtraGrid.Columns.GridColumn colCT;
        private DevExpress.XtraGrid.Columns.GridColumn colTensionLevel;
        private DevExpress.XtraGrid.Columns.GridColumn colIP2N;
        private DevExpress.XtraGrid.Columns.GridColumn colDTR;
        private DevExpress.XtraGrid.Columns.GridColumn colRTS;
        private DevExpress.XtraGrid.Columns.GridColumn colCD;
        private DevExpress.XtraGrid.Columns.GridColumn colPingTimeOut;
        private DevExpress.XtraGrid.Columns.GridColumn colEmail;
        private System.Windows.Forms.CheckBox chkAllDevices;
        private System.Windows.Forms.CheckBox chkOnDemand;
        private DevExpress.XtraEditors.LabelControl lblFrecuency;
        private DevExpress.XtraEditors.SpinEdit seFrecuencyPeriod;
        private DevExpress.XtraEditors.LabelControl lblFrecuencyPeriod;
        private DevExpress.XtraEditors.ComboBoxEdit cmbExportType;
        private DevExpress.XtraEditors.DateEdit deExecutionDate;
        private DevExpress.XtraEditors.SimpleButton btnAccept;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarButtonItem btnAddDevice;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraEditors.GroupControl grpExportFrequency;
        private DevExpress.XtraEditors.GroupControl grpExportDates;
        private DevExpress.XtraEditors.GroupControl grpExportFormat;
        private DevExpress.XtraEditors.GroupControl grpFileName;
        private DevExpress.XtraEditors.GroupControl grpScheduleOn;
        private DevExpress.XtraEditors.LabelControl lblFinalDate;
        private DevExpress.XtraEditors.DateEdit deFinalDate;
        private DevExpress.XtraEditors.LabelControl lblInitialDate;
        private DevExpress.XtraEditors.DateEdit deStartDate;
        private DevExpress.XtraEditors.ComboBoxEdit cmbDinamycDate;
        private DevExpress.XtraEditors.CheckEdit chkLastExportDate;
        private DevExpress.XtraEditors.CheckEdit chkEnabled;
        private DevExpress.XtraEditors.GroupControl grpMachine;
        private DevExpress.XtraEditors.LabelControl lblExecutingMachine;
        private DevExpress.XtraEditors.ComboBoxEdit cmbExecutingMachine;
        private DevExpress.XtraEditors.TextEdit tePrefix;
        private DevExpress.XtraEditors.TextEdit teSuffix;
        private DevExpress.XtraEditors.LabelControl lblPrefix;
        private DevExpress.XtraEditors.LabelControl lblSuffix;
        private DevExpress.XtraEditors.GroupControl grpAditionaSettings;
        private DevExpress.XtraEditors.LabelControl lblTransType;
        private DevExpress.XtraEditors.LabelControl lblAppCode;
        private DevExpress.XtraEditors.ComboBoxEdit cmbFrecuency;
        private DevExpress.XtraEditors.ComboBoxEdit cmbTransType;
        private DevExpress.XtraEditors.ComboBoxEdit cmbApCode;
    }
}
