// Generated from the NODPART table columns of 009's Legacy/WCUSER classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>NODPART row of the user (project) database.</summary>
    [EdmEntityType(NamespaceName = "WCUSERModel", Name = "NODPART")]
    [Serializable]
    public partial class NODPART : TrackedEntity
    {
        /// <summary>
        /// Marks NOP_PK as the sole entity key and as required. The object context identifies each
        /// NODPART row by this Guid, which defaults to Guid.Empty until assigned.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid NOP_PK { get => _NOP_PK; set => SetValue(ref _NOP_PK, value, "NOP_PK"); }
        /// <summary>
        /// Backing field. Like every field in this class, it is private and in this file is written
        /// only by its setter. The setter passes it by ref to SetValue together with the column
        /// name as a literal, so a renamed property needs its literal renamed as well.
        /// </summary>
        private Guid _NOP_PK;

        /// <summary>
        /// Required Guid. Unlike the nullable Guid columns further down, it cannot be null, so an
        /// unset value reads as Guid.Empty.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        public Guid NOP_Node_FK { get => _NOP_Node_FK; set => SetValue(ref _NOP_Node_FK, value, "NOP_Node_FK"); }
        private Guid _NOP_Node_FK;

        /// <summary>
        /// First of many nullable string columns. For each, null and an empty string are different
        /// values, and nothing in this class trims or validates the text.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOP_Key { get => _NOP_Key; set => SetValue(ref _NOP_Key, value, "NOP_Key"); }
        private string _NOP_Key;

        /// <summary>
        /// A free string, separate from NOP_PartType and NOP_InsertType further down. No code in
        /// this class relates them.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOP_Type { get => _NOP_Type; set => SetValue(ref _NOP_Type, value, "NOP_Type"); }
        private string _NOP_Type;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOP_System { get => _NOP_System; set => SetValue(ref _NOP_System, value, "NOP_System"); }
        private string _NOP_System;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOP_Class { get => _NOP_Class; set => SetValue(ref _NOP_Class, value, "NOP_Class"); }
        private string _NOP_Class;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOP_Description { get => _NOP_Description; set => SetValue(ref _NOP_Description, value, "NOP_Description"); }
        private string _NOP_Description;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOP_Number { get => _NOP_Number; set => SetValue(ref _NOP_Number, value, "NOP_Number"); }
        private string _NOP_Number;

        /// <summary>
        /// First decimal? column. Null means no number is stored, which is distinct from 0m, and
        /// decimal holds the value without binary floating-point rounding.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? NOP_DepthTo { get => _NOP_DepthTo; set => SetValue(ref _NOP_DepthTo, value, "NOP_DepthTo"); }
        private decimal? _NOP_DepthTo;

        /// <summary>
        /// A string column. This class does not tie it to the int? NOP_CoverType that follows.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOP_PartType { get => _NOP_PartType; set => SetValue(ref _NOP_PartType, value, "NOP_PartType"); }
        private string _NOP_PartType;

        /// <summary>
        /// int? keeps "not set" (null) apart from 0. No range of values is enforced here.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? NOP_CoverType { get => _NOP_CoverType; set => SetValue(ref _NOP_CoverType, value, "NOP_CoverType"); }
        private int? _NOP_CoverType;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOP_InsertType { get => _NOP_InsertType; set => SetValue(ref _NOP_InsertType, value, "NOP_InsertType"); }
        private string _NOP_InsertType;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOP_Shape { get => _NOP_Shape; set => SetValue(ref _NOP_Shape, value, "NOP_Shape"); }
        private string _NOP_Shape;

        /// <summary>
        /// NOP_Size1 and NOP_Size2 are separate decimal? columns. Either may be null while the
        /// other holds a value.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? NOP_Size1 { get => _NOP_Size1; set => SetValue(ref _NOP_Size1, value, "NOP_Size1"); }
        private decimal? _NOP_Size1;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? NOP_Size2 { get => _NOP_Size2; set => SetValue(ref _NOP_Size2, value, "NOP_Size2"); }
        private decimal? _NOP_Size2;

        /// <summary>
        /// decimal? column. A null value stays null rather than reading back as 0.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? NOP_Height { get => _NOP_Height; set => SetValue(ref _NOP_Height, value, "NOP_Height"); }
        private decimal? _NOP_Height;

        /// <summary>
        /// Stored as text, while NOP_HoleDia and NOP_HoleWidth below are decimal?. This class does
        /// no conversion between them.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOP_HoleSize { get => _NOP_HoleSize; set => SetValue(ref _NOP_HoleSize, value, "NOP_HoleSize"); }
        private string _NOP_HoleSize;

        /// <summary>
        /// The two bearing values are independent decimal? columns, each nullable on its own.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? NOP_BearingDia { get => _NOP_BearingDia; set => SetValue(ref _NOP_BearingDia, value, "NOP_BearingDia"); }
        private decimal? _NOP_BearingDia;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? NOP_BearingWidth { get => _NOP_BearingWidth; set => SetValue(ref _NOP_BearingWidth, value, "NOP_BearingWidth"); }
        private decimal? _NOP_BearingWidth;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? NOP_HoleDia { get => _NOP_HoleDia; set => SetValue(ref _NOP_HoleDia, value, "NOP_HoleDia"); }
        private decimal? _NOP_HoleDia;

        /// <summary>
        /// int? column. NOP_StepsExist further down is a separate string column, so the two can
        /// disagree, and this class does not reconcile them.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? NOP_Steps { get => _NOP_Steps; set => SetValue(ref _NOP_Steps, value, "NOP_Steps"); }
        private int? _NOP_Steps;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOP_StepsMaterial { get => _NOP_StepsMaterial; set => SetValue(ref _NOP_StepsMaterial, value, "NOP_StepsMaterial"); }
        private string _NOP_StepsMaterial;

        /// <summary>
        /// decimal? column. The type accepts negative values as readily as positive ones, and no
        /// sign check happens here.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? NOP_InvertLevel { get => _NOP_InvertLevel; set => SetValue(ref _NOP_InvertLevel, value, "NOP_InvertLevel"); }
        private decimal? _NOP_InvertLevel;

        /// <summary>
        /// NOP_Material and NOP_Material2 are two independent nullable strings. Setting one leaves
        /// the other unchanged.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOP_Material { get => _NOP_Material; set => SetValue(ref _NOP_Material, value, "NOP_Material"); }
        private string _NOP_Material;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOP_Material2 { get => _NOP_Material2; set => SetValue(ref _NOP_Material2, value, "NOP_Material2"); }
        private string _NOP_Material2;

        /// <summary>
        /// Same pairing as the material columns: NOP_Lining and NOP_Lining2 are stored and tracked
        /// separately.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOP_Lining { get => _NOP_Lining; set => SetValue(ref _NOP_Lining, value, "NOP_Lining"); }
        private string _NOP_Lining;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOP_Lining2 { get => _NOP_Lining2; set => SetValue(ref _NOP_Lining2, value, "NOP_Lining2"); }
        private string _NOP_Lining2;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOP_Protection { get => _NOP_Protection; set => SetValue(ref _NOP_Protection, value, "NOP_Protection"); }
        private string _NOP_Protection;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOP_Sealing { get => _NOP_Sealing; set => SetValue(ref _NOP_Sealing, value, "NOP_Sealing"); }
        private string _NOP_Sealing;

        /// <summary>
        /// int? column. Null reads as no value, not as a count of zero.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? NOP_RingCount { get => _NOP_RingCount; set => SetValue(ref _NOP_RingCount, value, "NOP_RingCount"); }
        private int? _NOP_RingCount;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOP_FrameFit { get => _NOP_FrameFit; set => SetValue(ref _NOP_FrameFit, value, "NOP_FrameFit"); }
        private string _NOP_FrameFit;

        /// <summary>
        /// Held as int?, so only whole numbers or null fit.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? NOP_Gully { get => _NOP_Gully; set => SetValue(ref _NOP_Gully, value, "NOP_Gully"); }
        private int? _NOP_Gully;

        /// <summary>
        /// NOP_Entry and NOP_Exit are separate decimal? columns, and each can be null
        /// independently.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? NOP_Entry { get => _NOP_Entry; set => SetValue(ref _NOP_Entry, value, "NOP_Entry"); }
        private decimal? _NOP_Entry;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? NOP_Exit { get => _NOP_Exit; set => SetValue(ref _NOP_Exit, value, "NOP_Exit"); }
        private decimal? _NOP_Exit;

        /// <summary>
        /// Held as a string rather than a bool, so any text or null is accepted. The same holds for
        /// NOP_BenchPresent, NOP_StepsExist, NOP_LaddersExist and NOP_RequiresAttention.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOP_ChannelInstalled { get => _NOP_ChannelInstalled; set => SetValue(ref _NOP_ChannelInstalled, value, "NOP_ChannelInstalled"); }
        private string _NOP_ChannelInstalled;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOP_BenchPresent { get => _NOP_BenchPresent; set => SetValue(ref _NOP_BenchPresent, value, "NOP_BenchPresent"); }
        private string _NOP_BenchPresent;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOP_Joint { get => _NOP_Joint; set => SetValue(ref _NOP_Joint, value, "NOP_Joint"); }
        private string _NOP_Joint;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOP_Profile { get => _NOP_Profile; set => SetValue(ref _NOP_Profile, value, "NOP_Profile"); }
        private string _NOP_Profile;

        /// <summary>
        /// decimal? column in which null is kept distinct from 0m.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? NOP_CenterCoverSize { get => _NOP_CenterCoverSize; set => SetValue(ref _NOP_CenterCoverSize, value, "NOP_CenterCoverSize"); }
        private decimal? _NOP_CenterCoverSize;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? NOP_HoleWidth { get => _NOP_HoleWidth; set => SetValue(ref _NOP_HoleWidth, value, "NOP_HoleWidth"); }
        private decimal? _NOP_HoleWidth;

        /// <summary>
        /// The string type keeps leading zeros and letters that a numeric column would lose. The
        /// same applies to NOP_Certificate below.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOP_SerialNo { get => _NOP_SerialNo; set => SetValue(ref _NOP_SerialNo, value, "NOP_SerialNo"); }
        private string _NOP_SerialNo;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOP_Certificate { get => _NOP_Certificate; set => SetValue(ref _NOP_Certificate, value, "NOP_Certificate"); }
        private string _NOP_Certificate;

        /// <summary>
        /// First nullable Guid reference. Unlike NOP_Node_FK it may be null, and this class has no
        /// navigation property for it, so here it is only a stored value.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? NOP_Manufacturer_REF { get => _NOP_Manufacturer_REF; set => SetValue(ref _NOP_Manufacturer_REF, value, "NOP_Manufacturer_REF"); }
        private Guid? _NOP_Manufacturer_REF;

        /// <summary>
        /// Nullable string, set independently of NOP_Manufacturer_REF. Nothing here keeps the two
        /// consistent.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOP_Brand { get => _NOP_Brand; set => SetValue(ref _NOP_Brand, value, "NOP_Brand"); }
        private string _NOP_Brand;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOP_Mounting { get => _NOP_Mounting; set => SetValue(ref _NOP_Mounting, value, "NOP_Mounting"); }
        private string _NOP_Mounting;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOP_Document { get => _NOP_Document; set => SetValue(ref _NOP_Document, value, "NOP_Document"); }
        private string _NOP_Document;

        /// <summary>
        /// decimal? column where null and 0m stay distinct. No bounds are checked in this class.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? NOP_Load { get => _NOP_Load; set => SetValue(ref _NOP_Load, value, "NOP_Load"); }
        private decimal? _NOP_Load;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOP_Wall { get => _NOP_Wall; set => SetValue(ref _NOP_Wall, value, "NOP_Wall"); }
        private string _NOP_Wall;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOP_Fender { get => _NOP_Fender; set => SetValue(ref _NOP_Fender, value, "NOP_Fender"); }
        private string _NOP_Fender;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOP_Ventilation { get => _NOP_Ventilation; set => SetValue(ref _NOP_Ventilation, value, "NOP_Ventilation"); }
        private string _NOP_Ventilation;

        /// <summary>
        /// Stored as int? rather than a flag type, so any whole number or null can be stored.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? NOP_Measuring { get => _NOP_Measuring; set => SetValue(ref _NOP_Measuring, value, "NOP_Measuring"); }
        private int? _NOP_Measuring;

        /// <summary>
        /// Second nullable Guid reference. It also has no navigation property in this class.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? NOP_Point_REF { get => _NOP_Point_REF; set => SetValue(ref _NOP_Point_REF, value, "NOP_Point_REF"); }
        private Guid? _NOP_Point_REF;

        /// <summary>
        /// Plain nullable string. This class does no parsing or validation of its content.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOP_Shape_WKT { get => _NOP_Shape_WKT; set => SetValue(ref _NOP_Shape_WKT, value, "NOP_Shape_WKT"); }
        private string _NOP_Shape_WKT;

        /// <summary>
        /// The four NOP_Geo_ columns are all nullable strings, each tracked on its own.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOP_Geo_ProcessDescription { get => _NOP_Geo_ProcessDescription; set => SetValue(ref _NOP_Geo_ProcessDescription, value, "NOP_Geo_ProcessDescription"); }
        private string _NOP_Geo_ProcessDescription;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOP_Geo_ObjectType { get => _NOP_Geo_ObjectType; set => SetValue(ref _NOP_Geo_ObjectType, value, "NOP_Geo_ObjectType"); }
        private string _NOP_Geo_ObjectType;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOP_Geo_PositionAccuracy { get => _NOP_Geo_PositionAccuracy; set => SetValue(ref _NOP_Geo_PositionAccuracy, value, "NOP_Geo_PositionAccuracy"); }
        private string _NOP_Geo_PositionAccuracy;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOP_Geo_HeightAccuracy { get => _NOP_Geo_HeightAccuracy; set => SetValue(ref _NOP_Geo_HeightAccuracy, value, "NOP_Geo_HeightAccuracy"); }
        private string _NOP_Geo_HeightAccuracy;

        /// <summary>
        /// DateTime? column, where null means no date is stored.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? NOP_ConstructionDate { get => _NOP_ConstructionDate; set => SetValue(ref _NOP_ConstructionDate, value, "NOP_ConstructionDate"); }
        private DateTime? _NOP_ConstructionDate;

        /// <summary>
        /// A separate text column beside the DateTime? NOP_ConstructionDate. The two are set
        /// independently and may disagree, and this class does no conversion between them.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOP_ConstructionDateText { get => _NOP_ConstructionDateText; set => SetValue(ref _NOP_ConstructionDateText, value, "NOP_ConstructionDateText"); }
        private string _NOP_ConstructionDateText;

        /// <summary>
        /// NOP_RenewDate and NOP_StartupDate are both DateTime?, each nullable on its own. No order
        /// between them is enforced here.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? NOP_RenewDate { get => _NOP_RenewDate; set => SetValue(ref _NOP_RenewDate, value, "NOP_RenewDate"); }
        private DateTime? _NOP_RenewDate;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? NOP_StartupDate { get => _NOP_StartupDate; set => SetValue(ref _NOP_StartupDate, value, "NOP_StartupDate"); }
        private DateTime? _NOP_StartupDate;

        /// <summary>
        /// Nullable string, with no fixed set of allowed values checked in this class.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOP_DataState { get => _NOP_DataState; set => SetValue(ref _NOP_DataState, value, "NOP_DataState"); }
        private string _NOP_DataState;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOP_Exposures { get => _NOP_Exposures; set => SetValue(ref _NOP_Exposures, value, "NOP_Exposures"); }
        private string _NOP_Exposures;

        /// <summary>
        /// The only long? column in this class. It can hold values beyond the int range, which the
        /// int? columns cannot.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public long? NOP_Condition { get => _NOP_Condition; set => SetValue(ref _NOP_Condition, value, "NOP_Condition"); }
        private long? _NOP_Condition;

        /// <summary>
        /// Nullable string with no length limit applied in this class.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOP_Memo { get => _NOP_Memo; set => SetValue(ref _NOP_Memo, value, "NOP_Memo"); }
        private string _NOP_Memo;

        /// <summary>
        /// int? column with no range check here. Any int value or null reaches SetValue unchanged.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? NOP_ClockPosition { get => _NOP_ClockPosition; set => SetValue(ref _NOP_ClockPosition, value, "NOP_ClockPosition"); }
        private int? _NOP_ClockPosition;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOP_RequiresAttention { get => _NOP_RequiresAttention; set => SetValue(ref _NOP_RequiresAttention, value, "NOP_RequiresAttention"); }
        private string _NOP_RequiresAttention;

        /// <summary>
        /// decimal? column, so null stays apart from 0m.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? NOP_SegmentHeight { get => _NOP_SegmentHeight; set => SetValue(ref _NOP_SegmentHeight, value, "NOP_SegmentHeight"); }
        private decimal? _NOP_SegmentHeight;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOP_Concentricity { get => _NOP_Concentricity; set => SetValue(ref _NOP_Concentricity, value, "NOP_Concentricity"); }
        private string _NOP_Concentricity;

        /// <summary>
        /// A string column, separate from NOP_Shape. Neither is derived from the other.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOP_HoleShape { get => _NOP_HoleShape; set => SetValue(ref _NOP_HoleShape, value, "NOP_HoleShape"); }
        private string _NOP_HoleShape;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOP_BenchType { get => _NOP_BenchType; set => SetValue(ref _NOP_BenchType, value, "NOP_BenchType"); }
        private string _NOP_BenchType;

        /// <summary>
        /// The four NOP_Cover string columns are independent of each other and of the int?
        /// NOP_CoverType.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOP_CoverHinge { get => _NOP_CoverHinge; set => SetValue(ref _NOP_CoverHinge, value, "NOP_CoverHinge"); }
        private string _NOP_CoverHinge;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOP_CoverLock { get => _NOP_CoverLock; set => SetValue(ref _NOP_CoverLock, value, "NOP_CoverLock"); }
        private string _NOP_CoverLock;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOP_CoverGrating { get => _NOP_CoverGrating; set => SetValue(ref _NOP_CoverGrating, value, "NOP_CoverGrating"); }
        private string _NOP_CoverGrating;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOP_CoverBars { get => _NOP_CoverBars; set => SetValue(ref _NOP_CoverBars, value, "NOP_CoverBars"); }
        private string _NOP_CoverBars;

        /// <summary>
        /// Nullable string with no check against the other part columns.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOP_Model { get => _NOP_Model; set => SetValue(ref _NOP_Model, value, "NOP_Model"); }
        private string _NOP_Model;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOP_ConstructionStyle { get => _NOP_ConstructionStyle; set => SetValue(ref _NOP_ConstructionStyle, value, "NOP_ConstructionStyle"); }
        private string _NOP_ConstructionStyle;

        /// <summary>
        /// This string column and the int? NOP_Steps are stored separately. NOP_LaddersExist and
        /// NOP_Ladders form the same kind of pair.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOP_StepsExist { get => _NOP_StepsExist; set => SetValue(ref _NOP_StepsExist, value, "NOP_StepsExist"); }
        private string _NOP_StepsExist;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOP_LaddersExist { get => _NOP_LaddersExist; set => SetValue(ref _NOP_LaddersExist, value, "NOP_LaddersExist"); }
        private string _NOP_LaddersExist;

        /// <summary>
        /// int? column next to the string NOP_LaddersExist. The two are not kept in step.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? NOP_Ladders { get => _NOP_Ladders; set => SetValue(ref _NOP_Ladders, value, "NOP_Ladders"); }
        private int? _NOP_Ladders;

        /// <summary>
        /// Although its name ends in _REF, this column is a string rather than a Guid?, so it can
        /// hold any text.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOP_Foreign_REF { get => _NOP_Foreign_REF; set => SetValue(ref _NOP_Foreign_REF, value, "NOP_Foreign_REF"); }
        private string _NOP_Foreign_REF;

        /// <summary>
        /// int? column where null and 0 are distinct values.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? NOP_SortOrder { get => _NOP_SortOrder; set => SetValue(ref _NOP_SortOrder, value, "NOP_SortOrder"); }
        private int? _NOP_SortOrder;

        /// <summary>
        /// decimal? column, with the same type and nullability as OMM_SysData in NODOBSMM.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? NOP_SysData { get => _NOP_SysData; set => SetValue(ref _NOP_SysData, value, "NOP_SysData"); }
        private decimal? _NOP_SysData;

        /// <summary>
        /// DateTime? rather than bool, so it stores a point in time or null.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? NOP_Deleted { get => _NOP_Deleted; set => SetValue(ref _NOP_Deleted, value, "NOP_Deleted"); }
        private DateTime? _NOP_Deleted;

        /// <summary>
        /// Last scalar column. Like NOP_Deleted it is a nullable DateTime, and this class sets
        /// neither one automatically.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? NOP_TimeStamp { get => _NOP_TimeStamp; set => SetValue(ref _NOP_TimeStamp, value, "NOP_TimeStamp"); }
        private DateTime? _NOP_TimeStamp;

        /// <summary>
        /// Navigation property to the NODE entity over the relationship FK_NODPART_NODE. The
        /// attribute and the qualified string "WCUSERModel.FK_NODPART_NODE" in the accessors must
        /// name the same relationship and the role NODE.
        /// </summary>
        [EdmRelationshipNavigationProperty("WCUSERModel", "FK_NODPART_NODE", "NODE")]
        public NODE NODE
        {
            // Casting this to IEntityWithRelationships throws InvalidCastException at runtime
            // unless the base class implements that interface. The getter then returns the
            // reference's Value, which is null when no NODE is set.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<NODE>("WCUSERModel.FK_NODPART_NODE", "NODE").Value; }
            // The setter writes through the same EntityReference, so setting NODE has the same
            // effect as setting NODEReference.Value.
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<NODE>("WCUSERModel.FK_NODPART_NODE", "NODE").Value = value; }
        }

        /// <summary>
        /// Returns the EntityReference object itself rather than the related NODE. This gives
        /// access to members such as Load and EntityKey.
        /// </summary>
        public EntityReference<NODE> NODEReference
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<NODE>("WCUSERModel.FK_NODPART_NODE", "NODE"); }
            set
            {
                // A null value is ignored and the current reference is kept. A non-null value is
                // passed to InitializeRelatedReference under the same relationship and role names
                // as the getter.
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<NODE>("WCUSERModel.FK_NODPART_NODE", "NODE", value);
                }
            }
        }
    }
}
