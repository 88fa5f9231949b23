using System.Collections.Generic;
using TORLATIX.Core;

namespace TORLATIX.ValvaRia.Database.Filter
{
    /// <summary>
    /// A stored list filter: its conditions and the kind of objects it lists.
    /// </summary>
    public class VXFilterQueryDefinition
    {
        public string Name { get; set; }

        public bool Predefined { get; set; }

        public bool NodeQuery { get; set; }

        public bool FilterEmptyValues { get; set; }

        public SewerItemType FilterType { get; set; }

        public List<VXFilterQueryCondition> Conditions { get; set; }
    }

    /// <summary>
    /// One condition of a filter: column, compare operator and value, joined to the next condition
    /// by LogicOperator (AND/OR; empty on the last one).
    /// </summary>
    public class VXFilterQueryCondition
    {
        public string TableName { get; set; }

        public string Column { get; set; }

        public string ColumnType { get; set; }

        public string Operator { get; set; }

        public string Value { get; set; }

        public string LogicOperator { get; set; }

        public string LogicOperatorTranslation { get; set; }
    }
}
