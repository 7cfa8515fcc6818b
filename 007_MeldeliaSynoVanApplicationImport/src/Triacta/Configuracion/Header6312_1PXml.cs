/*
 * Maps a settings file whose root element is "Powerhawk_6312-120V-1P-12". FlieData copies its
 * fields, and from each Meter_Name value it keeps only the text after the first comma.
 */
namespace Meldelia.SynoVan.Application.ImportExport.Main.Triacta.Configuracion
{
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute("Powerhawk_6312-120V-1P-12", Namespace = "", IsNullable = false)]
    public class Header6312_1PXml
    {

        [System.Xml.Serialization.XmlElementAttribute()]
        public string UnitSerial { get; set; }

        [System.Xml.Serialization.XmlElementAttribute()]
        public string PT_Ratio { get; set; }

        [System.Xml.Serialization.XmlElementAttribute()]
        public string Interval { get; set; }

        [System.Xml.Serialization.XmlElementAttribute()]
        public string ModelNum { get; set; }

        /// <summary>
        /// Each repeated Meter_Name element becomes one raw string here, with the prefix before the
        /// comma still attached.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Meter_Name")]
        public string[] Slave { get; set; }
    }
}
