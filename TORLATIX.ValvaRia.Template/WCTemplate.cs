using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.Template
{
    /// <summary>
    /// A data-entry template as stored in the template catalog folder (one XML file a template):
    /// the standards it supports and its views with their columns.
    /// </summary>
    [XmlRoot("Template")]
    public partial class WCTemplate
    {
        [XmlAttribute]
        public Guid Id { get; set; }

        [XmlAttribute]
        public string Key { get; set; }

        [XmlArray("SupportedIdentifiers"), XmlArrayItem("Identifier")]
        public List<TemplateIdentifier> SupportedIdentifiers { get; set; } = new List<TemplateIdentifier>();

        [XmlArray("Views"), XmlArrayItem("View")]
        public List<TemplateView> Views { get; set; } = new List<TemplateView>();
    }

    /// <summary>
    /// A standard the template supports, with its system of units.
    /// </summary>
    public class TemplateIdentifier
    {
        [XmlAttribute]
        public TemplateSystemOfUnits SystemOfUnits { get; set; }
    }

    /// <summary>
    /// A view of the template (for example detail_n_part) and its columns.
    /// </summary>
    public class TemplateView
    {
        [XmlAttribute]
        public string Name { get; set; }

        [XmlArray("Columns"), XmlArrayItem("Column")]
        public List<TemplateColumn> Columns { get; set; } = new List<TemplateColumn>();
    }

    /// <summary>
    /// A column of a view: the table property it edits and the unit of its values.
    /// </summary>
    public partial class TemplateColumn
    {
        public TemplateBoundProperty BoundProperty { get; set; } = new TemplateBoundProperty();

        [XmlAttribute]
        public TemplateUnits Unit { get; set; }
    }

    public partial class TemplateBoundProperty
    {
        [XmlAttribute]
        public string PropertyName { get; set; }
    }
}
