using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.Template
{
    /// <summary>
    /// An observation catalog of the template catalog (one XML file a catalog in the Catalogs
    /// folder beside the templates): its standard, the objects it is for (SEC, NOD, LAT) and the
    /// templates that go with it.
    /// </summary>
    [XmlRoot("Catalog")]
    public class CatalogHeader
    {
        [XmlAttribute("Id")]
        public Guid CAT_PK { get; set; }

        [XmlAttribute("Name")]
        public string CatalogName { get; set; }

        /// <summary>SEC, NOD or LAT.</summary>
        [XmlAttribute("ObjectType")]
        public string CAT_ObjectType { get; set; }

        [XmlAttribute("Country")]
        public string CAT_Country { get; set; }

        [XmlAttribute("Language")]
        public string CAT_Language { get; set; }

        [XmlAttribute("BaseType")]
        public string CAT_BaseType { get; set; }

        [XmlAttribute("CustomType")]
        public string CAT_CustomType { get; set; }

        [XmlArray("Templates"), XmlArrayItem("Template")]
        public List<CatalogEntry> Entries { get; set; } = new List<CatalogEntry>();
    }

    /// <summary>A template that belongs to a catalog.</summary>
    public class CatalogEntry
    {
        [XmlAttribute("Id")]
        public Guid TemplateId { get; set; }
    }
}
