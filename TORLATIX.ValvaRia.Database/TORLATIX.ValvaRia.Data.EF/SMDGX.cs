// Generated from the SMDGX table columns of 009's Legacy/WCMETA classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>SMDGX row of the meta database.</summary>
    [EdmEntityType(NamespaceName = "WCMETAModel", Name = "SMDGX")]
    [Serializable]
    public partial class SMDGX : TrackedEntity
    {
        /// <summary>
        /// SDX_PK is the entity key and the only property marked EntityKeyProperty = true.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid SDX_PK { get => _SDX_PK; set => SetValue(ref _SDX_PK, value, "SDX_PK"); }
        private Guid _SDX_PK;

        /// <summary>
        /// This property has the same Guid? type as SM_Rehab_FK in SINGLEMETHOD, so a value copies
        /// across without conversion.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? SDX_Rehab_FK { get => _SDX_Rehab_FK; set => SetValue(ref _SDX_Rehab_FK, value, "SDX_Rehab_FK"); }
        private Guid? _SDX_Rehab_FK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string SDX_Key { get => _SDX_Key; set => SetValue(ref _SDX_Key, value, "SDX_Key"); }
        private string _SDX_Key;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string SDX_Type { get => _SDX_Type; set => SetValue(ref _SDX_Type, value, "SDX_Type"); }
        private string _SDX_Type;

        /// <summary>
        /// SDX_MethodGroup_FK and SDX_SingleMethod_FK are both nullable. A row may set one, both or
        /// neither, and nothing here makes them exclusive.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? SDX_MethodGroup_FK { get => _SDX_MethodGroup_FK; set => SetValue(ref _SDX_MethodGroup_FK, value, "SDX_MethodGroup_FK"); }
        private Guid? _SDX_MethodGroup_FK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? SDX_SingleMethod_FK { get => _SDX_SingleMethod_FK; set => SetValue(ref _SDX_SingleMethod_FK, value, "SDX_SingleMethod_FK"); }
        private Guid? _SDX_SingleMethod_FK;

        /// <summary>
        /// Besides the key, SDX_Catalog_REF is the only required value: it has IsNullable = false
        /// and a non-nullable Guid.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        public Guid SDX_Catalog_REF { get => _SDX_Catalog_REF; set => SetValue(ref _SDX_Catalog_REF, value, "SDX_Catalog_REF"); }
        private Guid _SDX_Catalog_REF;

        /// <summary>
        /// SDX_BaseCode_REF and SDX_CharExt_REF are optional Guids. Null means no reference.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? SDX_BaseCode_REF { get => _SDX_BaseCode_REF; set => SetValue(ref _SDX_BaseCode_REF, value, "SDX_BaseCode_REF"); }
        private Guid? _SDX_BaseCode_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? SDX_CharExt_REF { get => _SDX_CharExt_REF; set => SetValue(ref _SDX_CharExt_REF, value, "SDX_CharExt_REF"); }
        private Guid? _SDX_CharExt_REF;

        /// <summary>
        /// SDX_DefectMask and SDX_DefectCode are separate text columns, and nothing in this class
        /// derives one from the other.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string SDX_DefectMask { get => _SDX_DefectMask; set => SetValue(ref _SDX_DefectMask, value, "SDX_DefectMask"); }
        private string _SDX_DefectMask;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string SDX_DefectCode { get => _SDX_DefectCode; set => SetValue(ref _SDX_DefectCode, value, "SDX_DefectCode"); }
        private string _SDX_DefectCode;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string SDX_Observation { get => _SDX_Observation; set => SetValue(ref _SDX_Observation, value, "SDX_Observation"); }
        private string _SDX_Observation;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string SDX_Material { get => _SDX_Material; set => SetValue(ref _SDX_Material, value, "SDX_Material"); }
        private string _SDX_Material;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string SDX_Shape { get => _SDX_Shape; set => SetValue(ref _SDX_Shape, value, "SDX_Shape"); }
        private string _SDX_Shape;

        /// <summary>
        /// SDX_Size1 and SDX_Size2 are exact decimals with no unit column of their own in this
        /// class.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? SDX_Size1 { get => _SDX_Size1; set => SetValue(ref _SDX_Size1, value, "SDX_Size1"); }
        private decimal? _SDX_Size1;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? SDX_Size2 { get => _SDX_Size2; set => SetValue(ref _SDX_Size2, value, "SDX_Size2"); }
        private decimal? _SDX_Size2;

        /// <summary>
        /// SDX_Construction is a nullable int, so null stays distinct from 0.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? SDX_Construction { get => _SDX_Construction; set => SetValue(ref _SDX_Construction, value, "SDX_Construction"); }
        private int? _SDX_Construction;

        /// <summary>
        /// SDX_ObjectType, SDX_WholeLength, SDX_DefaultLength, SDX_AttributeLimit and
        /// SDX_Accessible have the same CLR types as their SM_ counterparts in SINGLEMETHOD.
        /// Assigning between them needs no cast.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public long? SDX_ObjectType { get => _SDX_ObjectType; set => SetValue(ref _SDX_ObjectType, value, "SDX_ObjectType"); }
        private long? _SDX_ObjectType;

        /// <summary>
        /// A three-state bool?. `== true` treats null as false.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? SDX_WholeLength { get => _SDX_WholeLength; set => SetValue(ref _SDX_WholeLength, value, "SDX_WholeLength"); }
        private bool? _SDX_WholeLength;

        /// <summary>
        /// Unlike SINGLEMETHOD, this class has no DefaultLengthUnit column, so a length copied from
        /// here carries no unit with it.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? SDX_DefaultLength { get => _SDX_DefaultLength; set => SetValue(ref _SDX_DefaultLength, value, "SDX_DefaultLength"); }
        private decimal? _SDX_DefaultLength;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? SDX_AttributeLimit { get => _SDX_AttributeLimit; set => SetValue(ref _SDX_AttributeLimit, value, "SDX_AttributeLimit"); }
        private decimal? _SDX_AttributeLimit;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string SDX_Accessible { get => _SDX_Accessible; set => SetValue(ref _SDX_Accessible, value, "SDX_Accessible"); }
        private string _SDX_Accessible;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string SDX_Standard { get => _SDX_Standard; set => SetValue(ref _SDX_Standard, value, "SDX_Standard"); }
        private string _SDX_Standard;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string SDX_Memo { get => _SDX_Memo; set => SetValue(ref _SDX_Memo, value, "SDX_Memo"); }
        private string _SDX_Memo;

        /// <summary>
        /// SDX_Control is 64-bit like TX_Control. Narrowing it to int wraps values above
        /// 2,147,483,647.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public long? SDX_Control { get => _SDX_Control; set => SetValue(ref _SDX_Control, value, "SDX_Control"); }
        private long? _SDX_Control;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string SDX_EvalGroup { get => _SDX_EvalGroup; set => SetValue(ref _SDX_EvalGroup, value, "SDX_EvalGroup"); }
        private string _SDX_EvalGroup;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string SDX_DefectGroup { get => _SDX_DefectGroup; set => SetValue(ref _SDX_DefectGroup, value, "SDX_DefectGroup"); }
        private string _SDX_DefectGroup;

        /// <summary>
        /// A text group column alongside SDX_EvalGroup and SDX_DefectGroup. SINGLEMETHOD has no
        /// column of this name.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string SDX_TiffanyGroup { get => _SDX_TiffanyGroup; set => SetValue(ref _SDX_TiffanyGroup, value, "SDX_TiffanyGroup"); }
        private string _SDX_TiffanyGroup;

        /// <summary>
        /// A nullable int, so a row with no priority reads back as null, not 0.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? SDX_Priority { get => _SDX_Priority; set => SetValue(ref _SDX_Priority, value, "SDX_Priority"); }
        private int? _SDX_Priority;

        /// <summary>
        /// SDX_Action1 through SDX_Action3 are three independent nullable text columns.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string SDX_Action1 { get => _SDX_Action1; set => SetValue(ref _SDX_Action1, value, "SDX_Action1"); }
        private string _SDX_Action1;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string SDX_Action2 { get => _SDX_Action2; set => SetValue(ref _SDX_Action2, value, "SDX_Action2"); }
        private string _SDX_Action2;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string SDX_Action3 { get => _SDX_Action3; set => SetValue(ref _SDX_Action3, value, "SDX_Action3"); }
        private string _SDX_Action3;

        /// <summary>
        /// A null sort order is left for the ordering code to place.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? SDX_SortOrder { get => _SDX_SortOrder; set => SetValue(ref _SDX_SortOrder, value, "SDX_SortOrder"); }
        private int? _SDX_SortOrder;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? SDX_SysData { get => _SDX_SysData; set => SetValue(ref _SDX_SysData, value, "SDX_SysData"); }
        private decimal? _SDX_SysData;

        /// <summary>
        /// A nullable date. This class applies no filter on it.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? SDX_Deleted { get => _SDX_Deleted; set => SetValue(ref _SDX_Deleted, value, "SDX_Deleted"); }
        private DateTime? _SDX_Deleted;

        /// <summary>
        /// Typed DateTime? rather than byte[], and set through the same SetValue path as every
        /// other column.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? SDX_TimeStamp { get => _SDX_TimeStamp; set => SetValue(ref _SDX_TimeStamp, value, "SDX_TimeStamp"); }
        /// <summary>
        /// The enclosing class is [Serializable], so this field and every other backing field are
        /// included when a field-based serializer writes the object.
        /// </summary>
        private DateTime? _SDX_TimeStamp;
    }
}
