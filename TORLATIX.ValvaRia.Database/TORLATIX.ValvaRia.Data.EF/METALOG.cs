// Generated from the METALOG table columns of 009's Legacy/WCMETA classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>METALOG row of the meta database.</summary>
    [EdmEntityType(NamespaceName = "WCMETAModel", Name = "METALOG")]
    [Serializable]
    public partial class METALOG : TrackedEntity
    {
        /// <summary>
        /// Entity key of METALOG, a non-nullable Guid and the only property whose attribute sets
        /// EntityKeyProperty = true. No name is given in EdmScalarProperty, so the mapping to the
        /// WCMETAModel property depends on this CLR name, as does the "L_PK" literal passed to
        /// SetValue.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid L_PK { get => _L_PK; set => SetValue(ref _L_PK, value, "L_PK"); }
        /// <summary>
        /// Backing fields are serialized by name under [Serializable], so renaming one changes
        /// stored or transmitted data even when the property is unchanged.
        /// </summary>
        private Guid _L_PK;

        /// <summary>
        /// L_Database_REF, L_TableDir_REF, L_Record_REF and L_Reference_REF are four independent
        /// Guid? values. No navigation property is declared alongside them, and nothing here checks
        /// that a value matches an existing row.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? L_Database_REF { get => _L_Database_REF; set => SetValue(ref _L_Database_REF, value, "L_Database_REF"); }
        private Guid? _L_Database_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? L_TableDir_REF { get => _L_TableDir_REF; set => SetValue(ref _L_TableDir_REF, value, "L_TableDir_REF"); }
        private Guid? _L_TableDir_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? L_Record_REF { get => _L_Record_REF; set => SetValue(ref _L_Record_REF, value, "L_Record_REF"); }
        private Guid? _L_Record_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? L_Reference_REF { get => _L_Reference_REF; set => SetValue(ref _L_Reference_REF, value, "L_Reference_REF"); }
        private Guid? _L_Reference_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string L_Key { get => _L_Key; set => SetValue(ref _L_Key, value, "L_Key"); }
        private string _L_Key;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string L_Type { get => _L_Type; set => SetValue(ref _L_Type, value, "L_Type"); }
        private string _L_Type;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string L_Status { get => _L_Status; set => SetValue(ref _L_Status, value, "L_Status"); }
        private string _L_Status;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? L_DateTime { get => _L_DateTime; set => SetValue(ref _L_DateTime, value, "L_DateTime"); }
        private DateTime? _L_DateTime;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string L_User { get => _L_User; set => SetValue(ref _L_User, value, "L_User"); }
        private string _L_User;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string L_Workstation { get => _L_Workstation; set => SetValue(ref _L_Workstation, value, "L_Workstation"); }
        private string _L_Workstation;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string L_Appendix { get => _L_Appendix; set => SetValue(ref _L_Appendix, value, "L_Appendix"); }
        private string _L_Appendix;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string L_Version { get => _L_Version; set => SetValue(ref _L_Version, value, "L_Version"); }
        private string _L_Version;

        /// <summary>
        /// L_GUID is a second Guid? next to the key L_PK. Its attribute does not mark it as a key,
        /// so the model alone does not require it to be unique or set.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? L_GUID { get => _L_GUID; set => SetValue(ref _L_GUID, value, "L_GUID"); }
        private Guid? _L_GUID;

        /// <summary>
        /// L_Count, L_Start, L_Max and L_Step are all int? and unrelated in this class. For
        /// example, nothing here rejects L_Start = 10 with L_Max = 5, or a null L_Step alongside a
        /// set L_Count.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? L_Count { get => _L_Count; set => SetValue(ref _L_Count, value, "L_Count"); }
        private int? _L_Count;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? L_Start { get => _L_Start; set => SetValue(ref _L_Start, value, "L_Start"); }
        private int? _L_Start;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? L_Max { get => _L_Max; set => SetValue(ref _L_Max, value, "L_Max"); }
        private int? _L_Max;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? L_Step { get => _L_Step; set => SetValue(ref _L_Step, value, "L_Step"); }
        private int? _L_Step;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string L_Result { get => _L_Result; set => SetValue(ref _L_Result, value, "L_Result"); }
        private string _L_Result;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string L_Memo { get => _L_Memo; set => SetValue(ref _L_Memo, value, "L_Memo"); }
        private string _L_Memo;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? L_SortOrder { get => _L_SortOrder; set => SetValue(ref _L_SortOrder, value, "L_SortOrder"); }
        private int? _L_SortOrder;

        /// <summary>
        /// decimal? like the SysData columns of METACOL and METAIDX. A double must be cast
        /// explicitly, for example (decimal)2.5 to 2.5m, before it can be assigned.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? L_SysData { get => _L_SysData; set => SetValue(ref _L_SysData, value, "L_SysData"); }
        private decimal? _L_SysData;

        /// <summary>
        /// L_Deleted and L_TimeStamp close the class with the same DateTime? types as MC_Deleted
        /// and MC_TimeStamp, so shared code can treat these columns alike across the three
        /// entities.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? L_Deleted { get => _L_Deleted; set => SetValue(ref _L_Deleted, value, "L_Deleted"); }
        private DateTime? _L_Deleted;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? L_TimeStamp { get => _L_TimeStamp; set => SetValue(ref _L_TimeStamp, value, "L_TimeStamp"); }
        private DateTime? _L_TimeStamp;
    }
}
