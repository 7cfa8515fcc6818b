namespace Meldelia.SynoVan.Application.ImportExport.Main.IEE
{
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ContiguousIntervalSet
    {
        
        private TimePeriod timePeriodField;
        
        private ReadingElement[] readingsField;
        
        private int numberOfReadingsField;
        
        public TimePeriod TimePeriod
        {
            get
            {
                return this.timePeriodField;
            }
            set
            {
                this.timePeriodField = value;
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
        public int NumberOfReadings
        {
            get
            {
                return this.numberOfReadingsField;
            }
            set
            {
                this.numberOfReadingsField = value;
            }
        }
    }
}
