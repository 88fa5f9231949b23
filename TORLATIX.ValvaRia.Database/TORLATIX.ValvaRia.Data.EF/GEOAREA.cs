// Generated from the GEOAREA table columns of 009's Legacy/WCUSER classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>GEOAREA row of the user (project) database.</summary>
    [EdmEntityType(NamespaceName = "WCUSERModel", Name = "GEOAREA")]
    [Serializable]
    public partial class GEOAREA : TrackedEntity
    {
        /// <summary>
        /// Primary key column, and the only property in this class marked EntityKeyProperty = true.
        /// Its type is exactly Guid, so GetId's search (a Guid property whose EdmScalarProperty
        /// flags it as key) returns this value. IsNullable = false matches the non-nullable Guid
        /// type.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid GEA_PK { get => _GEA_PK; set => SetValue(ref _GEA_PK, value, "GEA_PK"); }
        /// <summary>
        /// Backing field handed to SetValue by reference, so the base class assigns it. The getter
        /// reads it directly without calling into the base class.
        /// </summary>
        private Guid _GEA_PK;

        /// <summary>
        /// Nullable Guid, matching IsNullable = true. GetId skips it on two counts: its type is
        /// Guid? rather than Guid, and its key flag is false. The class declares no navigation
        /// property, so this holds only the Guid value and loads no related row.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? GEA_Job_REF { get => _GEA_Job_REF; set => SetValue(ref _GEA_Job_REF, value, "GEA_Job_REF"); }
        private Guid? _GEA_Job_REF;

        /// <summary>
        /// The column name passed to SetValue is a string literal that repeats the property name.
        /// The compiler does not check it, so renaming the property leaves the literal as it was
        /// unless it is edited by hand.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string GEA_ParcelID { get => _GEA_ParcelID; set => SetValue(ref _GEA_ParcelID, value, "GEA_ParcelID"); }
        private string _GEA_ParcelID;

        /// <summary>
        /// Stored as a string, not a number. The setter passes the value on as given, so nothing
        /// here checks its format or trims it.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string GEA_Number { get => _GEA_Number; set => SetValue(ref _GEA_Number, value, "GEA_Number"); }
        private string _GEA_Number;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string GEA_StreetName { get => _GEA_StreetName; set => SetValue(ref _GEA_StreetName, value, "GEA_StreetName"); }
        private string _GEA_StreetName;

        /// <summary>
        /// The address and its parts (number, street, city, zip code) are separate columns. Setting
        /// one does not update or rebuild the others.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string GEA_Address { get => _GEA_Address; set => SetValue(ref _GEA_Address, value, "GEA_Address"); }
        private string _GEA_Address;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string GEA_City { get => _GEA_City; set => SetValue(ref _GEA_City, value, "GEA_City"); }
        private string _GEA_City;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string GEA_ZipCode { get => _GEA_ZipCode; set => SetValue(ref _GEA_ZipCode, value, "GEA_ZipCode"); }
        private string _GEA_ZipCode;

        /// <summary>
        /// From here through GEA_CornerEasement the columns are long?, not bool? or int?. The
        /// setter applies no range check, so any 64-bit value or null is accepted.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public long? GEA_MainLineStatus { get => _GEA_MainLineStatus; set => SetValue(ref _GEA_MainLineStatus, value, "GEA_MainLineStatus"); }
        private long? _GEA_MainLineStatus;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public long? GEA_LateralStatus { get => _GEA_LateralStatus; set => SetValue(ref _GEA_LateralStatus, value, "GEA_LateralStatus"); }
        private long? _GEA_LateralStatus;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public long? GEA_StormDrains { get => _GEA_StormDrains; set => SetValue(ref _GEA_StormDrains, value, "GEA_StormDrains"); }
        private long? _GEA_StormDrains;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public long? GEA_RearEasement { get => _GEA_RearEasement; set => SetValue(ref _GEA_RearEasement, value, "GEA_RearEasement"); }
        private long? _GEA_RearEasement;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public long? GEA_CornerEasement { get => _GEA_CornerEasement; set => SetValue(ref _GEA_CornerEasement, value, "GEA_CornerEasement"); }
        private long? _GEA_CornerEasement;

        /// <summary>
        /// Shape text kept as a plain string; nothing in this class parses or validates it. GEOOBJ
        /// carries a column of the same type, GO_Shape_WKT.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string GEA_Shape_WKT { get => _GEA_Shape_WKT; set => SetValue(ref _GEA_Shape_WKT, value, "GEA_Shape_WKT"); }
        private string _GEA_Shape_WKT;

        /// <summary>
        /// int? with no check against a fixed set of values. Null and every 32-bit integer pass
        /// through the setter unchanged.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? GEA_ApprovedStatus { get => _GEA_ApprovedStatus; set => SetValue(ref _GEA_ApprovedStatus, value, "GEA_ApprovedStatus"); }
        private int? _GEA_ApprovedStatus;

        /// <summary>
        /// The reviewer name and the review date below are independent properties. Setting one
        /// leaves the other as it was.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string GEA_ReviewedBy { get => _GEA_ReviewedBy; set => SetValue(ref _GEA_ReviewedBy, value, "GEA_ReviewedBy"); }
        private string _GEA_ReviewedBy;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? GEA_ReviewedDate { get => _GEA_ReviewedDate; set => SetValue(ref _GEA_ReviewedDate, value, "GEA_ReviewedDate"); }
        private DateTime? _GEA_ReviewedDate;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string GEA_DispatchComments { get => _GEA_DispatchComments; set => SetValue(ref _GEA_DispatchComments, value, "GEA_DispatchComments"); }
        private string _GEA_DispatchComments;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string GEA_DCSComments { get => _GEA_DCSComments; set => SetValue(ref _GEA_DCSComments, value, "GEA_DCSComments"); }
        private string _GEA_DCSComments;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string GEA_VendorComments { get => _GEA_VendorComments; set => SetValue(ref _GEA_VendorComments, value, "GEA_VendorComments"); }
        private string _GEA_VendorComments;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? GEA_InspectionRequired { get => _GEA_InspectionRequired; set => SetValue(ref _GEA_InspectionRequired, value, "GEA_InspectionRequired"); }
        private int? _GEA_InspectionRequired;

        /// <summary>
        /// Starts a second approval set (status, reviewer, date) that parallels GEA_ApprovedStatus,
        /// GEA_ReviewedBy and GEA_ReviewedDate. The two sets are stored separately, and neither is
        /// copied into the other.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? GEA_DCS_ApprovalStatus { get => _GEA_DCS_ApprovalStatus; set => SetValue(ref _GEA_DCS_ApprovalStatus, value, "GEA_DCS_ApprovalStatus"); }
        private int? _GEA_DCS_ApprovalStatus;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string GEA_DCS_ReviewedBy { get => _GEA_DCS_ReviewedBy; set => SetValue(ref _GEA_DCS_ReviewedBy, value, "GEA_DCS_ReviewedBy"); }
        private string _GEA_DCS_ReviewedBy;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? GEA_DCS_ReviewedDate { get => _GEA_DCS_ReviewedDate; set => SetValue(ref _GEA_DCS_ReviewedDate, value, "GEA_DCS_ReviewedDate"); }
        private DateTime? _GEA_DCS_ReviewedDate;

        /// <summary>
        /// Nullable ordering value; nothing in this class sorts rows by it or fills it in.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? GEA_SortOrder { get => _GEA_SortOrder; set => SetValue(ref _GEA_SortOrder, value, "GEA_SortOrder"); }
        private int? _GEA_SortOrder;

        /// <summary>
        /// decimal? column with the _SysData suffix, which every class in this document except
        /// GEOOBJX also carries.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? GEA_SysData { get => _GEA_SysData; set => SetValue(ref _GEA_SysData, value, "GEA_SysData"); }
        private decimal? _GEA_SysData;

        /// <summary>
        /// Nullable DateTime. Nothing in this class reads it or filters rows on it; it is stored as
        /// set.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? GEA_Deleted { get => _GEA_Deleted; set => SetValue(ref _GEA_Deleted, value, "GEA_Deleted"); }
        private DateTime? _GEA_Deleted;

        /// <summary>
        /// A DateTime? value rather than a byte-array row version. The setter stores whatever is
        /// passed, and no code in this class sets it automatically.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? GEA_TimeStamp { get => _GEA_TimeStamp; set => SetValue(ref _GEA_TimeStamp, value, "GEA_TimeStamp"); }
        private DateTime? _GEA_TimeStamp;
    }
}
