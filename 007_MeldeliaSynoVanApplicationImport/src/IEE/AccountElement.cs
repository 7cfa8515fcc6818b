namespace Meldelia.SynoVan.Application.ImportExport.Main.IEE
{
    using System.Xml.Serialization;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class AccountElement : ConfigurationTemporalEntity
    {
        
        private string accountIDField;
        
        private string accountNumberField;
        
        private string statusField;
        
        private string sICCodeField;
        
        private string nAICSCodeField;
        
        private string accountTypeField;
        
        private string applicationCodeField;
        
        private string revenueClassField;
        
        private string stratumField;
        
        private string securityGroupField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string AccountID
        {
            get
            {
                return this.accountIDField;
            }
            set
            {
                this.accountIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string AccountNumber
        {
            get
            {
                return this.accountNumberField;
            }
            set
            {
                this.accountNumberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Status
        {
            get
            {
                return this.statusField;
            }
            set
            {
                this.statusField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string SICCode
        {
            get
            {
                return this.sICCodeField;
            }
            set
            {
                this.sICCodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string NAICSCode
        {
            get
            {
                return this.nAICSCodeField;
            }
            set
            {
                this.nAICSCodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string AccountType
        {
            get
            {
                return this.accountTypeField;
            }
            set
            {
                this.accountTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ApplicationCode
        {
            get
            {
                return this.applicationCodeField;
            }
            set
            {
                this.applicationCodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RevenueClass
        {
            get
            {
                return this.revenueClassField;
            }
            set
            {
                this.revenueClassField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Stratum
        {
            get
            {
                return this.stratumField;
            }
            set
            {
                this.stratumField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string SecurityGroup
        {
            get
            {
                return this.securityGroupField;
            }
            set
            {
                this.securityGroupField = value;
            }
        }
    }
}
