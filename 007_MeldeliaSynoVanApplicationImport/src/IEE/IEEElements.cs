namespace Meldelia.SynoVan.Application.ImportExport.Main.IEE {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class RecordingDeviceElement : ConfigurationTemporalEntity
    {
        
        private string recordingDeviceIDField;
        
        private string deviceIDField;
        
        private string manufacturerField;
        
        private string modelField;
        
        private string recordingDeviceTypeField;
        
        private string readingDecodeTypeCodeField;
        
        private string timeZoneField;
        
        private string externalSystemIDField;
        
        private string externalRecordingDeviceIDField;
        
        private int daysOnBatteryField;
        
        private bool daysOnBatteryFieldSpecified;
        
        private int minutesOnBatteryField;
        
        private bool minutesOnBatteryFieldSpecified;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RecordingDeviceID {
            get {
                return this.recordingDeviceIDField;
            }
            set {
                this.recordingDeviceIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string DeviceID {
            get {
                return this.deviceIDField;
            }
            set {
                this.deviceIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Manufacturer {
            get {
                return this.manufacturerField;
            }
            set {
                this.manufacturerField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Model {
            get {
                return this.modelField;
            }
            set {
                this.modelField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RecordingDeviceType {
            get {
                return this.recordingDeviceTypeField;
            }
            set {
                this.recordingDeviceTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ReadingDecodeTypeCode {
            get {
                return this.readingDecodeTypeCodeField;
            }
            set {
                this.readingDecodeTypeCodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TimeZone {
            get {
                return this.timeZoneField;
            }
            set {
                this.timeZoneField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ExternalSystemID {
            get {
                return this.externalSystemIDField;
            }
            set {
                this.externalSystemIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ExternalRecordingDeviceID {
            get {
                return this.externalRecordingDeviceIDField;
            }
            set {
                this.externalRecordingDeviceIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int DaysOnBattery {
            get {
                return this.daysOnBatteryField;
            }
            set {
                this.daysOnBatteryField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DaysOnBatterySpecified {
            get {
                return this.daysOnBatteryFieldSpecified;
            }
            set {
                this.daysOnBatteryFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int MinutesOnBattery {
            get {
                return this.minutesOnBatteryField;
            }
            set {
                this.minutesOnBatteryField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MinutesOnBatterySpecified {
            get {
                return this.minutesOnBatteryFieldSpecified;
            }
            set {
                this.minutesOnBatteryFieldSpecified = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class RegisterChannelElement : ConfigurationTemporalEntity 
    {

        private string displayCodeField;

        private int numberofDialsField;

        private bool numberofDialsFieldSpecified;

        private double numberofDecimalField;

        private bool numberofDecimalFieldSpecified;

        private string encoderTypeField;

        private int registerNumberField;

        private bool registerNumberFieldSpecified;

        private string descriptionField;

        private string unitOfMeasureField;

        private int sequenceField;

        private bool sequenceFieldSpecified;

        private string readTypeCodeField;

        private double displayMultiplierField;

        private bool displayMultiplierFieldSpecified;

        private string registerDecodeNameTypeField;

        private int intervalLengthField;

        private bool intervalLengthFieldSpecified;

        private double meterMultiplierField;

        private bool meterMultiplierFieldSpecified;

        private string sourceReactiveTypeField;

        private string lastVisualReadField;

        private string lastVisualReadDateTimeField;

        private string mV90RegisterTypeField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string DisplayCode {
            get {
                return this.displayCodeField;
            }
            set {
                this.displayCodeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int NumberofDials {
            get {
                return this.numberofDialsField;
            }
            set {
                this.numberofDialsField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool NumberofDialsSpecified {
            get {
                return this.numberofDialsFieldSpecified;
            }
            set {
                this.numberofDialsFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double NumberofDecimal {
            get {
                return this.numberofDecimalField;
            }
            set {
                this.numberofDecimalField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool NumberofDecimalSpecified {
            get {
                return this.numberofDecimalFieldSpecified;
            }
            set {
                this.numberofDecimalFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string EncoderType {
            get {
                return this.encoderTypeField;
            }
            set {
                this.encoderTypeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int RegisterNumber {
            get {
                return this.registerNumberField;
            }
            set {
                this.registerNumberField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RegisterNumberSpecified {
            get {
                return this.registerNumberFieldSpecified;
            }
            set {
                this.registerNumberFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string UnitOfMeasure {
            get {
                return this.unitOfMeasureField;
            }
            set {
                this.unitOfMeasureField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Sequence {
            get {
                return this.sequenceField;
            }
            set {
                this.sequenceField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SequenceSpecified {
            get {
                return this.sequenceFieldSpecified;
            }
            set {
                this.sequenceFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ReadTypeCode {
            get {
                return this.readTypeCodeField;
            }
            set {
                this.readTypeCodeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double DisplayMultiplier {
            get {
                return this.displayMultiplierField;
            }
            set {
                this.displayMultiplierField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DisplayMultiplierSpecified {
            get {
                return this.displayMultiplierFieldSpecified;
            }
            set {
                this.displayMultiplierFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RegisterDecodeNameType {
            get {
                return this.registerDecodeNameTypeField;
            }
            set {
                this.registerDecodeNameTypeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int IntervalLength {
            get {
                return this.intervalLengthField;
            }
            set {
                this.intervalLengthField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IntervalLengthSpecified {
            get {
                return this.intervalLengthFieldSpecified;
            }
            set {
                this.intervalLengthFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double MeterMultiplier {
            get {
                return this.meterMultiplierField;
            }
            set {
                this.meterMultiplierField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MeterMultiplierSpecified {
            get {
                return this.meterMultiplierFieldSpecified;
            }
            set {
                this.meterMultiplierFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string SourceReactiveType {
            get {
                return this.sourceReactiveTypeField;
            }
            set {
                this.sourceReactiveTypeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string LastVisualRead {
            get {
                return this.lastVisualReadField;
            }
            set {
                this.lastVisualReadField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string LastVisualReadDateTime {
            get {
                return this.lastVisualReadDateTimeField;
            }
            set {
                this.lastVisualReadDateTimeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string MV90RegisterType {
            get {
                return this.mV90RegisterTypeField;
            }
            set {
                this.mV90RegisterTypeField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class TimezoneElement {
        
        private string idField;


        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
    }
}
