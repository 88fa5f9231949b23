/*
 * A flat record of node attributes whose values are all held by DataModelBase rather than in
 * fields of this class. Every property uses the same shape: the getter calls GetPropertyValue with
 * the property's own type as the type argument, and the setter passes the incoming value to
 * SetPropertyValue. Neither accessor passes a key, so whatever identifies each value's slot comes
 * from the base class. Properties do not read or write one another, so related values never update
 * together. Callers must keep pairs such as a count and its matching text consistent themselves.
 */
using System;
using CalveFen.Data.Model.Abstracts;

namespace CalveFen.Data.Model.Legacy.WCUSER;

/// <summary>
/// Declares no fields, constructor or methods of its own, so every stored value, default and change
/// notice comes from DataModelBase. Adding a property here means copying the same getter and setter
/// pair. The getter's type argument should match the declared property type so that reads come back
/// as the type the setter wrote.
/// </summary>
public class NODE : DataModelBase
{
    /// <summary>
    /// OBJ_PK and OBJ_Project_FK are the only two non-nullable properties in the class. Their
    /// getters therefore cannot return null, and the value read before any assignment is whatever
    /// DataModelBase yields for a Guid.
    /// </summary>
    public Guid OBJ_PK
    {
        get => GetPropertyValue<Guid>();
        set => SetPropertyValue(value);
    }

    /// <summary>
    /// Non-nullable like OBJ_PK. This class sets neither value itself, so whatever creates the
    /// record must assign both.
    /// </summary>
    public Guid OBJ_Project_FK
    {
        get => GetPropertyValue<Guid>();
        set => SetPropertyValue(value);
    }

    /// <summary>
    /// The nullable Guid properties that follow (OBJ_TechAsst_FK, OBJ_Property_REF, OBJ_Node_REF)
    /// accept null. Setting one has no effect on any of the others.
    /// </summary>
    public Guid? OBJ_TechAsst_FK
    {
        get => GetPropertyValue<Guid?>();
        set => SetPropertyValue(value);
    }

    public Guid? OBJ_Property_REF
    {
        get => GetPropertyValue<Guid?>();
        set => SetPropertyValue(value);
    }

    public Guid? OBJ_Node_REF
    {
        get => GetPropertyValue<Guid?>();
        set => SetPropertyValue(value);
    }

    /// <summary>
    /// Declared as string? but read through GetPropertyValue&lt;string&gt;(). Nullable annotations
    /// on reference types do not change the runtime type, so both spellings request the same stored
    /// type and a null value passes straight through. The same applies to every string property
    /// below.
    /// </summary>
    public string? OBJ_Key
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }

    public string? OBJ_Type
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }

    public string? OBJ_Zone
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }

    public string? OBJ_SubZone
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }

    public string? OBJ_Network
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }

    public string? OBJ_Group
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }

    public string? OBJ_Number
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }

    public string? OBJ_State
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }

    /// <summary>
    /// The depth values in this group are each stored on their own, and no arithmetic ties them
    /// together. For example, setting OBJ_RimToInvert to 2.5 and OBJ_RimToGrade to 0.1 leaves
    /// OBJ_GradeToInvert at whatever it held before, which may be null, rather than 2.4.
    /// </summary>
    public decimal? OBJ_DepthToInvert
    {
        get => GetPropertyValue<decimal?>();
        set => SetPropertyValue(value);
    }

    public decimal? OBJ_RimToInvert
    {
        get => GetPropertyValue<decimal?>();
        set => SetPropertyValue(value);
    }

    public decimal? OBJ_GradeToInvert
    {
        get => GetPropertyValue<decimal?>();
        set => SetPropertyValue(value);
    }

    public decimal? OBJ_RimToGrade
    {
        get => GetPropertyValue<decimal?>();
        set => SetPropertyValue(value);
    }

    public decimal? OBJ_RimToGradeExposed
    {
        get => GetPropertyValue<decimal?>();
        set => SetPropertyValue(value);
    }

    public string? OBJ_Material
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }

    public string? OBJ_Shape
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }

    /// <summary>
    /// The four size values are independent nullable decimals. Nothing here relates them to
    /// OBJ_Shape or OBJ_Unit, so a value such as 300 has no unit attached until a caller reads
    /// OBJ_Unit separately.
    /// </summary>
    public decimal? OBJ_Size1
    {
        get => GetPropertyValue<decimal?>();
        set => SetPropertyValue(value);
    }

    public decimal? OBJ_Size2
    {
        get => GetPropertyValue<decimal?>();
        set => SetPropertyValue(value);
    }

    public decimal? OBJ_Size3
    {
        get => GetPropertyValue<decimal?>();
        set => SetPropertyValue(value);
    }

    public decimal? OBJ_Size4
    {
        get => GetPropertyValue<decimal?>();
        set => SetPropertyValue(value);
    }

    /// <summary>
    /// OBJ_Unit is plain text. It is not applied to, and not checked against, any numeric property
    /// in this class.
    /// </summary>
    public string? OBJ_Unit
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }

    public string? OBJ_Profile
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }

    public string? OBJ_ProfileState
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }

    public string? OBJ_OldKey
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }

    public string? OBJ_AssetNumber
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }

    public string? OBJ_Importance
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }

    public string? OBJ_Certificate
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }

    public string? OBJ_Condition
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }

    public string? OBJ_NodeType
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }

    public string? OBJ_ConnectionType
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }

    public string? OBJ_Situation
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }

    public string? OBJ_Locality
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }

    public string? OBJ_System
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }

    public string? OBJ_Usage
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }

    public string? OBJ_FlowControl
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }

    public string? OBJ_WasteWaterType
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }

    public string? OBJ_Drainage
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }

    public string? OBJ_Protection
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }

    public string? OBJ_ProtectionMaterial
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }

    public string? OBJ_Sealing
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }

    public string? OBJ_GroundWater
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }

    public string? OBJ_WaterLevelProtection
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }

    public string? OBJ_Surface
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }

    /// <summary>
    /// OBJ_SurfaceType is a long?, while OBJ_Surface just above it is a string. The two are stored
    /// separately and never mapped to each other.
    /// </summary>
    public long? OBJ_SurfaceType
    {
        get => GetPropertyValue<long?>();
        set => SetPropertyValue(value);
    }

    public string? OBJ_SurfaceInflow
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }

    public string? OBJ_Catchment
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }

    public string? OBJ_FloodArea
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }

    public string? OBJ_ProtectionArea
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }

    public string? OBJ_CountryKey
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }

    public string? OBJ_Country
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }

    public string? OBJ_DistrictKey
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }

    public string? OBJ_District
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }

    public string? OBJ_CommunityKey
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }

    public string? OBJ_Community
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }

    public string? OBJ_CityKey
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }

    public string? OBJ_City
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }

    public string? OBJ_StreetKey
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }

    public string? OBJ_Street
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }

    public string? OBJ_DivisionKey
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }

    public string? OBJ_Division
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }

    /// <summary>
    /// These two Guid? references are separate from the string properties OBJ_PointID and
    /// OBJ_PointName further down. Assigning one does not fill or clear the others.
    /// </summary>
    public Guid? OBJ_Location_REF
    {
        get => GetPropertyValue<Guid?>();
        set => SetPropertyValue(value);
    }

    public Guid? OBJ_Point_REF
    {
        get => GetPropertyValue<Guid?>();
        set => SetPropertyValue(value);
    }

    public string? OBJ_Map
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }

    public string? OBJ_VerticalDatum
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }

    /// <summary>
    /// The label coordinates are strings, not numbers. Any numeric use requires the caller to parse
    /// them, and parsing may fail on text this class accepts without checking.
    /// </summary>
    public string? OBJ_LabelX
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }

    public string? OBJ_LabelY
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }

    public string? OBJ_SoilType
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }

    public string? OBJ_Ownership
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }

    public string? OBJ_LandOwner
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }

    /// <summary>
    /// A bool? carries three states: true, false and null. Code that tests this property has to
    /// choose how null is treated, for example by writing OBJ_Transfer == true so that null counts
    /// as false.
    /// </summary>
    public bool? OBJ_Transfer
    {
        get => GetPropertyValue<bool?>();
        set => SetPropertyValue(value);
    }

    /// <summary>
    /// Stored as long? with no range limits or interpretation applied here.
    /// </summary>
    public long? OBJ_Control
    {
        get => GetPropertyValue<long?>();
        set => SetPropertyValue(value);
    }

    public string? OBJ_Measuring
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }

    /// <summary>
    /// Another three-state bool?, which is separate from OBJ_Measuring.
    /// </summary>
    public bool? OBJ_FromBottom
    {
        get => GetPropertyValue<bool?>();
        set => SetPropertyValue(value);
    }

    public string? OBJ_ReducingSlab
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }

    public string? OBJ_Benching
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }

    public decimal? OBJ_Rating
    {
        get => GetPropertyValue<decimal?>();
        set => SetPropertyValue(value);
    }

    /// <summary>
    /// OBJ_ConstructionDate and OBJ_ConstructionYearText are not synchronised. Setting a date of
    /// year 1975 leaves the text unchanged, and setting the text does not produce a date.
    /// </summary>
    public DateTime? OBJ_ConstructionDate
    {
        get => GetPropertyValue<DateTime?>();
        set => SetPropertyValue(value);
    }

    public string? OBJ_ConstructionYearText
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }

    /// <summary>
    /// Both dates are nullable, and this class does not compare them with each other or with
    /// OBJ_ConstructionDate.
    /// </summary>
    public DateTime? OBJ_RenewDate
    {
        get => GetPropertyValue<DateTime?>();
        set => SetPropertyValue(value);
    }

    public DateTime? OBJ_StartupDate
    {
        get => GetPropertyValue<DateTime?>();
        set => SetPropertyValue(value);
    }

    /// <summary>
    /// The cost and subsidy amounts are independent decimals with no currency attached. Nothing
    /// here checks that the subsidy stays at or below the gross cost.
    /// </summary>
    public decimal? OBJ_ConstrGrossCost
    {
        get => GetPropertyValue<decimal?>();
        set => SetPropertyValue(value);
    }

    public decimal? OBJ_StateSubsidies
    {
        get => GetPropertyValue<decimal?>();
        set => SetPropertyValue(value);
    }

    public string? OBJ_RehabDemand
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }

    /// <summary>
    /// OBJ_TransformMatrix, OBJ_Shape_WKT and OBJ_Complex_Shape are held only as text. This class
    /// neither parses nor validates their contents, so malformed text is stored as given.
    /// </summary>
    public string? OBJ_TransformMatrix
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }

    public string? OBJ_Shape_WKT
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }

    public string? OBJ_Complex_Shape
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }

    public string? OBJ_Geo_ProcessDescription
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }

    /// <summary>
    /// OBJ_Geo_ObjArt is an int?, while the neighbouring OBJ_Geo_ObjectType is a string. The two
    /// are not derived from one another.
    /// </summary>
    public int? OBJ_Geo_ObjArt
    {
        get => GetPropertyValue<int?>();
        set => SetPropertyValue(value);
    }

    public string? OBJ_Geo_ObjectType
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }

    public string? OBJ_Geo_PositionAccuracy
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }

    public string? OBJ_Geo_HeightAccuracy
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }

    public string? OBJ_Geo_Comment
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }

    /// <summary>
    /// The spare properties are grouped by type. OBJ_Spare1 to OBJ_Spare10 are strings, 11 to 13
    /// are DateTime?, 14 to 16 are decimal?, and 17 to 20 are bool?. Changing a spare's type means
    /// changing both the declaration and the getter's type argument.
    /// </summary>
    public string? OBJ_Spare1
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }

    public string? OBJ_Spare2
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }

    public string? OBJ_Spare3
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }

    public string? OBJ_Spare4
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }

    public string? OBJ_Spare5
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }

    public string? OBJ_Spare6
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }

    public string? OBJ_Spare7
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }

    public string? OBJ_Spare8
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }

    public string? OBJ_Spare9
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }

    public string? OBJ_Spare10
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }

    /// <summary>
    /// These are the DateTime? spares. As with the other dates here, no DateTimeKind is enforced.
    /// </summary>
    public DateTime? OBJ_Spare11
    {
        get => GetPropertyValue<DateTime?>();
        set => SetPropertyValue(value);
    }

    public DateTime? OBJ_Spare12
    {
        get => GetPropertyValue<DateTime?>();
        set => SetPropertyValue(value);
    }

    public DateTime? OBJ_Spare13
    {
        get => GetPropertyValue<DateTime?>();
        set => SetPropertyValue(value);
    }

    /// <summary>
    /// These are the decimal? spares. No precision or scale is applied at this layer.
    /// </summary>
    public decimal? OBJ_Spare14
    {
        get => GetPropertyValue<decimal?>();
        set => SetPropertyValue(value);
    }

    public decimal? OBJ_Spare15
    {
        get => GetPropertyValue<decimal?>();
        set => SetPropertyValue(value);
    }

    public decimal? OBJ_Spare16
    {
        get => GetPropertyValue<decimal?>();
        set => SetPropertyValue(value);
    }

    /// <summary>
    /// These are the bool? spares, and each can be true, false or null.
    /// </summary>
    public bool? OBJ_Spare17
    {
        get => GetPropertyValue<bool?>();
        set => SetPropertyValue(value);
    }

    public bool? OBJ_Spare18
    {
        get => GetPropertyValue<bool?>();
        set => SetPropertyValue(value);
    }

    public bool? OBJ_Spare19
    {
        get => GetPropertyValue<bool?>();
        set => SetPropertyValue(value);
    }

    public bool? OBJ_Spare20
    {
        get => GetPropertyValue<bool?>();
        set => SetPropertyValue(value);
    }

    /// <summary>
    /// This is a nullable decimal that is not linked to any depth or size value above.
    /// </summary>
    public decimal? OBJ_Inclination
    {
        get => GetPropertyValue<decimal?>();
        set => SetPropertyValue(value);
    }

    /// <summary>
    /// Held as a plain int?. This class offers no helpers for testing or setting individual bits,
    /// so callers combine values with their own bitwise operators.
    /// </summary>
    public int? OBJ_FunctionMask
    {
        get => GetPropertyValue<int?>();
        set => SetPropertyValue(value);
    }

    public string? OBJ_RetainIncidence
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }

    /// <summary>
    /// The count properties in this class (entries, accesses, steps, ladders, landings, covers) are
    /// int? with no range check. A negative number or null is stored exactly as assigned.
    /// </summary>
    public int? OBJ_EntryCount
    {
        get => GetPropertyValue<int?>();
        set => SetPropertyValue(value);
    }

    /// <summary>
    /// OBJ_Accessible (bool?), OBJ_Access (string) and OBJ_AccessCount (int?) are three unrelated
    /// slots. Setting OBJ_Accessible to false does not clear OBJ_AccessCount.
    /// </summary>
    public bool? OBJ_Accessible
    {
        get => GetPropertyValue<bool?>();
        set => SetPropertyValue(value);
    }

    public string? OBJ_Access
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }

    public int? OBJ_AccessCount
    {
        get => GetPropertyValue<int?>();
        set => SetPropertyValue(value);
    }

    public string? OBJ_Memo
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }

    public string? OBJ_DataState
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }

    public string? OBJ_Difficulty
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }

    public string? OBJ_GroupNo
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }

    public string? OBJ_WorkGroup
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }

    /// <summary>
    /// The three status strings are separate. Updating one does not change the others.
    /// </summary>
    public string? OBJ_GAEBStatus
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }

    public string? OBJ_MERGEStatus
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }

    public string? OBJ_WORKStatus
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }

    public string? OBJ_RouteNumber
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }

    public string? OBJ_Headwall
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }

    /// <summary>
    /// Each Exist property is a string paired with an int? Count, and the class does not keep the
    /// two consistent. For example, OBJ_StepsExist can hold any text while OBJ_StepsCount is 4, or
    /// the count can be null.
    /// </summary>
    public string? OBJ_StepsExist
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }

    public int? OBJ_StepsCount
    {
        get => GetPropertyValue<int?>();
        set => SetPropertyValue(value);
    }

    /// <summary>
    /// Kept as a string/int? pair in the same way as the steps pair above, with no link between the
    /// two.
    /// </summary>
    public string? OBJ_LaddersExist
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }

    public int? OBJ_LaddersCount
    {
        get => GetPropertyValue<int?>();
        set => SetPropertyValue(value);
    }

    /// <summary>
    /// This is the third Exist/Count pair, and it is likewise unlinked.
    /// </summary>
    public string? OBJ_LandingExist
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }

    public int? OBJ_LandingCount
    {
        get => GetPropertyValue<int?>();
        set => SetPropertyValue(value);
    }

    /// <summary>
    /// OBJ_FlowDevice and OBJ_FlowDeviceType are independent strings, and the type is not checked
    /// against the device.
    /// </summary>
    public string? OBJ_FlowDevice
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }

    public string? OBJ_FlowDeviceType
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }

    public string? OBJ_Sign
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }

    public string? OBJ_Guardrail
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }

    public string? OBJ_SafetyChain
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }

    public string? OBJ_SafetyBar
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }

    public string? OBJ_Sump
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }

    public string? OBJ_Trapped
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }

    public string? OBJ_Vortex
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }

    public string? OBJ_Vent
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }

    public string? OBJ_Channel
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }

    public string? OBJ_ConstructionStyle
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }

    public string? OBJ_Lining
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }

    public string? OBJ_LiningMaterial
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }

    public string? OBJ_LiningType
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }

    /// <summary>
    /// The cover properties are strings, except OBJ_CoversCount, which is an int?. No cover
    /// attribute is checked against the count.
    /// </summary>
    public string? OBJ_CoverDuty
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }

    public string? OBJ_CoverShape
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }

    public string? OBJ_CoverMaterial
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }

    public string? OBJ_CoverHinge
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }

    public string? OBJ_CoverLock
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }

    /// <summary>
    /// A count of zero and a null count are different stored values. Code reading this property
    /// should not treat them as the same.
    /// </summary>
    public int? OBJ_CoversCount
    {
        get => GetPropertyValue<int?>();
        set => SetPropertyValue(value);
    }

    public string? OBJ_SideEntry
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }

    public string? OBJ_RegularCourses
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }

    public string? OBJ_SoffitStyle
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }

    public string? OBJ_ClientKey
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }

    /// <summary>
    /// OBJ_NodeInvert is stored on its own and is not computed from OBJ_DepthToInvert or any other
    /// depth value.
    /// </summary>
    public decimal? OBJ_NodeInvert
    {
        get => GetPropertyValue<decimal?>();
        set => SetPropertyValue(value);
    }

    /// <summary>
    /// OBJ_NodeID is text and unrelated to the Guid in OBJ_PK. Two records can hold the same
    /// OBJ_NodeID, because nothing here enforces uniqueness.
    /// </summary>
    public string? OBJ_NodeID
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }

    /// <summary>
    /// Text identifiers that sit alongside OBJ_Point_REF. Changing one does not update the Guid
    /// reference, and changing the reference does not update these.
    /// </summary>
    public string? OBJ_PointID
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }

    public string? OBJ_PointName
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }

    /// <summary>
    /// A nullable decimal with no bounds applied at this layer.
    /// </summary>
    public decimal? OBJ_CoF
    {
        get => GetPropertyValue<decimal?>();
        set => SetPropertyValue(value);
    }

    public string? OBJ_DimBST
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }

    public string? OBJ_MaterialBST
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }

    /// <summary>
    /// The equipment properties from here to OBJ_HandStop are all free-text strings. None is
    /// restricted to a fixed list in this class.
    /// </summary>
    public string? OBJ_FlapValue
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }

    public string? OBJ_Orifice
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }

    public string? OBJ_SluiceGate
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }

    public string? OBJ_Weir
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }

    public string? OBJ_Screens
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }

    public string? OBJ_Penstock
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }

    public string? OBJ_Flume
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }

    public string?  OBJ_Baffle
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }

    public string? OBJ_HangWall
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }

    public string? OBJ_Grating
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }

    public string? OBJ_Throttle
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }

    public string? OBJ_HandStop
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }

    /// <summary>
    /// Stored as a string, so any ordering implied by its contents is up to the caller.
    /// </summary>
    public string? OBJ_PriorityRegister
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }

    /// <summary>
    /// A nullable decimal whose sign and range are not checked.
    /// </summary>
    public decimal? OBJ_Offset
    {
        get => GetPropertyValue<decimal?>();
        set => SetPropertyValue(value);
    }

    public string? OBJ_AccessPoint
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }

    /// <summary>
    /// OBJ_Foreign_REF is a string, unlike the other _REF properties, which are Guid?. A Guid
    /// written here has to be converted to text first, and reading it back needs Guid parsing.
    /// </summary>
    public string? OBJ_Foreign_REF
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }

    /// <summary>
    /// Nullable, so code that sorts by this value must decide where null entries go. The class
    /// itself performs no ordering.
    /// </summary>
    public int? OBJ_SortOrder
    {
        get => GetPropertyValue<int?>();
        set => SetPropertyValue(value);
    }

    /// <summary>
    /// OBJ_SysData (decimal?) and OBJ_SysControl (long?) have different numeric types. Copying one
    /// into the other needs an explicit conversion that may lose the fractional part.
    /// </summary>
    public decimal? OBJ_SysData
    {
        get => GetPropertyValue<decimal?>();
        set => SetPropertyValue(value);
    }

    public long? OBJ_SysControl
    {
        get => GetPropertyValue<long?>();
        set => SetPropertyValue(value);
    }

    /// <summary>
    /// This class never sets OBJ_Deleted on its own, and it does not hide or filter records whose
    /// value is non-null. Any such handling belongs to the callers.
    /// </summary>
    public DateTime? OBJ_Deleted
    {
        get => GetPropertyValue<DateTime?>();
        set => SetPropertyValue(value);
    }

    /// <summary>
    /// OBJ_TimeStamp is not refreshed automatically when other properties change here. It holds
    /// only what was last assigned to it.
    /// </summary>
    public DateTime? OBJ_TimeStamp
    {
        get => GetPropertyValue<DateTime?>();
        set => SetPropertyValue(value);
    }

    /// <summary>
    /// Stored as int? with no mapping to named values in this class.
    /// </summary>
    public int? OBJ_ActivityType
    {
        get => GetPropertyValue<int?>();
        set => SetPropertyValue(value);
    }

    /// <summary>
    /// Although these read like yes/no flags, the three trailing properties are strings rather than
    /// bool?, so callers compare text to decide their meaning.
    /// </summary>
    public string? OBJ_Instrumented
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }

    public string? OBJ_Maintenance
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }

    public string? OBJ_RequiresReview
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }
}
