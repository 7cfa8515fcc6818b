namespace Meldelia.SynoVan.Application.ImportExport.Main.CCEE {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class Auditoria {
        
        private coletaAuditoriaLeitura_aud[] itemsField;
        
        private int const_integField;
        
        private decimal rtpField;
        
        private int tp_priField;
        
        private decimal tp_secField;
        
        private int rtcField;
        
        private int tc_priField;
        
        private int tc_secField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("leitura_aud")]
        public coletaAuditoriaLeitura_aud[] leitura_aud {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
        public int const_integ {
            get {
                return this.const_integField;
            }
            set {
                this.const_integField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
        public decimal rtp {
            get {
                return this.rtpField;
            }
            set {
                this.rtpField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool rtpSpecified { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
        public int tp_pri {
            get {
                return this.tp_priField;
            }
            set {
                this.tp_priField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool tp_priSpecified { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
        public decimal tp_sec {
            get {
                return this.tp_secField;
            }
            set {
                this.tp_secField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool tp_secSpecified { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
        public int rtc {
            get {
                return this.rtcField;
            }
            set {
                this.rtcField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool rtcSpecified { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
        public int tc_pri {
            get {
                return this.tc_priField;
            }
            set {
                this.tc_priField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool tc_priSpecified { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
        public int tc_sec {
            get {
                return this.tc_secField;
            }
            set {
                this.tc_secField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool tc_secSpecified { get; set; }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class coleta {
        public coleta() {
            this.versao = "2.0";
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("medidor")]
        public Medidor Medidor { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("energia")]
        public Energia Energia { get; set; }

        /// <remarks/>
        public coletaComp_perda comp_perda { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("engenharia")]
        public Engenharia Engenharia { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("leitura_qlde", IsNullable=false)]
        public Leitura_qlde[] qualidade { get; set; }

        /// <remarks/>
        public Auditoria auditoria { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("leitura_alme", IsNullable=false)]
        public coletaLeitura_alme[] alarme { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
        public string versao { get; set; }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class coletaAuditoriaLeitura_aud {
        
        private System.DateTime dataField;
        
        private System.DateTime horaField;
        
        private decimal aud_ativa_inField;
        
        private decimal aud_ativa_outField;
        
        private decimal aud_cp_atv_inField;

        private bool aud_cp_atv_inFieldSpecified;
        
        private decimal aud_cp_atv_outField;

        private bool aud_cp_atv_outFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="date")]
        public System.DateTime data {
            get {
                return this.dataField;
            }
            set {
                this.dataField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="time")]
        public System.DateTime hora {
            get {
                return this.horaField;
            }
            set {
                this.horaField = value;
            }
        }
        
        /// <remarks/>
        public decimal aud_ativa_in {
            get {
                return this.aud_ativa_inField;
            }
            set {
                this.aud_ativa_inField = value;
            }
        }
        
        /// <remarks/>
        public decimal aud_ativa_out {
            get {
                return this.aud_ativa_outField;
            }
            set {
                this.aud_ativa_outField = value;
            }
        }
        
        /// <remarks/>
        public decimal aud_cp_atv_in {
            get {
                return this.aud_cp_atv_inField;
            }
            set {
                this.aud_cp_atv_inField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool aud_cp_atv_inSpecified {
            get {
                return this.aud_cp_atv_inFieldSpecified;
            }
            set {
                this.aud_cp_atv_inFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public decimal aud_cp_atv_out {
            get {
                return this.aud_cp_atv_outField;
            }
            set {
                this.aud_cp_atv_outField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool aud_cp_atv_outSpecified {
            get {
                return this.aud_cp_atv_outFieldSpecified;
            }
            set {
                this.aud_cp_atv_outFieldSpecified = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class coletaComp_perda {

        public coletaComp_perda() {
            this.leitura_cp = new System.Collections.Generic.List<coletaComp_perdaLeitura_cp>();
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("leitura_cp")]
        public System.Collections.Generic.List<coletaComp_perdaLeitura_cp> leitura_cp { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
        public int const_integ { get; set; }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class coletaComp_perdaLeitura_cp {
        
        private decimal cp_atv_inField;

        private decimal cp_atv_outField;

        private decimal cp_rtv_inField;

        private decimal cp_rtv_outField;
        
        #region Campos adicionados

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(Form = System.Xml.Schema.XmlSchemaForm.Qualified, DataType = "date")]
        public System.DateTime data { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute]
        public string hora {
            get {
                return string.Format("{0:00}:{1:00}:{2:00}", data.Hour, data.Minute, data.Second);
            }
            set {
                
            }
        }

        #endregion

        /// <remarks/>
        public decimal cp_atv_in {
            get {
                return this.cp_atv_inField;
            }
            set {
                this.cp_atv_inField = value;
            }
        }
        
        /// <remarks/>
        public decimal cp_atv_out {
            get {
                return this.cp_atv_outField;
            }
            set {
                this.cp_atv_outField = value;
            }
        }
        
        /// <remarks/>
        public decimal cp_rtv_in {
            get {
                return this.cp_rtv_inField;
            }
            set {
                this.cp_rtv_inField = value;
            }
        }
        
        /// <remarks/>
        public decimal cp_rtv_out {
            get {
                return this.cp_rtv_outField;
            }
            set {
                this.cp_rtv_outField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class coletaLeitura_alme {
        
        private int prioridadeField;
        
        private bool prioridadeFieldSpecified;
        
        private string causaField;
        
        private string causa_valorField;
        
        private string efeitoField;
        
        private string efeito_valorField;
        
        private System.DateTime dataField;
        
        private System.DateTime horaField;
        
        private string miliField;
        
        /// <remarks/>
        public int prioridade {
            get {
                return this.prioridadeField;
            }
            set {
                this.prioridadeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool prioridadeSpecified {
            get {
                return this.prioridadeFieldSpecified;
            }
            set {
                this.prioridadeFieldSpecified = value;
            }
        }

        /// <remarks/>
        public string causa {
            get {
                return this.causaField;
            }
            set {
                this.causaField = value;
            }
        }
        
        /// <remarks/>
        public string causa_valor {
            get {
                return this.causa_valorField;
            }
            set {
                this.causa_valorField = value;
            }
        }
        
        /// <remarks/>
        public string efeito {
            get {
                return this.efeitoField;
            }
            set {
                this.efeitoField = value;
            }
        }
        
        /// <remarks/>
        public string efeito_valor {
            get {
                return this.efeito_valorField;
            }
            set {
                this.efeito_valorField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="date")]
        public System.DateTime data {
            get {
                return this.dataField;
            }
            set {
                this.dataField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="time")]
        public System.DateTime hora {
            get {
                return this.horaField;
            }
            set {
                this.horaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
        public string mili {
            get {
                return this.miliField;
            }
            set {
                this.miliField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class Corrente {
        
        #region Campos adicionados

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public decimal fase_a { get; set; }

        /// <remarks/>
        public string c_fase_a {
            get {
                return string.Format("{0:0.00}", fase_a).Replace(System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator, ".");
            }
            set {
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool c_fase_aSpecified { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public decimal fase_b { get; set; }

        /// <remarks/>
        public string c_fase_b {
            get {
                return string.Format("{0:0.00}", fase_b).Replace(System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator, ".");
            }
            set {
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool c_fase_bSpecified { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public decimal fase_c { get; set; }

        /// <remarks/>
        public string c_fase_c {
            get {
                return string.Format("{0:0.00}", fase_c).Replace(System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator, ".");
            }
            set {
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool c_fase_cSpecified { get; set; }

        #endregion
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class Energia {

        public Energia() {
            this.leitura_energ = new System.Collections.Generic.List<Leitura_energ>();
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("leitura_energ")]
        public System.Collections.Generic.List<Leitura_energ> leitura_energ { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
        public int const_integ { get; set; }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class Engenharia {
        
        public Engenharia() {
            this.leitura_eng = new System.Collections.Generic.List<Leitura_eng>();
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("leitura_eng")]
        public System.Collections.Generic.List<Leitura_eng> leitura_eng { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
        public int const_integ { get; set; }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class Leitura_energ {
        
        #region Campos adicionados

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public decimal atv_in { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public decimal atv_out { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public decimal rtv_in { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public decimal rtv_out { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(Form = System.Xml.Schema.XmlSchemaForm.Qualified, DataType = "date")]
        public System.DateTime data { get; set; }

        #endregion

        /// <remarks/>
        public string e_atv_in {
            get {
                return string.Format("{0:0.000}", atv_in).Replace(System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator, ".");
            }
            set {
            }
        }

        /// <remarks/>
        public string e_atv_out {
            get {
                return string.Format("{0:0.000}", atv_out).Replace(System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator, ".");
            }
            set {
            }
        }

        /// <remarks/>
        public string e_rtv_in {
            get {
                return string.Format("{0:0.000}", rtv_in).Replace(System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator, ".");
            }
            set {
            }
        }

        /// <remarks/>
        public string e_rtv_out {
            get {
                return string.Format("{0:0.000}", rtv_out).Replace(System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator, ".");
            }
            set {
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute]
        public string hora {
            get {
                return string.Format("{0:00}:{1:00}:{2:00}", data.Hour, data.Minute, data.Second);
            }
            set {

            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class Leitura_eng {

        #region Campos adicionados

        public Tensao tensao { get; set; }

        public Corrente corrente { get; set; }
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="date")]
        public System.DateTime data { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute]
        public string hora {
            get {
                return string.Format("{0:00}:{1:00}:{2:00}", data.Hour, data.Minute, data.Second);
            }
            set {

            }
        }

        #endregion

        public Leitura_eng() {
            this.tensao = new Tensao();
            this.corrente = new Corrente();
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class Leitura_qlde {
        
        private int dur_distField;
        
        private decimal dist_nomField;
        
        private decimal sag_limitField;
        
        private decimal swell_limitField;
        
        private Leitura_qldeVal_1 val_1Field;
        
        private Leitura_qldeVal_2 val_2Field;
        
        private Leitura_qldeVal_3 val_3Field;
        
        private System.DateTime dataField;
        
        private System.DateTime horaField;
        
        private string miliField;
        
        /// <remarks/>
        public int dur_dist {
            get {
                return this.dur_distField;
            }
            set {
                this.dur_distField = value;
            }
        }
        
        /// <remarks/>
        public decimal dist_nom {
            get {
                return this.dist_nomField;
            }
            set {
                this.dist_nomField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool dist_nomSpecified { get; set; }

        /// <remarks/>
        public decimal sag_limit {
            get {
                return this.sag_limitField;
            }
            set {
                this.sag_limitField = value;
            }
        }
        
        /// <remarks/>
        public decimal swell_limit {
            get {
                return this.swell_limitField;
            }
            set {
                this.swell_limitField = value;
            }
        }
        
        /// <remarks/>
        public Leitura_qldeVal_1 val_1 {
            get {
                return this.val_1Field;
            }
            set {
                this.val_1Field = value;
            }
        }
        
        /// <remarks/>
        public Leitura_qldeVal_2 val_2 {
            get {
                return this.val_2Field;
            }
            set {
                this.val_2Field = value;
            }
        }
        
        /// <remarks/>
        public Leitura_qldeVal_3 val_3 {
            get {
                return this.val_3Field;
            }
            set {
                this.val_3Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="date")]
        public System.DateTime data {
            get {
                return this.dataField;
            }
            set {
                this.dataField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="time")]
        public System.DateTime hora {
            get {
                return this.horaField;
            }
            set {
                this.horaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
        public string mili {
            get {
                return this.miliField;
            }
            set {
                this.miliField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class Leitura_qldeVal_1 {
        
        private decimal val_max1Field;
        
        private decimal val_min1Field;
        
        /// <remarks/>
        public decimal val_max1 {
            get {
                return this.val_max1Field;
            }
            set {
                this.val_max1Field = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool val_max1Specified { get; set; }

        /// <remarks/>
        public decimal val_min1 {
            get {
                return this.val_min1Field;
            }
            set {
                this.val_min1Field = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool val_min1Specified { get; set; }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class Leitura_qldeVal_2 {
        
        private decimal val_max2Field;
        
        private decimal val_min2Field;
        
        /// <remarks/>
        public decimal val_max2 {
            get {
                return this.val_max2Field;
            }
            set {
                this.val_max2Field = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool val_max2Specified { get; set; }

        /// <remarks/>
        public decimal val_min2 {
            get {
                return this.val_min2Field;
            }
            set {
                this.val_min2Field = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool val_min2Specified { get; set; }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class Leitura_qldeVal_3 {
        
        private decimal val_max3Field;
        
        private decimal val_min3Field;
        
        /// <remarks/>
        public decimal val_max3 {
            get {
                return this.val_max3Field;
            }
            set {
                this.val_max3Field = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool val_max3Specified { get; set; }

        /// <remarks/>
        public decimal val_min3 {
            get {
                return this.val_min3Field;
            }
            set {
                this.val_min3Field = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool val_min3Specified { get; set; }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class Medidor {
        
        private string nmro_serieField;
        
        private string nmro_maeField;
        
        private string nmro_mae_mdrField;
        
        private string prog_colField;
        
        private double relacaotppriField;
        
        private double relacaotpsecField;
        
        private double relacaotcpriField;
        
        private double relacaotcsecField;
        
        private double relacaotpField;
        
        private double relacaotcField;
        
        /// <remarks/>
        public string nmro_serie {
            get {
                return this.nmro_serieField;
            }
            set {
                this.nmro_serieField = value;
            }
        }
        
        /// <remarks/>
        public string nmro_mae {
            get {
                return this.nmro_maeField;
            }
            set {
                this.nmro_maeField = value;
            }
        }
        
        /// <remarks/>
        public string nmro_mae_mdr {
            get {
                return this.nmro_mae_mdrField;
            }
            set {
                this.nmro_mae_mdrField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string prog_col {
            get {
                return this.prog_colField;
            }
            set {
                this.prog_colField = value;
            }
        }
        
        /// <remarks/>
        public double relacaotppri {
            get {
                return this.relacaotppriField;
            }
            set {
                this.relacaotppriField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool relacaotppriSpecified { get; set; }

        /// <remarks/>
        public double relacaotpsec {
            get {
                return this.relacaotpsecField;
            }
            set {
                this.relacaotpsecField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool relacaotpsecSpecified { get; set; }

        /// <remarks/>
        public double relacaotcpri {
            get {
                return this.relacaotcpriField;
            }
            set {
                this.relacaotcpriField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool relacaotcpriSpecified { get; set; }

        /// <remarks/>
        public double relacaotcsec {
            get {
                return this.relacaotcsecField;
            }
            set {
                this.relacaotcsecField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool relacaotcsecSpecified { get; set; }

        /// <remarks/>
        public double relacaotp {
            get {
                return this.relacaotpField;
            }
            set {
                this.relacaotpField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool relacaotpSpecified { get; set; }

        /// <remarks/>
        public double relacaotc {
            get {
                return this.relacaotcField;
            }
            set {
                this.relacaotcField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool relacaotcSpecified { get; set; }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class Tensao {

        #region Campos adicionados

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public decimal fase_a { get; set; }

        /// <remarks/>
        public string t_fase_a {
            get {
                return string.Format("{0:0.00}", fase_a).Replace(System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator, ".");
            }
            set {
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool t_fase_aSpecified { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public decimal fase_b { get; set; }

        /// <remarks/>
        public string t_fase_b {
            get {
                return string.Format("{0:0.00}", fase_b).Replace(System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator, ".");
            }
            set {
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool t_fase_bSpecified { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public decimal fase_c { get; set; }

        /// <remarks/>
        public string t_fase_c {
            get {
                return string.Format("{0:0.00}", fase_c).Replace(System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator, ".");
            }
            set {
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool t_fase_cSpecified { get; set; }

        #endregion
    }

}
