/*
 * Keyed record with title, short name, description and URL flag, mapped to one-letter XML names.
 */
using Core.DAL;
using System.Xml.Serialization;

namespace Core.BL
{
    public class StaticData : Contracts.BusinessEntityBasePK
    {
        [XmlAttribute("k")]
        public int Key { get; set; }

        [XmlAttribute("t")]
        public string Title { get; set; }

        /// <summary>
        /// Serialized as a child element "d", not as an attribute like the other properties.
        /// </summary>
        [XmlElement("d")]
        public string Description { get; set; }

        [XmlAttribute("s")]
        public string ShortName { get; set; }

        [XmlAttribute("u")]
        public bool IsUrl { get; set; }
    }
}
