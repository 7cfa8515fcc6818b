/*
 * Builds the full set of DevExpress grid columns for a device list and returns them as one array.
 * The single method creates every column object first and places them all in an array. Only then
 * does it set each column's bound field, name and display settings. This works because the array
 * holds references to the same objects that are configured afterwards. Most columns are shown in a
 * fixed left-to-right order. A smaller group keeps its field binding but is left hidden and is
 * locked out of the end user's show/hide choice. One column reads a nested property and is
 * formatted as a date and time.
 */
using System;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Globalization.Resources;

namespace Meldelia.SynoVan.Winforms.Core.Helpers
{
    using DevExpress.XtraGrid.Columns;

  /// <summary>
  /// Static and stateless, so it can be called without any setup; nothing is cached between calls.
  /// </summary>
  public static  class GridColumnHelper
    {

      /// <summary>
      /// Every call creates 57 new columns, 44 of them visible, and returns them in the order they
      /// are declared. Nothing here adds them to a view, so a caller has to put the returned array
      /// into a grid view's column collection for these settings to take effect. Calling it twice
      /// yields two separate sets of column objects rather than shared ones.
      /// </summary>
      public static GridColumn[] GetDeviceGridcolumns()
      {
          // There is one local per column, and all are declared up front so the array below can
          // list them before any of them is configured.
          GridColumn colDeviceId;
          GridColumn colDescription;
          GridColumn colAreaCode;
          GridColumn colPhone;
          GridColumn colNoIntervals;
          GridColumn colResolution;
          GridColumn colConnectionId;
          GridColumn colSetting;
          GridColumn colMaster;
          GridColumn colClientId;
          GridColumn colComments;
          GridColumn colOwner;
          GridColumn colDomain;
          GridColumn colDeviceTypeDescription;
          GridColumn colModemStringId;
          GridColumn colVerifyId;
          GridColumn colCommAddress;
          GridColumn colTimeOut;
          GridColumn colTries;
          GridColumn colTimeSyncEnabled;
          GridColumn colMinBoundary;
          GridColumn colMaxBoundary;
          GridColumn colTimeZone;
          GridColumn colDstIni;
          GridColumn colDstEnd;
          GridColumn colDstSettings;
          GridColumn colDstEnabled;
          GridColumn colBias;
          GridColumn colSerialNo;
          GridColumn colCallReceptionTime;
          GridColumn colTimeZoneId;
          GridColumn colLocationAddress1;
          GridColumn colLocationAddress2;
          GridColumn colLocationAddress3;
          GridColumn colCity;
          GridColumn colState;
          GridColumn colAddressComments;
          GridColumn colGPSLongitude;
          GridColumn colGPSLatitude;
          GridColumn colDeviceId2;
          GridColumn colDeviceCategory;
          GridColumn colType;
          GridColumn colAccountNo;
          GridColumn colSubType;
          GridColumn colInstallationDate;
          GridColumn colIsDeviceUpdated;
          GridColumn colPT;
          GridColumn colCT;
          GridColumn colTensionLevel;
          GridColumn colIP2N;
          GridColumn colDTR;
          GridColumn colRTS;
          GridColumn colCD;
          GridColumn colPingTimeOut;
          GridColumn colEmail;
          GridColumn colClient;
          GridColumn colLastRead;

          // Each column starts out unconfigured; the assignments further down give it its field,
          // name and visibility.
          colDeviceId = new DevExpress.XtraGrid.Columns.GridColumn();
          colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
          colAreaCode = new DevExpress.XtraGrid.Columns.GridColumn();
          colPhone = new DevExpress.XtraGrid.Columns.GridColumn();
          colNoIntervals = new DevExpress.XtraGrid.Columns.GridColumn();
          colResolution = new DevExpress.XtraGrid.Columns.GridColumn();
          colConnectionId = new DevExpress.XtraGrid.Columns.GridColumn();
          colSetting = new DevExpress.XtraGrid.Columns.GridColumn();
          colMaster = new DevExpress.XtraGrid.Columns.GridColumn();
          colClientId = new DevExpress.XtraGrid.Columns.GridColumn();
          colComments = new DevExpress.XtraGrid.Columns.GridColumn();
          colOwner = new DevExpress.XtraGrid.Columns.GridColumn();
          colDomain = new DevExpress.XtraGrid.Columns.GridColumn();
          colDeviceTypeDescription = new DevExpress.XtraGrid.Columns.GridColumn();
          colModemStringId = new DevExpress.XtraGrid.Columns.GridColumn();
          colVerifyId = new DevExpress.XtraGrid.Columns.GridColumn();
          colCommAddress = new DevExpress.XtraGrid.Columns.GridColumn();
          colTimeOut = new DevExpress.XtraGrid.Columns.GridColumn();
          colTries = new DevExpress.XtraGrid.Columns.GridColumn();
          colTimeSyncEnabled = new DevExpress.XtraGrid.Columns.GridColumn();
          colMinBoundary = new DevExpress.XtraGrid.Columns.GridColumn();
          colMaxBoundary = new DevExpress.XtraGrid.Columns.GridColumn();
          colTimeZone = new DevExpress.XtraGrid.Columns.GridColumn();
          colDstIni = new DevExpress.XtraGrid.Columns.GridColumn();
          colDstEnd = new DevExpress.XtraGrid.Columns.GridColumn();
          colDstSettings = new DevExpress.XtraGrid.Columns.GridColumn();
          colDstEnabled = new DevExpress.XtraGrid.Columns.GridColumn();
          colBias = new DevExpress.XtraGrid.Columns.GridColumn();
          colSerialNo = new DevExpress.XtraGrid.Columns.GridColumn();
          colCallReceptionTime = new DevExpress.XtraGrid.Columns.GridColumn();
          colTimeZoneId = new DevExpress.XtraGrid.Columns.GridColumn();
          colLocationAddress1 = new DevExpress.XtraGrid.Columns.GridColumn();
          colLocationAddress2 = new DevExpress.XtraGrid.Columns.GridColumn();
          colLocationAddress3 = new DevExpress.XtraGrid.Columns.GridColumn();
          colCity = new DevExpress.XtraGrid.Columns.GridColumn();
          colState = new DevExpress.XtraGrid.Columns.GridColumn();
          colAddressComments = new DevExpress.XtraGrid.Columns.GridColumn();
          colGPSLongitude = new DevExpress.XtraGrid.Columns.GridColumn();
          colGPSLatitude = new DevExpress.XtraGrid.Columns.GridColumn();
          colDeviceId2 = new DevExpress.XtraGrid.Columns.GridColumn();
          colDeviceCategory = new DevExpress.XtraGrid.Columns.GridColumn();
          colType = new DevExpress.XtraGrid.Columns.GridColumn();
          colAccountNo = new DevExpress.XtraGrid.Columns.GridColumn();
          colSubType = new DevExpress.XtraGrid.Columns.GridColumn();
          colInstallationDate = new DevExpress.XtraGrid.Columns.GridColumn();
          colIsDeviceUpdated = new DevExpress.XtraGrid.Columns.GridColumn();
          colPT = new DevExpress.XtraGrid.Columns.GridColumn();
          colCT = new DevExpress.XtraGrid.Columns.GridColumn();
          colTensionLevel = new DevExpress.XtraGrid.Columns.GridColumn();
          colIP2N = new DevExpress.XtraGrid.Columns.GridColumn();
          colDTR = new DevExpress.XtraGrid.Columns.GridColumn();
          colRTS = new DevExpress.XtraGrid.Columns.GridColumn();
          colCD = new DevExpress.XtraGrid.Columns.GridColumn();
          colPingTimeOut = new DevExpress.XtraGrid.Columns.GridColumn();
          colEmail = new DevExpress.XtraGrid.Columns.GridColumn();
          colClient = new DevExpress.XtraGrid.Columns.GridColumn();
          colLastRead = new DevExpress.XtraGrid.Columns.GridColumn();



          // Order in this array is the order the columns are returned in, which is separate from
          // their on-screen order; that comes from VisibleIndex.
          GridColumn[] vColumns;

          // The array stores references, so every property set on colDeviceId and the rest after
          // this point is seen through the returned array too. Assigning a new object to one of
          // these variables after this line would leave the array holding the old one.
          vColumns = new[] { 
            colDeviceId, 
            colDescription,
						colAreaCode,
            colPhone,
            colNoIntervals,
            colResolution,
						colConnectionId,
            colSetting,
            colMaster,
            colClientId,
            colComments,
						colOwner,
            colDomain,
            colDeviceTypeDescription,
            colModemStringId,
						colVerifyId,
            colCommAddress,
            colTimeOut,
						colTries,						
						colTimeSyncEnabled,
						colMinBoundary,
            colMaxBoundary,
            colTimeZone,
            colDstIni,
            colDstEnd,
            colDstSettings,
            colDstEnabled,
						colBias,
            colSerialNo,
            colCallReceptionTime,
            colTimeZoneId,
            colLocationAddress1,
            colLocationAddress2,
            colLocationAddress3,
            colCity,
            colState,
            colAddressComments,
            colGPSLongitude,
            colGPSLatitude,
            colDeviceId2,
            colDeviceCategory,
            colType,
            colAccountNo,
            colSubType,
            colInstallationDate,
						colIsDeviceUpdated,
            colPT,
            colCT,
            colTensionLevel,
            colIP2N,
            colDTR,
            colRTS,
            colCD,
            colPingTimeOut,
            colEmail,
            colClient,
            colLastRead} ;

          //colDeviceId
          colDeviceId.FieldName = "DeviceId";
          // Name gives the column an identifier that does not depend on caption or language. Every
          // column here follows the same pattern of col plus its field name.
          colDeviceId.Name = "colDeviceId";
          colDeviceId.Visible = true;
          // VisibleIndex sets the on-screen position from the left, starting at 0. Visible columns
          // are numbered in array order and hidden ones take no number, so DeviceId is first and
          // Description second.
          colDeviceId.VisibleIndex = 0;
          // Only DeviceId and Description take their header text from the Language resources.
          // Every other column leaves Caption unset and shows the grid's default header for an
          // uncaptioned column.
          colDeviceId.Caption = Language.Caption_DeviceId;
          //colDescription
          colDescription.FieldName = "Description";
          colDescription.Name = "colDescription";
          colDescription.Visible = true;
          colDescription.VisibleIndex = 1;
          colDescription.Caption = Language.Caption_Description;
          
          // FieldName links the column to the property of the same name in the bound data, so
          // renaming that property means changing this string as well.
          colAreaCode.FieldName = "AreaCode";
          colAreaCode.Name = "colAreaCode";
          colAreaCode.Visible = true;
          colAreaCode.VisibleIndex = 2;
          
          colPhone.FieldName = "Phone";
          colPhone.Name = "colPhone";
          colPhone.Visible = true;
          colPhone.VisibleIndex = 3;
          
					// Every visible column follows one pattern: field name, column name, Visible
					// set to true, and the next VisibleIndex. Inserting a visible column in the
					// middle means renumbering every later index by hand.
					colNoIntervals.FieldName = "NoIntervals";
					colNoIntervals.Name = "colNoIntervals";
					colNoIntervals.Visible = true;
					colNoIntervals.VisibleIndex = 4;
          
					colResolution.FieldName = "Resolution";
					colResolution.Name = "colResolution";
					colResolution.Visible = true;
					colResolution.VisibleIndex = 5;
          
					colConnectionId.FieldName = "ConnectionId";
					colConnectionId.Name = "colConnectionId";
					colConnectionId.Visible = true;
					colConnectionId.VisibleIndex = 6;
					
					colSetting.FieldName = "Setting";
					colSetting.Name = "colSetting";
					colSetting.Visible = true;
					colSetting.VisibleIndex = 7;

					colMaster.FieldName = "Master";
					colMaster.Name = "colMaster";
					colMaster.Visible = true;
					colMaster.VisibleIndex = 8;

					colClientId.FieldName = "ClientId";
					colClientId.Name = "colClientId";
					colClientId.Visible = true;
					colClientId.VisibleIndex = 9;

					colComments.FieldName = "Comments";
					colComments.Name = "colComments";
					colComments.Visible = true;
					colComments.VisibleIndex = 10;

					// Owner is the first hidden column. It never sets Visible or VisibleIndex, so
					// it stays out of the visible order while its field is still bound.
					colOwner.FieldName = "Owner";
					colOwner.Name = "colOwner";
          // Setting AllowShowHide to false stops the end user from showing this column through the
          // grid's column customization. Together with never being made visible, this keeps it out
          // of sight. The same pair of settings repeats for every hidden column below.
          colOwner.OptionsColumn.AllowShowHide = false;
          
					colDomain.FieldName = "Domain";
					colDomain.Name = "colDomain";
          colDomain.OptionsColumn.AllowShowHide = false;

					colDeviceTypeDescription.FieldName = "DeviceTypeDescription";
					colDeviceTypeDescription.Name = "colDeviceTypeDescription";
					colDeviceTypeDescription.Visible = true;
					// Numbering resumes at 11 after Comments at 10, because Owner and Domain
					// between them take no position.
					colDeviceTypeDescription.VisibleIndex = 11;

					colModemStringId.FieldName = "ModemStringId";
					colModemStringId.Name = "colModemStringId";
					colModemStringId.Visible = true;
					colModemStringId.VisibleIndex = 12;

					colVerifyId.FieldName = "VerifyId";
					colVerifyId.Name = "colVerifyId";
          colVerifyId.OptionsColumn.AllowShowHide = false;
          
					colCommAddress.FieldName = "CommAddress";
					colCommAddress.Name = "colCommAddress";
					colCommAddress.Visible = true;
					// CommAddress gets 13 right after ModemStringId at 12, since VerifyId between
					// them is hidden and takes no index.
					colCommAddress.VisibleIndex = 13;

					colTimeOut.FieldName = "TimeOut";
					colTimeOut.Name = "colTimeOut";
					colTimeOut.Visible = true;
					colTimeOut.VisibleIndex = 14;

					colTries.FieldName = "Tries";
					colTries.Name = "colTries";
					colTries.Visible = true;
					colTries.VisibleIndex = 15;
					
					colTimeSyncEnabled.FieldName = "TimeSyncEnabled";
					colTimeSyncEnabled.Name = "colTimeSyncEnabled";
					colTimeSyncEnabled.Visible = true;
					colTimeSyncEnabled.VisibleIndex = 16;

					colMinBoundary.FieldName = "MinBoundary";
					colMinBoundary.Name = "colMinBoundary";
          colMinBoundary.OptionsColumn.AllowShowHide = false;
          
					colMaxBoundary.FieldName = "MaxBoundary";
					colMaxBoundary.Name = "colMaxBoundary";
          colMaxBoundary.OptionsColumn.AllowShowHide = false;

					colTimeZone.FieldName = "TimeZone";
					colTimeZone.Name = "colTimeZone";
					colTimeZone.Visible = true;
					// TimeZone is shown at 17. The DST start, end and settings columns after it
					// stay hidden, and DstEnabled continues at 18.
					colTimeZone.VisibleIndex = 17;

					colDstIni.FieldName = "DstIni";
					colDstIni.Name = "colDstIni";
          colDstIni.OptionsColumn.AllowShowHide = false;

					colDstEnd.FieldName = "DstEnd";
					colDstEnd.Name = "colDstEnd";
          colDstEnd.OptionsColumn.AllowShowHide = false;

					colDstSettings.FieldName = "DstSettings";
					colDstSettings.Name = "colDstSettings";
          colDstSettings.OptionsColumn.AllowShowHide = false;

					colDstEnabled.FieldName = "DstEnabled";
					colDstEnabled.Name = "colDstEnabled";
					colDstEnabled.Visible = true;
					colDstEnabled.VisibleIndex = 18;

					colBias.FieldName = "Bias";
					colBias.Name = "colBias";
					colBias.Visible = true;
					colBias.VisibleIndex = 19;
					
					colSerialNo.FieldName = "SerialNo";
					colSerialNo.Name = "colSerialNo";
					colSerialNo.Visible = true;
					colSerialNo.VisibleIndex = 20;

					colCallReceptionTime.FieldName = "CallReceptionTime";
					colCallReceptionTime.Name = "colCallReceptionTime";
          colCallReceptionTime.OptionsColumn.AllowShowHide = false;
          
          //colTimeZoneId
					colTimeZoneId.FieldName = "TimeZoneId";
					// TimeZoneId is hidden and locked like the others, so of the two time-zone
					// fields only TimeZone appears on screen.
					colTimeZoneId.Name = "colTimeZoneId";
          colTimeZoneId.OptionsColumn.AllowShowHide = false;
          
					colLocationAddress1.FieldName = "LocationAddress1";
					colLocationAddress1.Name = "colLocationAddress1";
					colLocationAddress1.Visible = true;
					// The three address lines, city, state, address comments and the two GPS
					// fields take indexes 21 to 28 in that order.
					colLocationAddress1.VisibleIndex = 21;

					colLocationAddress2.FieldName = "LocationAddress2";
					colLocationAddress2.Name = "colLocationAddress2";
					colLocationAddress2.Visible = true;
					colLocationAddress2.VisibleIndex = 22;

					colLocationAddress3.FieldName = "LocationAddress3";
					colLocationAddress3.Name = "colLocationAddress3";
					colLocationAddress3.Visible = true;
					colLocationAddress3.VisibleIndex = 23;

					colCity.FieldName = "City";
					colCity.Name = "colCity";
					colCity.Visible = true;
					colCity.VisibleIndex = 24;

					colState.FieldName = "State";
					colState.Name = "colState";
					colState.Visible = true;
					colState.VisibleIndex = 25;

					colAddressComments.FieldName = "AddressComments";
					colAddressComments.Name = "colAddressComments";
					colAddressComments.Visible = true;
					colAddressComments.VisibleIndex = 26;

					colGPSLongitude.FieldName = "GPSLongitude";
					colGPSLongitude.Name = "colGPSLongitude";
					colGPSLongitude.Visible = true;
					colGPSLongitude.VisibleIndex = 27;
					
					colGPSLatitude.FieldName = "GPSLatitude";
					colGPSLatitude.Name = "colGPSLatitude";
					colGPSLatitude.Visible = true;
					colGPSLatitude.VisibleIndex = 28;

					colDeviceId2.FieldName = "DeviceId2";
					colDeviceId2.Name = "colDeviceId2";
          // DeviceId2 is hidden, so the only id column on screen is DeviceId at index 0.
          colDeviceId2.OptionsColumn.AllowShowHide = false;
          
					colDeviceCategory.FieldName = "DeviceCategory";
					colDeviceCategory.Name = "colDeviceCategory";
          colDeviceCategory.OptionsColumn.AllowShowHide = false;

					colType.FieldName = "Type";
					colType.Name = "colType";
          colType.OptionsColumn.AllowShowHide = false;

					colAccountNo.FieldName = "AccountNo";
					colAccountNo.Name = "colAccountNo";
					colAccountNo.Visible = true;
					// AccountNo is the next visible column after GPSLatitude, with DeviceId2,
					// DeviceCategory and Type hidden between them.
					colAccountNo.VisibleIndex = 30;

					colSubType.FieldName = "SubType";
					colSubType.Name = "colSubType";
					colSubType.Visible = true;
					colSubType.VisibleIndex = 31;

					colInstallationDate.FieldName = "InstallationDate";
					colInstallationDate.Name = "colInstallationDate";
					colInstallationDate.Visible = true;
					colInstallationDate.VisibleIndex = 32;
					
					colIsDeviceUpdated.FieldName = "IsDeviceUpdated";
					colIsDeviceUpdated.Name = "colIsDeviceUpdated";
					colIsDeviceUpdated.Visible = true;
					colIsDeviceUpdated.VisibleIndex = 33;

					colPT.FieldName = "PT";
					colPT.Name = "colPT";
					colPT.Visible = true;
					colPT.VisibleIndex = 34;

					colCT.FieldName = "CT";
					colCT.Name = "colCT";
					colCT.Visible = true;
					colCT.VisibleIndex = 35;

					colTensionLevel.FieldName = "TensionLevel";
					colTensionLevel.Name = "colTensionLevel";
					colTensionLevel.Visible = true;
					colTensionLevel.VisibleIndex = 36;

					colIP2N.FieldName = "IP2N";
					colIP2N.Name = "colIP2N";
					colIP2N.Visible = true;
					colIP2N.VisibleIndex = 37;

					colDTR.FieldName = "DTR";
					colDTR.Name = "colDTR";
					colDTR.Visible = true;
					colDTR.VisibleIndex = 38;

					colRTS.FieldName = "RTS";
					colRTS.Name = "colRTS";
					colRTS.Visible = true;
					colRTS.VisibleIndex = 39;

					colCD.FieldName = "CD";
					colCD.Name = "colCD";
					colCD.Visible = true;
					colCD.VisibleIndex = 40;

					colPingTimeOut.FieldName = "PingTimeOut";
					colPingTimeOut.Name = "colPingTimeOut";
					colPingTimeOut.Visible = true;
					colPingTimeOut.VisibleIndex = 41;

					colEmail.FieldName = "Email";
					colEmail.Name = "colEmail";
					colEmail.Visible = true;
					colEmail.VisibleIndex = 42;

					colClient.FieldName = "Client";
					colClient.Name = "colClient";
					colClient.Visible = true;
					colClient.VisibleIndex = 43;

					// The dotted field name binds to the DateTime property of the object held in
					// LastRead. The bound data must therefore expose LastRead as an object with
					// that property, not as a plain date value.
					colLastRead.FieldName = "LastRead.DateTime";
					colLastRead.Name = "colLastRead";
					colLastRead.Visible = true;
					colLastRead.VisibleIndex = 44;
					// G is the .NET general date/time pattern: short date followed by long time,
					// laid out according to the current culture.
					colLastRead.DisplayFormat.FormatString = "G";
					// FormatType DateTime makes the grid apply G as a date/time pattern to the
					// displayed text. The underlying value is unchanged, so sorting and filtering
					// still work on the DateTime itself.
					colLastRead.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
        
          // The columns are returned without being attached to any view, so the caller decides
          // which grid they join.
          return vColumns;
      }
    }
}
