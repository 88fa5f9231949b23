using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.Template
{
    /// <summary>What the template requires of a column's values: shown, required, a numeric range, a text length.</summary>
    public partial class TemplateColumn
    {
        /// <summary>The column is shown in its view (the default).</summary>
        [XmlAttribute]
        public bool Visible { get; set; } = true;

        /// <summary>A value must be entered.</summary>
        [XmlAttribute]
        public bool Mandatory { get; set; }

        /// <summary>The range a numeric value must lie in; null: none.</summary>
        public TemplateRange Range { get; set; }

        /// <summary>The lengths a text value may have; null: none.</summary>
        public TemplateTextLengthRestriction TextLengthRestriction { get; set; }

        public bool IsVisible() => Visible;
    }

    public class TemplateRange
    {
        [XmlAttribute]
        public decimal From { get; set; }

        [XmlAttribute]
        public decimal To { get; set; }

        /// <summary>The values lie on this grid; 0: any value.</summary>
        [XmlAttribute]
        public decimal Steps { get; set; }
    }

    public class TemplateTextLengthRestriction
    {
        /// <summary>Shortest allowed text; null: no minimum.</summary>
        public int? Min { get; set; }

        /// <summary>Longest allowed text; null: no maximum.</summary>
        public int? Max { get; set; }
    }
}
