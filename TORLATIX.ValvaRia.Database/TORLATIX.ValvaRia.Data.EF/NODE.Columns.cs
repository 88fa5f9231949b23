using System.Collections.Generic;
using TORLATIX.ValvaRia.Data.Interfaces;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>Column access by name, user columns included (see SewerObjectColumns).</summary>
    public partial class NODE : ISewerObject
    {
        /// <summary>The row's user columns as read by SEWERSYSTEMOBJ.Find; null before.</summary>
        internal Dictionary<string, object> UserColumns { get; set; }

        public ObjectBaseProperty GetPropertyDefinitionByName(string name)
        {
            return SewerObjectColumns.GetDefinition(this, name);
        }

        public object GetAnyPropertyValue(ObjectBaseProperty property)
        {
            return SewerObjectColumns.GetValue(this, UserColumns, property);
        }
    }
}
