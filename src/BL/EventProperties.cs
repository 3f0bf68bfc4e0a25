/*
 * Name/value pair entity, serialized to XML as the short attributes "n" and "v".
 */
using System.Xml.Serialization;
using Core.BL.Contracts;

namespace Core.BL
{
    public class EventProperties : BusinessEntityBasePK
    {
        [XmlAttribute("n")]
        public string PropertyName { get; set; }

        [XmlAttribute("v")]
        public string PropertyValue { get; set; }
    }
}
