using System.IO;
using System.Xml.Serialization;

namespace Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Serialization
{
    public static class XmlObjectSerializer
    {
        /// <summary>Reads an object of type T from its XmlSerializer form.</summary>
        public static T DeserializeFromXml<T>(string xml)
        {
            using (StringReader reader = new StringReader(xml))
            {
                return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
            }
        }
    }
}
