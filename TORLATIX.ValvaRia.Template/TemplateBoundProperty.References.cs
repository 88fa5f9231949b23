using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.Template
{
    public partial class TemplateBoundProperty
    {
        /// <summary>The table (object) the property belongs to, for example SECTION or SECINSP.</summary>
        [XmlAttribute]
        public string ObjectName { get; set; }

        /// <summary>For a reference property: the referenced object and its shown property; null for a plain field.</summary>
        public TemplateBoundProperty RefersTo { get; set; }
    }
}
