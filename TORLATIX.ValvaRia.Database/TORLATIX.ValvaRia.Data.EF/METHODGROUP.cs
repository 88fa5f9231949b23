// Generated from the METHODGROUP table columns of 009's Legacy/WCMETA classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>METHODGROUP row of the meta database.</summary>
    [EdmEntityType(NamespaceName = "WCMETAModel", Name = "METHODGROUP")]
    [Serializable]
    public partial class METHODGROUP : TrackedEntity
    {
        /// <summary>
        /// MG_PK is the sole key of the row. Every property below follows the same pattern: a plain
        /// field read and a SetValue write that carries the column name as a literal.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid MG_PK { get => _MG_PK; set => SetValue(ref _MG_PK, value, "MG_PK"); }
        private Guid _MG_PK;

        /// <summary>
        /// Every other Guid column in this class is nullable too, so a method group row can exist
        /// with none of its Guid references set.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? MG_Rehab_FK { get => _MG_Rehab_FK; set => SetValue(ref _MG_Rehab_FK, value, "MG_Rehab_FK"); }
        private Guid? _MG_Rehab_FK;

        /// <summary>
        /// Nullable, so a row may carry no value here. Nothing in this class checks that the value
        /// differs from MG_PK.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? MG_MethodGroup_REF { get => _MG_MethodGroup_REF; set => SetValue(ref _MG_MethodGroup_REF, value, "MG_MethodGroup_REF"); }
        private Guid? _MG_MethodGroup_REF;

        /// <summary>
        /// MG_Key, together with the type, cost type, evaluation group and defect group columns
        /// below, is free text with no length or value rule in the class.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MG_Key { get => _MG_Key; set => SetValue(ref _MG_Key, value, "MG_Key"); }
        private string _MG_Key;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MG_Type { get => _MG_Type; set => SetValue(ref _MG_Type, value, "MG_Type"); }
        private string _MG_Type;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MG_CostType { get => _MG_CostType; set => SetValue(ref _MG_CostType, value, "MG_CostType"); }
        private string _MG_CostType;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MG_EvalGroup { get => _MG_EvalGroup; set => SetValue(ref _MG_EvalGroup, value, "MG_EvalGroup"); }
        private string _MG_EvalGroup;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MG_DefectGroup { get => _MG_DefectGroup; set => SetValue(ref _MG_DefectGroup, value, "MG_DefectGroup"); }
        private string _MG_DefectGroup;

        /// <summary>
        /// MG_Number is an int, while MG_Position just below is text, so only the former sorts
        /// numerically.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? MG_Number { get => _MG_Number; set => SetValue(ref _MG_Number, value, "MG_Number"); }
        private int? _MG_Number;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MG_Position { get => _MG_Position; set => SetValue(ref _MG_Position, value, "MG_Position"); }
        private string _MG_Position;

        /// <summary>
        /// MG_Text1 to MG_Text3 are independent; nothing in these accessors ties one to another.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MG_Text1 { get => _MG_Text1; set => SetValue(ref _MG_Text1, value, "MG_Text1"); }
        private string _MG_Text1;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MG_Text2 { get => _MG_Text2; set => SetValue(ref _MG_Text2, value, "MG_Text2"); }
        private string _MG_Text2;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MG_Text3 { get => _MG_Text3; set => SetValue(ref _MG_Text3, value, "MG_Text3"); }
        private string _MG_Text3;

        /// <summary>
        /// A nullable decimal. Null and zero are different states, and the accessors treat neither
        /// specially.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? MG_Lifetime { get => _MG_Lifetime; set => SetValue(ref _MG_Lifetime, value, "MG_Lifetime"); }
        private decimal? _MG_Lifetime;

        /// <summary>
        /// MG_Level is a nullable int, and nothing in these accessors checks its range.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? MG_Level { get => _MG_Level; set => SetValue(ref _MG_Level, value, "MG_Level"); }
        private int? _MG_Level;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MG_Standard { get => _MG_Standard; set => SetValue(ref _MG_Standard, value, "MG_Standard"); }
        private string _MG_Standard;

        /// <summary>
        /// The colour is held as a nullable int, and the accessors do no conversion.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? MG_Color { get => _MG_Color; set => SetValue(ref _MG_Color, value, "MG_Color"); }
        private int? _MG_Color;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MG_Symbol { get => _MG_Symbol; set => SetValue(ref _MG_Symbol, value, "MG_Symbol"); }
        private string _MG_Symbol;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MG_Memo { get => _MG_Memo; set => SetValue(ref _MG_Memo, value, "MG_Memo"); }
        private string _MG_Memo;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? MG_SmDgX_REF { get => _MG_SmDgX_REF; set => SetValue(ref _MG_SmDgX_REF, value, "MG_SmDgX_REF"); }
        private Guid? _MG_SmDgX_REF;

        /// <summary>
        /// A null sort order is allowed; where such rows fall in an ordered query is left to the
        /// query.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? MG_SortOrder { get => _MG_SortOrder; set => SetValue(ref _MG_SortOrder, value, "MG_SortOrder"); }
        private int? _MG_SortOrder;

        /// <summary>
        /// MG_SysData, MG_Deleted and MG_TimeStamp close this class, the same closing set found in
        /// METAOBJ, NODATTR and NODBLDG.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? MG_SysData { get => _MG_SysData; set => SetValue(ref _MG_SysData, value, "MG_SysData"); }
        private decimal? _MG_SysData;

        /// <summary>
        /// A nullable DateTime; the accessors give null no meaning of their own.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? MG_Deleted { get => _MG_Deleted; set => SetValue(ref _MG_Deleted, value, "MG_Deleted"); }
        private DateTime? _MG_Deleted;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? MG_TimeStamp { get => _MG_TimeStamp; set => SetValue(ref _MG_TimeStamp, value, "MG_TimeStamp"); }
        /// <summary>
        /// Like every backing field here, this is private and assigned through SetValue by its
        /// property.
        /// </summary>
        private DateTime? _MG_TimeStamp;
    }
}
