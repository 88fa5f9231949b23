// Generated from the NODBLDG table columns of 009's Legacy/WCUSER classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>NODBLDG row of the user (project) database.</summary>
    [EdmEntityType(NamespaceName = "WCUSERModel", Name = "NODBLDG")]
    [Serializable]
    public partial class NODBLDG : TrackedEntity
    {
        /// <summary>
        /// NOB_PK is the key and the only property the model uses for identity. Every property here
        /// reads its field directly and writes through SetValue with its own name as a literal.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid NOB_PK { get => _NOB_PK; set => SetValue(ref _NOB_PK, value, "NOB_PK"); }
        /// <summary>
        /// Backing field of the key. It is private, so outside code reaches it only through NOB_PK.
        /// </summary>
        private Guid _NOB_PK;

        /// <summary>
        /// NOB_Node_FK is the only required column besides the key; every other column of this
        /// class is nullable.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        public Guid NOB_Node_FK { get => _NOB_Node_FK; set => SetValue(ref _NOB_Node_FK, value, "NOB_Node_FK"); }
        private Guid _NOB_Node_FK;

        /// <summary>
        /// A nullable Guid, so a row may have no building reference. The same holds for
        /// NOB_Manufacturer_REF, NOB_Cover_REF, NOB_Entry_REF and NOB_Point_REF below.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? NOB_Building_REF { get => _NOB_Building_REF; set => SetValue(ref _NOB_Building_REF, value, "NOB_Building_REF"); }
        private Guid? _NOB_Building_REF;

        /// <summary>
        /// Free text that may be null, with no format enforced here.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOB_Key { get => _NOB_Key; set => SetValue(ref _NOB_Key, value, "NOB_Key"); }
        private string _NOB_Key;

        /// <summary>
        /// Held as text. NOB_BuildingType below is also text, and nothing here links the two.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOB_Type { get => _NOB_Type; set => SetValue(ref _NOB_Type, value, "NOB_Type"); }
        private string _NOB_Type;

        /// <summary>
        /// NOB_Number is a string, not a number type, so sorting by it is text order: "10" comes
        /// before "9".
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOB_Number { get => _NOB_Number; set => SetValue(ref _NOB_Number, value, "NOB_Number"); }
        private string _NOB_Number;

        /// <summary>
        /// The accessors only store the Guid; no lookup of the referenced row happens here.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? NOB_Manufacturer_REF { get => _NOB_Manufacturer_REF; set => SetValue(ref _NOB_Manufacturer_REF, value, "NOB_Manufacturer_REF"); }
        private Guid? _NOB_Manufacturer_REF;

        /// <summary>
        /// Building type and class, inventory number, function, object and object type are all
        /// nullable text, with no check in the accessors.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOB_BuildingType { get => _NOB_BuildingType; set => SetValue(ref _NOB_BuildingType, value, "NOB_BuildingType"); }
        private string _NOB_BuildingType;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOB_BuildingClass { get => _NOB_BuildingClass; set => SetValue(ref _NOB_BuildingClass, value, "NOB_BuildingClass"); }
        private string _NOB_BuildingClass;

        /// <summary>
        /// Held as text, so leading zeros in a value such as "007" survive.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOB_InventoryNumber { get => _NOB_InventoryNumber; set => SetValue(ref _NOB_InventoryNumber, value, "NOB_InventoryNumber"); }
        private string _NOB_InventoryNumber;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOB_Function { get => _NOB_Function; set => SetValue(ref _NOB_Function, value, "NOB_Function"); }
        private string _NOB_Function;

        /// <summary>
        /// Object and object type are two text columns, and no link is kept between them.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOB_Object { get => _NOB_Object; set => SetValue(ref _NOB_Object, value, "NOB_Object"); }
        private string _NOB_Object;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOB_ObjectType { get => _NOB_ObjectType; set => SetValue(ref _NOB_ObjectType, value, "NOB_ObjectType"); }
        private string _NOB_ObjectType;

        /// <summary>
        /// First of twelve nullable decimal measures covering top cover, bottom cover, and top and
        /// bottom sizes and heights. Decimal keeps values such as 0.1 exact, unlike double.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? NOB_TopCoverSize1 { get => _NOB_TopCoverSize1; set => SetValue(ref _NOB_TopCoverSize1, value, "NOB_TopCoverSize1"); }
        private decimal? _NOB_TopCoverSize1;

        /// <summary>
        /// The two size columns are independent; nothing here derives one from the other or from a
        /// height.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? NOB_TopCoverSize2 { get => _NOB_TopCoverSize2; set => SetValue(ref _NOB_TopCoverSize2, value, "NOB_TopCoverSize2"); }
        private decimal? _NOB_TopCoverSize2;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? NOB_TopCoverHeight { get => _NOB_TopCoverHeight; set => SetValue(ref _NOB_TopCoverHeight, value, "NOB_TopCoverHeight"); }
        private decimal? _NOB_TopCoverHeight;

        /// <summary>
        /// The bottom cover trio mirrors the top cover trio above, with the same types and
        /// nullability.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? NOB_BottomCoverSize1 { get => _NOB_BottomCoverSize1; set => SetValue(ref _NOB_BottomCoverSize1, value, "NOB_BottomCoverSize1"); }
        private decimal? _NOB_BottomCoverSize1;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? NOB_BottomCoverSize2 { get => _NOB_BottomCoverSize2; set => SetValue(ref _NOB_BottomCoverSize2, value, "NOB_BottomCoverSize2"); }
        private decimal? _NOB_BottomCoverSize2;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? NOB_BottomCoverHeight { get => _NOB_BottomCoverHeight; set => SetValue(ref _NOB_BottomCoverHeight, value, "NOB_BottomCoverHeight"); }
        private decimal? _NOB_BottomCoverHeight;

        /// <summary>
        /// These six size and height columns repeat the cover pattern without the cover prefix. The
        /// accessors keep no relation between them and the cover values.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? NOB_TopSize1 { get => _NOB_TopSize1; set => SetValue(ref _NOB_TopSize1, value, "NOB_TopSize1"); }
        private decimal? _NOB_TopSize1;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? NOB_TopSize2 { get => _NOB_TopSize2; set => SetValue(ref _NOB_TopSize2, value, "NOB_TopSize2"); }
        private decimal? _NOB_TopSize2;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? NOB_TopHeight { get => _NOB_TopHeight; set => SetValue(ref _NOB_TopHeight, value, "NOB_TopHeight"); }
        private decimal? _NOB_TopHeight;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? NOB_BottomSize1 { get => _NOB_BottomSize1; set => SetValue(ref _NOB_BottomSize1, value, "NOB_BottomSize1"); }
        private decimal? _NOB_BottomSize1;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? NOB_BottomSize2 { get => _NOB_BottomSize2; set => SetValue(ref _NOB_BottomSize2, value, "NOB_BottomSize2"); }
        private decimal? _NOB_BottomSize2;

        /// <summary>
        /// The last of the twelve measure columns that began at NOB_TopCoverSize1.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? NOB_BottomHeight { get => _NOB_BottomHeight; set => SetValue(ref _NOB_BottomHeight, value, "NOB_BottomHeight"); }
        private decimal? _NOB_BottomHeight;

        /// <summary>
        /// A single nullable decimal; null and 0 stay distinct.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? NOB_SensorPosition { get => _NOB_SensorPosition; set => SetValue(ref _NOB_SensorPosition, value, "NOB_SensorPosition"); }
        private decimal? _NOB_SensorPosition;

        /// <summary>
        /// Material, protection, sealing and bypass are nullable text columns, and no value list is
        /// checked in the class.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOB_Material { get => _NOB_Material; set => SetValue(ref _NOB_Material, value, "NOB_Material"); }
        private string _NOB_Material;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOB_Protection { get => _NOB_Protection; set => SetValue(ref _NOB_Protection, value, "NOB_Protection"); }
        private string _NOB_Protection;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOB_Sealing { get => _NOB_Sealing; set => SetValue(ref _NOB_Sealing, value, "NOB_Sealing"); }
        private string _NOB_Sealing;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOB_Bypass { get => _NOB_Bypass; set => SetValue(ref _NOB_Bypass, value, "NOB_Bypass"); }
        private string _NOB_Bypass;

        /// <summary>
        /// The property name and the SetValue literal are spelt alike; a rename must change both,
        /// together with the model's column.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOB_Certifiacte { get => _NOB_Certifiacte; set => SetValue(ref _NOB_Certifiacte, value, "NOB_Certifiacte"); }
        private string _NOB_Certifiacte;

        /// <summary>
        /// A nullable int, and nothing in these accessors rejects a negative count.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? NOB_NumberOfCones { get => _NOB_NumberOfCones; set => SetValue(ref _NOB_NumberOfCones, value, "NOB_NumberOfCones"); }
        private int? _NOB_NumberOfCones;

        /// <summary>
        /// Cover, entry and point references are nullable Guids, unlike the required NOB_Node_FK.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? NOB_Cover_REF { get => _NOB_Cover_REF; set => SetValue(ref _NOB_Cover_REF, value, "NOB_Cover_REF"); }
        private Guid? _NOB_Cover_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? NOB_Entry_REF { get => _NOB_Entry_REF; set => SetValue(ref _NOB_Entry_REF, value, "NOB_Entry_REF"); }
        private Guid? _NOB_Entry_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? NOB_Point_REF { get => _NOB_Point_REF; set => SetValue(ref _NOB_Point_REF, value, "NOB_Point_REF"); }
        private Guid? _NOB_Point_REF;

        /// <summary>
        /// Inflow and outflow heights are separate nullable decimals, and nothing here compares
        /// them.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? NOB_InflowHeight { get => _NOB_InflowHeight; set => SetValue(ref _NOB_InflowHeight, value, "NOB_InflowHeight"); }
        private decimal? _NOB_InflowHeight;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? NOB_OutflowHeight { get => _NOB_OutflowHeight; set => SetValue(ref _NOB_OutflowHeight, value, "NOB_OutflowHeight"); }
        private decimal? _NOB_OutflowHeight;

        /// <summary>
        /// NOB_ConstructionDate and the text column below are separate. Nothing in these accessors
        /// keeps them in step, so one can be set while the other stays null.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? NOB_ConstructionDate { get => _NOB_ConstructionDate; set => SetValue(ref _NOB_ConstructionDate, value, "NOB_ConstructionDate"); }
        private DateTime? _NOB_ConstructionDate;

        /// <summary>
        /// A string column stored as given; the accessors parse nothing.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOB_ConstructionDateText { get => _NOB_ConstructionDateText; set => SetValue(ref _NOB_ConstructionDateText, value, "NOB_ConstructionDateText"); }
        private string _NOB_ConstructionDateText;

        /// <summary>
        /// Renew and startup dates are nullable DateTimes, like the construction date.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? NOB_RenewDate { get => _NOB_RenewDate; set => SetValue(ref _NOB_RenewDate, value, "NOB_RenewDate"); }
        private DateTime? _NOB_RenewDate;

        /// <summary>
        /// Nullable, and nothing here orders this date after the construction or renew dates.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? NOB_StartupDate { get => _NOB_StartupDate; set => SetValue(ref _NOB_StartupDate, value, "NOB_StartupDate"); }
        private DateTime? _NOB_StartupDate;

        /// <summary>
        /// Free text, and no list of states is checked here.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOB_DataState { get => _NOB_DataState; set => SetValue(ref _NOB_DataState, value, "NOB_DataState"); }
        private string _NOB_DataState;

        /// <summary>
        /// Memo text, with no length limit enforced by the accessors.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOB_Memo { get => _NOB_Memo; set => SetValue(ref _NOB_Memo, value, "NOB_Memo"); }
        private string _NOB_Memo;

        /// <summary>
        /// Surface, tank, extra, other and sensor surfaces are five separate nullable decimals, and
        /// the class computes no total from them.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? NOB_Surface { get => _NOB_Surface; set => SetValue(ref _NOB_Surface, value, "NOB_Surface"); }
        private decimal? _NOB_Surface;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? NOB_SurfaceTank { get => _NOB_SurfaceTank; set => SetValue(ref _NOB_SurfaceTank, value, "NOB_SurfaceTank"); }
        private decimal? _NOB_SurfaceTank;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? NOB_SurfaceExtra { get => _NOB_SurfaceExtra; set => SetValue(ref _NOB_SurfaceExtra, value, "NOB_SurfaceExtra"); }
        private decimal? _NOB_SurfaceExtra;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? NOB_SurfaceOther { get => _NOB_SurfaceOther; set => SetValue(ref _NOB_SurfaceOther, value, "NOB_SurfaceOther"); }
        private decimal? _NOB_SurfaceOther;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? NOB_SurfaceSensor { get => _NOB_SurfaceSensor; set => SetValue(ref _NOB_SurfaceSensor, value, "NOB_SurfaceSensor"); }
        private decimal? _NOB_SurfaceSensor;

        /// <summary>
        /// Volume and the two further volume columns are likewise independent nullable decimals,
        /// with no sum kept here.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? NOB_Volume { get => _NOB_Volume; set => SetValue(ref _NOB_Volume, value, "NOB_Volume"); }
        private decimal? _NOB_Volume;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? NOB_VolumeExtra { get => _NOB_VolumeExtra; set => SetValue(ref _NOB_VolumeExtra, value, "NOB_VolumeExtra"); }
        private decimal? _NOB_VolumeExtra;

        /// <summary>
        /// The name and the SetValue literal match as written; keep them and the model's column
        /// identical when editing.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? NOB_VolumnOther { get => _NOB_VolumnOther; set => SetValue(ref _NOB_VolumnOther, value, "NOB_VolumnOther"); }
        private decimal? _NOB_VolumnOther;

        /// <summary>
        /// NOB_InletBranches is an int, while NOB_InletLists below is text, and nothing here ties
        /// the two together.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? NOB_InletBranches { get => _NOB_InletBranches; set => SetValue(ref _NOB_InletBranches, value, "NOB_InletBranches"); }
        private int? _NOB_InletBranches;

        /// <summary>
        /// A text column; the accessors neither split nor parse it.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOB_InletLists { get => _NOB_InletLists; set => SetValue(ref _NOB_InletLists, value, "NOB_InletLists"); }
        private string _NOB_InletLists;

        /// <summary>
        /// Held as text, unlike the Guid-typed _REF columns above, so a query on it passes a
        /// string.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOB_Foreign_REF { get => _NOB_Foreign_REF; set => SetValue(ref _NOB_Foreign_REF, value, "NOB_Foreign_REF"); }
        private string _NOB_Foreign_REF;

        /// <summary>
        /// The last four columns (SortOrder, SysData, Deleted and TimeStamp) close this class as
        /// they do METAOBJ, METHODGROUP and NODATTR, and null is allowed in each.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? NOB_SortOrder { get => _NOB_SortOrder; set => SetValue(ref _NOB_SortOrder, value, "NOB_SortOrder"); }
        private int? _NOB_SortOrder;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? NOB_SysData { get => _NOB_SysData; set => SetValue(ref _NOB_SysData, value, "NOB_SysData"); }
        private decimal? _NOB_SysData;

        /// <summary>
        /// A nullable DateTime; null is an ordinary state that the accessors do not interpret.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? NOB_Deleted { get => _NOB_Deleted; set => SetValue(ref _NOB_Deleted, value, "NOB_Deleted"); }
        private DateTime? _NOB_Deleted;

        /// <summary>
        /// The last property of the class. Its field below, like every backing field here, is
        /// private and not marked NonSerialized, so it is part of the Serializable state.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? NOB_TimeStamp { get => _NOB_TimeStamp; set => SetValue(ref _NOB_TimeStamp, value, "NOB_TimeStamp"); }
        private DateTime? _NOB_TimeStamp;
    }
}
