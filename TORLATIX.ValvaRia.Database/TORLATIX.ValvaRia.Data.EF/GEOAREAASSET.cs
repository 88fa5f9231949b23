// Generated from the GEOAREAASSET table columns of 009's Legacy/WCUSER classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>GEOAREAASSET row of the user (project) database.</summary>
    [EdmEntityType(NamespaceName = "WCUSERModel", Name = "GEOAREAASSET")]
    [Serializable]
    public partial class GEOAREAASSET : TrackedEntity
    {
        /// <summary>
        /// Primary key, and the only property in this class flagged EntityKeyProperty = true.
        /// Because its type is exactly Guid, GetId returns this value for a GEOAREAASSET row.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid GEAA_PK { get => _GEAA_PK; set => SetValue(ref _GEAA_PK, value, "GEAA_PK"); }
        private Guid _GEAA_PK;

        /// <summary>
        /// This and GEAA_Asset_REF are Guid? values with IsNullable = true. GetId passes over them
        /// because of their type. The class declares no navigation property, so they carry only the
        /// Guid values.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? GEAA_GeoArea_REF { get => _GEAA_GeoArea_REF; set => SetValue(ref _GEAA_GeoArea_REF, value, "GEAA_GeoArea_REF"); }
        private Guid? _GEAA_GeoArea_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? GEAA_Asset_REF { get => _GEAA_Asset_REF; set => SetValue(ref _GEAA_Asset_REF, value, "GEAA_Asset_REF"); }
        private Guid? _GEAA_Asset_REF;

        /// <summary>
        /// Free string. The setter checks it against no list of asset types.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string GEAA_AssetType { get => _GEAA_AssetType; set => SetValue(ref _GEAA_AssetType, value, "GEAA_AssetType"); }
        private string _GEAA_AssetType;

        /// <summary>
        /// Plain nullable string; the setter stores it without checking it against any other
        /// column.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string GEAA_ReasonNotCleared { get => _GEAA_ReasonNotCleared; set => SetValue(ref _GEAA_ReasonNotCleared, value, "GEAA_ReasonNotCleared"); }
        private string _GEAA_ReasonNotCleared;

        /// <summary>
        /// The sort order, system-data, deleted and timestamp columns repeat the same types as the
        /// matching GEA_ columns in GEOAREA: int?, decimal?, DateTime? and DateTime?.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? GEAA_SortOrder { get => _GEAA_SortOrder; set => SetValue(ref _GEAA_SortOrder, value, "GEAA_SortOrder"); }
        private int? _GEAA_SortOrder;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? GEAA_SysData { get => _GEAA_SysData; set => SetValue(ref _GEAA_SysData, value, "GEAA_SysData"); }
        private decimal? _GEAA_SysData;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? GEAA_Deleted { get => _GEAA_Deleted; set => SetValue(ref _GEAA_Deleted, value, "GEAA_Deleted"); }
        private DateTime? _GEAA_Deleted;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? GEAA_TimeStamp { get => _GEAA_TimeStamp; set => SetValue(ref _GEAA_TimeStamp, value, "GEAA_TimeStamp"); }
        private DateTime? _GEAA_TimeStamp;
    }
}
