using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.Template.Conditions
{
    /// <summary>The rules of a template column, each a set of conditions with the actions they trigger.</summary>
    public class ColumnActions
    {
        [XmlElement("ActionSet")]
        public List<ColumnActionSet> Actions { get; set; } = new List<ColumnActionSet>();
    }

    /// <summary>Actions that apply when one of the conditions is fulfilled.</summary>
    public class ColumnActionSet
    {
        [XmlElement("Condition")]
        public List<ColumnCondition> Conditions { get; set; } = new List<ColumnCondition>();

        [XmlElement("Action")]
        public List<ColumnAction> Actions { get; set; } = new List<ColumnAction>();
    }

    public enum ConditionOperator
    {
        Equal,
        NotEqual,
        IsEmpty,
        IsNotEmpty
    }

    /// <summary>A condition on one property of the template's objects (BoundProperty.ObjectName / PropertyName).</summary>
    public class ColumnCondition
    {
        public TemplateBoundProperty BoundProperty { get; set; } = new TemplateBoundProperty();

        [XmlAttribute]
        public ConditionOperator Operator { get; set; }

        [XmlAttribute]
        public string Value { get; set; }

        /// <summary>
        /// Compares the property's value with Value as invariant text (numbers as written by
        /// Convert.ToString(value, InvariantCulture), case ignored); null counts as empty.
        /// </summary>
        public bool IsFulfilled(object value)
        {
            string text = value == null ? string.Empty : Convert.ToString(value, CultureInfo.InvariantCulture);
            switch (Operator)
            {
                case ConditionOperator.IsEmpty:
                    return text.Length == 0;
                case ConditionOperator.IsNotEmpty:
                    return text.Length > 0;
                case ConditionOperator.NotEqual:
                    return !string.Equals(text, Value ?? string.Empty, StringComparison.OrdinalIgnoreCase);
                default:
                    return string.Equals(text, Value ?? string.Empty, StringComparison.OrdinalIgnoreCase);
            }
        }
    }

    /// <summary>What a fulfilled condition does; Connections (attribute "Connections") allows or forbids connections (node entries).</summary>
    public class ColumnAction
    {
        [XmlAttribute("Connections")]
        public string ConnectionsText { get; set; }

        /// <summary>Whether the action says anything about connections.</summary>
        [XmlIgnore]
        public bool IsConnectionsSpecified => !string.IsNullOrEmpty(ConnectionsText);

        /// <summary>Connections allowed; false when the action does not say.</summary>
        [XmlIgnore]
        public bool Connections => IsConnectionsSpecified && XmlConvert.ToBoolean(ConnectionsText.Trim().ToLowerInvariant());
    }
}
