/*
 * Declares the METACOL data model, whose twelve properties store nothing locally. Each get and set
 * is delegated to DataModelBase's generic accessors, keyed by a string equal to the property name.
 */
using CalveFen.Data.Model.Abstracts;

namespace CalveFen.Data.Model.Legacy.WCMETA
{
    public class METACOL : DataModelBase
    {
        public System.Guid MC_PK { get => GetPropertyValue<System.Guid>("MC_PK"); set => SetPropertyValue<System.Guid>(value, "MC_PK"); }
        /// <summary>
        /// MC_TableDir_REF is a nullable Guid, unlike the non-nullable MC_PK, so it can be assigned
        /// null and read back as null.
        /// </summary>
        public System.Guid? MC_TableDir_REF { get => GetPropertyValue<System.Guid?>("MC_TableDir_REF"); set => SetPropertyValue<System.Guid?>(value, "MC_TableDir_REF"); }
        public string MC_Column { get => GetPropertyValue<string>("MC_Column"); set => SetPropertyValue<string>(value, "MC_Column"); }
        public string MC_IndexCol { get => GetPropertyValue<string>("MC_IndexCol"); set => SetPropertyValue<string>(value, "MC_IndexCol"); }
        public string MC_Caption { get => GetPropertyValue<string>("MC_Caption"); set => SetPropertyValue<string>(value, "MC_Caption"); }
        /// <summary>
        /// MC_DisplayLength is an unconstrained int?, and this class checks no lower or upper bound
        /// on it.
        /// </summary>
        public int? MC_DisplayLength { get => GetPropertyValue<int?>("MC_DisplayLength"); set => SetPropertyValue<int?>(value, "MC_DisplayLength"); }
        public string MC_ControlType { get => GetPropertyValue<string>("MC_ControlType"); set => SetPropertyValue<string>(value, "MC_ControlType"); }
        /// <summary>
        /// MC_Visible is bool? rather than bool, so it has three states. Code reading it must
        /// handle null explicitly instead of assuming false.
        /// </summary>
        public bool? MC_Visible { get => GetPropertyValue<bool?>("MC_Visible"); set => SetPropertyValue<bool?>(value, "MC_Visible"); }
        public int? MC_SortOrder { get => GetPropertyValue<int?>("MC_SortOrder"); set => SetPropertyValue<int?>(value, "MC_SortOrder"); }
        public decimal? MC_SysData { get => GetPropertyValue<decimal?>("MC_SysData"); set => SetPropertyValue<decimal?>(value, "MC_SysData"); }
        public System.DateTime? MC_Deleted { get => GetPropertyValue<System.DateTime?>("MC_Deleted"); set => SetPropertyValue<System.DateTime?>(value, "MC_Deleted"); }
        public System.DateTime? MC_TimeStamp { get => GetPropertyValue<System.DateTime?>("MC_TimeStamp"); set => SetPropertyValue<System.DateTime?>(value, "MC_TimeStamp"); }
    }
}
