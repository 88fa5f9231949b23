using System.Xml.Serialization;
using TORLATIX.ValvaRia.Template.Conditions;

namespace TORLATIX.ValvaRia.Template
{
    public partial class TemplateColumn
    {
        /// <summary>The column's rules: when conditions on the object's values hold, actions apply.</summary>
        public ColumnActions ColumnActions { get; set; } = new ColumnActions();
    }
}
