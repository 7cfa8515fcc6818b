namespace ImportExport
{
	partial class DeviceSelectorFrm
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
			this.gcDevices = new DevExpress.XtraGrid.GridControl();
			this.deviceBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.gvDevices = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.colDeviceId = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colAreaCode = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colPhone = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colNoIntervals = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colResolution = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colConnectionId = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colSetting = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colMaster = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colClientId = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colComments = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colOwner = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDomain = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDeviceTypeDescription = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colModemStringId = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colVerifyId = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colCommAddress = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colTimeOut = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colTries = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colTimeSyncEnabled = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colMinBoundary = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colMaxBoundary = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colTimeZone = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDstIni = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDstEnd = new DevExpress.XtraGrid.Columns.GridColumn();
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
			this.colClient = new DevExpress.XtraGrid.Columns.GridColumn();
			this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
			this.lblPage = new DevExpress.XtraEditors.LabelControl();
			this.lblItems = new DevExpress.XtraEditors.LabelControl();
			this.cmbItems = new DevExpress.XtraEditors.ComboBoxEdit();
			this.cmbPage = new DevExpress.XtraEditors.ComboBoxEdit();
			this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
			this.btnOk = new DevExpress.XtraEditors.SimpleButton();
			this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
			this.cmbSearchBy = new DevExpress.XtraEditors.ComboBoxEdit();
			this.lblBy = new DevExpress.XtraEditors.LabelControl();
			this.teSearchString = new DevExpress.XtraEditors.TextEdit();
			this.lblSearch = new DevExpress.XtraEditors.LabelControl();
			((System.ComponentModel.ISupportInitialize)(this.gcDevices)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.deviceBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gvDevices)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
			this.panelControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cmbItems.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbPage.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
			this.panelControl2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cmbSearchBy.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.teSearchString.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// gcDevices
			// 
			this.gcDevices.DataSource = this.deviceBindingSource;
			this.gcDevices.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gcDevices.Location = new System.Drawing.Point(0, 40);
			this.gcDevices.MainView = this.gvDevices;
			this.gcDevices.Name = "gcDevices";
			this.gcDevices.Size = new System.Drawing.Size(784, 466);
			this.gcDevices.TabIndex = 0;
			this.gcDevices.UseEmbeddedNavigator = true;
			this.gcDevices.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvDevices});
			// 
			// deviceBindingSource
			// 
			this.deviceBindingSource.DataSource = typeof(Meldelia.SynoVan.Domain.MainModule.Entities.Device);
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
            this.colConnectionId,
            this.colSetting,
            this.colMaster,
            this.colClientId,
            this.colComments,
            this.colOwner,
            this.colDomain,
            this.colDeviceTypeDescription,
            this.colModemStringId,
            this.colVerifyId,
            this.colCommAddress,
            this.colTimeOut,
            this.colTries,
            this.colTimeSyncEnabled,
            this.colMinBoundary,
            this.colMaxBoundary,
            this.colTimeZone,
            this.colDstIni,
            this.colDstEnd,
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
            this.colEmail,
            this.colClient});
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
			this.colOwner.OptionsColumn.AllowShowHide = false;
			// 
			// colDomain
			// 
			this.colDomain.FieldName = "Domain";
			this.colDomain.Name = "colDomain";
			this.colDomain.OptionsColumn.AllowShowHide = false;
			// 
			// colDeviceTypeDescription
			// 
			this.colDeviceTypeDescription.FieldName = "DeviceTypeDescription";
			this.colDeviceTypeDescription.Name = "colDeviceTypeDescription";
			this.colDeviceTypeDescription.Visible = true;
			this.colDeviceTypeDescription.VisibleIndex = 11;
			// 
			// colModemStringId
			// 
			this.colModemStringId.FieldName = "ModemStringId";
			this.colModemStringId.Name = "colModemStringId";
			this.colModemStringId.Visible = true;
			this.colModemStringId.VisibleIndex = 12;
			// 
			// colVerifyId
			// 
			this.colVerifyId.FieldName = "VerifyId";
			this.colVerifyId.Name = "colVerifyId";
			this.colVerifyId.OptionsColumn.AllowShowHide = false;
			// 
			// colCommAddress
			// 
			this.colCommAddress.FieldName = "CommAddress";
			this.colCommAddress.Name = "colCommAddress";
			this.colCommAddress.Visible = true;
			this.colCommAddress.VisibleIndex = 13;
			// 
			// colTimeOut
			// 
			this.colTimeOut.FieldName = "TimeOut";
			this.colTimeOut.Name = "colTimeOut";
			this.colTimeOut.Visible = true;
			this.colTimeOut.VisibleIndex = 14;
			// 
			// colTries
			// 
			this.colTries.FieldName = "Tries";
			this.colTries.Name = "colTries";
			this.colTries.Visible = true;
			this.colTries.VisibleIndex = 15;
			// 
			// colTimeSyncEnabled
			// 
			this.colTimeSyncEnabled.FieldName = "TimeSyncEnabled";
			this.colTimeSyncEnabled.Name = "colTimeSyncEnabled";
			this.colTimeSyncEnabled.Visible = true;
			this.colTimeSyncEnabled.VisibleIndex = 16;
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
			this.colTimeZone.VisibleIndex = 17;
			// 
			// colDstIni
			// 
			this.colDstIni.FieldName = "DstIni";
			this.colDstIni.Name = "colDstIni";
			this.colDstIni.OptionsColumn.AllowShowHide = false;
			// 
			// colDstEnd
			// 
			this.colDstEnd.FieldName = "DstEnd";
			this.colDstEnd.Name = "colDstEnd";
			this.colDstEnd.OptionsColumn.AllowShowHide = false;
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
			this.colDstEnabled.Visible = true;
			this.colDstEnabled.VisibleIndex = 18;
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
			// colClient
			// 
			this.colClient.FieldName = "Client";
			this.colClient.Name = "colClient";
			this.colClient.Visible = true;
			this.colClient.VisibleIndex = 42;
			// 
			// panelControl1
			// 
			this.panelControl1.Controls.Add(this.lblPage);
			this.panelControl1.Controls.Add(this.lblItems);
			this.panelControl1.Controls.Add(this.cmbItems);
			this.panelControl1.Controls.Add(this.cmbPage);
			this.panelControl1.Controls.Add(this.btnCancel);
			this.panelControl1.Controls.Add(this.btnOk);
			this.panelControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelControl1.Location = new System.Drawing.Point(0, 506);
			this.panelControl1.Name = "panelControl1";
			this.panelControl1.Size = new System.Drawing.Size(784, 64);
			this.panelControl1.TabIndex = 1;
			// 
			// lblPage
			// 
			this.lblPage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.lblPage.Location = new System.Drawing.Point(667, 8);
			this.lblPage.Name = "lblPage";
			this.lblPage.Size = new System.Drawing.Size(24, 13);
			this.lblPage.TabIndex = 5;
			this.lblPage.Text = "Page";
			// 
			// lblItems
			// 
			this.lblItems.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.lblItems.Location = new System.Drawing.Point(459, 8);
			this.lblItems.Name = "lblItems";
			this.lblItems.Size = new System.Drawing.Size(73, 13);
			this.lblItems.TabIndex = 4;
			this.lblItems.Text = "Items per page";
			// 
			// cmbItems
			// 
			this.cmbItems.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cmbItems.EditValue = "50";
			this.cmbItems.Location = new System.Drawing.Point(538, 5);
			this.cmbItems.Name = "cmbItems";
			this.cmbItems.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.cmbItems.Properties.Items.AddRange(new object[] {
            "50",
            "100",
            "200",
            "500"});
			this.cmbItems.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.cmbItems.Size = new System.Drawing.Size(75, 20);
			this.cmbItems.TabIndex = 3;
			this.cmbItems.SelectedIndexChanged += new System.EventHandler(this.cmbItems_SelectedIndexChanged);
			// 
			// cmbPage
			// 
			this.cmbPage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cmbPage.EditValue = "1";
			this.cmbPage.Location = new System.Drawing.Point(697, 5);
			this.cmbPage.Name = "cmbPage";
			this.cmbPage.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.cmbPage.Properties.Items.AddRange(new object[] {
            "1"});
			this.cmbPage.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.cmbPage.Size = new System.Drawing.Size(75, 20);
			this.cmbPage.TabIndex = 2;
			this.cmbPage.SelectedIndexChanged += new System.EventHandler(this.cmbPage_SelectedIndexChanged);
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.Location = new System.Drawing.Point(697, 35);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 1;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnOk
			// 
			this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnOk.Location = new System.Drawing.Point(616, 36);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(75, 23);
			this.btnOk.TabIndex = 0;
			this.btnOk.Text = "Ok";
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// panelControl2
			// 
			this.panelControl2.Controls.Add(this.cmbSearchBy);
			this.panelControl2.Controls.Add(this.lblBy);
			this.panelControl2.Controls.Add(this.teSearchString);
			this.panelControl2.Controls.Add(this.lblSearch);
			this.panelControl2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelControl2.Location = new System.Drawing.Point(0, 0);
			this.panelControl2.Name = "panelControl2";
			this.panelControl2.Size = new System.Drawing.Size(784, 40);
			this.panelControl2.TabIndex = 2;
			// 
			// cmbSearchBy
			// 
			this.cmbSearchBy.EditValue = "Device Id";
			this.cmbSearchBy.Location = new System.Drawing.Point(327, 9);
			this.cmbSearchBy.Name = "cmbSearchBy";
			this.cmbSearchBy.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.cmbSearchBy.Properties.Items.AddRange(new object[] {
            "Device Id",
            "Description"});
			this.cmbSearchBy.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.cmbSearchBy.Size = new System.Drawing.Size(146, 20);
			this.cmbSearchBy.TabIndex = 3;
			this.cmbSearchBy.SelectedIndexChanged += new System.EventHandler(this.cmbSearchBy_SelectedIndexChanged);
			// 
			// lblBy
			// 
			this.lblBy.Location = new System.Drawing.Point(309, 12);
			this.lblBy.Name = "lblBy";
			this.lblBy.Size = new System.Drawing.Size(12, 13);
			this.lblBy.TabIndex = 2;
			this.lblBy.Text = "By";
			// 
			// teSearchString
			// 
			this.teSearchString.Location = new System.Drawing.Point(81, 9);
			this.teSearchString.Name = "teSearchString";
			this.teSearchString.Size = new System.Drawing.Size(222, 20);
			this.teSearchString.TabIndex = 1;
			this.teSearchString.TextChanged += new System.EventHandler(this.textEdit1_TextChanged);
			// 
			// lblSearch
			// 
			this.lblSearch.Location = new System.Drawing.Point(12, 12);
			this.lblSearch.Name = "lblSearch";
			this.lblSearch.Size = new System.Drawing.Size(33, 13);
			this.lblSearch.TabIndex = 0;
			this.lblSearch.Text = "Search";
			// 
			// DeviceSelectorFrm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(784, 570);
			this.Controls.Add(this.gcDevices);
			this.Controls.Add(this.panelControl2);
			this.Controls.Add(this.panelControl1);
			this.Name = "DeviceSelectorFrm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "DeviceSelectorFrm";
			((System.ComponentModel.ISupportInitialize)(this.gcDevices)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.deviceBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gvDevices)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
			this.panelControl1.ResumeLayout(false);
			this.panelControl1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.cmbItems.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbPage.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
			this.panelControl2.ResumeLayout(false);
			this.panelControl2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.cmbSearchBy.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.teSearchString.Properties)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		private DevExpress.XtraGrid.GridControl gcDevices;
		private DevExpress.XtraGrid.Views.Grid.GridView gvDevices;
		private System.Windows.Forms.BindingSource deviceBindingSource;
		private DevExpress.XtraGrid.Columns.GridColumn colDeviceId;
		private DevExpress.XtraGrid.Columns.GridColumn colDescription;
		private DevExpress.XtraGrid.Columns.GridColumn colAreaCode;
		private DevExpress.XtraGrid.Columns.GridColumn colPhone;
		private DevExpress.XtraGrid.Columns.GridColumn colNoIntervals;
		private DevExpress.XtraGrid.Columns.GridColumn colResolution;
		private DevExpress.XtraGrid.Columns.GridColumn colConnectionId;
		private DevExpress.XtraGrid.Columns.GridColumn colSetting;
		private DevExpress.XtraGrid.Columns.GridColumn colMaster;
		private DevExpress.XtraGrid.Columns.GridColumn colClientId;
		private DevExpress.XtraGrid.Columns.GridColumn colComments;
		private DevExpress.XtraGrid.Columns.GridColumn colOwner;
		private DevExpress.XtraGrid.Columns.GridColumn colDomain;
		private DevExpress.XtraGrid.Columns.GridColumn colDeviceTypeDescription;
		private DevExpress.XtraGrid.Columns.GridColumn colModemStringId;
		private DevExpress.XtraGrid.Columns.GridColumn colVerifyId;
		private DevExpress.XtraGrid.Columns.GridColumn colCommAddress;
		private DevExpress.XtraGrid.Columns.GridColumn colTimeOut;
		private DevExpress.XtraGrid.Columns.GridColumn colTries;
		private DevExpress.XtraGrid.Columns.GridColumn colTimeSyncEnabled;
		private DevExpress.XtraGrid.Columns.GridColumn colMinBoundary;
		private DevExpress.XtraGrid.Columns.GridColumn colMaxBoundary;
		private DevExpress.XtraGrid.Columns.GridColumn colTimeZone;
		private DevExpress.XtraGrid.Columns.GridColumn colDstIni;
		private DevExpress.XtraGrid.Columns.GridColumn colDstEnd;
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
		private DevExpress.XtraGrid.Columns.GridColumn colClient;
		private DevExpress.XtraEditors.PanelControl panelControl1;
		private DevExpress.XtraEditors.PanelControl panelControl2;
		private DevExpress.XtraEditors.ComboBoxEdit cmbSearchBy;
		private DevExpress.XtraEditors.LabelControl lblBy;
		private DevExpress.XtraEditors.TextEdit teSearchString;
		private DevExpress.XtraEditors.LabelControl lblSearch;
		private DevExpress.XtraEditors.SimpleButton btnCancel;
		private DevExpress.XtraEditors.SimpleButton btnOk;
		private DevExpress.XtraEditors.LabelControl lblPage;
		private DevExpress.XtraEditors.LabelControl lblItems;
		private DevExpress.XtraEditors.ComboBoxEdit cmbItems;
		private DevExpress.XtraEditors.ComboBoxEdit cmbPage;
	}
}
