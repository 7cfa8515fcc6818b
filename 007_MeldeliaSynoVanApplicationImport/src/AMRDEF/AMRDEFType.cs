namespace Meldelia.SynoVan.Application.ImportExport.Main.AMRDEF
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml.Serialization;
    [Serializable]
    [GeneratedCode("xsd", "4.0.30319.1")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlRoot("AMRDEF", Namespace="", IsNullable=false)]
    public class AMRDEFType
    {
        private ScheduleExecutionType scheduleExecutionField;
        private ScheduleInfoType scheduleInfoField;
        private MetersReadType metersReadField;
        private MetersNotReadType metersNotReadField;
        private ErrorSectionType errorSectionField;
        private TamperSectionType tamperSectionField;
        private MeterReadingsType[] meterReadingsField;
        private string fileNameField;
        private string purposeField;
        private decimal versionField;
        private string creationTimeField;

        public ScheduleExecutionType ScheduleExecution
        {
            get { return this.scheduleExecutionField; }
            set { this.scheduleExecutionField = value; }
        }

        public ScheduleInfoType ScheduleInfo
        {
            get { return this.scheduleInfoField; }
            set { this.scheduleInfoField = value; }
        }

        public MetersReadType MetersRead
        {
            get { return this.metersReadField; }
            set { this.metersReadField = value; }
        }

        public MetersNotReadType MetersNotRead
        {
            get { return this.metersNotReadField; }
            set { this.metersNotReadField = value; }
        }

        public ErrorSectionType ErrorSection
        {
            get { return this.errorSectionField; }
            set { this.errorSectionField = value; }
        }

        public TamperSectionType TamperSection
        {
            get { return this.tamperSectionField; }
            set { this.tamperSectionField = value; }
        }

        [System.Xml.Serialization.XmlElement("MeterReadings")]
        public MeterReadingsType[] MeterReadings
        {
            get { return this.meterReadingsField; }
            set { this.meterReadingsField = value; }
        }

        [System.Xml.Serialization.XmlAttribute()]
        public string FileName
        {
            get { return this.fileNameField; }
            set { this.fileNameField = value; }
        }

        [System.Xml.Serialization.XmlAttribute()]
        public string Purpose
        {
            get { return this.purposeField; }
            set { this.purposeField = value; }
        }

        [System.Xml.Serialization.XmlAttribute()]
        public decimal version
        {
            get { return this.versionField; }
            set { this.versionField = value; }
        }
        [System.Xml.Serialization.XmlAttribute()]
        public string CreationTime
        {
            get {
                return this.creationTimeField;
            }
            set {
                this.creationTimeField = value;
            }
        }
    }
}
