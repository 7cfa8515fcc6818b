/*
 * Holds one Circuit element of a 6320 settings file; XmlSerializer fills Name from its Name child
 * element.
 */
namespace Meldelia.SynoVan.Application.ImportExport.Main.Triacta.Configuracion
{
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class SlaveXml
    {
        [System.Xml.Serialization.XmlElementAttribute("Name")]
        public string Name { get; set; }
    }
}
