/*
 * Holds a modem's setup, escape and hangup strings, owner, domain and brand as XML attributes,
 * with no conversion logic of its own.
 */
using System;
using System.Xml.Serialization;
using Meldelia.SynoVan.Domain.MainModule.Entities;

namespace Meldelia.SynoVan.Application.ImportExport.Core.DTOs
{
    [Serializable]
    public class ModemStringDTO
    {
        public ModemStringDTO()
        {
        }

        [XmlAttribute("ModemStringId")]
        public string ModemStringId { get; set; }
        [XmlAttribute("Owner")]
        public string Owner { get; set; }
        [XmlAttribute("Domain")]
        public string Domain { get; set; }
        [XmlAttribute("ScapeSequence")]
        public string ScapeSequence { get; set; }
        [XmlAttribute("SetupString")]
        public string SetupString { get; set; }
        [XmlAttribute("SetupString1")]
        public string SetupString1 { get; set; }
        [XmlAttribute("SetupString2")]
        public string SetupString2 { get; set; }
        [XmlAttribute("SetupString3")]
        public string SetupString3 { get; set; }
        /// <summary>
        /// The attribute is spelled HangupString while the property is HangUpString, so incoming
        /// XML must use the attribute's spelling.
        /// </summary>
        [XmlAttribute("HangupString")]
        public string HangUpString { get; set; }
        [XmlAttribute("ModemBrand")]
        public string ModemBrand { get; set; }
    }
}
