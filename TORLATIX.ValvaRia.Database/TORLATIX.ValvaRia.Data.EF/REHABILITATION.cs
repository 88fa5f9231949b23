// Generated from the REHABILITATION table columns of 009's Legacy/WCMETA classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>REHABILITATION row of the meta database.</summary>
    [EdmEntityType(NamespaceName = "WCMETAModel", Name = "REHABILITATION")]
    [Serializable]
    public partial class REHABILITATION : TrackedEntity
    {
        /// <summary>
        /// Entity key. A context can track only one REHABILITATION per value. Every accessor reads
        /// its backing field and writes through SetValue with a literal column name, so renaming a
        /// property means editing that string too.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid REHA_PK { get => _REHA_PK; set => SetValue(ref _REHA_PK, value, "REHA_PK"); }
        private Guid _REHA_PK;

        /// <summary>
        /// Optional int. Nothing here checks its range or keeps it unique across rows.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? REHA_Ordinal { get => _REHA_Ordinal; set => SetValue(ref _REHA_Ordinal, value, "REHA_Ordinal"); }
        private int? _REHA_Ordinal;

        /// <summary>
        /// REHA_Country, REHA_Language, REHA_BaseType, REHA_CustomType and REHA_Version are
        /// independent nullable strings. REHA_Version is text, so comparing versions orders them as
        /// strings: "10" sorts before "9".
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string REHA_Country { get => _REHA_Country; set => SetValue(ref _REHA_Country, value, "REHA_Country"); }
        private string _REHA_Country;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string REHA_Language { get => _REHA_Language; set => SetValue(ref _REHA_Language, value, "REHA_Language"); }
        private string _REHA_Language;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string REHA_BaseType { get => _REHA_BaseType; set => SetValue(ref _REHA_BaseType, value, "REHA_BaseType"); }
        private string _REHA_BaseType;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string REHA_CustomType { get => _REHA_CustomType; set => SetValue(ref _REHA_CustomType, value, "REHA_CustomType"); }
        private string _REHA_CustomType;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string REHA_Version { get => _REHA_Version; set => SetValue(ref _REHA_Version, value, "REHA_Version"); }
        private string _REHA_Version;

        /// <summary>
        /// REHA_Created and REHA_Updated are the only non-nullable DateTime columns of this entity.
        /// A new object holds default(DateTime), which is DateTime.MinValue, until both are
        /// assigned. Nothing in this class keeps Updated at or after Created.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        public DateTime REHA_Created { get => _REHA_Created; set => SetValue(ref _REHA_Created, value, "REHA_Created"); }
        private DateTime _REHA_Created;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        public DateTime REHA_Updated { get => _REHA_Updated; set => SetValue(ref _REHA_Updated, value, "REHA_Updated"); }
        private DateTime _REHA_Updated;

        /// <summary>
        /// Free text that passes through unchanged.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string REHA_Description { get => _REHA_Description; set => SetValue(ref _REHA_Description, value, "REHA_Description"); }
        private string _REHA_Description;

        /// <summary>
        /// REHA_Catalog_REF, REHA_CatPro_REF and REHA_Template_REF are optional Guids. Each can be
        /// null on its own, and there is no navigation property for them in this class.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? REHA_Catalog_REF { get => _REHA_Catalog_REF; set => SetValue(ref _REHA_Catalog_REF, value, "REHA_Catalog_REF"); }
        private Guid? _REHA_Catalog_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? REHA_CatPro_REF { get => _REHA_CatPro_REF; set => SetValue(ref _REHA_CatPro_REF, value, "REHA_CatPro_REF"); }
        private Guid? _REHA_CatPro_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? REHA_Template_REF { get => _REHA_Template_REF; set => SetValue(ref _REHA_Template_REF, value, "REHA_Template_REF"); }
        private Guid? _REHA_Template_REF;

        /// <summary>
        /// Nullable long. This class does not read or combine its bits.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public long? REHA_Style { get => _REHA_Style; set => SetValue(ref _REHA_Style, value, "REHA_Style"); }
        private long? _REHA_Style;

        /// <summary>
        /// Free text with no length check here.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string REHA_Memo { get => _REHA_Memo; set => SetValue(ref _REHA_Memo, value, "REHA_Memo"); }
        private string _REHA_Memo;

        /// <summary>
        /// REHA_DefaultCurrency and REHA_DefaultLengthUnit are plain strings. No list of allowed
        /// values is enforced in this class.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string REHA_DefaultCurrency { get => _REHA_DefaultCurrency; set => SetValue(ref _REHA_DefaultCurrency, value, "REHA_DefaultCurrency"); }
        private string _REHA_DefaultCurrency;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string REHA_DefaultLengthUnit { get => _REHA_DefaultLengthUnit; set => SetValue(ref _REHA_DefaultLengthUnit, value, "REHA_DefaultLengthUnit"); }
        private string _REHA_DefaultLengthUnit;

        /// <summary>
        /// Nullable int. A LINQ OrderBy over it sorts rows holding null ahead of any number.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? REHA_SortOrder { get => _REHA_SortOrder; set => SetValue(ref _REHA_SortOrder, value, "REHA_SortOrder"); }
        private int? _REHA_SortOrder;

        /// <summary>
        /// decimal?, stored exactly as assigned.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? REHA_SysData { get => _REHA_SysData; set => SetValue(ref _REHA_SysData, value, "REHA_SysData"); }
        private decimal? _REHA_SysData;

        /// <summary>
        /// REHA_Deleted is DateTime? and independent of REHA_Updated. Setting one leaves the other
        /// as it was.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? REHA_Deleted { get => _REHA_Deleted; set => SetValue(ref _REHA_Deleted, value, "REHA_Deleted"); }
        private DateTime? _REHA_Deleted;

        /// <summary>
        /// Nullable, and never filled in by this class.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? REHA_TimeStamp { get => _REHA_TimeStamp; set => SetValue(ref _REHA_TimeStamp, value, "REHA_TimeStamp"); }
        private DateTime? _REHA_TimeStamp;
    }
}
