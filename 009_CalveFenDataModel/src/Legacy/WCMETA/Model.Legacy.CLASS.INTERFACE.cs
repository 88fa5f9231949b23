/*
 * Declares a data model type with no fields of its own. Each of its eight typed properties
 * forwards its getter and setter to the generic GetPropertyValue and SetPropertyValue inherited
 * from DataModelBase, with the property's own name as the string key.
 */
using CalveFen.Data.Model.Abstracts;

namespace CalveFen.Data.Model.Legacy.WCMETA
{
    public class INTERFACE : DataModelBase
    {
        /// <summary>
        /// Each key literal matches its property name. Renaming a property without also changing
        /// its literal leaves it reading and writing under the old key. Setters pass the value
        /// first and the key second.
        /// </summary>
        public System.Guid INT_PK { get => GetPropertyValue<System.Guid>("INT_PK"); set => SetPropertyValue<System.Guid>(value, "INT_PK"); }
        public string INT_Key { get => GetPropertyValue<string>("INT_Key"); set => SetPropertyValue<string>(value, "INT_Key"); }
        public string INT_Type { get => GetPropertyValue<string>("INT_Type"); set => SetPropertyValue<string>(value, "INT_Type"); }
        public string INT_Description { get => GetPropertyValue<string>("INT_Description"); set => SetPropertyValue<string>(value, "INT_Description"); }
        public int? INT_SortOrder { get => GetPropertyValue<int?>("INT_SortOrder"); set => SetPropertyValue<int?>(value, "INT_SortOrder"); }
        public decimal? INT_SysData { get => GetPropertyValue<decimal?>("INT_SysData"); set => SetPropertyValue<decimal?>(value, "INT_SysData"); }
        public System.DateTime? INT_Deleted { get => GetPropertyValue<System.DateTime?>("INT_Deleted"); set => SetPropertyValue<System.DateTime?>(value, "INT_Deleted"); }
        public System.DateTime? INT_TimeStamp { get => GetPropertyValue<System.DateTime?>("INT_TimeStamp"); set => SetPropertyValue<System.DateTime?>(value, "INT_TimeStamp"); }
    }
}
