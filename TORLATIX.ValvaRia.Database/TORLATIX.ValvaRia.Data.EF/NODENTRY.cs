// Generated from the NODENTRY table columns of 009's Legacy/WCUSER classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>NODENTRY row of the user (project) database.</summary>
    [EdmEntityType(NamespaceName = "WCUSERModel", Name = "NODENTRY")]
    [Serializable]
    public partial class NODENTRY : TrackedEntity
    {
        /// <summary>
        /// The only property marked EntityKeyProperty = true, so Entity Framework tells NODENTRY
        /// rows apart by this Guid alone. Every row the context tracks needs a distinct value here.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid NOE_PK { get => _NOE_PK; set => SetValue(ref _NOE_PK, value, "NOE_PK"); }
        /// <summary>
        /// SetValue receives this backing field by ref, while the getter reads it directly, so
        /// reads never pass through SetValue. Because the class is [Serializable], field-based
        /// serializers write these private fields rather than the properties, so renaming a backing
        /// field changes the serialized form.
        /// </summary>
        private Guid _NOE_PK;

        /// <summary>
        /// This is a non-nullable Guid, unlike NOE_Section_REF further down, so it can never hold
        /// null. The IsNullable = false flag agrees with the C# type.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        public Guid NOE_Node_FK { get => _NOE_Node_FK; set => SetValue(ref _NOE_Node_FK, value, "NOE_Node_FK"); }
        private Guid _NOE_Node_FK;

        /// <summary>
        /// Every setter hands SetValue its name as a string literal, not nameof. If a property is
        /// renamed, the literal must be renamed with it, because the compiler never checks that the
        /// two match.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOE_Key { get => _NOE_Key; set => SetValue(ref _NOE_Key, value, "NOE_Key"); }
        private string _NOE_Key;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOE_Type { get => _NOE_Type; set => SetValue(ref _NOE_Type, value, "NOE_Type"); }
        private string _NOE_Type;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOE_Tee { get => _NOE_Tee; set => SetValue(ref _NOE_Tee, value, "NOE_Tee"); }
        private string _NOE_Tee;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOE_State { get => _NOE_State; set => SetValue(ref _NOE_State, value, "NOE_State"); }
        private string _NOE_State;

        /// <summary>
        /// int? keeps "no value" apart from zero: assigning null stores null, while 0 is a real
        /// value. Readers must test HasValue before .Value, which throws InvalidOperationException
        /// when the value is null.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? NOE_ClockPosition { get => _NOE_ClockPosition; set => SetValue(ref _NOE_ClockPosition, value, "NOE_ClockPosition"); }
        private int? _NOE_ClockPosition;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOE_Observation { get => _NOE_Observation; set => SetValue(ref _NOE_Observation, value, "NOE_Observation"); }
        private string _NOE_Observation;

        /// <summary>
        /// NOE_Shape and NOE_Shape_WKT are separate columns. Setting one never updates the other.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOE_Shape { get => _NOE_Shape; set => SetValue(ref _NOE_Shape, value, "NOE_Shape"); }
        private string _NOE_Shape;

        /// <summary>
        /// decimal keeps base-10 digits exactly, so a size such as 0.1 read from the column comes
        /// back as 0.1 rather than a binary floating-point approximation.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? NOE_Size1 { get => _NOE_Size1; set => SetValue(ref _NOE_Size1, value, "NOE_Size1"); }
        private decimal? _NOE_Size1;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? NOE_Size2 { get => _NOE_Size2; set => SetValue(ref _NOE_Size2, value, "NOE_Size2"); }
        private decimal? _NOE_Size2;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? NOE_Height { get => _NOE_Height; set => SetValue(ref _NOE_Height, value, "NOE_Height"); }
        private decimal? _NOE_Height;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOE_Material { get => _NOE_Material; set => SetValue(ref _NOE_Material, value, "NOE_Material"); }
        private string _NOE_Material;

        /// <summary>
        /// NOE_Drop and NOE_BackDrop are independent nullable decimals. This class derives neither
        /// from the other.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? NOE_Drop { get => _NOE_Drop; set => SetValue(ref _NOE_Drop, value, "NOE_Drop"); }
        private decimal? _NOE_Drop;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? NOE_BackDrop { get => _NOE_BackDrop; set => SetValue(ref _NOE_BackDrop, value, "NOE_BackDrop"); }
        private decimal? _NOE_BackDrop;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? NOE_BendClkH { get => _NOE_BendClkH; set => SetValue(ref _NOE_BendClkH, value, "NOE_BendClkH"); }
        private decimal? _NOE_BendClkH;

        /// <summary>
        /// No range check is made here, so a negative angle or one above 360 is stored exactly as
        /// assigned.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? NOE_JointAngle { get => _NOE_JointAngle; set => SetValue(ref _NOE_JointAngle, value, "NOE_JointAngle"); }
        private decimal? _NOE_JointAngle;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? NOE_TangentAngle { get => _NOE_TangentAngle; set => SetValue(ref _NOE_TangentAngle, value, "NOE_TangentAngle"); }
        private decimal? _NOE_TangentAngle;

        /// <summary>
        /// This text is held as a plain string with no parsing, so an ill-formed value is stored as
        /// given and only fails wherever it is later read.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOE_ConnectionVector_WKT { get => _NOE_ConnectionVector_WKT; set => SetValue(ref _NOE_ConnectionVector_WKT, value, "NOE_ConnectionVector_WKT"); }
        private string _NOE_ConnectionVector_WKT;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOE_Fixing { get => _NOE_Fixing; set => SetValue(ref _NOE_Fixing, value, "NOE_Fixing"); }
        private string _NOE_Fixing;

        /// <summary>
        /// A nullable Guid with no navigation property declared for it in this class. Here it is
        /// only a scalar, and reading it never brings in a related row.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? NOE_Section_REF { get => _NOE_Section_REF; set => SetValue(ref _NOE_Section_REF, value, "NOE_Section_REF"); }
        private Guid? _NOE_Section_REF;

        /// <summary>
        /// Stored separately from NOE_Section_REF, and nothing in this class keeps the two
        /// consistent. Clearing the reference leaves this text unchanged.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOE_SectionType { get => _NOE_SectionType; set => SetValue(ref _NOE_SectionType, value, "NOE_SectionType"); }
        private string _NOE_SectionType;

        /// <summary>
        /// NOE_FlowFrom and NOE_FlowTo are free strings that are never compared with each other.
        /// Equal or empty values are accepted.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOE_FlowFrom { get => _NOE_FlowFrom; set => SetValue(ref _NOE_FlowFrom, value, "NOE_FlowFrom"); }
        private string _NOE_FlowFrom;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOE_FlowTo { get => _NOE_FlowTo; set => SetValue(ref _NOE_FlowTo, value, "NOE_FlowTo"); }
        private string _NOE_FlowTo;

        /// <summary>
        /// The condition columns are independent strings. No particular set of values is enforced
        /// here.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOE_PipeCondition { get => _NOE_PipeCondition; set => SetValue(ref _NOE_PipeCondition, value, "NOE_PipeCondition"); }
        private string _NOE_PipeCondition;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOE_SealCondition { get => _NOE_SealCondition; set => SetValue(ref _NOE_SealCondition, value, "NOE_SealCondition"); }
        private string _NOE_SealCondition;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOE_SpecialCondition { get => _NOE_SpecialCondition; set => SetValue(ref _NOE_SpecialCondition, value, "NOE_SpecialCondition"); }
        private string _NOE_SpecialCondition;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOE_StructureID { get => _NOE_StructureID; set => SetValue(ref _NOE_StructureID, value, "NOE_StructureID"); }
        private string _NOE_StructureID;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOE_Shape_WKT { get => _NOE_Shape_WKT; set => SetValue(ref _NOE_Shape_WKT, value, "NOE_Shape_WKT"); }
        private string _NOE_Shape_WKT;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOE_Memo { get => _NOE_Memo; set => SetValue(ref _NOE_Memo, value, "NOE_Memo"); }
        private string _NOE_Memo;

        /// <summary>
        /// NOE_DepthToInvert and NOE_InvertLevel are stored separately, and neither is computed
        /// from the other. Setting one leaves the other as it was.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? NOE_DepthToInvert { get => _NOE_DepthToInvert; set => SetValue(ref _NOE_DepthToInvert, value, "NOE_DepthToInvert"); }
        private decimal? _NOE_DepthToInvert;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? NOE_InvertLevel { get => _NOE_InvertLevel; set => SetValue(ref _NOE_InvertLevel, value, "NOE_InvertLevel"); }
        private decimal? _NOE_InvertLevel;

        /// <summary>
        /// NOE_Lining, NOE_LiningMaterial and NOE_LiningType are three unrelated strings as far as
        /// this class goes. Any of them may be null while the others are set.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOE_Lining { get => _NOE_Lining; set => SetValue(ref _NOE_Lining, value, "NOE_Lining"); }
        private string _NOE_Lining;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOE_LiningMaterial { get => _NOE_LiningMaterial; set => SetValue(ref _NOE_LiningMaterial, value, "NOE_LiningMaterial"); }
        private string _NOE_LiningMaterial;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOE_LiningType { get => _NOE_LiningType; set => SetValue(ref _NOE_LiningType, value, "NOE_LiningType"); }
        private string _NOE_LiningType;

        /// <summary>
        /// The casing here is "Backdrop", whereas NOE_BackDrop above uses "BackDrop". Each SetValue
        /// literal must match its own property's exact spelling.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? NOE_BackdropDia { get => _NOE_BackdropDia; set => SetValue(ref _NOE_BackdropDia, value, "NOE_BackdropDia"); }
        private decimal? _NOE_BackdropDia;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOE_Importance { get => _NOE_Importance; set => SetValue(ref _NOE_Importance, value, "NOE_Importance"); }
        private string _NOE_Importance;

        /// <summary>
        /// NOE_Grade is numeric while NOE_GradeType is text, and neither is validated against the
        /// other.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? NOE_Grade { get => _NOE_Grade; set => SetValue(ref _NOE_Grade, value, "NOE_Grade"); }
        private int? _NOE_Grade;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOE_GradeType { get => _NOE_GradeType; set => SetValue(ref _NOE_GradeType, value, "NOE_GradeType"); }
        private string _NOE_GradeType;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? NOE_DepthFlow { get => _NOE_DepthFlow; set => SetValue(ref _NOE_DepthFlow, value, "NOE_DepthFlow"); }
        private decimal? _NOE_DepthFlow;

        /// <summary>
        /// This is a string, not a bool, so callers must compare text. Null, empty and any other
        /// value are all stored without change.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOE_RequiresAttention { get => _NOE_RequiresAttention; set => SetValue(ref _NOE_RequiresAttention, value, "NOE_RequiresAttention"); }
        private string _NOE_RequiresAttention;

        /// <summary>
        /// Unlike NOE_Section_REF, this reference is a string, so its value need not be a Guid at
        /// all.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOE_Foreign_REF { get => _NOE_Foreign_REF; set => SetValue(ref _NOE_Foreign_REF, value, "NOE_Foreign_REF"); }
        private string _NOE_Foreign_REF;

        /// <summary>
        /// In LINQ to Objects, ascending order puts null before any number. For example, the values
        /// 3, null and 1 sort to null, 1, 3, so rows with no sort order come first.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? NOE_SortOrder { get => _NOE_SortOrder; set => SetValue(ref _NOE_SortOrder, value, "NOE_SortOrder"); }
        private int? _NOE_SortOrder;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? NOE_SysData { get => _NOE_SysData; set => SetValue(ref _NOE_SysData, value, "NOE_SysData"); }
        private decimal? _NOE_SysData;

        /// <summary>
        /// The DateTime is stored exactly as assigned, Kind included. No time-zone conversion
        /// happens in this class.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? NOE_Deleted { get => _NOE_Deleted; set => SetValue(ref _NOE_Deleted, value, "NOE_Deleted"); }
        private DateTime? _NOE_Deleted;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? NOE_TimeStamp { get => _NOE_TimeStamp; set => SetValue(ref _NOE_TimeStamp, value, "NOE_TimeStamp"); }
        private DateTime? _NOE_TimeStamp;

        /// <summary>
        /// This navigation property is bound to the FK_NODENTRY_NODE association of WCUSERModel.
        /// The relationship and role strings must match the model exactly, since a mismatch only
        /// surfaces at runtime when the property is used.
        /// </summary>
        [EdmRelationshipNavigationProperty("WCUSERModel", "FK_NODENTRY_NODE", "NODE")]
        public NODE NODE
        {
            // Value can be null, for example when no NODE is related or none has been loaded, so
            // callers must test it before use.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<NODE>("WCUSERModel.FK_NODENTRY_NODE", "NODE").Value; }
            // Assigning Value changes the relationship held by the RelationshipManager, not any
            // backing field of this class. Assigning null removes the related NODE from the
            // reference.
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<NODE>("WCUSERModel.FK_NODENTRY_NODE", "NODE").Value = value; }
        }

        /// <summary>
        /// Exposes the EntityReference itself, for callers that need Load, IsLoaded or EntityKey
        /// rather than only the related object.
        /// </summary>
        public EntityReference<NODE> NODEReference
        {
            // Uses the same relationship and role strings as the NODE property, so both members
            // work on one reference. Changing the strings in one place but not the other would
            // make them point at different relationships.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<NODE>("WCUSERModel.FK_NODENTRY_NODE", "NODE"); }
            set
            {
                // A null value is ignored, so assigning null here leaves the current reference
                // untouched. To clear the related NODE, set the NODE property to null instead.
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<NODE>("WCUSERModel.FK_NODENTRY_NODE", "NODE", value);
                }
            }
        }
    }
}
