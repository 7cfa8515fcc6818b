/*
 * Maps a settings file whose root element is "POWERHAWK_6320_SETTINGS". Unlike the 6312 headers,
 * each Circuit element is an object with a Name child, and FlieData copies that Name unchanged.
 */
namespace Meldelia.SynoVan.Application.ImportExport.Main.Triacta.Configuracion
{
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlRootAttribute("POWERHAWK_6320_SETTINGS", Namespace = "", IsNullable = false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Header6320Xml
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
        /// Every Circuit element under the root becomes one SlaveXml entry.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Circuit")]
        public SlaveXml[] Slave { get; set; }
    }
}
