// Generated from the TECHASST table columns of 009's Legacy/WCUSER classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>TECHASST row of the user (project) database.</summary>
    [EdmEntityType(NamespaceName = "WCUSERModel", Name = "TECHASST")]
    [Serializable]
    public partial class TECHASST : TrackedEntity
    {
        /// <summary>
        /// Entity key of the row. EntityKeyProperty = true makes this the value the context
        /// identifies the row by, and IsNullable = false matches the non-nullable Guid type. The
        /// setter goes through TrackedEntity.SetValue like every other column, so assigning the
        /// Guid the key already holds reports nothing to the context.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid TEA_PK { get => _TEA_PK; set => SetValue(ref _TEA_PK, value, "TEA_PK"); }
        /// <summary>
        /// Backing store for TEA_PK. Only a write through the property raises
        /// ReportPropertyChanging and ReportPropertyChanged. Assigning this field directly changes
        /// the value without any change report, so the context does not see a modification.
        /// </summary>
        private Guid _TEA_PK;

        /// <summary>
        /// A nullable Guid held as a plain scalar. Nothing in this setter checks that any other row
        /// carries this value. Writing null over null, or the same Guid over itself, is a no-op
        /// because EqualityComparer&lt;Guid?&gt;.Default compares by value.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? TEA_TechAsst_REF { get => _TEA_TechAsst_REF; set => SetValue(ref _TEA_TechAsst_REF, value, "TEA_TechAsst_REF"); }
        private Guid? _TEA_TechAsst_REF;

        /// <summary>
        /// Strings go through EqualityComparer&lt;string&gt;.Default, which compares ordinally and
        /// case-sensitively. Writing "ab" over "ab" reports nothing. Writing "AB" over "ab", or an
        /// empty string over null, counts as a change and marks TEA_ObjectKey modified.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string TEA_ObjectKey { get => _TEA_ObjectKey; set => SetValue(ref _TEA_ObjectKey, value, "TEA_ObjectKey"); }
        private string _TEA_ObjectKey;

        /// <summary>
        /// TEA_ObjectType and TEA_OldObjectType are separate columns with separate setters. Setting
        /// one leaves the other as it was, so code that moves a value from one to the other must
        /// assign both, and each assignment raises its own change report.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string TEA_ObjectType { get => _TEA_ObjectType; set => SetValue(ref _TEA_ObjectType, value, "TEA_ObjectType"); }
        private string _TEA_ObjectType;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string TEA_OldObjectType { get => _TEA_OldObjectType; set => SetValue(ref _TEA_OldObjectType, value, "TEA_OldObjectType"); }
        private string _TEA_OldObjectType;

        /// <summary>
        /// TEA_SubObject1 and TEA_SubObject2 are independent strings. No ordering or pairing rule
        /// between them is enforced here, and either may be null while the other is set.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string TEA_SubObject1 { get => _TEA_SubObject1; set => SetValue(ref _TEA_SubObject1, value, "TEA_SubObject1"); }
        private string _TEA_SubObject1;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string TEA_SubObject2 { get => _TEA_SubObject2; set => SetValue(ref _TEA_SubObject2, value, "TEA_SubObject2"); }
        private string _TEA_SubObject2;

        /// <summary>
        /// Another nullable Guid reference. Like TEA_TechAsst_REF it is stored as given, and null
        /// is a valid value that the setter treats as distinct from any Guid.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? TEA_Location_REF { get => _TEA_Location_REF; set => SetValue(ref _TEA_Location_REF, value, "TEA_Location_REF"); }
        private Guid? _TEA_Location_REF;

        /// <summary>
        /// Although the name ends in GUID, this column is typed as string, so it gets text
        /// comparison rather than Guid comparison. Changing only the letter case of the stored text
        /// counts as a change and is reported.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string TEA_LISA_GUID { get => _TEA_LISA_GUID; set => SetValue(ref _TEA_LISA_GUID, value, "TEA_LISA_GUID"); }
        private string _TEA_LISA_GUID;

        /// <summary>
        /// An int? column. null and 0 are different values to the comparer, so writing 0 over null
        /// marks TEA_Order_ID modified, and so does writing null over 0.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? TEA_Order_ID { get => _TEA_Order_ID; set => SetValue(ref _TEA_Order_ID, value, "TEA_Order_ID"); }
        private int? _TEA_Order_ID;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string TEA_State { get => _TEA_State; set => SetValue(ref _TEA_State, value, "TEA_State"); }
        private string _TEA_State;

        /// <summary>
        /// The four TEA_GEO columns mix types: TEA_GEOObject is int?, while TEA_GEOName,
        /// TEA_GEOSoftware and TEA_GEOType are strings. Each has its own setter, and none of them
        /// derives or checks another.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string TEA_GEOName { get => _TEA_GEOName; set => SetValue(ref _TEA_GEOName, value, "TEA_GEOName"); }
        private string _TEA_GEOName;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? TEA_GEOObject { get => _TEA_GEOObject; set => SetValue(ref _TEA_GEOObject, value, "TEA_GEOObject"); }
        private int? _TEA_GEOObject;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string TEA_GEOSoftware { get => _TEA_GEOSoftware; set => SetValue(ref _TEA_GEOSoftware, value, "TEA_GEOSoftware"); }
        private string _TEA_GEOSoftware;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string TEA_GEOType { get => _TEA_GEOType; set => SetValue(ref _TEA_GEOType, value, "TEA_GEOType"); }
        private string _TEA_GEOType;

        /// <summary>
        /// The setter stores this text exactly as given and does not parse or validate it. Any
        /// string, including null, is accepted and compared ordinally for change detection.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string TEA_Shape_WKT { get => _TEA_Shape_WKT; set => SetValue(ref _TEA_Shape_WKT, value, "TEA_Shape_WKT"); }
        private string _TEA_Shape_WKT;

        /// <summary>
        /// An int? with no range check in the setter. Any Int32 value, negative ones included, is
        /// written and reported.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? TEA_PolygonType { get => _TEA_PolygonType; set => SetValue(ref _TEA_PolygonType, value, "TEA_PolygonType"); }
        private int? _TEA_PolygonType;

        /// <summary>
        /// TEA_YearOfConstruction (int?) and TEA_YearOfConstructionText (string) are separate
        /// columns. Nothing here keeps them in step, so setting 1990 into one leaves the other
        /// holding whatever it held before.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? TEA_YearOfConstruction { get => _TEA_YearOfConstruction; set => SetValue(ref _TEA_YearOfConstruction, value, "TEA_YearOfConstruction"); }
        private int? _TEA_YearOfConstruction;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string TEA_YearOfConstructionText { get => _TEA_YearOfConstructionText; set => SetValue(ref _TEA_YearOfConstructionText, value, "TEA_YearOfConstructionText"); }
        private string _TEA_YearOfConstructionText;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string TEA_DrainageType { get => _TEA_DrainageType; set => SetValue(ref _TEA_DrainageType, value, "TEA_DrainageType"); }
        private string _TEA_DrainageType;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string TEA_SoilType { get => _TEA_SoilType; set => SetValue(ref _TEA_SoilType, value, "TEA_SoilType"); }
        private string _TEA_SoilType;

        /// <summary>
        /// bool? has three states for the comparer. Writing false over null reports a change, and
        /// so does writing null over false. Only writing the same state, true over true or null
        /// over null, is skipped.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? TEA_FloodArea { get => _TEA_FloodArea; set => SetValue(ref _TEA_FloodArea, value, "TEA_FloodArea"); }
        private bool? _TEA_FloodArea;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string TEA_ProtectionArea { get => _TEA_ProtectionArea; set => SetValue(ref _TEA_ProtectionArea, value, "TEA_ProtectionArea"); }
        private string _TEA_ProtectionArea;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string TEA_WasteWaterType { get => _TEA_WasteWaterType; set => SetValue(ref _TEA_WasteWaterType, value, "TEA_WasteWaterType"); }
        private string _TEA_WasteWaterType;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string TEA_GroundWater { get => _TEA_GroundWater; set => SetValue(ref _TEA_GroundWater, value, "TEA_GroundWater"); }
        private string _TEA_GroundWater;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string TEA_HazardSubstance { get => _TEA_HazardSubstance; set => SetValue(ref _TEA_HazardSubstance, value, "TEA_HazardSubstance"); }
        private string _TEA_HazardSubstance;

        /// <summary>
        /// An int? stored without validation. Any value, or null, is accepted as a column value.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? TEA_RehabType { get => _TEA_RehabType; set => SetValue(ref _TEA_RehabType, value, "TEA_RehabType"); }
        private int? _TEA_RehabType;

        /// <summary>
        /// decimal? equality is by numeric value, not by scale. With TEA_OverallScore at 2.5m,
        /// assigning 2.50m compares equal, so SetValue returns early and the field keeps 2.5m with
        /// its original scale.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? TEA_OverallScore { get => _TEA_OverallScore; set => SetValue(ref _TEA_OverallScore, value, "TEA_OverallScore"); }
        private decimal? _TEA_OverallScore;

        /// <summary>
        /// Also a decimal?, so the same value-based comparison applies: 3m and 3.0m are equal, and
        /// the second assignment is skipped.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? TEA_OverallGrade { get => _TEA_OverallGrade; set => SetValue(ref _TEA_OverallGrade, value, "TEA_OverallGrade"); }
        private decimal? _TEA_OverallGrade;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string TEA_Memo { get => _TEA_Memo; set => SetValue(ref _TEA_Memo, value, "TEA_Memo"); }
        private string _TEA_Memo;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string TEA_ReqXYAccuracy { get => _TEA_ReqXYAccuracy; set => SetValue(ref _TEA_ReqXYAccuracy, value, "TEA_ReqXYAccuracy"); }
        private string _TEA_ReqXYAccuracy;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string TEA_ReqZAccuracy { get => _TEA_ReqZAccuracy; set => SetValue(ref _TEA_ReqZAccuracy, value, "TEA_ReqZAccuracy"); }
        private string _TEA_ReqZAccuracy;

        /// <summary>
        /// Stored as a whole nullable int. The setter applies no bit or range checks, so any Int32
        /// value is written and reported if it differs.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? TEA_FunctionMask { get => _TEA_FunctionMask; set => SetValue(ref _TEA_FunctionMask, value, "TEA_FunctionMask"); }
        private int? _TEA_FunctionMask;

        /// <summary>
        /// Setting this flag changes only this row. No other TECHASST row is read or updated by the
        /// setter.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? TEA_IsDefault { get => _TEA_IsDefault; set => SetValue(ref _TEA_IsDefault, value, "TEA_IsDefault"); }
        private bool? _TEA_IsDefault;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? TEA_ExistMap { get => _TEA_ExistMap; set => SetValue(ref _TEA_ExistMap, value, "TEA_ExistMap"); }
        private bool? _TEA_ExistMap;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string TEA_VVSNumber { get => _TEA_VVSNumber; set => SetValue(ref _TEA_VVSNumber, value, "TEA_VVSNumber"); }
        private string _TEA_VVSNumber;

        /// <summary>
        /// The setter takes any decimal, negative ones included, and applies no rounding. A change
        /// is reported only when the numeric value differs.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? TEA_Discount { get => _TEA_Discount; set => SetValue(ref _TEA_Discount, value, "TEA_Discount"); }
        private decimal? _TEA_Discount;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? TEA_MailMerge { get => _TEA_MailMerge; set => SetValue(ref _TEA_MailMerge, value, "TEA_MailMerge"); }
        private bool? _TEA_MailMerge;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? TEA_MailLevel { get => _TEA_MailLevel; set => SetValue(ref _TEA_MailLevel, value, "TEA_MailLevel"); }
        private int? _TEA_MailLevel;

        /// <summary>
        /// DateTime? equality compares ticks only and ignores DateTimeKind. Assigning a value with
        /// the same ticks but a different Kind compares equal, so nothing is reported and the field
        /// keeps its old Kind.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? TEA_MailDate { get => _TEA_MailDate; set => SetValue(ref _TEA_MailDate, value, "TEA_MailDate"); }
        private DateTime? _TEA_MailDate;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string TEA_DispoMemo { get => _TEA_DispoMemo; set => SetValue(ref _TEA_DispoMemo, value, "TEA_DispoMemo"); }
        private string _TEA_DispoMemo;

        /// <summary>
        /// TEA_Responsible1_REF and TEA_Responsible2_REF are independent nullable Guids. The same
        /// Guid may be placed in both, and the setters do not compare the two.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? TEA_Responsible1_REF { get => _TEA_Responsible1_REF; set => SetValue(ref _TEA_Responsible1_REF, value, "TEA_Responsible1_REF"); }
        private Guid? _TEA_Responsible1_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? TEA_Responsible2_REF { get => _TEA_Responsible2_REF; set => SetValue(ref _TEA_Responsible2_REF, value, "TEA_Responsible2_REF"); }
        private Guid? _TEA_Responsible2_REF;

        /// <summary>
        /// A nullable Guid stored as a plain value, with no check that it refers to an existing
        /// row.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? TEA_DefTemplate_REF { get => _TEA_DefTemplate_REF; set => SetValue(ref _TEA_DefTemplate_REF, value, "TEA_DefTemplate_REF"); }
        private Guid? _TEA_DefTemplate_REF;

        /// <summary>
        /// Unlike the other _REF columns here, this one is a string, so it is compared as text and
        /// not as a Guid.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string TEA_Foreign_REF { get => _TEA_Foreign_REF; set => SetValue(ref _TEA_Foreign_REF, value, "TEA_Foreign_REF"); }
        private string _TEA_Foreign_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string TEA_Path { get => _TEA_Path; set => SetValue(ref _TEA_Path, value, "TEA_Path"); }
        private string _TEA_Path;

        /// <summary>
        /// A stored number only. Duplicates and null are allowed by the type, and any ordering of
        /// rows comes from code that reads this value, not from the setter.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? TEA_SortOrder { get => _TEA_SortOrder; set => SetValue(ref _TEA_SortOrder, value, "TEA_SortOrder"); }
        private int? _TEA_SortOrder;

        /// <summary>
        /// decimal? compared by numeric value, like the other decimal columns.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? TEA_SysData { get => _TEA_SysData; set => SetValue(ref _TEA_SysData, value, "TEA_SysData"); }
        private decimal? _TEA_SysData;

        /// <summary>
        /// Assigning a date here only changes this column. The setter neither removes the row from
        /// the context nor excludes it from queries.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? TEA_Deleted { get => _TEA_Deleted; set => SetValue(ref _TEA_Deleted, value, "TEA_Deleted"); }
        private DateTime? _TEA_Deleted;

        /// <summary>
        /// The setter does not stamp the current time. The column holds whatever value is assigned,
        /// and it is reported only when its ticks differ from the stored ones.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? TEA_TimeStamp { get => _TEA_TimeStamp; set => SetValue(ref _TEA_TimeStamp, value, "TEA_TimeStamp"); }
        private DateTime? _TEA_TimeStamp;
    }
}
