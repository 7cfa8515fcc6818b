/*
 * Maps a settings file whose root element is "Powerhawk_6312-120V-2P-12". Its elements match the
 * single-phase header, and FlieData handles both alike, keeping the text after the first comma of
 * each Meter_Name.
 */
namespace Meldelia.SynoVan.Application.ImportExport.Main.Triacta.Configuracion
{
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute("Powerhawk_6312-120V-2P-12", Namespace = "", IsNullable = false)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class Header6312_2PXml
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
