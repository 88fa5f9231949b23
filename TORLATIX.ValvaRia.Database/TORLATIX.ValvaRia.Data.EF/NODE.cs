// Generated from the NODE table columns of 009's Legacy/WCUSER classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>NODE row of the user (project) database.</summary>
    [EdmEntityType(NamespaceName = "WCUSERModel", Name = "NODE")]
    [Serializable]
    public partial class NODE : TrackedEntity
    {
        /// <summary>
        /// OBJ_PK is the only property in the class with EntityKeyProperty = true, so EF tells NODE
        /// rows apart, attaches them and matches them by this Guid alone. Every column below has
        /// the same shape: the getter returns a private field, and the setter passes that field by
        /// reference, the new value and a name string to SetValue.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid OBJ_PK { get => _OBJ_PK; set => SetValue(ref _OBJ_PK, value, "OBJ_PK"); }
        /// <summary>
        /// Backing field for OBJ_PK. Code should write it through the property: assigning a backing
        /// field directly skips SetValue, so nothing SetValue does for a write happens for that
        /// value.
        /// </summary>
        private Guid _OBJ_PK;

        /// <summary>
        /// OBJ_Project_FK is the only column besides OBJ_PK declared with IsNullable = false, and
        /// its non-nullable Guid type matches that. Making the column nullable in the model would
        /// need Guid? here as well, as in the columns that follow.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        public Guid OBJ_Project_FK { get => _OBJ_Project_FK; set => SetValue(ref _OBJ_Project_FK, value, "OBJ_Project_FK"); }
        /// <summary>
        /// Backing field for the project key; like every other backing field, it is read only by
        /// its own getter.
        /// </summary>
        private Guid _OBJ_Project_FK;

        /// <summary>
        /// Guid? matches IsNullable = true, and null stands for an empty column. The name passed to
        /// SetValue is a string literal rather than nameof, so renaming the property without
        /// editing the literal leaves the two out of step with no compile error.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? OBJ_TechAsst_FK { get => _OBJ_TechAsst_FK; set => SetValue(ref _OBJ_TechAsst_FK, value, "OBJ_TechAsst_FK"); }
        private Guid? _OBJ_TechAsst_FK;

        /// <summary>
        /// A nullable Guid holding a key value only. No navigation property in this class loads the
        /// row it refers to, so a caller that needs that row must look it up by this value.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? OBJ_Property_REF { get => _OBJ_Property_REF; set => SetValue(ref _OBJ_Property_REF, value, "OBJ_Property_REF"); }
        private Guid? _OBJ_Property_REF;

        /// <summary>
        /// Another Guid? key value on NODE, stored as a plain column. Nothing in the class checks
        /// that it differs from OBJ_PK or that the referenced row exists.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? OBJ_Node_REF { get => _OBJ_Node_REF; set => SetValue(ref _OBJ_Node_REF, value, "OBJ_Node_REF"); }
        private Guid? _OBJ_Node_REF;

        /// <summary>
        /// OBJ_Key is the value GetKey returns. The column is nullable, so GetKey can yield null,
        /// and code that shows or compares keys must handle that as well as an empty string.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Key { get => _OBJ_Key; set => SetValue(ref _OBJ_Key, value, "OBJ_Key"); }
        private string _OBJ_Key;

        /// <summary>
        /// OBJ_Type and OBJ_NodeType further down are two separate string columns. Writing one
        /// leaves the other unchanged.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Type { get => _OBJ_Type; set => SetValue(ref _OBJ_Type, value, "OBJ_Type"); }
        private string _OBJ_Type;

        /// <summary>
        /// Zone, sub-zone, network and group are independent text columns. The class keeps none of
        /// them consistent with another.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Zone { get => _OBJ_Zone; set => SetValue(ref _OBJ_Zone, value, "OBJ_Zone"); }
        private string _OBJ_Zone;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_SubZone { get => _OBJ_SubZone; set => SetValue(ref _OBJ_SubZone, value, "OBJ_SubZone"); }
        private string _OBJ_SubZone;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Network { get => _OBJ_Network; set => SetValue(ref _OBJ_Network, value, "OBJ_Network"); }
        private string _OBJ_Network;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Group { get => _OBJ_Group; set => SetValue(ref _OBJ_Group, value, "OBJ_Group"); }
        private string _OBJ_Group;

        /// <summary>
        /// OBJ_Number is text, not a number, so values compare as strings: under ordinal ordering
        /// "10" comes before "9". Code that needs numeric order must parse the value and allow for
        /// text that does not parse.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Number { get => _OBJ_Number; set => SetValue(ref _OBJ_Number, value, "OBJ_Number"); }
        private string _OBJ_Number;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_State { get => _OBJ_State; set => SetValue(ref _OBJ_State, value, "OBJ_State"); }
        private string _OBJ_State;

        /// <summary>
        /// The depth columns are decimal? so values keep their exact decimal digits. Each one is
        /// stored on its own and none is derived from another in this class, so setting
        /// OBJ_RimToInvert leaves OBJ_DepthToInvert as it was.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBJ_DepthToInvert { get => _OBJ_DepthToInvert; set => SetValue(ref _OBJ_DepthToInvert, value, "OBJ_DepthToInvert"); }
        private decimal? _OBJ_DepthToInvert;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBJ_RimToInvert { get => _OBJ_RimToInvert; set => SetValue(ref _OBJ_RimToInvert, value, "OBJ_RimToInvert"); }
        private decimal? _OBJ_RimToInvert;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBJ_GradeToInvert { get => _OBJ_GradeToInvert; set => SetValue(ref _OBJ_GradeToInvert, value, "OBJ_GradeToInvert"); }
        private decimal? _OBJ_GradeToInvert;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBJ_RimToGrade { get => _OBJ_RimToGrade; set => SetValue(ref _OBJ_RimToGrade, value, "OBJ_RimToGrade"); }
        private decimal? _OBJ_RimToGrade;

        /// <summary>
        /// Another separate decimal? column. It is not computed from OBJ_RimToGrade or from any of
        /// the invert columns above.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBJ_RimToGradeExposed { get => _OBJ_RimToGradeExposed; set => SetValue(ref _OBJ_RimToGradeExposed, value, "OBJ_RimToGradeExposed"); }
        private decimal? _OBJ_RimToGradeExposed;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Material { get => _OBJ_Material; set => SetValue(ref _OBJ_Material, value, "OBJ_Material"); }
        private string _OBJ_Material;

        /// <summary>
        /// OBJ_Shape is a separate text column from OBJ_Shape_WKT. UpdateChamberPoint reads and
        /// rewrites only OBJ_Shape_WKT, so this value stays as it was after that call.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Shape { get => _OBJ_Shape; set => SetValue(ref _OBJ_Shape, value, "OBJ_Shape"); }
        private string _OBJ_Shape;

        /// <summary>
        /// OBJ_Size1 to OBJ_Size4 are four independent decimal? columns. The unit sits in its own
        /// OBJ_Unit string, and nothing here converts sizes when the unit changes.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBJ_Size1 { get => _OBJ_Size1; set => SetValue(ref _OBJ_Size1, value, "OBJ_Size1"); }
        private decimal? _OBJ_Size1;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBJ_Size2 { get => _OBJ_Size2; set => SetValue(ref _OBJ_Size2, value, "OBJ_Size2"); }
        private decimal? _OBJ_Size2;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBJ_Size3 { get => _OBJ_Size3; set => SetValue(ref _OBJ_Size3, value, "OBJ_Size3"); }
        private decimal? _OBJ_Size3;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBJ_Size4 { get => _OBJ_Size4; set => SetValue(ref _OBJ_Size4, value, "OBJ_Size4"); }
        private decimal? _OBJ_Size4;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Unit { get => _OBJ_Unit; set => SetValue(ref _OBJ_Unit, value, "OBJ_Unit"); }
        private string _OBJ_Unit;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Profile { get => _OBJ_Profile; set => SetValue(ref _OBJ_Profile, value, "OBJ_Profile"); }
        private string _OBJ_Profile;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_ProfileState { get => _OBJ_ProfileState; set => SetValue(ref _OBJ_ProfileState, value, "OBJ_ProfileState"); }
        private string _OBJ_ProfileState;

        /// <summary>
        /// OBJ_OldKey is kept apart from OBJ_Key. GetKey returns only OBJ_Key, so a value written
        /// here never becomes the node's shown key.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_OldKey { get => _OBJ_OldKey; set => SetValue(ref _OBJ_OldKey, value, "OBJ_OldKey"); }
        private string _OBJ_OldKey;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_AssetNumber { get => _OBJ_AssetNumber; set => SetValue(ref _OBJ_AssetNumber, value, "OBJ_AssetNumber"); }
        private string _OBJ_AssetNumber;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Importance { get => _OBJ_Importance; set => SetValue(ref _OBJ_Importance, value, "OBJ_Importance"); }
        private string _OBJ_Importance;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Certificate { get => _OBJ_Certificate; set => SetValue(ref _OBJ_Certificate, value, "OBJ_Certificate"); }
        private string _OBJ_Certificate;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Condition { get => _OBJ_Condition; set => SetValue(ref _OBJ_Condition, value, "OBJ_Condition"); }
        private string _OBJ_Condition;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_NodeType { get => _OBJ_NodeType; set => SetValue(ref _OBJ_NodeType, value, "OBJ_NodeType"); }
        private string _OBJ_NodeType;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_ConnectionType { get => _OBJ_ConnectionType; set => SetValue(ref _OBJ_ConnectionType, value, "OBJ_ConnectionType"); }
        private string _OBJ_ConnectionType;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Situation { get => _OBJ_Situation; set => SetValue(ref _OBJ_Situation, value, "OBJ_Situation"); }
        private string _OBJ_Situation;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Locality { get => _OBJ_Locality; set => SetValue(ref _OBJ_Locality, value, "OBJ_Locality"); }
        private string _OBJ_Locality;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_System { get => _OBJ_System; set => SetValue(ref _OBJ_System, value, "OBJ_System"); }
        private string _OBJ_System;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Usage { get => _OBJ_Usage; set => SetValue(ref _OBJ_Usage, value, "OBJ_Usage"); }
        private string _OBJ_Usage;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_FlowControl { get => _OBJ_FlowControl; set => SetValue(ref _OBJ_FlowControl, value, "OBJ_FlowControl"); }
        private string _OBJ_FlowControl;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_WasteWaterType { get => _OBJ_WasteWaterType; set => SetValue(ref _OBJ_WasteWaterType, value, "OBJ_WasteWaterType"); }
        private string _OBJ_WasteWaterType;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Drainage { get => _OBJ_Drainage; set => SetValue(ref _OBJ_Drainage, value, "OBJ_Drainage"); }
        private string _OBJ_Drainage;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Protection { get => _OBJ_Protection; set => SetValue(ref _OBJ_Protection, value, "OBJ_Protection"); }
        private string _OBJ_Protection;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_ProtectionMaterial { get => _OBJ_ProtectionMaterial; set => SetValue(ref _OBJ_ProtectionMaterial, value, "OBJ_ProtectionMaterial"); }
        private string _OBJ_ProtectionMaterial;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Sealing { get => _OBJ_Sealing; set => SetValue(ref _OBJ_Sealing, value, "OBJ_Sealing"); }
        private string _OBJ_Sealing;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_GroundWater { get => _OBJ_GroundWater; set => SetValue(ref _OBJ_GroundWater, value, "OBJ_GroundWater"); }
        private string _OBJ_GroundWater;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_WaterLevelProtection { get => _OBJ_WaterLevelProtection; set => SetValue(ref _OBJ_WaterLevelProtection, value, "OBJ_WaterLevelProtection"); }
        private string _OBJ_WaterLevelProtection;

        /// <summary>
        /// OBJ_Surface is text, while OBJ_SurfaceType just below is long?. They are separate
        /// columns, and a caller that needs both must set both.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Surface { get => _OBJ_Surface; set => SetValue(ref _OBJ_Surface, value, "OBJ_Surface"); }
        private string _OBJ_Surface;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public long? OBJ_SurfaceType { get => _OBJ_SurfaceType; set => SetValue(ref _OBJ_SurfaceType, value, "OBJ_SurfaceType"); }
        private long? _OBJ_SurfaceType;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_SurfaceInflow { get => _OBJ_SurfaceInflow; set => SetValue(ref _OBJ_SurfaceInflow, value, "OBJ_SurfaceInflow"); }
        private string _OBJ_SurfaceInflow;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Catchment { get => _OBJ_Catchment; set => SetValue(ref _OBJ_Catchment, value, "OBJ_Catchment"); }
        private string _OBJ_Catchment;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_FloodArea { get => _OBJ_FloodArea; set => SetValue(ref _OBJ_FloodArea, value, "OBJ_FloodArea"); }
        private string _OBJ_FloodArea;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_ProtectionArea { get => _OBJ_ProtectionArea; set => SetValue(ref _OBJ_ProtectionArea, value, "OBJ_ProtectionArea"); }
        private string _OBJ_ProtectionArea;

        /// <summary>
        /// The location columns come in pairs of a ...Key column and a name column, for country,
        /// district, community, city, street and division. Each pair is two independent strings, so
        /// updating a name leaves its key unchanged and updating a key leaves its name unchanged.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_CountryKey { get => _OBJ_CountryKey; set => SetValue(ref _OBJ_CountryKey, value, "OBJ_CountryKey"); }
        private string _OBJ_CountryKey;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Country { get => _OBJ_Country; set => SetValue(ref _OBJ_Country, value, "OBJ_Country"); }
        private string _OBJ_Country;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_DistrictKey { get => _OBJ_DistrictKey; set => SetValue(ref _OBJ_DistrictKey, value, "OBJ_DistrictKey"); }
        private string _OBJ_DistrictKey;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_District { get => _OBJ_District; set => SetValue(ref _OBJ_District, value, "OBJ_District"); }
        private string _OBJ_District;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_CommunityKey { get => _OBJ_CommunityKey; set => SetValue(ref _OBJ_CommunityKey, value, "OBJ_CommunityKey"); }
        private string _OBJ_CommunityKey;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Community { get => _OBJ_Community; set => SetValue(ref _OBJ_Community, value, "OBJ_Community"); }
        private string _OBJ_Community;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_CityKey { get => _OBJ_CityKey; set => SetValue(ref _OBJ_CityKey, value, "OBJ_CityKey"); }
        private string _OBJ_CityKey;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_City { get => _OBJ_City; set => SetValue(ref _OBJ_City, value, "OBJ_City"); }
        private string _OBJ_City;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_StreetKey { get => _OBJ_StreetKey; set => SetValue(ref _OBJ_StreetKey, value, "OBJ_StreetKey"); }
        private string _OBJ_StreetKey;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Street { get => _OBJ_Street; set => SetValue(ref _OBJ_Street, value, "OBJ_Street"); }
        private string _OBJ_Street;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_DivisionKey { get => _OBJ_DivisionKey; set => SetValue(ref _OBJ_DivisionKey, value, "OBJ_DivisionKey"); }
        private string _OBJ_DivisionKey;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Division { get => _OBJ_Division; set => SetValue(ref _OBJ_Division, value, "OBJ_Division"); }
        private string _OBJ_Division;

        /// <summary>
        /// Location and point references are Guid? key values with no navigation property behind
        /// them. As with the other Guid? references, null means no reference is stored.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? OBJ_Location_REF { get => _OBJ_Location_REF; set => SetValue(ref _OBJ_Location_REF, value, "OBJ_Location_REF"); }
        private Guid? _OBJ_Location_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? OBJ_Point_REF { get => _OBJ_Point_REF; set => SetValue(ref _OBJ_Point_REF, value, "OBJ_Point_REF"); }
        private Guid? _OBJ_Point_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Map { get => _OBJ_Map; set => SetValue(ref _OBJ_Map, value, "OBJ_Map"); }
        private string _OBJ_Map;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_VerticalDatum { get => _OBJ_VerticalDatum; set => SetValue(ref _OBJ_VerticalDatum, value, "OBJ_VerticalDatum"); }
        private string _OBJ_VerticalDatum;

        /// <summary>
        /// OBJ_LabelX and OBJ_LabelY are stored as strings, not numbers. Code that positions a
        /// label from them must parse the text and handle null or text that does not parse.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_LabelX { get => _OBJ_LabelX; set => SetValue(ref _OBJ_LabelX, value, "OBJ_LabelX"); }
        private string _OBJ_LabelX;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_LabelY { get => _OBJ_LabelY; set => SetValue(ref _OBJ_LabelY, value, "OBJ_LabelY"); }
        private string _OBJ_LabelY;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_SoilType { get => _OBJ_SoilType; set => SetValue(ref _OBJ_SoilType, value, "OBJ_SoilType"); }
        private string _OBJ_SoilType;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Ownership { get => _OBJ_Ownership; set => SetValue(ref _OBJ_Ownership, value, "OBJ_Ownership"); }
        private string _OBJ_Ownership;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_LandOwner { get => _OBJ_LandOwner; set => SetValue(ref _OBJ_LandOwner, value, "OBJ_LandOwner"); }
        private string _OBJ_LandOwner;

        /// <summary>
        /// bool? gives three states: true, false and null when no value is stored. Reading code
        /// should treat null separately from false.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? OBJ_Transfer { get => _OBJ_Transfer; set => SetValue(ref _OBJ_Transfer, value, "OBJ_Transfer"); }
        private bool? _OBJ_Transfer;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public long? OBJ_Control { get => _OBJ_Control; set => SetValue(ref _OBJ_Control, value, "OBJ_Control"); }
        private long? _OBJ_Control;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Measuring { get => _OBJ_Measuring; set => SetValue(ref _OBJ_Measuring, value, "OBJ_Measuring"); }
        private string _OBJ_Measuring;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? OBJ_FromBottom { get => _OBJ_FromBottom; set => SetValue(ref _OBJ_FromBottom, value, "OBJ_FromBottom"); }
        private bool? _OBJ_FromBottom;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_ReducingSlab { get => _OBJ_ReducingSlab; set => SetValue(ref _OBJ_ReducingSlab, value, "OBJ_ReducingSlab"); }
        private string _OBJ_ReducingSlab;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Benching { get => _OBJ_Benching; set => SetValue(ref _OBJ_Benching, value, "OBJ_Benching"); }
        private string _OBJ_Benching;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBJ_Rating { get => _OBJ_Rating; set => SetValue(ref _OBJ_Rating, value, "OBJ_Rating"); }
        private decimal? _OBJ_Rating;

        /// <summary>
        /// OBJ_ConstructionDate is a DateTime?, while OBJ_ConstructionYearText below is free text.
        /// Nothing in the class derives one from the other, so setting one leaves the other
        /// unchanged.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? OBJ_ConstructionDate { get => _OBJ_ConstructionDate; set => SetValue(ref _OBJ_ConstructionDate, value, "OBJ_ConstructionDate"); }
        private DateTime? _OBJ_ConstructionDate;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_ConstructionYearText { get => _OBJ_ConstructionYearText; set => SetValue(ref _OBJ_ConstructionYearText, value, "OBJ_ConstructionYearText"); }
        private string _OBJ_ConstructionYearText;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? OBJ_RenewDate { get => _OBJ_RenewDate; set => SetValue(ref _OBJ_RenewDate, value, "OBJ_RenewDate"); }
        private DateTime? _OBJ_RenewDate;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? OBJ_StartupDate { get => _OBJ_StartupDate; set => SetValue(ref _OBJ_StartupDate, value, "OBJ_StartupDate"); }
        private DateTime? _OBJ_StartupDate;

        /// <summary>
        /// Gross cost and state subsidies are independent decimal? columns. No net amount is
        /// computed from them in this class.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBJ_ConstrGrossCost { get => _OBJ_ConstrGrossCost; set => SetValue(ref _OBJ_ConstrGrossCost, value, "OBJ_ConstrGrossCost"); }
        private decimal? _OBJ_ConstrGrossCost;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBJ_StateSubsidies { get => _OBJ_StateSubsidies; set => SetValue(ref _OBJ_StateSubsidies, value, "OBJ_StateSubsidies"); }
        private decimal? _OBJ_StateSubsidies;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_RehabDemand { get => _OBJ_RehabDemand; set => SetValue(ref _OBJ_RehabDemand, value, "OBJ_RehabDemand"); }
        private string _OBJ_RehabDemand;

        /// <summary>
        /// OBJ_TransformMatrix is stored as plain text. Nothing in the class parses it or applies
        /// it to the shape columns.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_TransformMatrix { get => _OBJ_TransformMatrix; set => SetValue(ref _OBJ_TransformMatrix, value, "OBJ_TransformMatrix"); }
        private string _OBJ_TransformMatrix;

        /// <summary>
        /// OBJ_Shape_WKT holds the node geometry as WKT text and is the only column
        /// UpdateChamberPoint changes. That method returns early when the text is null, empty or
        /// whitespace, or when it holds no points. Otherwise it writes back a MULTIPOINT with
        /// MeasurementType.Unknown, so a single-point shape comes back as a two-point MULTIPOINT
        /// after one call.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Shape_WKT { get => _OBJ_Shape_WKT; set => SetValue(ref _OBJ_Shape_WKT, value, "OBJ_Shape_WKT"); }
        /// <summary>
        /// UpdateChamberPoint writes the new WKT through the property. Assigning this backing field
        /// directly instead would bypass SetValue.
        /// </summary>
        private string _OBJ_Shape_WKT;

        /// <summary>
        /// OBJ_Complex_Shape is separate from OBJ_Shape_WKT. UpdateChamberPoint does not read it or
        /// update it, so the two can differ after a chamber-point change.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Complex_Shape { get => _OBJ_Complex_Shape; set => SetValue(ref _OBJ_Complex_Shape, value, "OBJ_Complex_Shape"); }
        private string _OBJ_Complex_Shape;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Geo_ProcessDescription { get => _OBJ_Geo_ProcessDescription; set => SetValue(ref _OBJ_Geo_ProcessDescription, value, "OBJ_Geo_ProcessDescription"); }
        private string _OBJ_Geo_ProcessDescription;

        /// <summary>
        /// An int? column, used as it stands. Nothing in the class maps it to or from
        /// OBJ_Geo_ObjectType below.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? OBJ_Geo_ObjArt { get => _OBJ_Geo_ObjArt; set => SetValue(ref _OBJ_Geo_ObjArt, value, "OBJ_Geo_ObjArt"); }
        private int? _OBJ_Geo_ObjArt;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Geo_ObjectType { get => _OBJ_Geo_ObjectType; set => SetValue(ref _OBJ_Geo_ObjectType, value, "OBJ_Geo_ObjectType"); }
        private string _OBJ_Geo_ObjectType;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Geo_PositionAccuracy { get => _OBJ_Geo_PositionAccuracy; set => SetValue(ref _OBJ_Geo_PositionAccuracy, value, "OBJ_Geo_PositionAccuracy"); }
        private string _OBJ_Geo_PositionAccuracy;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Geo_HeightAccuracy { get => _OBJ_Geo_HeightAccuracy; set => SetValue(ref _OBJ_Geo_HeightAccuracy, value, "OBJ_Geo_HeightAccuracy"); }
        private string _OBJ_Geo_HeightAccuracy;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Geo_Comment { get => _OBJ_Geo_Comment; set => SetValue(ref _OBJ_Geo_Comment, value, "OBJ_Geo_Comment"); }
        private string _OBJ_Geo_Comment;

        /// <summary>
        /// The spare columns come in typed groups: OBJ_Spare1 to OBJ_Spare10 are strings, 11 to 13
        /// are DateTime?, 14 to 16 are decimal? and 17 to 20 are bool?. A value must fit the type
        /// of its group.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Spare1 { get => _OBJ_Spare1; set => SetValue(ref _OBJ_Spare1, value, "OBJ_Spare1"); }
        private string _OBJ_Spare1;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Spare2 { get => _OBJ_Spare2; set => SetValue(ref _OBJ_Spare2, value, "OBJ_Spare2"); }
        private string _OBJ_Spare2;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Spare3 { get => _OBJ_Spare3; set => SetValue(ref _OBJ_Spare3, value, "OBJ_Spare3"); }
        private string _OBJ_Spare3;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Spare4 { get => _OBJ_Spare4; set => SetValue(ref _OBJ_Spare4, value, "OBJ_Spare4"); }
        private string _OBJ_Spare4;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Spare5 { get => _OBJ_Spare5; set => SetValue(ref _OBJ_Spare5, value, "OBJ_Spare5"); }
        private string _OBJ_Spare5;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Spare6 { get => _OBJ_Spare6; set => SetValue(ref _OBJ_Spare6, value, "OBJ_Spare6"); }
        private string _OBJ_Spare6;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Spare7 { get => _OBJ_Spare7; set => SetValue(ref _OBJ_Spare7, value, "OBJ_Spare7"); }
        private string _OBJ_Spare7;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Spare8 { get => _OBJ_Spare8; set => SetValue(ref _OBJ_Spare8, value, "OBJ_Spare8"); }
        private string _OBJ_Spare8;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Spare9 { get => _OBJ_Spare9; set => SetValue(ref _OBJ_Spare9, value, "OBJ_Spare9"); }
        private string _OBJ_Spare9;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Spare10 { get => _OBJ_Spare10; set => SetValue(ref _OBJ_Spare10, value, "OBJ_Spare10"); }
        private string _OBJ_Spare10;

        /// <summary>
        /// The first of the three DateTime? spare columns (11 to 13).
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? OBJ_Spare11 { get => _OBJ_Spare11; set => SetValue(ref _OBJ_Spare11, value, "OBJ_Spare11"); }
        private DateTime? _OBJ_Spare11;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? OBJ_Spare12 { get => _OBJ_Spare12; set => SetValue(ref _OBJ_Spare12, value, "OBJ_Spare12"); }
        private DateTime? _OBJ_Spare12;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? OBJ_Spare13 { get => _OBJ_Spare13; set => SetValue(ref _OBJ_Spare13, value, "OBJ_Spare13"); }
        private DateTime? _OBJ_Spare13;

        /// <summary>
        /// The first of the three decimal? spare columns (14 to 16).
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBJ_Spare14 { get => _OBJ_Spare14; set => SetValue(ref _OBJ_Spare14, value, "OBJ_Spare14"); }
        private decimal? _OBJ_Spare14;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBJ_Spare15 { get => _OBJ_Spare15; set => SetValue(ref _OBJ_Spare15, value, "OBJ_Spare15"); }
        private decimal? _OBJ_Spare15;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBJ_Spare16 { get => _OBJ_Spare16; set => SetValue(ref _OBJ_Spare16, value, "OBJ_Spare16"); }
        private decimal? _OBJ_Spare16;

        /// <summary>
        /// The first of the four bool? spare columns (17 to 20). Each one can hold null as a third
        /// state besides true and false.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? OBJ_Spare17 { get => _OBJ_Spare17; set => SetValue(ref _OBJ_Spare17, value, "OBJ_Spare17"); }
        private bool? _OBJ_Spare17;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? OBJ_Spare18 { get => _OBJ_Spare18; set => SetValue(ref _OBJ_Spare18, value, "OBJ_Spare18"); }
        private bool? _OBJ_Spare18;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? OBJ_Spare19 { get => _OBJ_Spare19; set => SetValue(ref _OBJ_Spare19, value, "OBJ_Spare19"); }
        private bool? _OBJ_Spare19;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? OBJ_Spare20 { get => _OBJ_Spare20; set => SetValue(ref _OBJ_Spare20, value, "OBJ_Spare20"); }
        private bool? _OBJ_Spare20;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBJ_Inclination { get => _OBJ_Inclination; set => SetValue(ref _OBJ_Inclination, value, "OBJ_Inclination"); }
        private decimal? _OBJ_Inclination;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? OBJ_FunctionMask { get => _OBJ_FunctionMask; set => SetValue(ref _OBJ_FunctionMask, value, "OBJ_FunctionMask"); }
        private int? _OBJ_FunctionMask;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_RetainIncidence { get => _OBJ_RetainIncidence; set => SetValue(ref _OBJ_RetainIncidence, value, "OBJ_RetainIncidence"); }
        private string _OBJ_RetainIncidence;

        /// <summary>
        /// OBJ_EntryCount is a stored int? and is not derived from the size of the NODENTRY
        /// collection below. The two can therefore differ, and code that needs the actual entries
        /// should read the collection.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? OBJ_EntryCount { get => _OBJ_EntryCount; set => SetValue(ref _OBJ_EntryCount, value, "OBJ_EntryCount"); }
        private int? _OBJ_EntryCount;

        /// <summary>
        /// OBJ_Accessible (bool?), OBJ_Access (string) and OBJ_AccessCount (int?) are three
        /// independent columns. Writing one changes neither of the others.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? OBJ_Accessible { get => _OBJ_Accessible; set => SetValue(ref _OBJ_Accessible, value, "OBJ_Accessible"); }
        private bool? _OBJ_Accessible;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Access { get => _OBJ_Access; set => SetValue(ref _OBJ_Access, value, "OBJ_Access"); }
        private string _OBJ_Access;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? OBJ_AccessCount { get => _OBJ_AccessCount; set => SetValue(ref _OBJ_AccessCount, value, "OBJ_AccessCount"); }
        private int? _OBJ_AccessCount;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Memo { get => _OBJ_Memo; set => SetValue(ref _OBJ_Memo, value, "OBJ_Memo"); }
        private string _OBJ_Memo;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_DataState { get => _OBJ_DataState; set => SetValue(ref _OBJ_DataState, value, "OBJ_DataState"); }
        private string _OBJ_DataState;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Difficulty { get => _OBJ_Difficulty; set => SetValue(ref _OBJ_Difficulty, value, "OBJ_Difficulty"); }
        private string _OBJ_Difficulty;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_GroupNo { get => _OBJ_GroupNo; set => SetValue(ref _OBJ_GroupNo, value, "OBJ_GroupNo"); }
        private string _OBJ_GroupNo;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_WorkGroup { get => _OBJ_WorkGroup; set => SetValue(ref _OBJ_WorkGroup, value, "OBJ_WorkGroup"); }
        private string _OBJ_WorkGroup;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_GAEBStatus { get => _OBJ_GAEBStatus; set => SetValue(ref _OBJ_GAEBStatus, value, "OBJ_GAEBStatus"); }
        private string _OBJ_GAEBStatus;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_MERGEStatus { get => _OBJ_MERGEStatus; set => SetValue(ref _OBJ_MERGEStatus, value, "OBJ_MERGEStatus"); }
        private string _OBJ_MERGEStatus;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_WORKStatus { get => _OBJ_WORKStatus; set => SetValue(ref _OBJ_WORKStatus, value, "OBJ_WORKStatus"); }
        private string _OBJ_WORKStatus;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_RouteNumber { get => _OBJ_RouteNumber; set => SetValue(ref _OBJ_RouteNumber, value, "OBJ_RouteNumber"); }
        private string _OBJ_RouteNumber;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Headwall { get => _OBJ_Headwall; set => SetValue(ref _OBJ_Headwall, value, "OBJ_Headwall"); }
        private string _OBJ_Headwall;

        /// <summary>
        /// The ...Exist columns are strings, not bools, and each has a separate int? ...Count
        /// column. This holds for steps, ladders and landings. Nothing in the class ties a count to
        /// its text column.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_StepsExist { get => _OBJ_StepsExist; set => SetValue(ref _OBJ_StepsExist, value, "OBJ_StepsExist"); }
        private string _OBJ_StepsExist;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? OBJ_StepsCount { get => _OBJ_StepsCount; set => SetValue(ref _OBJ_StepsCount, value, "OBJ_StepsCount"); }
        private int? _OBJ_StepsCount;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_LaddersExist { get => _OBJ_LaddersExist; set => SetValue(ref _OBJ_LaddersExist, value, "OBJ_LaddersExist"); }
        private string _OBJ_LaddersExist;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? OBJ_LaddersCount { get => _OBJ_LaddersCount; set => SetValue(ref _OBJ_LaddersCount, value, "OBJ_LaddersCount"); }
        private int? _OBJ_LaddersCount;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_LandingExist { get => _OBJ_LandingExist; set => SetValue(ref _OBJ_LandingExist, value, "OBJ_LandingExist"); }
        private string _OBJ_LandingExist;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? OBJ_LandingCount { get => _OBJ_LandingCount; set => SetValue(ref _OBJ_LandingCount, value, "OBJ_LandingCount"); }
        private int? _OBJ_LandingCount;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_FlowDevice { get => _OBJ_FlowDevice; set => SetValue(ref _OBJ_FlowDevice, value, "OBJ_FlowDevice"); }
        private string _OBJ_FlowDevice;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_FlowDeviceType { get => _OBJ_FlowDeviceType; set => SetValue(ref _OBJ_FlowDeviceType, value, "OBJ_FlowDeviceType"); }
        private string _OBJ_FlowDeviceType;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Sign { get => _OBJ_Sign; set => SetValue(ref _OBJ_Sign, value, "OBJ_Sign"); }
        private string _OBJ_Sign;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Guardrail { get => _OBJ_Guardrail; set => SetValue(ref _OBJ_Guardrail, value, "OBJ_Guardrail"); }
        private string _OBJ_Guardrail;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_SafetyChain { get => _OBJ_SafetyChain; set => SetValue(ref _OBJ_SafetyChain, value, "OBJ_SafetyChain"); }
        private string _OBJ_SafetyChain;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_SafetyBar { get => _OBJ_SafetyBar; set => SetValue(ref _OBJ_SafetyBar, value, "OBJ_SafetyBar"); }
        private string _OBJ_SafetyBar;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Sump { get => _OBJ_Sump; set => SetValue(ref _OBJ_Sump, value, "OBJ_Sump"); }
        private string _OBJ_Sump;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Trapped { get => _OBJ_Trapped; set => SetValue(ref _OBJ_Trapped, value, "OBJ_Trapped"); }
        private string _OBJ_Trapped;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Vortex { get => _OBJ_Vortex; set => SetValue(ref _OBJ_Vortex, value, "OBJ_Vortex"); }
        private string _OBJ_Vortex;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Vent { get => _OBJ_Vent; set => SetValue(ref _OBJ_Vent, value, "OBJ_Vent"); }
        private string _OBJ_Vent;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Channel { get => _OBJ_Channel; set => SetValue(ref _OBJ_Channel, value, "OBJ_Channel"); }
        private string _OBJ_Channel;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_ConstructionStyle { get => _OBJ_ConstructionStyle; set => SetValue(ref _OBJ_ConstructionStyle, value, "OBJ_ConstructionStyle"); }
        private string _OBJ_ConstructionStyle;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Lining { get => _OBJ_Lining; set => SetValue(ref _OBJ_Lining, value, "OBJ_Lining"); }
        private string _OBJ_Lining;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_LiningMaterial { get => _OBJ_LiningMaterial; set => SetValue(ref _OBJ_LiningMaterial, value, "OBJ_LiningMaterial"); }
        private string _OBJ_LiningMaterial;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_LiningType { get => _OBJ_LiningType; set => SetValue(ref _OBJ_LiningType, value, "OBJ_LiningType"); }
        private string _OBJ_LiningType;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_CoverDuty { get => _OBJ_CoverDuty; set => SetValue(ref _OBJ_CoverDuty, value, "OBJ_CoverDuty"); }
        private string _OBJ_CoverDuty;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_CoverShape { get => _OBJ_CoverShape; set => SetValue(ref _OBJ_CoverShape, value, "OBJ_CoverShape"); }
        private string _OBJ_CoverShape;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_CoverMaterial { get => _OBJ_CoverMaterial; set => SetValue(ref _OBJ_CoverMaterial, value, "OBJ_CoverMaterial"); }
        private string _OBJ_CoverMaterial;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_CoverHinge { get => _OBJ_CoverHinge; set => SetValue(ref _OBJ_CoverHinge, value, "OBJ_CoverHinge"); }
        private string _OBJ_CoverHinge;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_CoverLock { get => _OBJ_CoverLock; set => SetValue(ref _OBJ_CoverLock, value, "OBJ_CoverLock"); }
        private string _OBJ_CoverLock;

        /// <summary>
        /// OBJ_CoversCount is stored apart from the NODPART rows. V_OBJ_NODPART_COV_REF ignores it
        /// and returns the first undeleted COV part. For example, with OBJ_CoversCount set to 2 and
        /// one such part present, that property still returns the key of that one part.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? OBJ_CoversCount { get => _OBJ_CoversCount; set => SetValue(ref _OBJ_CoversCount, value, "OBJ_CoversCount"); }
        private int? _OBJ_CoversCount;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_SideEntry { get => _OBJ_SideEntry; set => SetValue(ref _OBJ_SideEntry, value, "OBJ_SideEntry"); }
        private string _OBJ_SideEntry;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_RegularCourses { get => _OBJ_RegularCourses; set => SetValue(ref _OBJ_RegularCourses, value, "OBJ_RegularCourses"); }
        private string _OBJ_RegularCourses;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_SoffitStyle { get => _OBJ_SoffitStyle; set => SetValue(ref _OBJ_SoffitStyle, value, "OBJ_SoffitStyle"); }
        private string _OBJ_SoffitStyle;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_ClientKey { get => _OBJ_ClientKey; set => SetValue(ref _OBJ_ClientKey, value, "OBJ_ClientKey"); }
        private string _OBJ_ClientKey;

        /// <summary>
        /// OBJ_NodeInvert is its own decimal? column. It is not computed from the depth columns
        /// near the top of the class.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBJ_NodeInvert { get => _OBJ_NodeInvert; set => SetValue(ref _OBJ_NodeInvert, value, "OBJ_NodeInvert"); }
        private decimal? _OBJ_NodeInvert;

        /// <summary>
        /// OBJ_NodeID, OBJ_PointID and OBJ_PointName are free strings, separate from OBJ_PK and
        /// OBJ_Point_REF. GetKey uses none of them.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_NodeID { get => _OBJ_NodeID; set => SetValue(ref _OBJ_NodeID, value, "OBJ_NodeID"); }
        private string _OBJ_NodeID;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_PointID { get => _OBJ_PointID; set => SetValue(ref _OBJ_PointID, value, "OBJ_PointID"); }
        private string _OBJ_PointID;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_PointName { get => _OBJ_PointName; set => SetValue(ref _OBJ_PointName, value, "OBJ_PointName"); }
        private string _OBJ_PointName;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBJ_CoF { get => _OBJ_CoF; set => SetValue(ref _OBJ_CoF, value, "OBJ_CoF"); }
        private decimal? _OBJ_CoF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_DimBST { get => _OBJ_DimBST; set => SetValue(ref _OBJ_DimBST, value, "OBJ_DimBST"); }
        private string _OBJ_DimBST;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_MaterialBST { get => _OBJ_MaterialBST; set => SetValue(ref _OBJ_MaterialBST, value, "OBJ_MaterialBST"); }
        private string _OBJ_MaterialBST;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_FlapValue { get => _OBJ_FlapValue; set => SetValue(ref _OBJ_FlapValue, value, "OBJ_FlapValue"); }
        private string _OBJ_FlapValue;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Orifice { get => _OBJ_Orifice; set => SetValue(ref _OBJ_Orifice, value, "OBJ_Orifice"); }
        private string _OBJ_Orifice;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_SluiceGate { get => _OBJ_SluiceGate; set => SetValue(ref _OBJ_SluiceGate, value, "OBJ_SluiceGate"); }
        private string _OBJ_SluiceGate;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Weir { get => _OBJ_Weir; set => SetValue(ref _OBJ_Weir, value, "OBJ_Weir"); }
        private string _OBJ_Weir;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Screens { get => _OBJ_Screens; set => SetValue(ref _OBJ_Screens, value, "OBJ_Screens"); }
        private string _OBJ_Screens;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Penstock { get => _OBJ_Penstock; set => SetValue(ref _OBJ_Penstock, value, "OBJ_Penstock"); }
        private string _OBJ_Penstock;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Flume { get => _OBJ_Flume; set => SetValue(ref _OBJ_Flume, value, "OBJ_Flume"); }
        private string _OBJ_Flume;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Baffle { get => _OBJ_Baffle; set => SetValue(ref _OBJ_Baffle, value, "OBJ_Baffle"); }
        private string _OBJ_Baffle;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_HangWall { get => _OBJ_HangWall; set => SetValue(ref _OBJ_HangWall, value, "OBJ_HangWall"); }
        private string _OBJ_HangWall;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Grating { get => _OBJ_Grating; set => SetValue(ref _OBJ_Grating, value, "OBJ_Grating"); }
        private string _OBJ_Grating;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Throttle { get => _OBJ_Throttle; set => SetValue(ref _OBJ_Throttle, value, "OBJ_Throttle"); }
        private string _OBJ_Throttle;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_HandStop { get => _OBJ_HandStop; set => SetValue(ref _OBJ_HandStop, value, "OBJ_HandStop"); }
        private string _OBJ_HandStop;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_PriorityRegister { get => _OBJ_PriorityRegister; set => SetValue(ref _OBJ_PriorityRegister, value, "OBJ_PriorityRegister"); }
        private string _OBJ_PriorityRegister;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBJ_Offset { get => _OBJ_Offset; set => SetValue(ref _OBJ_Offset, value, "OBJ_Offset"); }
        private decimal? _OBJ_Offset;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_AccessPoint { get => _OBJ_AccessPoint; set => SetValue(ref _OBJ_AccessPoint, value, "OBJ_AccessPoint"); }
        private string _OBJ_AccessPoint;

        /// <summary>
        /// OBJ_Foreign_REF is a string, unlike the Guid? _REF columns above. It can hold any text
        /// and is not typed as a key of this model.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Foreign_REF { get => _OBJ_Foreign_REF; set => SetValue(ref _OBJ_Foreign_REF, value, "OBJ_Foreign_REF"); }
        private string _OBJ_Foreign_REF;

        /// <summary>
        /// OBJ_SortOrder is nullable. Code that orders nodes by it must decide where rows with null
        /// go.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? OBJ_SortOrder { get => _OBJ_SortOrder; set => SetValue(ref _OBJ_SortOrder, value, "OBJ_SortOrder"); }
        private int? _OBJ_SortOrder;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBJ_SysData { get => _OBJ_SysData; set => SetValue(ref _OBJ_SysData, value, "OBJ_SysData"); }
        private decimal? _OBJ_SysData;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public long? OBJ_SysControl { get => _OBJ_SysControl; set => SetValue(ref _OBJ_SysControl, value, "OBJ_SysControl"); }
        private long? _OBJ_SysControl;

        /// <summary>
        /// IsDeleted is true whenever this column is non-null, and only the presence of a value
        /// counts: any date marks the node deleted. Deletion is only a mark, so the row stays in
        /// the NODE set and queries must filter on it. V_OBJ_NODPART_COV_REF treats NOP_Deleted on
        /// parts the same way.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? OBJ_Deleted { get => _OBJ_Deleted; set => SetValue(ref _OBJ_Deleted, value, "OBJ_Deleted"); }
        private DateTime? _OBJ_Deleted;

        /// <summary>
        /// OBJ_TimeStamp is a DateTime? set through its setter like any other column. No code in
        /// the class updates it when other columns change.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? OBJ_TimeStamp { get => _OBJ_TimeStamp; set => SetValue(ref _OBJ_TimeStamp, value, "OBJ_TimeStamp"); }
        private DateTime? _OBJ_TimeStamp;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? OBJ_ActivityType { get => _OBJ_ActivityType; set => SetValue(ref _OBJ_ActivityType, value, "OBJ_ActivityType"); }
        private int? _OBJ_ActivityType;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Instrumented { get => _OBJ_Instrumented; set => SetValue(ref _OBJ_Instrumented, value, "OBJ_Instrumented"); }
        private string _OBJ_Instrumented;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Maintenance { get => _OBJ_Maintenance; set => SetValue(ref _OBJ_Maintenance, value, "OBJ_Maintenance"); }
        private string _OBJ_Maintenance;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_RequiresReview { get => _OBJ_RequiresReview; set => SetValue(ref _OBJ_RequiresReview, value, "OBJ_RequiresReview"); }
        private string _OBJ_RequiresReview;

        /// <summary>
        /// Links the property to relationship FK_NODINSP_NODE in model namespace WCUSERModel, with
        /// NODINSP as the target role. The getter and setter repeat these as
        /// "WCUSERModel.FK_NODINSP_NODE" and "NODINSP", and all three places must agree for EF to
        /// find the relationship.
        /// </summary>
        [EdmRelationshipNavigationProperty("WCUSERModel", "FK_NODINSP_NODE", "NODINSP")]
        public EntityCollection<NODINSP> NODINSP
        {
            // The getter asks the RelationshipManager for the related collection on each call. The
            // class keeps no collection field of its own, so the manager owns the inspection rows.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<NODINSP>("WCUSERModel.FK_NODINSP_NODE", "NODINSP"); }
            // EF accepts a whole collection only through InitializeRelatedCollection, which is why
            // this setter exists. Items are otherwise added to and removed from the collection the
            // getter returns.
            set
            {
                // Null is ignored: assigning null leaves the current collection in place instead
                // of clearing it. Removing inspections therefore has to go through the collection
                // itself.
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<NODINSP>("WCUSERModel.FK_NODINSP_NODE", "NODINSP", value);
                }
            }
        }

        /// <summary>
        /// V_OBJ_NODPART_COV_REF reads this collection and takes the first part with NOP_Type "COV"
        /// and a null NOP_Deleted. When more than one part qualifies, the order of parts in the
        /// collection decides which key it returns, and with none it returns null.
        /// </summary>
        [EdmRelationshipNavigationProperty("WCUSERModel", "FK_NODPART_NODE", "NODPART")]
        public EntityCollection<NODPART> NODPART
        {
            // Uses the same per-call RelationshipManager lookup as NODINSP, here with the names
            // FK_NODPART_NODE and NODPART.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<NODPART>("WCUSERModel.FK_NODPART_NODE", "NODPART"); }
            set
            {
                // As with NODINSP, a null assignment leaves the part collection as it was.
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<NODPART>("WCUSERModel.FK_NODPART_NODE", "NODPART", value);
                }
            }
        }

        /// <summary>
        /// The NODENTRY relationship. Its size is not kept in step with OBJ_EntryCount.
        /// </summary>
        [EdmRelationshipNavigationProperty("WCUSERModel", "FK_NODENTRY_NODE", "NODENTRY")]
        public EntityCollection<NODENTRY> NODENTRY
        {
            // Uses the same lookup pattern. The relationship and role strings must match the
            // attribute above.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<NODENTRY>("WCUSERModel.FK_NODENTRY_NODE", "NODENTRY"); }
            set
            {
                // A null assignment is ignored here as well, so the existing entry collection
                // stays attached.
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<NODENTRY>("WCUSERModel.FK_NODENTRY_NODE", "NODENTRY", value);
                }
            }
        }
    }
}
