/*
 * Five member-less classes bound by XmlType and XmlRoot to one shared common namespace.
 * XmlSerializer can therefore use each of them as a type or as a root element of that namespace.
 * Serializing an instance writes an empty element, and a null root is written as a nil element
 * because IsNullable is true.
 */
using System;
using System.Xml.Serialization;

namespace Meldelia.SynoVan.Application.ImportExport.Main.Openway.MapObjects.Common
{
    // Request and token types of the common namespace that the data messages in OpenwayMapObjects.Data
    // name. No code sends these messages, so the types carry no members.

    [SerializableAttribute()]
    [XmlTypeAttribute(Namespace="http://www.itron.com/ami/2008/10/common")]
    [XmlRootAttribute(Namespace="http://www.itron.com/ami/2008/10/common", IsNullable=true)]
    public class RequestToken {
    }

    /// <summary>
    /// As with RequestToken, deserializing an element of this name keeps none of its child content,
    /// because the class has no member to bind it to.
    /// </summary>
    [SerializableAttribute()]
    [XmlTypeAttribute(Namespace="http://www.itron.com/ami/2008/10/common")]
    [XmlRootAttribute(Namespace="http://www.itron.com/ami/2008/10/common", IsNullable=true)]
    public class SubscriberRequest {
    }

    [SerializableAttribute()]
    [XmlTypeAttribute(Namespace="http://www.itron.com/ami/2008/10/common")]
    [XmlRootAttribute(Namespace="http://www.itron.com/ami/2008/10/common", IsNullable=true)]
    public class EndpointCollectionRequest {
    }

    [SerializableAttribute()]
    [XmlTypeAttribute(Namespace="http://www.itron.com/ami/2008/10/common")]
    [XmlRootAttribute(Namespace="http://www.itron.com/ami/2008/10/common", IsNullable=true)]
    public class EndpointCollectionRequestResult {
    }

    [SerializableAttribute()]
    [XmlTypeAttribute(Namespace="http://www.itron.com/ami/2008/10/common")]
    [XmlRootAttribute(Namespace="http://www.itron.com/ami/2008/10/common", IsNullable=true)]
    public class GroupRequest {
    }
}
