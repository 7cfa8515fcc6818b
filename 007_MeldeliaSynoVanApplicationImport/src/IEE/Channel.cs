namespace Meldelia.SynoVan.Application.ImportExport.Main.IEE
{
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Channel
    {
        
        private string[] remarksField;
        
        private ChannelID channelIDField;
        
        private ConfigurationEntity[] configurationEntitiesField;
        
        private RegisterEngineeringUnits registerEngineeringUnitsField;
        
        private ContiguousIntervalSet[] contiguousIntervalSetsField;
        
        private ReadingElement[] readingsField;
        
        private string startDateField;
        
        private string endDateField;
        
        private string timeZoneField;
        
        private bool isRegisterField;
        
        private bool isRegisterFieldSpecified;
        
        private MarketType marketTypeField;
        
        private bool marketTypeFieldSpecified;
        
        private int intervalLengthField;
        
        private bool intervalLengthFieldSpecified;
        
        private int numberOfDialsField;
        
        private bool numberOfDialsFieldSpecified;
        
        private double pulseMultiplierField;
        
        private bool pulseMultiplierFieldSpecified;
        
        private double pressureCompensationFactorField;
        
        private bool pressureCompensationFactorFieldSpecified;
        
        private bool isReadingDecodedField;
        
        private bool isReadingDecodedFieldSpecified;
        
        private bool readingsInPulseField;
        
        private bool readingsInPulseFieldSpecified;
        
        [System.Xml.Serialization.XmlArrayItemAttribute("Remark")]
        public string[] Remarks
        {
            get
            {
                return this.remarksField;
            }
            set
            {
                this.remarksField = value;
            }
        }
        
        public ChannelID ChannelID
        {
            get
            {
                return this.channelIDField;
            }
            set
            {
                this.channelIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("Customer", typeof(CustomerElement))]
        [System.Xml.Serialization.XmlArrayItemAttribute("RecordingDevice", typeof(RecordingDeviceElement))]
        [System.Xml.Serialization.XmlArrayItemAttribute("Account", typeof(AccountElement))]
        [System.Xml.Serialization.XmlArrayItemAttribute("FormulaChannel", typeof(FormulaChannelElement))]
        [System.Xml.Serialization.XmlArrayItemAttribute("Meter", typeof(MeterElement))]
        [System.Xml.Serialization.XmlArrayItemAttribute("Route", typeof(RouteElement))]
        [System.Xml.Serialization.XmlArrayItemAttribute("ServicePoint", typeof(ServicePointElement))]
        [System.Xml.Serialization.XmlArrayItemAttribute("ServicePointChannel", typeof(ServicePointChannelElement))]
        [System.Xml.Serialization.XmlArrayItemAttribute("RegisterChannel", typeof(RegisterChannelElement))]
        [System.Xml.Serialization.XmlArrayItemAttribute("IntervalChannel", typeof(IntervalChannelElement))]
        [System.Xml.Serialization.XmlArrayItemAttribute("AccountServicePointChannel", typeof(AccountServicePointChannelElement))]
        [System.Xml.Serialization.XmlArrayItemAttribute("Formula", typeof(FormulaElement))]
        public ConfigurationEntity[] ConfigurationEntities
        {
            get
            {
                return this.configurationEntitiesField;
            }
            set
            {
                this.configurationEntitiesField = value;
            }
        }
        
        public RegisterEngineeringUnits RegisterEngineeringUnits
        {
            get
            {
                return this.registerEngineeringUnitsField;
            }
            set
            {
                this.registerEngineeringUnitsField = value;
            }
        }
        
        public ContiguousIntervalSet[] ContiguousIntervalSets
        {
            get
            {
                return this.contiguousIntervalSetsField;
            }
            set
            {
                this.contiguousIntervalSetsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("Reading")]
        public ReadingElement[] Readings
        {
            get
            {
                return this.readingsField;
            }
            set
            {
                this.readingsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string StartDate
        {
            get
            {
                return this.startDateField;
            }
            set
            {
                this.startDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string EndDate
        {
            get
            {
                return this.endDateField;
            }
            set
            {
                this.endDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TimeZone
        {
            get
            {
                return this.timeZoneField;
            }
            set
            {
                this.timeZoneField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool IsRegister
        {
            get
            {
                return this.isRegisterField;
            }
            set
            {
                this.isRegisterField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsRegisterSpecified
        {
            get
            {
                return this.isRegisterFieldSpecified;
            }
            set
            {
                this.isRegisterFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public MarketType MarketType
        {
            get
            {
                return this.marketTypeField;
            }
            set
            {
                this.marketTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MarketTypeSpecified
        {
            get
            {
                return this.marketTypeFieldSpecified;
            }
            set
            {
                this.marketTypeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int IntervalLength
        {
            get
            {
                return this.intervalLengthField;
            }
            set
            {
                this.intervalLengthField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IntervalLengthSpecified
        {
            get
            {
                return this.intervalLengthFieldSpecified;
            }
            set
            {
                this.intervalLengthFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int NumberOfDials
        {
            get
            {
                return this.numberOfDialsField;
            }
            set
            {
                this.numberOfDialsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool NumberOfDialsSpecified
        {
            get
            {
                return this.numberOfDialsFieldSpecified;
            }
            set
            {
                this.numberOfDialsFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double PulseMultiplier
        {
            get
            {
                return this.pulseMultiplierField;
            }
            set
            {
                this.pulseMultiplierField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PulseMultiplierSpecified
        {
            get
            {
                return this.pulseMultiplierFieldSpecified;
            }
            set
            {
                this.pulseMultiplierFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double PressureCompensationFactor
        {
            get
            {
                return this.pressureCompensationFactorField;
            }
            set
            {
                this.pressureCompensationFactorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PressureCompensationFactorSpecified
        {
            get
            {
                return this.pressureCompensationFactorFieldSpecified;
            }
            set
            {
                this.pressureCompensationFactorFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool IsReadingDecoded
        {
            get
            {
                return this.isReadingDecodedField;
            }
            set
            {
                this.isReadingDecodedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsReadingDecodedSpecified
        {
            get
            {
                return this.isReadingDecodedFieldSpecified;
            }
            set
            {
                this.isReadingDecodedFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool ReadingsInPulse
        {
            get
            {
                return this.readingsInPulseField;
            }
            set
            {
                this.readingsInPulseField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ReadingsInPulseSpecified
        {
            get
            {
                return this.readingsInPulseFieldSpecified;
            }
            set
            {
                this.readingsInPulseFieldSpecified = value;
            }
        }
    }
}
