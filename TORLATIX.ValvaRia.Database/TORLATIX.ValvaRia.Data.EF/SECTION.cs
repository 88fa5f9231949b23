// Generated from the SECTION table columns of 009's Legacy/WCUSER classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>SECTION row of the user (project) database.</summary>
    [EdmEntityType(NamespaceName = "WCUSERModel", Name = "SECTION")]
    [Serializable]
    public partial class SECTION : TrackedEntity
    {
        /// <summary>
        /// OBJ_PK is the only property in this class marked EntityKeyProperty = true, so it alone
        /// forms the key of the model's SECTION entity type. IsNullable = false matches its plain
        /// Guid type. Every property below has the same shape. The getter returns a private backing
        /// field. The setter passes that field by reference, the new value and the property's own
        /// name as a string literal to SetValue, which is inherited from TrackedEntity. Editing any
        /// property here means keeping the attribute, the field and that literal in step.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid OBJ_PK { get => _OBJ_PK; set => SetValue(ref _OBJ_PK, value, "OBJ_PK"); }
        /// <summary>
        /// Backing field of OBJ_PK. The class is [Serializable], so runtime serialization copies
        /// these private fields directly rather than the properties. A deserialized instance
        /// therefore gets its values without any SetValue call.
        /// </summary>
        private Guid _OBJ_PK;

        /// <summary>
        /// OBJ_Project_FK and OBJ_PK are the only two columns declared with IsNullable = false, and
        /// both are plain Guid rather than Guid?. Neither can hold null, unlike every column below.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        public Guid OBJ_Project_FK { get => _OBJ_Project_FK; set => SetValue(ref _OBJ_Project_FK, value, "OBJ_Project_FK"); }
        private Guid _OBJ_Project_FK;

        /// <summary>
        /// From here on every scalar is declared IsNullable = true. Value-type columns use nullable
        /// types (Guid?, decimal?, int?, long?, bool?, DateTime?), so a database NULL has a value
        /// to land in. String columns need no wrapper, since a string can already be null.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? OBJ_TechAsst_FK { get => _OBJ_TechAsst_FK; set => SetValue(ref _OBJ_TechAsst_FK, value, "OBJ_TechAsst_FK"); }
        private Guid? _OBJ_TechAsst_FK;

        /// <summary>
        /// OBJ_Property_REF and OBJ_Section_REF are plain optional Guid values. Unlike SECINSP at
        /// the end of the class, they carry no relationship attribute, so reading them gives only
        /// the Guid, never a loaded row.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? OBJ_Property_REF { get => _OBJ_Property_REF; set => SetValue(ref _OBJ_Property_REF, value, "OBJ_Property_REF"); }
        private Guid? _OBJ_Property_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? OBJ_Section_REF { get => _OBJ_Section_REF; set => SetValue(ref _OBJ_Section_REF, value, "OBJ_Section_REF"); }
        private Guid? _OBJ_Section_REF;

        /// <summary>
        /// OBJ_Key and OBJ_OldKey further down are separate columns. Assigning a new OBJ_Key does
        /// not copy the previous value into OBJ_OldKey here, so any carry-over is up to the caller.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Key { get => _OBJ_Key; set => SetValue(ref _OBJ_Key, value, "OBJ_Key"); }
        private string _OBJ_Key;

        /// <summary>
        /// V_OBJ_IsLateral compares this value to "LAT" with C# string equality, which is ordinal
        /// and case-sensitive. "LAT" yields true, while "lat", "LAT " with a trailing space, or
        /// null all yield false. Code that marks a section as a lateral must store exactly that
        /// spelling.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Type { get => _OBJ_Type; set => SetValue(ref _OBJ_Type, value, "OBJ_Type"); }
        private string _OBJ_Type;

        /// <summary>
        /// OBJ_Zone, OBJ_SubZone, OBJ_Network and OBJ_Group are independent nullable strings.
        /// Nothing in this class ties a sub-zone to its zone, so they can be set in any order and
        /// combination.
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
        /// OBJ_PLRSuffix is an ordinary nullable string column. Its setter hands the literal
        /// "OBJ_PLRSuffix" to SetValue like every other property.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_PLRSuffix { get => _OBJ_PLRSuffix; set => SetValue(ref _OBJ_PLRSuffix, value, "OBJ_PLRSuffix"); }
        private string _OBJ_PLRSuffix;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_OldKey { get => _OBJ_OldKey; set => SetValue(ref _OBJ_OldKey, value, "OBJ_OldKey"); }
        private string _OBJ_OldKey;

        /// <summary>
        /// OBJ_Number is stored as text, not as a number, so ordinal sorting compares character by
        /// character. For example, "10" sorts before "9" because '1' is less than '9'.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Number { get => _OBJ_Number; set => SetValue(ref _OBJ_Number, value, "OBJ_Number"); }
        private string _OBJ_Number;

        /// <summary>
        /// OBJ_State is free text. The class does not restrict it to a fixed set of values.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_State { get => _OBJ_State; set => SetValue(ref _OBJ_State, value, "OBJ_State"); }
        private string _OBJ_State;

        /// <summary>
        /// OBJ_AssetNumber is a string despite its name, so leading zeros such as "007" survive.
        /// The same applies to OBJ_Certificate below.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_AssetNumber { get => _OBJ_AssetNumber; set => SetValue(ref _OBJ_AssetNumber, value, "OBJ_AssetNumber"); }
        private string _OBJ_AssetNumber;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Certificate { get => _OBJ_Certificate; set => SetValue(ref _OBJ_Certificate, value, "OBJ_Certificate"); }
        private string _OBJ_Certificate;

        /// <summary>
        /// OBJ_Importance is held as a string, so any ranking by importance has to be interpreted
        /// by the caller rather than compared numerically here.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Importance { get => _OBJ_Importance; set => SetValue(ref _OBJ_Importance, value, "OBJ_Importance"); }
        private string _OBJ_Importance;

        /// <summary>
        /// OBJ_Length, OBJ_CMPLength and OBJ_RealLength are three separate nullable decimals. None
        /// is derived from another in this class. C# lifted arithmetic makes any sum null when one
        /// operand is null: for example, an OBJ_Length of 12.5 plus a null OBJ_PropertyLine gives
        /// null, not 12.5.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBJ_Length { get => _OBJ_Length; set => SetValue(ref _OBJ_Length, value, "OBJ_Length"); }
        private decimal? _OBJ_Length;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBJ_CMPLength { get => _OBJ_CMPLength; set => SetValue(ref _OBJ_CMPLength, value, "OBJ_CMPLength"); }
        private decimal? _OBJ_CMPLength;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBJ_RealLength { get => _OBJ_RealLength; set => SetValue(ref _OBJ_RealLength, value, "OBJ_RealLength"); }
        private decimal? _OBJ_RealLength;

        /// <summary>
        /// OBJ_LengthRef is a string kept apart from the three length values above. Changing it
        /// does not touch them.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_LengthRef { get => _OBJ_LengthRef; set => SetValue(ref _OBJ_LengthRef, value, "OBJ_LengthRef"); }
        private string _OBJ_LengthRef;

        /// <summary>
        /// OBJ_PropertyLine and OBJ_TapLocation below are nullable decimals. A missing value is
        /// null, which is distinct from 0.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBJ_PropertyLine { get => _OBJ_PropertyLine; set => SetValue(ref _OBJ_PropertyLine, value, "OBJ_PropertyLine"); }
        private decimal? _OBJ_PropertyLine;

        /// <summary>
        /// OBJ_CleanOut is text, while OBJ_CleanOutRimInvert below is a nullable decimal. The class
        /// does not keep the two consistent with each other.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_CleanOut { get => _OBJ_CleanOut; set => SetValue(ref _OBJ_CleanOut, value, "OBJ_CleanOut"); }
        private string _OBJ_CleanOut;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBJ_CleanOutRimInvert { get => _OBJ_CleanOutRimInvert; set => SetValue(ref _OBJ_CleanOutRimInvert, value, "OBJ_CleanOutRimInvert"); }
        private decimal? _OBJ_CleanOutRimInvert;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBJ_TapLocation { get => _OBJ_TapLocation; set => SetValue(ref _OBJ_TapLocation, value, "OBJ_TapLocation"); }
        private decimal? _OBJ_TapLocation;

        /// <summary>
        /// OBJ_LibraryID is a nullable int. A relational comparison such as OBJ_LibraryID &gt; 0 is
        /// false when the value is null.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? OBJ_LibraryID { get => _OBJ_LibraryID; set => SetValue(ref _OBJ_LibraryID, value, "OBJ_LibraryID"); }
        private int? _OBJ_LibraryID;

        /// <summary>
        /// OBJ_Shape is a plain string, separate from OBJ_Shape_WKT and OBJ_Complex_Shape further
        /// down. Each of the three is stored on its own.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Shape { get => _OBJ_Shape; set => SetValue(ref _OBJ_Shape, value, "OBJ_Shape"); }
        private string _OBJ_Shape;

        /// <summary>
        /// OBJ_Size1 and OBJ_Size2, with OBJ_Size3 and OBJ_Size4 further down, are bare nullable
        /// decimals. The unit lives in the separate OBJ_Unit string, and no conversion between
        /// units happens here.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBJ_Size1 { get => _OBJ_Size1; set => SetValue(ref _OBJ_Size1, value, "OBJ_Size1"); }
        private decimal? _OBJ_Size1;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBJ_Size2 { get => _OBJ_Size2; set => SetValue(ref _OBJ_Size2, value, "OBJ_Size2"); }
        private decimal? _OBJ_Size2;

        /// <summary>
        /// OBJ_Unit is a free string. Changing it leaves the numeric size values exactly as they
        /// were.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Unit { get => _OBJ_Unit; set => SetValue(ref _OBJ_Unit, value, "OBJ_Unit"); }
        private string _OBJ_Unit;

        /// <summary>
        /// OBJ_Profile and OBJ_ProfileState are independent strings. Either may be null while the
        /// other is set.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Profile { get => _OBJ_Profile; set => SetValue(ref _OBJ_Profile, value, "OBJ_Profile"); }
        private string _OBJ_Profile;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_ProfileState { get => _OBJ_ProfileState; set => SetValue(ref _OBJ_ProfileState, value, "OBJ_ProfileState"); }
        private string _OBJ_ProfileState;

        /// <summary>
        /// OBJ_Drainage, OBJ_DrainageArea and OBJ_WasteWaterType are nullable strings with no link
        /// enforced between them.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Drainage { get => _OBJ_Drainage; set => SetValue(ref _OBJ_Drainage, value, "OBJ_Drainage"); }
        private string _OBJ_Drainage;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_DrainageArea { get => _OBJ_DrainageArea; set => SetValue(ref _OBJ_DrainageArea, value, "OBJ_DrainageArea"); }
        private string _OBJ_DrainageArea;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_WasteWaterType { get => _OBJ_WasteWaterType; set => SetValue(ref _OBJ_WasteWaterType, value, "OBJ_WasteWaterType"); }
        private string _OBJ_WasteWaterType;

        /// <summary>
        /// OBJ_ForeignWater is a nullable decimal, separate from OBJ_InflowForeignWater further
        /// down. Setting one does not update the other.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBJ_ForeignWater { get => _OBJ_ForeignWater; set => SetValue(ref _OBJ_ForeignWater, value, "OBJ_ForeignWater"); }
        private decimal? _OBJ_ForeignWater;

        /// <summary>
        /// OBJ_GroundWater is text, unlike the decimal OBJ_ForeignWater just above.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_GroundWater { get => _OBJ_GroundWater; set => SetValue(ref _OBJ_GroundWater, value, "OBJ_GroundWater"); }
        private string _OBJ_GroundWater;

        /// <summary>
        /// OBJ_SectionType is a different column from OBJ_Type. V_OBJ_IsLateral reads only
        /// OBJ_Type, so a value here has no effect on that check.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_SectionType { get => _OBJ_SectionType; set => SetValue(ref _OBJ_SectionType, value, "OBJ_SectionType"); }
        private string _OBJ_SectionType;

        /// <summary>
        /// OBJ_Situation, OBJ_Locality, OBJ_Usage, OBJ_System and OBJ_Ownership are independent
        /// nullable strings.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Situation { get => _OBJ_Situation; set => SetValue(ref _OBJ_Situation, value, "OBJ_Situation"); }
        private string _OBJ_Situation;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Locality { get => _OBJ_Locality; set => SetValue(ref _OBJ_Locality, value, "OBJ_Locality"); }
        private string _OBJ_Locality;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Usage { get => _OBJ_Usage; set => SetValue(ref _OBJ_Usage, value, "OBJ_Usage"); }
        private string _OBJ_Usage;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_System { get => _OBJ_System; set => SetValue(ref _OBJ_System, value, "OBJ_System"); }
        private string _OBJ_System;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Ownership { get => _OBJ_Ownership; set => SetValue(ref _OBJ_Ownership, value, "OBJ_Ownership"); }
        private string _OBJ_Ownership;

        /// <summary>
        /// OBJ_FlowDir is a nullable int. Null means no value is stored and is not the same as 0;
        /// OBJ_FlowDir == 0 is false when it is null.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? OBJ_FlowDir { get => _OBJ_FlowDir; set => SetValue(ref _OBJ_FlowDir, value, "OBJ_FlowDir"); }
        private int? _OBJ_FlowDir;

        /// <summary>
        /// The location columns come in pairs of a key and a name (country, district, community,
        /// city, street, division). Each member of a pair is a separate string. Nothing here looks
        /// up one from the other or keeps them consistent.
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
        /// OBJ_FromNode_REF, OBJ_FromNodeDepth and OBJ_FromNodeInvert describe the start end, and
        /// the To-node group below mirrors them. The REF is only a Guid value; depth and invert are
        /// independent nullable decimals.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? OBJ_FromNode_REF { get => _OBJ_FromNode_REF; set => SetValue(ref _OBJ_FromNode_REF, value, "OBJ_FromNode_REF"); }
        private Guid? _OBJ_FromNode_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBJ_FromNodeDepth { get => _OBJ_FromNodeDepth; set => SetValue(ref _OBJ_FromNodeDepth, value, "OBJ_FromNodeDepth"); }
        private decimal? _OBJ_FromNodeDepth;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBJ_FromNodeInvert { get => _OBJ_FromNodeInvert; set => SetValue(ref _OBJ_FromNodeInvert, value, "OBJ_FromNodeInvert"); }
        private decimal? _OBJ_FromNodeInvert;

        /// <summary>
        /// The To-node columns mirror the From-node columns above. Swapping ends means swapping all
        /// three values by hand, since no method here does it.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? OBJ_ToNode_REF { get => _OBJ_ToNode_REF; set => SetValue(ref _OBJ_ToNode_REF, value, "OBJ_ToNode_REF"); }
        private Guid? _OBJ_ToNode_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBJ_ToNodeDepth { get => _OBJ_ToNodeDepth; set => SetValue(ref _OBJ_ToNodeDepth, value, "OBJ_ToNodeDepth"); }
        private decimal? _OBJ_ToNodeDepth;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBJ_ToNodeInvert { get => _OBJ_ToNodeInvert; set => SetValue(ref _OBJ_ToNodeInvert, value, "OBJ_ToNodeInvert"); }
        private decimal? _OBJ_ToNodeInvert;

        /// <summary>
        /// OBJ_GroundDistance is a nullable decimal, not derived from the node depths or inverts.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBJ_GroundDistance { get => _OBJ_GroundDistance; set => SetValue(ref _OBJ_GroundDistance, value, "OBJ_GroundDistance"); }
        private decimal? _OBJ_GroundDistance;

        /// <summary>
        /// OBJ_FromLocation_REF and OBJ_ToLocation_REF are plain Guid? references with no
        /// navigation attached.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? OBJ_FromLocation_REF { get => _OBJ_FromLocation_REF; set => SetValue(ref _OBJ_FromLocation_REF, value, "OBJ_FromLocation_REF"); }
        private Guid? _OBJ_FromLocation_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? OBJ_ToLocation_REF { get => _OBJ_ToLocation_REF; set => SetValue(ref _OBJ_ToLocation_REF, value, "OBJ_ToLocation_REF"); }
        private Guid? _OBJ_ToLocation_REF;

        /// <summary>
        /// OBJ_FromPoint_REF, OBJ_MidPoint_REF and OBJ_ToPoint_REF are three independent Guid?
        /// values. Setting the from and to points does not fill in the mid point.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? OBJ_FromPoint_REF { get => _OBJ_FromPoint_REF; set => SetValue(ref _OBJ_FromPoint_REF, value, "OBJ_FromPoint_REF"); }
        private Guid? _OBJ_FromPoint_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? OBJ_MidPoint_REF { get => _OBJ_MidPoint_REF; set => SetValue(ref _OBJ_MidPoint_REF, value, "OBJ_MidPoint_REF"); }
        private Guid? _OBJ_MidPoint_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? OBJ_ToPoint_REF { get => _OBJ_ToPoint_REF; set => SetValue(ref _OBJ_ToPoint_REF, value, "OBJ_ToPoint_REF"); }
        private Guid? _OBJ_ToPoint_REF;

        /// <summary>
        /// OBJ_FromMap and OBJ_ToMap are free strings.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_FromMap { get => _OBJ_FromMap; set => SetValue(ref _OBJ_FromMap, value, "OBJ_FromMap"); }
        private string _OBJ_FromMap;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_ToMap { get => _OBJ_ToMap; set => SetValue(ref _OBJ_ToMap, value, "OBJ_ToMap"); }
        private string _OBJ_ToMap;

        /// <summary>
        /// OBJ_MidDepth is stored, not computed. For example, with OBJ_FromNodeDepth at 2.0 and
        /// OBJ_ToNodeDepth at 3.0 it stays whatever was last assigned rather than becoming 2.5.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBJ_MidDepth { get => _OBJ_MidDepth; set => SetValue(ref _OBJ_MidDepth, value, "OBJ_MidDepth"); }
        private decimal? _OBJ_MidDepth;

        /// <summary>
        /// OBJ_VerticalDatum is a string stored beside the depth and invert values. Changing it
        /// does not convert any of them.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_VerticalDatum { get => _OBJ_VerticalDatum; set => SetValue(ref _OBJ_VerticalDatum, value, "OBJ_VerticalDatum"); }
        private string _OBJ_VerticalDatum;

        /// <summary>
        /// OBJ_Catchment, OBJ_FloodArea and OBJ_ProtectionArea are independent nullable strings.
        /// </summary>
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
        /// OBJ_AreaFixed, OBJ_AreaRoof and OBJ_AreaTotal are separate nullable decimals. For
        /// example, setting fixed to 100 and roof to 40 leaves OBJ_AreaTotal unchanged instead of
        /// making it 140.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBJ_AreaFixed { get => _OBJ_AreaFixed; set => SetValue(ref _OBJ_AreaFixed, value, "OBJ_AreaFixed"); }
        private decimal? _OBJ_AreaFixed;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBJ_AreaRoof { get => _OBJ_AreaRoof; set => SetValue(ref _OBJ_AreaRoof, value, "OBJ_AreaRoof"); }
        private decimal? _OBJ_AreaRoof;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBJ_AreaTotal { get => _OBJ_AreaTotal; set => SetValue(ref _OBJ_AreaTotal, value, "OBJ_AreaTotal"); }
        private decimal? _OBJ_AreaTotal;

        /// <summary>
        /// OBJ_PipeType is text, while OBJ_PipeLength, OBJ_PipeHeightOrDia and OBJ_PipeThickness
        /// are nullable decimals.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_PipeType { get => _OBJ_PipeType; set => SetValue(ref _OBJ_PipeType, value, "OBJ_PipeType"); }
        private string _OBJ_PipeType;

        /// <summary>
        /// OBJ_PipeLength is a fourth length column, independent of OBJ_Length, OBJ_CMPLength and
        /// OBJ_RealLength above.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBJ_PipeLength { get => _OBJ_PipeLength; set => SetValue(ref _OBJ_PipeLength, value, "OBJ_PipeLength"); }
        private decimal? _OBJ_PipeLength;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBJ_PipeHeightOrDia { get => _OBJ_PipeHeightOrDia; set => SetValue(ref _OBJ_PipeHeightOrDia, value, "OBJ_PipeHeightOrDia"); }
        private decimal? _OBJ_PipeHeightOrDia;

        /// <summary>
        /// OBJ_PipeJointLength is a string, unlike the neighbouring decimal pipe dimensions.
        /// Numeric use needs parsing by the caller, and a value that does not parse stays as
        /// stored.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_PipeJointLength { get => _OBJ_PipeJointLength; set => SetValue(ref _OBJ_PipeJointLength, value, "OBJ_PipeJointLength"); }
        private string _OBJ_PipeJointLength;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBJ_PipeThickness { get => _OBJ_PipeThickness; set => SetValue(ref _OBJ_PipeThickness, value, "OBJ_PipeThickness"); }
        private decimal? _OBJ_PipeThickness;

        /// <summary>
        /// OBJ_PipeCount is a nullable int. Null is distinct from a count of 0.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? OBJ_PipeCount { get => _OBJ_PipeCount; set => SetValue(ref _OBJ_PipeCount, value, "OBJ_PipeCount"); }
        private int? _OBJ_PipeCount;

        /// <summary>
        /// OBJ_SpecialPipe is a three-state bool?: true, false or null. Writing if
        /// (OBJ_SpecialPipe) does not compile. OBJ_SpecialPipe == true treats null as false, while
        /// OBJ_SpecialPipe != false treats null as true.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? OBJ_SpecialPipe { get => _OBJ_SpecialPipe; set => SetValue(ref _OBJ_SpecialPipe, value, "OBJ_SpecialPipe"); }
        private bool? _OBJ_SpecialPipe;

        /// <summary>
        /// OBJ_Steep has the same three-state bool? behaviour as OBJ_SpecialPipe.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? OBJ_Steep { get => _OBJ_Steep; set => SetValue(ref _OBJ_Steep, value, "OBJ_Steep"); }
        private bool? _OBJ_Steep;

        /// <summary>
        /// OBJ_ConnectionType, OBJ_Fixing and OBJ_ConnectionName are strings, with OBJ_Control
        /// between them as a long?.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_ConnectionType { get => _OBJ_ConnectionType; set => SetValue(ref _OBJ_ConnectionType, value, "OBJ_ConnectionType"); }
        private string _OBJ_ConnectionType;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Fixing { get => _OBJ_Fixing; set => SetValue(ref _OBJ_Fixing, value, "OBJ_Fixing"); }
        private string _OBJ_Fixing;

        /// <summary>
        /// OBJ_Control is a nullable long, one of only two long? columns here; OBJ_SysControl is
        /// the other.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public long? OBJ_Control { get => _OBJ_Control; set => SetValue(ref _OBJ_Control, value, "OBJ_Control"); }
        private long? _OBJ_Control;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_ConnectionName { get => _OBJ_ConnectionName; set => SetValue(ref _OBJ_ConnectionName, value, "OBJ_ConnectionName"); }
        private string _OBJ_ConnectionName;

        /// <summary>
        /// OBJ_Material, OBJ_Protection, OBJ_ProtectionMaterial and OBJ_WaterLevelProtection are
        /// independent strings.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Material { get => _OBJ_Material; set => SetValue(ref _OBJ_Material, value, "OBJ_Material"); }
        private string _OBJ_Material;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Protection { get => _OBJ_Protection; set => SetValue(ref _OBJ_Protection, value, "OBJ_Protection"); }
        private string _OBJ_Protection;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_ProtectionMaterial { get => _OBJ_ProtectionMaterial; set => SetValue(ref _OBJ_ProtectionMaterial, value, "OBJ_ProtectionMaterial"); }
        private string _OBJ_ProtectionMaterial;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_WaterLevelProtection { get => _OBJ_WaterLevelProtection; set => SetValue(ref _OBJ_WaterLevelProtection, value, "OBJ_WaterLevelProtection"); }
        private string _OBJ_WaterLevelProtection;

        /// <summary>
        /// OBJ_WaterFlow and OBJ_WaterConsumption are nullable decimals, unrelated to the Inflow
        /// columns further down.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBJ_WaterFlow { get => _OBJ_WaterFlow; set => SetValue(ref _OBJ_WaterFlow, value, "OBJ_WaterFlow"); }
        private decimal? _OBJ_WaterFlow;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBJ_WaterConsumption { get => _OBJ_WaterConsumption; set => SetValue(ref _OBJ_WaterConsumption, value, "OBJ_WaterConsumption"); }
        private decimal? _OBJ_WaterConsumption;

        /// <summary>
        /// OBJ_Lining, OBJ_LiningType and OBJ_LiningMaterial are strings. OBJ_LiningSelfSupporting
        /// is a three-state bool?, and nothing here forces it to null when no lining is recorded.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Lining { get => _OBJ_Lining; set => SetValue(ref _OBJ_Lining, value, "OBJ_Lining"); }
        private string _OBJ_Lining;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_LiningType { get => _OBJ_LiningType; set => SetValue(ref _OBJ_LiningType, value, "OBJ_LiningType"); }
        private string _OBJ_LiningType;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_LiningMaterial { get => _OBJ_LiningMaterial; set => SetValue(ref _OBJ_LiningMaterial, value, "OBJ_LiningMaterial"); }
        private string _OBJ_LiningMaterial;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? OBJ_LiningSelfSupporting { get => _OBJ_LiningSelfSupporting; set => SetValue(ref _OBJ_LiningSelfSupporting, value, "OBJ_LiningSelfSupporting"); }
        private bool? _OBJ_LiningSelfSupporting;

        /// <summary>
        /// OBJ_Storage is text.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Storage { get => _OBJ_Storage; set => SetValue(ref _OBJ_Storage, value, "OBJ_Storage"); }
        private string _OBJ_Storage;

        /// <summary>
        /// OBJ_Rating and OBJ_RatedPressure are nullable decimals, while OBJ_PressTestProcess just
        /// after them is a string.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBJ_Rating { get => _OBJ_Rating; set => SetValue(ref _OBJ_Rating, value, "OBJ_Rating"); }
        private decimal? _OBJ_Rating;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBJ_RatedPressure { get => _OBJ_RatedPressure; set => SetValue(ref _OBJ_RatedPressure, value, "OBJ_RatedPressure"); }
        private decimal? _OBJ_RatedPressure;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_PressTestProcess { get => _OBJ_PressTestProcess; set => SetValue(ref _OBJ_PressTestProcess, value, "OBJ_PressTestProcess"); }
        private string _OBJ_PressTestProcess;

        /// <summary>
        /// OBJ_Declination and OBJ_Inclination further down are two separate nullable decimals.
        /// Neither is derived from the node inverts or from each other.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBJ_Declination { get => _OBJ_Declination; set => SetValue(ref _OBJ_Declination, value, "OBJ_Declination"); }
        private decimal? _OBJ_Declination;

        /// <summary>
        /// OBJ_Surface is a string, and OBJ_Coverage below is a nullable decimal stored apart from
        /// the node depths.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Surface { get => _OBJ_Surface; set => SetValue(ref _OBJ_Surface, value, "OBJ_Surface"); }
        private string _OBJ_Surface;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBJ_Coverage { get => _OBJ_Coverage; set => SetValue(ref _OBJ_Coverage, value, "OBJ_Coverage"); }
        private decimal? _OBJ_Coverage;

        /// <summary>
        /// OBJ_SoilType is a string and is separate from OBJ_SatSoilType further down.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_SoilType { get => _OBJ_SoilType; set => SetValue(ref _OBJ_SoilType, value, "OBJ_SoilType"); }
        private string _OBJ_SoilType;

        /// <summary>
        /// OBJ_ChannelGully and OBJ_ChannelType are independent strings.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_ChannelGully { get => _OBJ_ChannelGully; set => SetValue(ref _OBJ_ChannelGully, value, "OBJ_ChannelGully"); }
        private string _OBJ_ChannelGully;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_ChannelType { get => _OBJ_ChannelType; set => SetValue(ref _OBJ_ChannelType, value, "OBJ_ChannelType"); }
        private string _OBJ_ChannelType;

        /// <summary>
        /// OBJ_FrictionCoefficient and OBJ_RoughnessCoefficient are separate nullable decimals.
        /// Neither is computed from the other.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBJ_FrictionCoefficient { get => _OBJ_FrictionCoefficient; set => SetValue(ref _OBJ_FrictionCoefficient, value, "OBJ_FrictionCoefficient"); }
        private decimal? _OBJ_FrictionCoefficient;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBJ_RoughnessCoefficient { get => _OBJ_RoughnessCoefficient; set => SetValue(ref _OBJ_RoughnessCoefficient, value, "OBJ_RoughnessCoefficient"); }
        private decimal? _OBJ_RoughnessCoefficient;

        /// <summary>
        /// OBJ_ConstructionDate is a DateTime?, while OBJ_ConstructionYearText below holds the year
        /// as text. The two are not synchronised, so one can be set while the other is null.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? OBJ_ConstructionDate { get => _OBJ_ConstructionDate; set => SetValue(ref _OBJ_ConstructionDate, value, "OBJ_ConstructionDate"); }
        private DateTime? _OBJ_ConstructionDate;

        /// <summary>
        /// Being text, a year such as "1985" sorts ordinally. The values "985" and "1985" order by
        /// first character, so "1985" comes first.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_ConstructionYearText { get => _OBJ_ConstructionYearText; set => SetValue(ref _OBJ_ConstructionYearText, value, "OBJ_ConstructionYearText"); }
        private string _OBJ_ConstructionYearText;

        /// <summary>
        /// OBJ_StartupDate and OBJ_RenewDate are DateTime?. A lifted comparison such as
        /// OBJ_RenewDate &gt; OBJ_StartupDate is false whenever either side is null.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? OBJ_StartupDate { get => _OBJ_StartupDate; set => SetValue(ref _OBJ_StartupDate, value, "OBJ_StartupDate"); }
        private DateTime? _OBJ_StartupDate;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? OBJ_RenewDate { get => _OBJ_RenewDate; set => SetValue(ref _OBJ_RenewDate, value, "OBJ_RenewDate"); }
        private DateTime? _OBJ_RenewDate;

        /// <summary>
        /// OBJ_Population is a nullable int, so null and 0 are distinct.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? OBJ_Population { get => _OBJ_Population; set => SetValue(ref _OBJ_Population, value, "OBJ_Population"); }
        private int? _OBJ_Population;

        /// <summary>
        /// OBJ_TakeOffReference, OBJ_FinalCategory and OBJ_Criticality are strings. Criticality is
        /// text, not a number.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_TakeOffReference { get => _OBJ_TakeOffReference; set => SetValue(ref _OBJ_TakeOffReference, value, "OBJ_TakeOffReference"); }
        private string _OBJ_TakeOffReference;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_FinalCategory { get => _OBJ_FinalCategory; set => SetValue(ref _OBJ_FinalCategory, value, "OBJ_FinalCategory"); }
        private string _OBJ_FinalCategory;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Criticality { get => _OBJ_Criticality; set => SetValue(ref _OBJ_Criticality, value, "OBJ_Criticality"); }
        private string _OBJ_Criticality;

        /// <summary>
        /// OBJ_JointingMethod, OBJ_CoatingMethod and OBJ_AccessPoint are independent strings.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_JointingMethod { get => _OBJ_JointingMethod; set => SetValue(ref _OBJ_JointingMethod, value, "OBJ_JointingMethod"); }
        private string _OBJ_JointingMethod;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_CoatingMethod { get => _OBJ_CoatingMethod; set => SetValue(ref _OBJ_CoatingMethod, value, "OBJ_CoatingMethod"); }
        private string _OBJ_CoatingMethod;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_AccessPoint { get => _OBJ_AccessPoint; set => SetValue(ref _OBJ_AccessPoint, value, "OBJ_AccessPoint"); }
        private string _OBJ_AccessPoint;

        /// <summary>
        /// The seven Inflow columns are separate nullable decimals with no stored total. Summing
        /// them with + yields null if any one is null: for example, 1.5 + 2.0 + null gives null.
        /// Call GetValueOrDefault on each when a zero default is wanted.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBJ_InflowDryWater { get => _OBJ_InflowDryWater; set => SetValue(ref _OBJ_InflowDryWater, value, "OBJ_InflowDryWater"); }
        private decimal? _OBJ_InflowDryWater;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBJ_InflowForeignWater { get => _OBJ_InflowForeignWater; set => SetValue(ref _OBJ_InflowForeignWater, value, "OBJ_InflowForeignWater"); }
        private decimal? _OBJ_InflowForeignWater;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBJ_InflowWasteWater { get => _OBJ_InflowWasteWater; set => SetValue(ref _OBJ_InflowWasteWater, value, "OBJ_InflowWasteWater"); }
        private decimal? _OBJ_InflowWasteWater;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBJ_InflowIndustryWater { get => _OBJ_InflowIndustryWater; set => SetValue(ref _OBJ_InflowIndustryWater, value, "OBJ_InflowIndustryWater"); }
        private decimal? _OBJ_InflowIndustryWater;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBJ_InflowRainWater { get => _OBJ_InflowRainWater; set => SetValue(ref _OBJ_InflowRainWater, value, "OBJ_InflowRainWater"); }
        private decimal? _OBJ_InflowRainWater;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBJ_InflowDomesticWater { get => _OBJ_InflowDomesticWater; set => SetValue(ref _OBJ_InflowDomesticWater, value, "OBJ_InflowDomesticWater"); }
        private decimal? _OBJ_InflowDomesticWater;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBJ_InflowCraftWater { get => _OBJ_InflowCraftWater; set => SetValue(ref _OBJ_InflowCraftWater, value, "OBJ_InflowCraftWater"); }
        private decimal? _OBJ_InflowCraftWater;

        /// <summary>
        /// OBJ_InspInterval and OBJ_FlushInterval are nullable ints. Null is distinct from 0.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? OBJ_InspInterval { get => _OBJ_InspInterval; set => SetValue(ref _OBJ_InspInterval, value, "OBJ_InspInterval"); }
        private int? _OBJ_InspInterval;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? OBJ_FlushInterval { get => _OBJ_FlushInterval; set => SetValue(ref _OBJ_FlushInterval, value, "OBJ_FlushInterval"); }
        private int? _OBJ_FlushInterval;

        /// <summary>
        /// OBJ_RepairCostFactor and OBJ_OverallCostFactor are separate nullable decimals.
        /// Multiplying a cost by a null factor gives null.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBJ_RepairCostFactor { get => _OBJ_RepairCostFactor; set => SetValue(ref _OBJ_RepairCostFactor, value, "OBJ_RepairCostFactor"); }
        private decimal? _OBJ_RepairCostFactor;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBJ_OverallCostFactor { get => _OBJ_OverallCostFactor; set => SetValue(ref _OBJ_OverallCostFactor, value, "OBJ_OverallCostFactor"); }
        private decimal? _OBJ_OverallCostFactor;

        /// <summary>
        /// OBJ_Measuring and OBJ_RetainIncidence are strings.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Measuring { get => _OBJ_Measuring; set => SetValue(ref _OBJ_Measuring, value, "OBJ_Measuring"); }
        private string _OBJ_Measuring;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_RetainIncidence { get => _OBJ_RetainIncidence; set => SetValue(ref _OBJ_RetainIncidence, value, "OBJ_RetainIncidence"); }
        private string _OBJ_RetainIncidence;

        /// <summary>
        /// OBJ_AltCoord1 and OBJ_AltCoord2 are nullable decimals, while OBJ_AltNode1 and
        /// OBJ_AltNode2 below are strings.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBJ_AltCoord1 { get => _OBJ_AltCoord1; set => SetValue(ref _OBJ_AltCoord1, value, "OBJ_AltCoord1"); }
        private decimal? _OBJ_AltCoord1;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBJ_AltCoord2 { get => _OBJ_AltCoord2; set => SetValue(ref _OBJ_AltCoord2, value, "OBJ_AltCoord2"); }
        private decimal? _OBJ_AltCoord2;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_AltNode1 { get => _OBJ_AltNode1; set => SetValue(ref _OBJ_AltNode1, value, "OBJ_AltNode1"); }
        private string _OBJ_AltNode1;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_AltNode2 { get => _OBJ_AltNode2; set => SetValue(ref _OBJ_AltNode2, value, "OBJ_AltNode2"); }
        private string _OBJ_AltNode2;

        /// <summary>
        /// OBJ_Distance and OBJ_Offset are single nullable decimals, independent of the four
        /// From/To offset columns further down.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBJ_Distance { get => _OBJ_Distance; set => SetValue(ref _OBJ_Distance, value, "OBJ_Distance"); }
        private decimal? _OBJ_Distance;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBJ_Offset { get => _OBJ_Offset; set => SetValue(ref _OBJ_Offset, value, "OBJ_Offset"); }
        private decimal? _OBJ_Offset;

        /// <summary>
        /// OBJ_ClockPos is a nullable decimal. Nothing in this class limits its range.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBJ_ClockPos { get => _OBJ_ClockPos; set => SetValue(ref _OBJ_ClockPos, value, "OBJ_ClockPos"); }
        private decimal? _OBJ_ClockPos;

        /// <summary>
        /// OBJ_AxialAngle and OBJ_TangentAngle are unconstrained nullable decimals.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBJ_AxialAngle { get => _OBJ_AxialAngle; set => SetValue(ref _OBJ_AxialAngle, value, "OBJ_AxialAngle"); }
        private decimal? _OBJ_AxialAngle;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBJ_TangentAngle { get => _OBJ_TangentAngle; set => SetValue(ref _OBJ_TangentAngle, value, "OBJ_TangentAngle"); }
        private decimal? _OBJ_TangentAngle;

        /// <summary>
        /// OBJ_TransformMatrix is stored as one string. Any parsing into numbers happens outside
        /// this class.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_TransformMatrix { get => _OBJ_TransformMatrix; set => SetValue(ref _OBJ_TransformMatrix, value, "OBJ_TransformMatrix"); }
        private string _OBJ_TransformMatrix;

        /// <summary>
        /// OBJ_Shape_WKT is a plain string. This class neither parses nor validates it, so
        /// malformed text is stored as given.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Shape_WKT { get => _OBJ_Shape_WKT; set => SetValue(ref _OBJ_Shape_WKT, value, "OBJ_Shape_WKT"); }
        private string _OBJ_Shape_WKT;

        /// <summary>
        /// The OBJ_Geo_ columns are strings except OBJ_Geo_ObjArt, which is a nullable int.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Geo_ProcessDescription { get => _OBJ_Geo_ProcessDescription; set => SetValue(ref _OBJ_Geo_ProcessDescription, value, "OBJ_Geo_ProcessDescription"); }
        private string _OBJ_Geo_ProcessDescription;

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
        /// OBJ_Spare1 to OBJ_Spare10 are strings. The spare columns change type in blocks: 11 to 13
        /// are DateTime?, 14 to 16 are decimal?, and 17 to 20 are bool?. Code reaching spares by
        /// number must use the matching type.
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
        /// OBJ_Spare11 to OBJ_Spare13 are DateTime?.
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
        /// OBJ_Spare14 to OBJ_Spare16 are decimal?.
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
        /// OBJ_Spare17 to OBJ_Spare20 are three-state bool?. They compare as shown for
        /// OBJ_SpecialPipe.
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

        /// <summary>
        /// OBJ_FunctionMask is a nullable int. If it is tested with a bitwise and, the lifted
        /// result is null when the column is null, and null != 0 is true. So (OBJ_FunctionMask
        /// &amp; 4) != 0 evaluates true for a null mask.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? OBJ_FunctionMask { get => _OBJ_FunctionMask; set => SetValue(ref _OBJ_FunctionMask, value, "OBJ_FunctionMask"); }
        private int? _OBJ_FunctionMask;

        /// <summary>
        /// OBJ_Memo and OBJ_DataState are nullable strings.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Memo { get => _OBJ_Memo; set => SetValue(ref _OBJ_Memo, value, "OBJ_Memo"); }
        private string _OBJ_Memo;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_DataState { get => _OBJ_DataState; set => SetValue(ref _OBJ_DataState, value, "OBJ_DataState"); }
        private string _OBJ_DataState;

        /// <summary>
        /// OBJ_Inclination is separate from OBJ_Declination above.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBJ_Inclination { get => _OBJ_Inclination; set => SetValue(ref _OBJ_Inclination, value, "OBJ_Inclination"); }
        private decimal? _OBJ_Inclination;

        /// <summary>
        /// OBJ_Difficulty, OBJ_GroupNo, OBJ_SatType, OBJ_SatSoilType and OBJ_WorkGroup are strings.
        /// OBJ_GroupNo therefore sorts as text, not as a number.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Difficulty { get => _OBJ_Difficulty; set => SetValue(ref _OBJ_Difficulty, value, "OBJ_Difficulty"); }
        private string _OBJ_Difficulty;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_GroupNo { get => _OBJ_GroupNo; set => SetValue(ref _OBJ_GroupNo, value, "OBJ_GroupNo"); }
        private string _OBJ_GroupNo;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_SatType { get => _OBJ_SatType; set => SetValue(ref _OBJ_SatType, value, "OBJ_SatType"); }
        private string _OBJ_SatType;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_SatSoilType { get => _OBJ_SatSoilType; set => SetValue(ref _OBJ_SatSoilType, value, "OBJ_SatSoilType"); }
        private string _OBJ_SatSoilType;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_WorkGroup { get => _OBJ_WorkGroup; set => SetValue(ref _OBJ_WorkGroup, value, "OBJ_WorkGroup"); }
        private string _OBJ_WorkGroup;

        /// <summary>
        /// OBJ_GAEBStatus, OBJ_MERGEStatus and OBJ_WORKStatus are three independent status strings.
        /// Setting one leaves the others unchanged.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_GAEBStatus { get => _OBJ_GAEBStatus; set => SetValue(ref _OBJ_GAEBStatus, value, "OBJ_GAEBStatus"); }
        private string _OBJ_GAEBStatus;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_MERGEStatus { get => _OBJ_MERGEStatus; set => SetValue(ref _OBJ_MERGEStatus, value, "OBJ_MERGEStatus"); }
        private string _OBJ_MERGEStatus;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_WORKStatus { get => _OBJ_WORKStatus; set => SetValue(ref _OBJ_WORKStatus, value, "OBJ_WORKStatus"); }
        private string _OBJ_WORKStatus;

        /// <summary>
        /// OBJ_ClientKey is text.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_ClientKey { get => _OBJ_ClientKey; set => SetValue(ref _OBJ_ClientKey, value, "OBJ_ClientKey"); }
        private string _OBJ_ClientKey;

        /// <summary>
        /// OBJ_Outfall, OBJ_Perforated and OBJ_Porous are strings, not bools. A yes/no check
        /// compares text with ordinal case-sensitive equality unless a comparer is passed, so "Y"
        /// and "y" are different values.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Outfall { get => _OBJ_Outfall; set => SetValue(ref _OBJ_Outfall, value, "OBJ_Outfall"); }
        private string _OBJ_Outfall;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Perforated { get => _OBJ_Perforated; set => SetValue(ref _OBJ_Perforated, value, "OBJ_Perforated"); }
        private string _OBJ_Perforated;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Porous { get => _OBJ_Porous; set => SetValue(ref _OBJ_Porous, value, "OBJ_Porous"); }
        private string _OBJ_Porous;

        /// <summary>
        /// OBJ_LandOwner, OBJ_FlowCertainty and OBJ_ConnectionCertainty are independent strings.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_LandOwner { get => _OBJ_LandOwner; set => SetValue(ref _OBJ_LandOwner, value, "OBJ_LandOwner"); }
        private string _OBJ_LandOwner;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_FlowCertainty { get => _OBJ_FlowCertainty; set => SetValue(ref _OBJ_FlowCertainty, value, "OBJ_FlowCertainty"); }
        private string _OBJ_FlowCertainty;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_ConnectionCertainty { get => _OBJ_ConnectionCertainty; set => SetValue(ref _OBJ_ConnectionCertainty, value, "OBJ_ConnectionCertainty"); }
        private string _OBJ_ConnectionCertainty;

        /// <summary>
        /// OBJ_RouteNumber is a string, so it sorts as text just like OBJ_Number.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_RouteNumber { get => _OBJ_RouteNumber; set => SetValue(ref _OBJ_RouteNumber, value, "OBJ_RouteNumber"); }
        private string _OBJ_RouteNumber;

        /// <summary>
        /// OBJ_SectionID, OBJ_SectionName, OBJ_SewerID, OBJ_SewerName and OBJ_BuildingID are
        /// strings. They are separate from OBJ_PK and OBJ_Key.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_SectionID { get => _OBJ_SectionID; set => SetValue(ref _OBJ_SectionID, value, "OBJ_SectionID"); }
        private string _OBJ_SectionID;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_SectionName { get => _OBJ_SectionName; set => SetValue(ref _OBJ_SectionName, value, "OBJ_SectionName"); }
        private string _OBJ_SectionName;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_SewerID { get => _OBJ_SewerID; set => SetValue(ref _OBJ_SewerID, value, "OBJ_SewerID"); }
        private string _OBJ_SewerID;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_SewerName { get => _OBJ_SewerName; set => SetValue(ref _OBJ_SewerName, value, "OBJ_SewerName"); }
        private string _OBJ_SewerName;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_BuildingID { get => _OBJ_BuildingID; set => SetValue(ref _OBJ_BuildingID, value, "OBJ_BuildingID"); }
        private string _OBJ_BuildingID;

        /// <summary>
        /// The four connection-point columns pair a name with an ID for each end, all as strings,
        /// with no lookup between them.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_FromConnectionPointName { get => _OBJ_FromConnectionPointName; set => SetValue(ref _OBJ_FromConnectionPointName, value, "OBJ_FromConnectionPointName"); }
        private string _OBJ_FromConnectionPointName;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_FromConnectionPointID { get => _OBJ_FromConnectionPointID; set => SetValue(ref _OBJ_FromConnectionPointID, value, "OBJ_FromConnectionPointID"); }
        private string _OBJ_FromConnectionPointID;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_ToConnectionPointName { get => _OBJ_ToConnectionPointName; set => SetValue(ref _OBJ_ToConnectionPointName, value, "OBJ_ToConnectionPointName"); }
        private string _OBJ_ToConnectionPointName;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_ToConnectionPointID { get => _OBJ_ToConnectionPointID; set => SetValue(ref _OBJ_ToConnectionPointID, value, "OBJ_ToConnectionPointID"); }
        private string _OBJ_ToConnectionPointID;

        /// <summary>
        /// OBJ_Foreign_REF is a string, unlike the Guid? REF columns above, so it can hold any
        /// identifier text.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Foreign_REF { get => _OBJ_Foreign_REF; set => SetValue(ref _OBJ_Foreign_REF, value, "OBJ_Foreign_REF"); }
        private string _OBJ_Foreign_REF;

        /// <summary>
        /// OBJ_LegOrder and OBJ_SortOrder are nullable ints. Under the default comparer for int?,
        /// null sorts before every value, so ordering by OBJ_SortOrder puts unsorted rows first:
        /// null, 1, 2.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? OBJ_LegOrder { get => _OBJ_LegOrder; set => SetValue(ref _OBJ_LegOrder, value, "OBJ_LegOrder"); }
        private int? _OBJ_LegOrder;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? OBJ_SortOrder { get => _OBJ_SortOrder; set => SetValue(ref _OBJ_SortOrder, value, "OBJ_SortOrder"); }
        private int? _OBJ_SortOrder;

        /// <summary>
        /// OBJ_SysData is a nullable decimal and OBJ_SysControl is a nullable long. Both are
        /// ordinary scalars written through SetValue like the rest.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBJ_SysData { get => _OBJ_SysData; set => SetValue(ref _OBJ_SysData, value, "OBJ_SysData"); }
        private decimal? _OBJ_SysData;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public long? OBJ_SysControl { get => _OBJ_SysControl; set => SetValue(ref _OBJ_SysControl, value, "OBJ_SysControl"); }
        private long? _OBJ_SysControl;

        /// <summary>
        /// OBJ_Deleted is a nullable DateTime. Nothing in this class filters rows on it.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? OBJ_Deleted { get => _OBJ_Deleted; set => SetValue(ref _OBJ_Deleted, value, "OBJ_Deleted"); }
        private DateTime? _OBJ_Deleted;

        /// <summary>
        /// OBJ_TimeStamp is an ordinary nullable DateTime scalar, assigned only through its setter
        /// like any other column.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? OBJ_TimeStamp { get => _OBJ_TimeStamp; set => SetValue(ref _OBJ_TimeStamp, value, "OBJ_TimeStamp"); }
        private DateTime? _OBJ_TimeStamp;

        /// <summary>
        /// OBJ_Complex_Shape is a third shape string, beside OBJ_Shape and OBJ_Shape_WKT.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Complex_Shape { get => _OBJ_Complex_Shape; set => SetValue(ref _OBJ_Complex_Shape, value, "OBJ_Complex_Shape"); }
        private string _OBJ_Complex_Shape;

        /// <summary>
        /// OBJ_CoF is a nullable decimal.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBJ_CoF { get => _OBJ_CoF; set => SetValue(ref _OBJ_CoF, value, "OBJ_CoF"); }
        private decimal? _OBJ_CoF;

        /// <summary>
        /// OBJ_MaterialBST and OBJ_DimBST are strings, apart from OBJ_Material and the numeric size
        /// columns.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_MaterialBST { get => _OBJ_MaterialBST; set => SetValue(ref _OBJ_MaterialBST, value, "OBJ_MaterialBST"); }
        private string _OBJ_MaterialBST;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_DimBST { get => _OBJ_DimBST; set => SetValue(ref _OBJ_DimBST, value, "OBJ_DimBST"); }
        private string _OBJ_DimBST;

        /// <summary>
        /// OBJ_Size3 and OBJ_Size4 extend OBJ_Size1 and OBJ_Size2 and share the single OBJ_Unit
        /// string.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBJ_Size3 { get => _OBJ_Size3; set => SetValue(ref _OBJ_Size3, value, "OBJ_Size3"); }
        private decimal? _OBJ_Size3;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBJ_Size4 { get => _OBJ_Size4; set => SetValue(ref _OBJ_Size4, value, "OBJ_Size4"); }
        private decimal? _OBJ_Size4;

        /// <summary>
        /// OBJ_PriorityRegister is text.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_PriorityRegister { get => _OBJ_PriorityRegister; set => SetValue(ref _OBJ_PriorityRegister, value, "OBJ_PriorityRegister"); }
        private string _OBJ_PriorityRegister;

        /// <summary>
        /// OBJ_FromOffset, OBJ_ToOffset, OBJ_FromHorizontalOffset and OBJ_ToHorizontalOffset are
        /// four independent nullable decimals. None is derived from OBJ_Offset.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBJ_FromOffset { get => _OBJ_FromOffset; set => SetValue(ref _OBJ_FromOffset, value, "OBJ_FromOffset"); }
        private decimal? _OBJ_FromOffset;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBJ_ToOffset { get => _OBJ_ToOffset; set => SetValue(ref _OBJ_ToOffset, value, "OBJ_ToOffset"); }
        private decimal? _OBJ_ToOffset;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBJ_FromHorizontalOffset { get => _OBJ_FromHorizontalOffset; set => SetValue(ref _OBJ_FromHorizontalOffset, value, "OBJ_FromHorizontalOffset"); }
        private decimal? _OBJ_FromHorizontalOffset;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBJ_ToHorizontalOffset { get => _OBJ_ToHorizontalOffset; set => SetValue(ref _OBJ_ToHorizontalOffset, value, "OBJ_ToHorizontalOffset"); }
        private decimal? _OBJ_ToHorizontalOffset;

        /// <summary>
        /// OBJ_ActivityType is a nullable int.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? OBJ_ActivityType { get => _OBJ_ActivityType; set => SetValue(ref _OBJ_ActivityType, value, "OBJ_ActivityType"); }
        private int? _OBJ_ActivityType;

        /// <summary>
        /// OBJ_Instrumented, OBJ_Maintenance and OBJ_RequiresReview are strings rather than bools,
        /// and they compare as described for OBJ_Outfall.
        /// </summary>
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
        /// This is the only navigation property in the class. It binds to the FK_SECINSP_SECTION
        /// relationship in WCUSERModel, the same namespace named by EdmEntityType on the class,
        /// with "SECINSP" as the target role.
        /// </summary>
        [EdmRelationshipNavigationProperty("WCUSERModel", "FK_SECINSP_SECTION", "SECINSP")]
        public EntityCollection<SECINSP> SECINSP
        {
            // The getter reaches the relationship manager through the IEntityWithRelationships
            // interface and asks for the SECINSP collection under
            // "WCUSERModel.FK_SECINSP_SECTION". These strings must match the setter and the
            // attribute, or the two accessors address different ends.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<SECINSP>("WCUSERModel.FK_SECINSP_SECTION", "SECINSP"); }
            // The setter does not replace the collection reference itself. It hands a non-null
            // value to the relationship manager under the same relationship and role strings.
            set
            {
                // A null value is ignored, so assigning null neither clears nor detaches the
                // related SECINSP rows. Removing them has to go through the collection returned by
                // the getter.
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<SECINSP>("WCUSERModel.FK_SECINSP_SECTION", "SECINSP", value);
                }
            }
        }
    }
}
