using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Serialization;

namespace Meldelia.SynoVan.Application.Core
{
    /// <summary>
    ///     Indica las constantes de el sistema.
    /// </summary>
    public static class PSConstants
    {
        /// <summary>
        ///     Defines Blank value to fields on export files
        /// </summary>
        public const string Blank = "<blank>";

        /// <summary>
        ///     (none) value is a valid value for some fields in the exports, this indicates that in the specific export
        ///     this value shouldn't be there as it is handled different.
        /// </summary>
        public const string None = "(none)";

        /// <summary>
        ///     Defines owner name that should be set to an owner that no longer exists
        /// </summary>
        public const string UnknownOwner = "UNKNOWN_OWNERX";

        /// <summary>
        ///     Define the domain name that should be set to a domain that no longer exists
        /// </summary>
        public const string UnknownDomain = "UNKNOWN_DOMAINX";

        /// <summary>
        ///     Defines if the Importer should validate for the Autosweep
        /// </summary>
        public const string ImportAutosweepCheck = "IMPORTER_LOG_AUTOSWEEP_CHECK";

        /// <summary>
        ///     Define which is the autosweep value that the importer should load.
        /// </summary>
        public const string ImportAutosweepValue = "IMPORTER_LOG_AUTOSWEEP_VALUE";

        /// <summary>
        ///     Defines if the Export should validate for the Autosweep
        /// </summary>
        public const string ExportAutosweepCheck = "EXPORT_LOG_AUTOSWEEP_CHECK";

        /// <summary>
        ///     Define which is the autosweep value that the export should load.
        /// </summary>
        public const string ExportAutosweepValue = "EXPORT_LOG_AUTOSWEEP_VALUE";

        /// <summary>
        ///     Defines if the AMR-DEF should use the store data intervals as interval trigger.
        /// </summary>
        public const string AMRDEFStoreData = "AMRDEF_STORE_DATA_INTERVAL";

        /// <summary>
        ///     Defines if the Mainframe Export should include CRLF characters before the file ends.
        /// </summary>
        public const string MainFrameIncludeCRLF = "MAINFRAME_INCLUDE_CRLF";

        /// <summary>
        ///     Defines the mainframe export folder.
        /// </summary>
        public const string MainFramexportFolder = "MAINFRAME_EXPORT_FOLDER";

        /// <summary>
        ///     Defines the decimal places to show on Stop reading
        /// </summary>
        public const string MainFrameStopReadingDecPos = "MAINFRAME_STOP_READINGS_DEC_POS";

        /// <summary>
        ///     Defines the decimal places to show on Start reading
        /// </summary>
        public const string MainFrameStartReadingDecPos = "MAINFRAME_START_READINGS_DEC_POS";

        /// <summary>
        ///     Defines the mainframe ApplicationCode send to mainframe.
        /// </summary>
        public const string MainFrameApplicationCode = "MAINFRAME_APPLICATION_CODE";

        /// <summary>
        ///     Defines the mainframe RateCode send to mainframe.
        /// </summary>
        public const string MainFrameRateCode = "MAINFRAME_RATE_CODE";

        /// <summary>
        ///     Defines the mainframe NumberOfDials send to mainframe.
        /// </summary>
        public const string MainFrameNumberOfDials = "MAINFRAME_NUMBER_OF_DIALS";

        /// <summary>
        ///     Defines the mainframe Status Code send to mainframe.
        /// </summary>
        public const string MainFrameStatusCode = "MAINFRAME_STATUS_CODE";

        /// <summary>
        ///     Defines the data that will be exported to CMEP
        /// </summary>
        public const string CMEPExportdata = "CMEP_EXPORT_DATA_IN";

        /// <summary>
        ///     Defines whether to export the cmep data at first or last interval.
        /// </summary>
        public const string CMEPExportLPAt = "CMEP_EXPORT_LP_AT";

        /// <summary>
        ///     Checks if the import should use the SqlBulkCopy or normal inserts
        /// </summary>
        public const string ImportUseBulkInsert = "IMPORT_USE_BULK_INSERT";

        /// <summary>
        ///     Checks whether SOCKET data should be validated on validation.
        /// </summary>
        public const string ImportEnableSocketValidation = "IMPORT_ENABLE_SOCKET_VALIDATION";

        /// <summary>
        ///     Defines if the Estimation should validate for the Autosweep
        /// </summary>
        public const string EstimationAutosweepCheck = "ESTIMATION_LOG_AUTOSWEEP_CHECK";

        /// <summary>
        ///     Define which is the autosweep value that the Estimation should load.
        /// </summary>
        public const string EstimationAutosweepValue = "ESTIMATION_LOG_AUTOSWEEP_VALUE";

        /// <summary>
        ///     How many days of data should the estimation load always
        /// </summary>
        public const string EstimationDisplayDays = "'DAYS TO LOAD IN ESTIMATION LOG'";

        /// <summary>
        ///     check if export Loadprofile and Register values as one totalized value
        /// </summary>
        public const string ExportOneValueTotal = "EXPORT_ONE_VALUE_TOTALIZED";

        /// <summary>
        /// Number Of days before last read for load profile reading.
        /// </summary>
        public const string DaysBeforeLastRead = "LOAD PROFILE DAYS BEFORE LAST READ";

        /// <summary>
        /// To load number days after now for load profile data.
        /// </summary>
        public const string DaysAfterWork = "LOAD PROFILE DAYS AFTER NOW";

        /// <summary>
        /// Set how  time stamp should be generated by system for missing interval.
        /// </summary>
        public const string HolesInsertionType = "HOLES INSERTION TYPE";

        /// <summary>
        /// To load number days after now for event log data.
        /// </summary>
        public const string RegEventDayAfter = "REG EVENT DAYS AFTER NOW";

        /// <summary>
        /// This allow to delete any pending call schedule during meter syn operation.
        /// </summary>
        public const string MeterSyncCanDeleteCallSchedule = "METER_SYNC_CAN_DELETE_CALL_SCHEDULE";

        /// <summary>
        /// Start date for reg event data.
        /// </summary>
        public const string RegEventLowerDate = "REG EVENT LOWER DATE";

        /// <summary>
        ///  key to decide if need to display all registers or not.
        /// </summary>
        public const string DownloadAllRegisters = "Download All registers from Device";

        /// <summary>
        /// indicate the true value as check or any flag.
        /// </summary>
        public const string TrueValue = "True";

        /// <summary>
        /// indicate the false value as check OR any flag.
        /// </summary>
        public const string FalseValue = "False";

        /// <summary>
        /// Setting of CMEP for which type of reading to export.
        /// </summary>
        public const string ReadingsTypeToExport = "READINGS_TYPE_TO_EXPORT";

        /// <summary>
        /// Define the value of interval.
        /// </summary>
        public const string IntevalValues = "CONTIGUOS_INTERVAL";

        /// <summary>
        /// Define the value for one totalized.
        /// </summary>
        public const string OneValueTotalized = "ONE_VALUE_TOTALIZED";

        /// <summary>
        /// Define the value for traditional export format.
        /// </summary>
        public const string TraditionalFormat = "TRADITIONAL_FORMAT";

        /// <summary>
        /// Define the value of consumption calculated.
        /// </summary>
        public const string ConsumptionCalculatedValue = "CONSUMPTION_CALCULATED_VALUE";

        /// <summary>
        /// Define the value of exort receiver customer id.
        /// </summary>
        public const string ExportReceiverCustomerId = "EXPORT_RECEIVER_CUSTOMER_ID";

        /// <summary>
        /// Define the value of export device id.
        /// </summary>
        public const string ExportDeviceId = "EXPORT_DEVICE_ID";

        /// <summary>
        /// Define whether to add suffix for export or not.
        /// </summary>
        public const string ExportAddSuffix = "EXPORT_ADD_SUFFIX";

        /// <summary>
        /// RPC Host
        /// </summary>
        public const string CallerRPCHost = "CALLERRPC_HOST";

        /// <summary>
        /// RPC Port
        /// </summary>
        public const string CallerRPCPort = "CALLERRPC_PORT";

        /// <summary>
        /// RPC Connections
        /// </summary>
        public const string CallerRPCConnections = "CALLERRPC_CONNECTIONS";

        /// <summary>
        /// Holds the meta column name for customer user defined fields
        /// </summary>
        public const string CustomerUserDefinedField = "Customer User Defined Field {0}";

        /// <summary>
        /// Holds the meta column name for Device user defined fields
        /// </summary>
        public const string DeviceUserDefinedField = "Device User Defined Field {0}";

        /// <summary>
        /// holds the value of export one totalized consumption value register name.
        /// </summary>
        public const string ExportConsumptionValueRegisterName = "kWhDeliveredTotalPrevious";

        /// <summary>
        /// holds the value of export one demand value register name.
        /// </summary>
        public const string ExportDemandRegister = "kWDeliveredTotalPrevious";

        /// <summary>
        /// holds the value of export register.
        /// </summary>
        public const string Registers = "Registers";

        /// <summary>
        /// holds the value of export load profile.
        /// </summary>
        public const string LoadProfile = "Load Profile";

        /// <summary>
        /// holds the value of export both.
        /// </summary>
        public const string Both = "Both";

        /// <summary>
        /// Filled lazily by DeviceColumns; stays null until that getter is first read.
        /// </summary>
        private static List<string> deviceColumns;

        /// <summary>
        /// Runs once, on first use of any PSConstants member, so reading even a setting-key
        /// constant's containing type triggers the event code load below. If the embedded resource
        /// is missing or malformed, the failure surfaces as a TypeInitializationException and every
        /// later use of PSConstants fails the same way.
        /// </summary>
        static PSConstants()
        {
            // Set to an empty list first so EventCodes is never null before LoadEventCodes
            // replaces it; a failure inside the load still leaves the type unusable, as noted
            // above.
            EventCodes = new List<EventCode>();
            LoadEventCodes();
        }


        /// <summary>
        /// Contains event Code Decription
        /// </summary>
        public static List<EventCode> EventCodes { get; set; }


        /// <summary>
        /// Gets the list of device columns available in importing/exporting
        /// </summary>
        public static List<string> DeviceColumns
        {
            // The shared list is handed out by reference, so a caller that adds or removes names
            // changes the column set for every later import and export in the process.
            get
            {
                // The null check and assignment are not synchronized; two threads reading at once
                // may each build a list, and one of them wins. Both hold the same names, so the
                // outcome is the same content.
                if (deviceColumns == null)
                {
                    // Kept in alphabetical order; any code that relies on position or binary
                    // search over these names depends on that order being preserved when adding
                    // columns.
                    deviceColumns = new List<string>
                    {
                        "Account No",
                        "Address Comments",
                        "Area Code",
                        "Bias",
                        "CD",
                        "City",
                        "Comm Address",
                        "Comments",
                        "Connection Id",
                        "CT",
                        "Customer Id",
                        "Description",
                        "Device Id",
                        "Device Type Description",
                        "Device Updated",
                        "Domain",
                        "DTR",
                        "Email",
                        "GPS Latitude",
                        "GPS Longitude",
                        "Installation Date",
                        "IP2N",
                        "Location Address 1",
                        "Location Address 2",
                        "Location Address 3",
                        "Master",
                        "No Intervals",
                        "Owner",
                        "Phone",
                        "Ping Time Out",
                        "PT",
                        "Resolution",
                        "RTS",
                        "SerialNo",
                        "Setting",
                        "State",
                        "Sub Type",
                        "Tension Level",
                        "Time Out",
                        "Time Zone",
                        "Tries",
                        "Verify Id"
                    };
                }
                // Returns the same instance on every call after the first.
                return deviceColumns;
            }
        }

        /// <summary>
        /// Loads event codes
        /// </summary>
        private static void LoadEventCodes()
        {
            // The resource name must match the assembly's default namespace plus the file name of
            // the embedded EventCodes.xml; if it does not match, GetManifestResourceStream returns
            // null and the StreamReader constructor below throws.
            Stream eventCodes = typeof (PSConstants).Assembly.GetManifestResourceStream(
                 "Meldelia.SynoVan.Application.Core.EventCodes.xml");

            // Reading the whole text before deserializing keeps the stream open only for the read
            // itself.
            StreamReader reader = new StreamReader(eventCodes);

            string text = reader.ReadToEnd();
            // Closing the reader also closes the underlying resource stream.
            reader.Close();

            // Replaces the empty list set in the static constructor; the XML root must deserialize
            // as a list of EventCode, including UoM values that name members of PSUoM.
            EventCodes = XmlObjectSerializer.DeserializeFromXml<List<EventCode>>(text);

        }

        /// <summary>
        /// Holds the Event Code description
        /// </summary>
        public class EventCode
        {
            /// <summary>
            /// Gets or sets the event code name
            /// </summary>
            public string Name { get; set; }
            /// <summary>
            /// Gets or sets the event code description
            /// </summary>
            public string Description { get; set; }
            /// <summary>
            /// Gets or sets the event code
            /// </summary>
            public int Code { get; set; }
            /// <summary>
            /// Gets or sets the unit of measure for the register
            /// </summary>
            public PSUoM UoM { get; set; }
        }

    }
}
