// Generated from the LOCATION table columns of 009's Legacy/WCUSER classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>LOCATION row of the user (project) database.</summary>
    [EdmEntityType(NamespaceName = "WCUSERModel", Name = "LOCATION")]
    [Serializable]
    public partial class LOCATION : TrackedEntity
    {
        /// <summary>
        /// Entity key of LOCATION in the WCUSERModel conceptual model, and IsNullable = false means
        /// the Guid is always present in the store. The setter routes through the inherited
        /// SetValue with a literal name that a rename does not change.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid LOC_PK { get => _LOC_PK; set => SetValue(ref _LOC_PK, value, "LOC_PK"); }
        /// <summary>
        /// The backing fields start at their default values, so a new LOCATION holds default(Guid)
        /// as its key until the property is assigned.
        /// </summary>
        private Guid _LOC_PK;

        /// <summary>
        /// Unlike JOBVAR, LOCATION declares no foreign key or navigation property. Nothing in this
        /// class links it to other rows.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string LOC_Key { get => _LOC_Key; set => SetValue(ref _LOC_Key, value, "LOC_Key"); }
        private string _LOC_Key;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string LOC_Type { get => _LOC_Type; set => SetValue(ref _LOC_Type, value, "LOC_Type"); }
        private string _LOC_Type;

        /// <summary>
        /// The place columns come in key and name pairs for country, district, community, city and
        /// street, and each column is stored independently. Setting a key does not look up or
        /// change the matching name, so a caller must keep both in step.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string LOC_CountryKey { get => _LOC_CountryKey; set => SetValue(ref _LOC_CountryKey, value, "LOC_CountryKey"); }
        private string _LOC_CountryKey;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string LOC_CountryName { get => _LOC_CountryName; set => SetValue(ref _LOC_CountryName, value, "LOC_CountryName"); }
        private string _LOC_CountryName;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string LOC_DistrictKey { get => _LOC_DistrictKey; set => SetValue(ref _LOC_DistrictKey, value, "LOC_DistrictKey"); }
        private string _LOC_DistrictKey;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string LOC_District { get => _LOC_District; set => SetValue(ref _LOC_District, value, "LOC_District"); }
        private string _LOC_District;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string LOC_CommunityKey { get => _LOC_CommunityKey; set => SetValue(ref _LOC_CommunityKey, value, "LOC_CommunityKey"); }
        private string _LOC_CommunityKey;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string LOC_Community { get => _LOC_Community; set => SetValue(ref _LOC_Community, value, "LOC_Community"); }
        private string _LOC_Community;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string LOC_CityKey { get => _LOC_CityKey; set => SetValue(ref _LOC_CityKey, value, "LOC_CityKey"); }
        private string _LOC_CityKey;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string LOC_CityName { get => _LOC_CityName; set => SetValue(ref _LOC_CityName, value, "LOC_CityName"); }
        private string _LOC_CityName;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string LOC_StreetKey { get => _LOC_StreetKey; set => SetValue(ref _LOC_StreetKey, value, "LOC_StreetKey"); }
        private string _LOC_StreetKey;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string LOC_StreetName { get => _LOC_StreetName; set => SetValue(ref _LOC_StreetName, value, "LOC_StreetName"); }
        private string _LOC_StreetName;

        /// <summary>
        /// Division, Ownership and Memo are free strings, and their setters accept null or any text
        /// without checks.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string LOC_Division { get => _LOC_Division; set => SetValue(ref _LOC_Division, value, "LOC_Division"); }
        private string _LOC_Division;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string LOC_Ownership { get => _LOC_Ownership; set => SetValue(ref _LOC_Ownership, value, "LOC_Ownership"); }
        private string _LOC_Ownership;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string LOC_Memo { get => _LOC_Memo; set => SetValue(ref _LOC_Memo, value, "LOC_Memo"); }
        private string _LOC_Memo;

        /// <summary>
        /// Sort order is nullable. An ascending OrderBy in LINQ to Objects places null rows before
        /// any numbered row.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? LOC_SortOrder { get => _LOC_SortOrder; set => SetValue(ref _LOC_SortOrder, value, "LOC_SortOrder"); }
        private int? _LOC_SortOrder;

        /// <summary>
        /// SysData, Deleted and TimeStamp follow the same pattern as in JOBREPSTAT, JOBVAR and
        /// METACLASS. This class never sets them on its own.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? LOC_SysData { get => _LOC_SysData; set => SetValue(ref _LOC_SysData, value, "LOC_SysData"); }
        private decimal? _LOC_SysData;

        /// <summary>
        /// A null DateTime? means no stored value. Lifted comparisons such as LOC_Deleted &gt;
        /// someDate yield false when the column is null, so filters must handle null explicitly.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? LOC_Deleted { get => _LOC_Deleted; set => SetValue(ref _LOC_Deleted, value, "LOC_Deleted"); }
        private DateTime? _LOC_Deleted;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? LOC_TimeStamp { get => _LOC_TimeStamp; set => SetValue(ref _LOC_TimeStamp, value, "LOC_TimeStamp"); }
        private DateTime? _LOC_TimeStamp;
    }
}
