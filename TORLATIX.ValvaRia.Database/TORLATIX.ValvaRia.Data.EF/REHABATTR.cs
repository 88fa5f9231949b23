// Generated from the REHABATTR table columns of 009's Legacy/WCMETA classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>REHABATTR row of the meta database.</summary>
    [EdmEntityType(NamespaceName = "WCMETAModel", Name = "REHABATTR")]
    [Serializable]
    public partial class REHABATTR : TrackedEntity
    {
        /// <summary>
        /// The only key property. EF tracks at most one REHABATTR per value in a context. Each
        /// accessor below reads its backing field and writes through SetValue with the column name.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid RA_PK { get => _RA_PK; set => SetValue(ref _RA_PK, value, "RA_PK"); }
        private Guid _RA_PK;

        /// <summary>
        /// Typed Guid?, unlike the required link Guids of PROPX and REATX, so a REHABATTR can exist
        /// with nothing here. Callers must test HasValue before reading .Value, which throws
        /// InvalidOperationException on null.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? RA_Rehab_FK { get => _RA_Rehab_FK; set => SetValue(ref _RA_Rehab_FK, value, "RA_Rehab_FK"); }
        private Guid? _RA_Rehab_FK;

        /// <summary>
        /// Non-nullable long that the model marks required. A new object holds 0 until a value is
        /// assigned.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        public long RA_TypeFlag { get => _RA_TypeFlag; set => SetValue(ref _RA_TypeFlag, value, "RA_TypeFlag"); }
        private long _RA_TypeFlag;

        /// <summary>
        /// RA_Type, RA_Code and RA_Description are free strings that pass through unchanged.
        /// Nothing here checks, trims or limits them.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string RA_Type { get => _RA_Type; set => SetValue(ref _RA_Type, value, "RA_Type"); }
        private string _RA_Type;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string RA_Code { get => _RA_Code; set => SetValue(ref _RA_Code, value, "RA_Code"); }
        private string _RA_Code;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string RA_Description { get => _RA_Description; set => SetValue(ref _RA_Description, value, "RA_Description"); }
        private string _RA_Description;

        /// <summary>
        /// RA_Quantity1 and RA_Quantity2 are decimal?, so arithmetic on them is lifted: 2.5m + null
        /// gives null rather than 2.5.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? RA_Quantity1 { get => _RA_Quantity1; set => SetValue(ref _RA_Quantity1, value, "RA_Quantity1"); }
        private decimal? _RA_Quantity1;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? RA_Quantity2 { get => _RA_Quantity2; set => SetValue(ref _RA_Quantity2, value, "RA_Quantity2"); }
        private decimal? _RA_Quantity2;

        /// <summary>
        /// A second optional Guid. It has the _REF suffix instead of _FK, but the typing and
        /// handling are the same as RA_Rehab_FK.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? RA_TableDir_REF { get => _RA_TableDir_REF; set => SetValue(ref _RA_TableDir_REF, value, "RA_TableDir_REF"); }
        private Guid? _RA_TableDir_REF;

        /// <summary>
        /// RA_Field, RA_Property, RA_FromInfo and RA_ToInfo are plain strings stored as given.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string RA_Field { get => _RA_Field; set => SetValue(ref _RA_Field, value, "RA_Field"); }
        private string _RA_Field;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string RA_Property { get => _RA_Property; set => SetValue(ref _RA_Property, value, "RA_Property"); }
        private string _RA_Property;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string RA_FromInfo { get => _RA_FromInfo; set => SetValue(ref _RA_FromInfo, value, "RA_FromInfo"); }
        private string _RA_FromInfo;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string RA_ToInfo { get => _RA_ToInfo; set => SetValue(ref _RA_ToInfo, value, "RA_ToInfo"); }
        private string _RA_ToInfo;

        /// <summary>
        /// Kept as decimal?, so it keeps exact decimal digits rather than binary floating-point
        /// rounding.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? RA_Length { get => _RA_Length; set => SetValue(ref _RA_Length, value, "RA_Length"); }
        private decimal? _RA_Length;

        /// <summary>
        /// Nullable int. A LINQ OrderBy over it places rows holding null before any number.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? RA_SortOrder { get => _RA_SortOrder; set => SetValue(ref _RA_SortOrder, value, "RA_SortOrder"); }
        private int? _RA_SortOrder;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? RA_SysData { get => _RA_SysData; set => SetValue(ref _RA_SysData, value, "RA_SysData"); }
        private decimal? _RA_SysData;

        /// <summary>
        /// RA_Deleted and RA_TimeStamp are DateTime? and stay null unless a caller sets them. This
        /// class never writes them itself.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? RA_Deleted { get => _RA_Deleted; set => SetValue(ref _RA_Deleted, value, "RA_Deleted"); }
        private DateTime? _RA_Deleted;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? RA_TimeStamp { get => _RA_TimeStamp; set => SetValue(ref _RA_TimeStamp, value, "RA_TimeStamp"); }
        private DateTime? _RA_TimeStamp;
    }
}
