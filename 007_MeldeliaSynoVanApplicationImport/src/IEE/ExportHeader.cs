namespace Meldelia.SynoVan.Application.ImportExport.Main.IEE
{
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ExportHeader
    {
        
        private IEE_SystemElement iEE_SystemField;
        
        private Creation_DatetimeElement creation_DatetimeField;
        
        private TimezoneElement timezoneField;
        
        private PathElement pathField;
        
        private Export_TemplateElement export_TemplateField;
        
        private CorrelationIDElement correlationIDField;
        
        public IEE_SystemElement IEE_System
        {
            get
            {
                return this.iEE_SystemField;
            }
            set
            {
                this.iEE_SystemField = value;
            }
        }
        
        public Creation_DatetimeElement Creation_Datetime
        {
            get
            {
                return this.creation_DatetimeField;
            }
            set
            {
                this.creation_DatetimeField = value;
            }
        }
        
        public TimezoneElement Timezone
        {
            get
            {
                return this.timezoneField;
            }
            set
            {
                this.timezoneField = value;
            }
        }
        
        public PathElement Path
        {
            get
            {
                return this.pathField;
            }
            set
            {
                this.pathField = value;
            }
        }
        
        public Export_TemplateElement Export_Template
        {
            get
            {
                return this.export_TemplateField;
            }
            set
            {
                this.export_TemplateField = value;
            }
        }
        
        public CorrelationIDElement CorrelationID
        {
            get
            {
                return this.correlationIDField;
            }
            set
            {
                this.correlationIDField = value;
            }
        }
    }
}
