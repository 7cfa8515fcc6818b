namespace Meldelia.SynoVan.Application.ImportExport.Main.OpenwayMapObjects.Data
{
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.itron.com/ami/2008/10/data")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.itron.com/ami/2008/10/data", IsNullable=true)]
    public class InterrogationParameters {
        
        private System.DateTime readingStartTimeField;
        
        private System.DateTime readingEndTimeField;
        
        private System.DateTime interrogationWindowStartTimeField;
        
        private System.DateTime interrogationWindowEndTimeField;
        
        private bool performAndRetrieveSelfReadField;
        
        private bool performAndRetrieveSelfReadFieldSpecified;
        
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
        
        private bool retrieveVoltageMonitorDataField;
        
        private bool retrieveVoltageMonitorDataFieldSpecified;
        
        private ReportSelfReadOption reportSelfReadOptionField;
        
        private bool reportSelfReadOptionFieldSpecified;
        
        public System.DateTime ReadingStartTime {
            get {
                return readingStartTimeField;
            }
            set {
                readingStartTimeField = value;
            }
        }
        
        public System.DateTime ReadingEndTime {
            get {
                return readingEndTimeField;
            }
            set {
                readingEndTimeField = value;
            }
        }
        
        public System.DateTime InterrogationWindowStartTime {
            get {
                return interrogationWindowStartTimeField;
            }
            set {
                interrogationWindowStartTimeField = value;
            }
        }
        
        public System.DateTime InterrogationWindowEndTime {
            get {
                return interrogationWindowEndTimeField;
            }
            set {
                interrogationWindowEndTimeField = value;
            }
        }
        
        public bool PerformAndRetrieveSelfRead {
            get {
                return performAndRetrieveSelfReadField;
            }
            set {
                performAndRetrieveSelfReadField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PerformAndRetrieveSelfReadSpecified {
            get {
                return performAndRetrieveSelfReadFieldSpecified;
            }
            set {
                performAndRetrieveSelfReadFieldSpecified = value;
            }
        }
        
        public bool PerformDemandReset {
            get {
                return performDemandResetField;
            }
            set {
                performDemandResetField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PerformDemandResetSpecified {
            get {
                return performDemandResetFieldSpecified;
            }
            set {
                performDemandResetFieldSpecified = value;
            }
        }
        
        public bool RetrieveHomeNetworkData {
            get {
                return retrieveHomeNetworkDataField;
            }
            set {
                retrieveHomeNetworkDataField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RetrieveHomeNetworkDataSpecified {
            get {
                return retrieveHomeNetworkDataFieldSpecified;
            }
            set {
                retrieveHomeNetworkDataFieldSpecified = value;
            }
        }
        
        public bool RetrieveInstantaneousData {
            get {
                return retrieveInstantaneousDataField;
            }
            set {
                retrieveInstantaneousDataField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RetrieveInstantaneousDataSpecified {
            get {
                return retrieveInstantaneousDataFieldSpecified;
            }
            set {
                retrieveInstantaneousDataFieldSpecified = value;
            }
        }
        
        public bool RetrieveLastDemandReset {
            get {
                return retrieveLastDemandResetField;
            }
            set {
                retrieveLastDemandResetField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RetrieveLastDemandResetSpecified {
            get {
                return retrieveLastDemandResetFieldSpecified;
            }
            set {
                retrieveLastDemandResetFieldSpecified = value;
            }
        }
        
        public bool RetrieveLoadProfileData {
            get {
                return retrieveLoadProfileDataField;
            }
            set {
                retrieveLoadProfileDataField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RetrieveLoadProfileDataSpecified {
            get {
                return retrieveLoadProfileDataFieldSpecified;
            }
            set {
                retrieveLoadProfileDataFieldSpecified = value;
            }
        }
        
        public bool RetrieveLogEvents {
            get {
                return retrieveLogEventsField;
            }
            set {
                retrieveLogEventsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RetrieveLogEventsSpecified {
            get {
                return retrieveLogEventsFieldSpecified;
            }
            set {
                retrieveLogEventsFieldSpecified = value;
            }
        }
        
        public bool RetrieveNetworkStatistics {
            get {
                return retrieveNetworkStatisticsField;
            }
            set {
                retrieveNetworkStatisticsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RetrieveNetworkStatisticsSpecified {
            get {
                return retrieveNetworkStatisticsFieldSpecified;
            }
            set {
                retrieveNetworkStatisticsFieldSpecified = value;
            }
        }
        
        public bool RetrievePriorSelfRead {
            get {
                return retrievePriorSelfReadField;
            }
            set {
                retrievePriorSelfReadField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RetrievePriorSelfReadSpecified {
            get {
                return retrievePriorSelfReadFieldSpecified;
            }
            set {
                retrievePriorSelfReadFieldSpecified = value;
            }
        }
        
        public bool RetrieveVoltageMonitorData {
            get {
                return retrieveVoltageMonitorDataField;
            }
            set {
                retrieveVoltageMonitorDataField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RetrieveVoltageMonitorDataSpecified {
            get {
                return retrieveVoltageMonitorDataFieldSpecified;
            }
            set {
                retrieveVoltageMonitorDataFieldSpecified = value;
            }
        }
        
        public ReportSelfReadOption ReportSelfReadOption {
            get {
                return reportSelfReadOptionField;
            }
            set {
                reportSelfReadOptionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ReportSelfReadOptionSpecified {
            get {
                return reportSelfReadOptionFieldSpecified;
            }
            set {
                reportSelfReadOptionFieldSpecified = value;
            }
        }
    }
}
