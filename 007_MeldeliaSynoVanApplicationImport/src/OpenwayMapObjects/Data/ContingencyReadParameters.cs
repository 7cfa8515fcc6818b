namespace Meldelia.SynoVan.Application.ImportExport.Main.OpenwayMapObjects.Data
{
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.itron.com/ami/2008/10/data")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.itron.com/ami/2008/10/data", IsNullable=true)]
    public class ContingencyReadParameters {
        
        private System.DateTime readingStartTimeField;
        
        private System.DateTime readingEndTimeField;
        
        private bool performDemandResetField;
        
        private bool performDemandResetFieldSpecified;
        
        private bool retrieveHomeNetworkDataField;
        
        private bool retrieveHomeNetworkDataFieldSpecified;
        
        private bool retrieveInstantaneousDataField;
        
        private bool retrieveInstantaneousDataFieldSpecified;
        
        private bool retrieveLastDemandResetField;
        
        private bool retrieveLastDemandResetFieldSpecified;
        
        private bool retrieveLoadProfileDataField;
        
        private bool retrieveLoadProfileDataFieldSpecified;
        
        private bool retrieveLogEventsField;
        
        private bool retrieveLogEventsFieldSpecified;
        
        private bool retrieveNetworkStatisticsField;
        
        private bool retrieveNetworkStatisticsFieldSpecified;
        
        private bool retrievePriorSelfReadField;
        
        private bool retrievePriorSelfReadFieldSpecified;
        
        private bool retrieveRecentRegistersField;
        
        private bool retrieveRecentRegistersFieldSpecified;
        
        private bool retrieveVoltageMonitorDataField;
        
        private bool retrieveVoltageMonitorDataFieldSpecified;

        private ReportSelfReadOption reportSelfReadOptionField;

        private bool reportSelfReadOptionFieldSpecified;
        
        public System.DateTime ReadingStartTime {
            get {
                return this.readingStartTimeField;
            }
            set {
                this.readingStartTimeField = value;
            }
        }
        
        public System.DateTime ReadingEndTime {
            get {
                return this.readingEndTimeField;
            }
            set {
                this.readingEndTimeField = value;
            }
        }
        
        public bool PerformDemandReset {
            get {
                return this.performDemandResetField;
            }
            set {
                this.performDemandResetField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PerformDemandResetSpecified {
            get {
                return this.performDemandResetFieldSpecified;
            }
            set {
                this.performDemandResetFieldSpecified = value;
            }
        }
        
        public bool RetrieveHomeNetworkData {
            get {
                return this.retrieveHomeNetworkDataField;
            }
            set {
                this.retrieveHomeNetworkDataField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RetrieveHomeNetworkDataSpecified {
            get {
                return this.retrieveHomeNetworkDataFieldSpecified;
            }
            set {
                this.retrieveHomeNetworkDataFieldSpecified = value;
            }
        }
        
        public bool RetrieveInstantaneousData {
            get {
                return this.retrieveInstantaneousDataField;
            }
            set {
                this.retrieveInstantaneousDataField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RetrieveInstantaneousDataSpecified {
            get {
                return this.retrieveInstantaneousDataFieldSpecified;
            }
            set {
                this.retrieveInstantaneousDataFieldSpecified = value;
            }
        }
        
        public bool RetrieveLastDemandReset {
            get {
                return this.retrieveLastDemandResetField;
            }
            set {
                this.retrieveLastDemandResetField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RetrieveLastDemandResetSpecified {
            get {
                return this.retrieveLastDemandResetFieldSpecified;
            }
            set {
                this.retrieveLastDemandResetFieldSpecified = value;
            }
        }
        
        public bool RetrieveLoadProfileData {
            get {
                return this.retrieveLoadProfileDataField;
            }
            set {
                this.retrieveLoadProfileDataField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RetrieveLoadProfileDataSpecified {
            get {
                return this.retrieveLoadProfileDataFieldSpecified;
            }
            set {
                this.retrieveLoadProfileDataFieldSpecified = value;
            }
        }
        
        public bool RetrieveLogEvents {
            get {
                return this.retrieveLogEventsField;
            }
            set {
                this.retrieveLogEventsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RetrieveLogEventsSpecified {
            get {
                return this.retrieveLogEventsFieldSpecified;
            }
            set {
                this.retrieveLogEventsFieldSpecified = value;
            }
        }
        
        public bool RetrieveNetworkStatistics {
            get {
                return this.retrieveNetworkStatisticsField;
            }
            set {
                this.retrieveNetworkStatisticsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RetrieveNetworkStatisticsSpecified {
            get {
                return this.retrieveNetworkStatisticsFieldSpecified;
            }
            set {
                this.retrieveNetworkStatisticsFieldSpecified = value;
            }
        }
        
        public bool RetrievePriorSelfRead {
            get {
                return this.retrievePriorSelfReadField;
            }
            set {
                this.retrievePriorSelfReadField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RetrievePriorSelfReadSpecified {
            get {
                return this.retrievePriorSelfReadFieldSpecified;
            }
            set {
                this.retrievePriorSelfReadFieldSpecified = value;
            }
        }
        
        public bool RetrieveRecentRegisters {
            get {
                return this.retrieveRecentRegistersField;
            }
            set {
                this.retrieveRecentRegistersField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RetrieveRecentRegistersSpecified {
            get {
                return this.retrieveRecentRegistersFieldSpecified;
            }
            set {
                this.retrieveRecentRegistersFieldSpecified = value;
            }
        }
        
        public bool RetrieveVoltageMonitorData {
            get {
                return this.retrieveVoltageMonitorDataField;
            }
            set {
                this.retrieveVoltageMonitorDataField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RetrieveVoltageMonitorDataSpecified {
            get {
                return this.retrieveVoltageMonitorDataFieldSpecified;
            }
            set {
                this.retrieveVoltageMonitorDataFieldSpecified = value;
            }
        }

        public ReportSelfReadOption ReportSelfReadOption {
            get {
                return this.reportSelfReadOptionField;
            }
            set {
                this.reportSelfReadOptionField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ReportSelfReadOptionSpecified {
            get {
                return this.reportSelfReadOptionFieldSpecified;
            }
            set {
                this.reportSelfReadOptionFieldSpecified = value;
            }
        }
    }
}
