/*
 * Holds one record as a long list of typed properties, each of which hands its read and write to
 * the generic GetPropertyValue and SetPropertyValue helpers inherited from DataModelBase. Every
 * accessor passes the property's own name, produced by nameof, as the key, so where the value
 * lives and what a set triggers are decided by the base class. No property here reads or writes
 * another, so callers may set them in any order and this class imposes no call sequence. OBJ_PK
 * and OBJ_Project_FK are the only non-nullable properties; every other property can hold null,
 * which lets a record carry values that were never supplied.
 */
using System;
using CalveFen.Data.Model.Abstracts;

namespace CalveFen.Data.Model.Legacy.WCUSER
{
    /// <summary>
    /// The class declares no fields, constructor or methods of its own, so all of its state is
    /// reached through the inherited helpers. To add a column, copy the accessor pattern exactly:
    /// the property type, both generic type arguments and the nameof target must all name the same
    /// thing. A mismatch such as reading with decimal? but writing with int? still compiles if the
    /// conversions allow it, but then the getter and setter disagree about what is stored.
    /// </summary>
    public class SECTION : DataModelBase
    {
        /// <summary>
        /// The property type is Guid, not Guid?, so the getter can never return null and a caller
        /// cannot use null to tell an unset key apart from a set one. Because nameof yields the
        /// text "OBJ_PK", renaming this property also changes the key string handed to the base
        /// class.
        /// </summary>
        public Guid OBJ_PK { get => GetPropertyValue<Guid>(nameof(OBJ_PK)); set => SetPropertyValue<Guid>(value, nameof(OBJ_PK)); }
        /// <summary>
        /// This is the second of the only two non-nullable properties. Making it Guid? would change
        /// the property type and both type arguments, and every caller that reads it as a plain
        /// Guid would then need a null check or .Value.
        /// </summary>
        public Guid OBJ_Project_FK { get => GetPropertyValue<Guid>(nameof(OBJ_Project_FK)); set => SetPropertyValue<Guid>(value, nameof(OBJ_Project_FK)); }
        /// <summary>
        /// These three references are Guid?, so null is a legal stored value. Nothing in this class
        /// checks that a non-null value matches any other record.
        /// </summary>
        public Guid? OBJ_TechAsst_FK { get => GetPropertyValue<Guid?>(nameof(OBJ_TechAsst_FK)); set => SetPropertyValue<Guid?>(value, nameof(OBJ_TechAsst_FK)); }
        public Guid? OBJ_Property_REF { get => GetPropertyValue<Guid?>(nameof(OBJ_Property_REF)); set => SetPropertyValue<Guid?>(value, nameof(OBJ_Property_REF)); }
        public Guid? OBJ_Section_REF { get => GetPropertyValue<Guid?>(nameof(OBJ_Section_REF)); set => SetPropertyValue<Guid?>(value, nameof(OBJ_Section_REF)); }
        /// <summary>
        /// The string properties apply no length, trimming or format check in their setters, so
        /// null, an empty string and text of any length are all passed through unchanged.
        /// </summary>
        public string OBJ_Key { get => GetPropertyValue<string>(nameof(OBJ_Key)); set => SetPropertyValue<string>(value, nameof(OBJ_Key)); }
        public string OBJ_Type { get => GetPropertyValue<string>(nameof(OBJ_Type)); set => SetPropertyValue<string>(value, nameof(OBJ_Type)); }
        public string OBJ_Zone { get => GetPropertyValue<string>(nameof(OBJ_Zone)); set => SetPropertyValue<string>(value, nameof(OBJ_Zone)); }
        public string OBJ_SubZone { get => GetPropertyValue<string>(nameof(OBJ_SubZone)); set => SetPropertyValue<string>(value, nameof(OBJ_SubZone)); }
        public string OBJ_Network { get => GetPropertyValue<string>(nameof(OBJ_Network)); set => SetPropertyValue<string>(value, nameof(OBJ_Network)); }
        public string OBJ_Group { get => GetPropertyValue<string>(nameof(OBJ_Group)); set => SetPropertyValue<string>(value, nameof(OBJ_Group)); }
        public string OBJ_PLRSuffix { get => GetPropertyValue<string>(nameof(OBJ_PLRSuffix)); set => SetPropertyValue<string>(value, nameof(OBJ_PLRSuffix)); }
        /// <summary>
        /// OBJ_Key and OBJ_OldKey are independent slots. Setting OBJ_Key does not copy the previous
        /// value into OBJ_OldKey here, so any code that wants the old value kept must set
        /// OBJ_OldKey itself, and it must do so before it overwrites OBJ_Key.
        /// </summary>
        public string OBJ_OldKey { get => GetPropertyValue<string>(nameof(OBJ_OldKey)); set => SetPropertyValue<string>(value, nameof(OBJ_OldKey)); }
        /// <summary>
        /// Because this value is a string, comparisons are textual. "010" and "10" are different
        /// values, and an ordinal sort puts "10" before "9".
        /// </summary>
        public string OBJ_Number { get => GetPropertyValue<string>(nameof(OBJ_Number)); set => SetPropertyValue<string>(value, nameof(OBJ_Number)); }
        public string OBJ_State { get => GetPropertyValue<string>(nameof(OBJ_State)); set => SetPropertyValue<string>(value, nameof(OBJ_State)); }
        public string OBJ_AssetNumber { get => GetPropertyValue<string>(nameof(OBJ_AssetNumber)); set => SetPropertyValue<string>(value, nameof(OBJ_AssetNumber)); }
        public string OBJ_Certificate { get => GetPropertyValue<string>(nameof(OBJ_Certificate)); set => SetPropertyValue<string>(value, nameof(OBJ_Certificate)); }
        public string OBJ_Importance { get => GetPropertyValue<string>(nameof(OBJ_Importance)); set => SetPropertyValue<string>(value, nameof(OBJ_Importance)); }
        /// <summary>
        /// The three length values are separate decimal? slots, and nothing here keeps them
        /// consistent. For example, OBJ_Length = 12.5 and OBJ_RealLength = 12.48 are both stored
        /// exactly as given. Decimal also keeps scale, so 12.50m and 12.5m compare equal but print
        /// differently.
        /// </summary>
        public decimal? OBJ_Length { get => GetPropertyValue<decimal?>(nameof(OBJ_Length)); set => SetPropertyValue<decimal?>(value, nameof(OBJ_Length)); }
        public decimal? OBJ_CMPLength { get => GetPropertyValue<decimal?>(nameof(OBJ_CMPLength)); set => SetPropertyValue<decimal?>(value, nameof(OBJ_CMPLength)); }
        public decimal? OBJ_RealLength { get => GetPropertyValue<decimal?>(nameof(OBJ_RealLength)); set => SetPropertyValue<decimal?>(value, nameof(OBJ_RealLength)); }
        /// <summary>
        /// OBJ_LengthRef is text that sits beside the numeric lengths. No code in this class links
        /// it to them or derives either one from the other.
        /// </summary>
        public string OBJ_LengthRef { get => GetPropertyValue<string>(nameof(OBJ_LengthRef)); set => SetPropertyValue<string>(value, nameof(OBJ_LengthRef)); }
        public decimal? OBJ_PropertyLine { get => GetPropertyValue<decimal?>(nameof(OBJ_PropertyLine)); set => SetPropertyValue<decimal?>(value, nameof(OBJ_PropertyLine)); }
        public string OBJ_CleanOut { get => GetPropertyValue<string>(nameof(OBJ_CleanOut)); set => SetPropertyValue<string>(value, nameof(OBJ_CleanOut)); }
        public decimal? OBJ_CleanOutRimInvert { get => GetPropertyValue<decimal?>(nameof(OBJ_CleanOutRimInvert)); set => SetPropertyValue<decimal?>(value, nameof(OBJ_CleanOutRimInvert)); }
        public decimal? OBJ_TapLocation { get => GetPropertyValue<decimal?>(nameof(OBJ_TapLocation)); set => SetPropertyValue<decimal?>(value, nameof(OBJ_TapLocation)); }
        /// <summary>
        /// int? holds 32-bit signed values from -2,147,483,648 to 2,147,483,647, or null. A larger
        /// identifier would need a type change in all three places of the accessor.
        /// </summary>
        public int? OBJ_LibraryID { get => GetPropertyValue<int?>(nameof(OBJ_LibraryID)); set => SetPropertyValue<int?>(value, nameof(OBJ_LibraryID)); }
        public string OBJ_Shape { get => GetPropertyValue<string>(nameof(OBJ_Shape)); set => SetPropertyValue<string>(value, nameof(OBJ_Shape)); }
        /// <summary>
        /// Size1 and Size2 are continued by OBJ_Size3 and OBJ_Size4 near the end of the class. Code
        /// that handles every size value has to cover both places.
        /// </summary>
        public decimal? OBJ_Size1 { get => GetPropertyValue<decimal?>(nameof(OBJ_Size1)); set => SetPropertyValue<decimal?>(value, nameof(OBJ_Size1)); }
        public decimal? OBJ_Size2 { get => GetPropertyValue<decimal?>(nameof(OBJ_Size2)); set => SetPropertyValue<decimal?>(value, nameof(OBJ_Size2)); }
        /// <summary>
        /// OBJ_Unit is stored as plain text. This class does not scale or convert any Size or
        /// length value by it.
        /// </summary>
        public string OBJ_Unit { get => GetPropertyValue<string>(nameof(OBJ_Unit)); set => SetPropertyValue<string>(value, nameof(OBJ_Unit)); }
        public string OBJ_Profile { get => GetPropertyValue<string>(nameof(OBJ_Profile)); set => SetPropertyValue<string>(value, nameof(OBJ_Profile)); }
        public string OBJ_ProfileState { get => GetPropertyValue<string>(nameof(OBJ_ProfileState)); set => SetPropertyValue<string>(value, nameof(OBJ_ProfileState)); }
        public string OBJ_Drainage { get => GetPropertyValue<string>(nameof(OBJ_Drainage)); set => SetPropertyValue<string>(value, nameof(OBJ_Drainage)); }
        public string OBJ_DrainageArea { get => GetPropertyValue<string>(nameof(OBJ_DrainageArea)); set => SetPropertyValue<string>(value, nameof(OBJ_DrainageArea)); }
        public string OBJ_WasteWaterType { get => GetPropertyValue<string>(nameof(OBJ_WasteWaterType)); set => SetPropertyValue<string>(value, nameof(OBJ_WasteWaterType)); }
        /// <summary>
        /// OBJ_ForeignWater is a decimal?, while the similarly named OBJ_GroundWater below is a
        /// string. Do not assume that related-looking names share a type.
        /// </summary>
        public decimal? OBJ_ForeignWater { get => GetPropertyValue<decimal?>(nameof(OBJ_ForeignWater)); set => SetPropertyValue<decimal?>(value, nameof(OBJ_ForeignWater)); }
        public string OBJ_GroundWater { get => GetPropertyValue<string>(nameof(OBJ_GroundWater)); set => SetPropertyValue<string>(value, nameof(OBJ_GroundWater)); }
        public string OBJ_SectionType { get => GetPropertyValue<string>(nameof(OBJ_SectionType)); set => SetPropertyValue<string>(value, nameof(OBJ_SectionType)); }
        public string OBJ_Situation { get => GetPropertyValue<string>(nameof(OBJ_Situation)); set => SetPropertyValue<string>(value, nameof(OBJ_Situation)); }
        public string OBJ_Locality { get => GetPropertyValue<string>(nameof(OBJ_Locality)); set => SetPropertyValue<string>(value, nameof(OBJ_Locality)); }
        public string OBJ_Usage { get => GetPropertyValue<string>(nameof(OBJ_Usage)); set => SetPropertyValue<string>(value, nameof(OBJ_Usage)); }
        public string OBJ_System { get => GetPropertyValue<string>(nameof(OBJ_System)); set => SetPropertyValue<string>(value, nameof(OBJ_System)); }
        public string OBJ_Ownership { get => GetPropertyValue<string>(nameof(OBJ_Ownership)); set => SetPropertyValue<string>(value, nameof(OBJ_Ownership)); }
        /// <summary>
        /// OBJ_FlowDir is a nullable integer with no range check, so any int value, or null, is
        /// accepted.
        /// </summary>
        public int? OBJ_FlowDir { get => GetPropertyValue<int?>(nameof(OBJ_FlowDir)); set => SetPropertyValue<int?>(value, nameof(OBJ_FlowDir)); }
        /// <summary>
        /// The Key and name properties come in six pairs: Country, District, Community, City,
        /// Street and Division. Each member of a pair is set on its own; changing a Key leaves its
        /// partner untouched, so the caller must keep each pair in step.
        /// </summary>
        public string OBJ_CountryKey { get => GetPropertyValue<string>(nameof(OBJ_CountryKey)); set => SetPropertyValue<string>(value, nameof(OBJ_CountryKey)); }
        public string OBJ_Country { get => GetPropertyValue<string>(nameof(OBJ_Country)); set => SetPropertyValue<string>(value, nameof(OBJ_Country)); }
        public string OBJ_DistrictKey { get => GetPropertyValue<string>(nameof(OBJ_DistrictKey)); set => SetPropertyValue<string>(value, nameof(OBJ_DistrictKey)); }
        public string OBJ_District { get => GetPropertyValue<string>(nameof(OBJ_District)); set => SetPropertyValue<string>(value, nameof(OBJ_District)); }
        public string OBJ_CommunityKey { get => GetPropertyValue<string>(nameof(OBJ_CommunityKey)); set => SetPropertyValue<string>(value, nameof(OBJ_CommunityKey)); }
        public string OBJ_Community { get => GetPropertyValue<string>(nameof(OBJ_Community)); set => SetPropertyValue<string>(value, nameof(OBJ_Community)); }
        public string OBJ_CityKey { get => GetPropertyValue<string>(nameof(OBJ_CityKey)); set => SetPropertyValue<string>(value, nameof(OBJ_CityKey)); }
        public string OBJ_City { get => GetPropertyValue<string>(nameof(OBJ_City)); set => SetPropertyValue<string>(value, nameof(OBJ_City)); }
        public string OBJ_StreetKey { get => GetPropertyValue<string>(nameof(OBJ_StreetKey)); set => SetPropertyValue<string>(value, nameof(OBJ_StreetKey)); }
        public string OBJ_Street { get => GetPropertyValue<string>(nameof(OBJ_Street)); set => SetPropertyValue<string>(value, nameof(OBJ_Street)); }
        public string OBJ_DivisionKey { get => GetPropertyValue<string>(nameof(OBJ_DivisionKey)); set => SetPropertyValue<string>(value, nameof(OBJ_DivisionKey)); }
        public string OBJ_Division { get => GetPropertyValue<string>(nameof(OBJ_Division)); set => SetPropertyValue<string>(value, nameof(OBJ_Division)); }
        /// <summary>
        /// The From group is a Guid? reference followed by two decimal? values, and the To group
        /// below mirrors that layout exactly. Keeping the two groups symmetric matters to any code
        /// that handles both ends in the same way.
        /// </summary>
        public Guid? OBJ_FromNode_REF { get => GetPropertyValue<Guid?>(nameof(OBJ_FromNode_REF)); set => SetPropertyValue<Guid?>(value, nameof(OBJ_FromNode_REF)); }
        public decimal? OBJ_FromNodeDepth { get => GetPropertyValue<decimal?>(nameof(OBJ_FromNodeDepth)); set => SetPropertyValue<decimal?>(value, nameof(OBJ_FromNodeDepth)); }
        public decimal? OBJ_FromNodeInvert { get => GetPropertyValue<decimal?>(nameof(OBJ_FromNodeInvert)); set => SetPropertyValue<decimal?>(value, nameof(OBJ_FromNodeInvert)); }
        /// <summary>
        /// The To group is the mirror of the From group above. Swapping the ends means swapping all
        /// three values of each group; this class offers no single operation that does that.
        /// </summary>
        public Guid? OBJ_ToNode_REF { get => GetPropertyValue<Guid?>(nameof(OBJ_ToNode_REF)); set => SetPropertyValue<Guid?>(value, nameof(OBJ_ToNode_REF)); }
        public decimal? OBJ_ToNodeDepth { get => GetPropertyValue<decimal?>(nameof(OBJ_ToNodeDepth)); set => SetPropertyValue<decimal?>(value, nameof(OBJ_ToNodeDepth)); }
        public decimal? OBJ_ToNodeInvert { get => GetPropertyValue<decimal?>(nameof(OBJ_ToNodeInvert)); set => SetPropertyValue<decimal?>(value, nameof(OBJ_ToNodeInvert)); }
        /// <summary>
        /// Like every other decimal? property, OBJ_GroundDistance accepts negative values and zero
        /// as well as null.
        /// </summary>
        public decimal? OBJ_GroundDistance { get => GetPropertyValue<decimal?>(nameof(OBJ_GroundDistance)); set => SetPropertyValue<decimal?>(value, nameof(OBJ_GroundDistance)); }
        /// <summary>
        /// The two location references and the three point references below are all independent
        /// Guid? values. Setting OBJ_MidPoint_REF without the From and To points is allowed here.
        /// </summary>
        public Guid? OBJ_FromLocation_REF { get => GetPropertyValue<Guid?>(nameof(OBJ_FromLocation_REF)); set => SetPropertyValue<Guid?>(value, nameof(OBJ_FromLocation_REF)); }
        public Guid? OBJ_ToLocation_REF { get => GetPropertyValue<Guid?>(nameof(OBJ_ToLocation_REF)); set => SetPropertyValue<Guid?>(value, nameof(OBJ_ToLocation_REF)); }
        public Guid? OBJ_FromPoint_REF { get => GetPropertyValue<Guid?>(nameof(OBJ_FromPoint_REF)); set => SetPropertyValue<Guid?>(value, nameof(OBJ_FromPoint_REF)); }
        public Guid? OBJ_MidPoint_REF { get => GetPropertyValue<Guid?>(nameof(OBJ_MidPoint_REF)); set => SetPropertyValue<Guid?>(value, nameof(OBJ_MidPoint_REF)); }
        public Guid? OBJ_ToPoint_REF { get => GetPropertyValue<Guid?>(nameof(OBJ_ToPoint_REF)); set => SetPropertyValue<Guid?>(value, nameof(OBJ_ToPoint_REF)); }
        /// <summary>
        /// The map names are free text for each end. They are not tied to OBJ_FromNode_REF or
        /// OBJ_ToNode_REF in this class.
        /// </summary>
        public string OBJ_FromMap { get => GetPropertyValue<string>(nameof(OBJ_FromMap)); set => SetPropertyValue<string>(value, nameof(OBJ_FromMap)); }
        public string OBJ_ToMap { get => GetPropertyValue<string>(nameof(OBJ_ToMap)); set => SetPropertyValue<string>(value, nameof(OBJ_ToMap)); }
        /// <summary>
        /// OBJ_MidDepth is a separate value. It is not computed from OBJ_FromNodeDepth and
        /// OBJ_ToNodeDepth.
        /// </summary>
        public decimal? OBJ_MidDepth { get => GetPropertyValue<decimal?>(nameof(OBJ_MidDepth)); set => SetPropertyValue<decimal?>(value, nameof(OBJ_MidDepth)); }
        public string OBJ_VerticalDatum { get => GetPropertyValue<string>(nameof(OBJ_VerticalDatum)); set => SetPropertyValue<string>(value, nameof(OBJ_VerticalDatum)); }
        public string OBJ_Catchment { get => GetPropertyValue<string>(nameof(OBJ_Catchment)); set => SetPropertyValue<string>(value, nameof(OBJ_Catchment)); }
        public string OBJ_FloodArea { get => GetPropertyValue<string>(nameof(OBJ_FloodArea)); set => SetPropertyValue<string>(value, nameof(OBJ_FloodArea)); }
        public string OBJ_ProtectionArea { get => GetPropertyValue<string>(nameof(OBJ_ProtectionArea)); set => SetPropertyValue<string>(value, nameof(OBJ_ProtectionArea)); }
        /// <summary>
        /// OBJ_AreaTotal is stored, not derived. Setting OBJ_AreaFixed to 120 and OBJ_AreaRoof to
        /// 80 leaves OBJ_AreaTotal at whatever it held before, not 200.
        /// </summary>
        public decimal? OBJ_AreaFixed { get => GetPropertyValue<decimal?>(nameof(OBJ_AreaFixed)); set => SetPropertyValue<decimal?>(value, nameof(OBJ_AreaFixed)); }
        public decimal? OBJ_AreaRoof { get => GetPropertyValue<decimal?>(nameof(OBJ_AreaRoof)); set => SetPropertyValue<decimal?>(value, nameof(OBJ_AreaRoof)); }
        public decimal? OBJ_AreaTotal { get => GetPropertyValue<decimal?>(nameof(OBJ_AreaTotal)); set => SetPropertyValue<decimal?>(value, nameof(OBJ_AreaTotal)); }
        /// <summary>
        /// Most pipe measurements are decimal?, but OBJ_PipeJointLength is a string, so it cannot
        /// be used in arithmetic without parsing.
        /// </summary>
        public string OBJ_PipeType { get => GetPropertyValue<string>(nameof(OBJ_PipeType)); set => SetPropertyValue<string>(value, nameof(OBJ_PipeType)); }
        public decimal? OBJ_PipeLength { get => GetPropertyValue<decimal?>(nameof(OBJ_PipeLength)); set => SetPropertyValue<decimal?>(value, nameof(OBJ_PipeLength)); }
        public decimal? OBJ_PipeHeightOrDia { get => GetPropertyValue<decimal?>(nameof(OBJ_PipeHeightOrDia)); set => SetPropertyValue<decimal?>(value, nameof(OBJ_PipeHeightOrDia)); }
        public string OBJ_PipeJointLength { get => GetPropertyValue<string>(nameof(OBJ_PipeJointLength)); set => SetPropertyValue<string>(value, nameof(OBJ_PipeJointLength)); }
        public decimal? OBJ_PipeThickness { get => GetPropertyValue<decimal?>(nameof(OBJ_PipeThickness)); set => SetPropertyValue<decimal?>(value, nameof(OBJ_PipeThickness)); }
        /// <summary>
        /// OBJ_PipeCount, like every int? property here, accepts zero and negative numbers.
        /// </summary>
        public int? OBJ_PipeCount { get => GetPropertyValue<int?>(nameof(OBJ_PipeCount)); set => SetPropertyValue<int?>(value, nameof(OBJ_PipeCount)); }
        /// <summary>
        /// bool? has three states: true, false and null. Tests such as `if (x.OBJ_Steep == true)`
        /// treat null as not true, whereas `.Value` throws on null.
        /// </summary>
        public bool? OBJ_SpecialPipe { get => GetPropertyValue<bool?>(nameof(OBJ_SpecialPipe)); set => SetPropertyValue<bool?>(value, nameof(OBJ_SpecialPipe)); }
        public bool? OBJ_Steep { get => GetPropertyValue<bool?>(nameof(OBJ_Steep)); set => SetPropertyValue<bool?>(value, nameof(OBJ_Steep)); }
        public string OBJ_ConnectionType { get => GetPropertyValue<string>(nameof(OBJ_ConnectionType)); set => SetPropertyValue<string>(value, nameof(OBJ_ConnectionType)); }
        public string OBJ_Fixing { get => GetPropertyValue<string>(nameof(OBJ_Fixing)); set => SetPropertyValue<string>(value, nameof(OBJ_Fixing)); }
        /// <summary>
        /// long? holds 64-bit values. OBJ_SysControl further down is also long?, while
        /// OBJ_LibraryID and the interval fields are only int?.
        /// </summary>
        public long? OBJ_Control { get => GetPropertyValue<long?>(nameof(OBJ_Control)); set => SetPropertyValue<long?>(value, nameof(OBJ_Control)); }
        public string OBJ_ConnectionName { get => GetPropertyValue<string>(nameof(OBJ_ConnectionName)); set => SetPropertyValue<string>(value, nameof(OBJ_ConnectionName)); }
        public string OBJ_Material { get => GetPropertyValue<string>(nameof(OBJ_Material)); set => SetPropertyValue<string>(value, nameof(OBJ_Material)); }
        public string OBJ_Protection { get => GetPropertyValue<string>(nameof(OBJ_Protection)); set => SetPropertyValue<string>(value, nameof(OBJ_Protection)); }
        public string OBJ_ProtectionMaterial { get => GetPropertyValue<string>(nameof(OBJ_ProtectionMaterial)); set => SetPropertyValue<string>(value, nameof(OBJ_ProtectionMaterial)); }
        public string OBJ_WaterLevelProtection { get => GetPropertyValue<string>(nameof(OBJ_WaterLevelProtection)); set => SetPropertyValue<string>(value, nameof(OBJ_WaterLevelProtection)); }
        /// <summary>
        /// The flow and consumption values are plain decimal? slots. Neither is calculated from the
        /// inflow properties further down.
        /// </summary>
        public decimal? OBJ_WaterFlow { get => GetPropertyValue<decimal?>(nameof(OBJ_WaterFlow)); set => SetPropertyValue<decimal?>(value, nameof(OBJ_WaterFlow)); }
        public decimal? OBJ_WaterConsumption { get => GetPropertyValue<decimal?>(nameof(OBJ_WaterConsumption)); set => SetPropertyValue<decimal?>(value, nameof(OBJ_WaterConsumption)); }
        public string OBJ_Lining { get => GetPropertyValue<string>(nameof(OBJ_Lining)); set => SetPropertyValue<string>(value, nameof(OBJ_Lining)); }
        public string OBJ_LiningType { get => GetPropertyValue<string>(nameof(OBJ_LiningType)); set => SetPropertyValue<string>(value, nameof(OBJ_LiningType)); }
        public string OBJ_LiningMaterial { get => GetPropertyValue<string>(nameof(OBJ_LiningMaterial)); set => SetPropertyValue<string>(value, nameof(OBJ_LiningMaterial)); }
        /// <summary>
        /// This is the only bool? in the lining group. The other lining properties are text, so
        /// they accept any string.
        /// </summary>
        public bool? OBJ_LiningSelfSupporting { get => GetPropertyValue<bool?>(nameof(OBJ_LiningSelfSupporting)); set => SetPropertyValue<bool?>(value, nameof(OBJ_LiningSelfSupporting)); }
        public string OBJ_Storage { get => GetPropertyValue<string>(nameof(OBJ_Storage)); set => SetPropertyValue<string>(value, nameof(OBJ_Storage)); }
        /// <summary>
        /// No bounds are applied to OBJ_Rating or OBJ_RatedPressure, so values such as -1 are
        /// stored unchanged.
        /// </summary>
        public decimal? OBJ_Rating { get => GetPropertyValue<decimal?>(nameof(OBJ_Rating)); set => SetPropertyValue<decimal?>(value, nameof(OBJ_Rating)); }
        public decimal? OBJ_RatedPressure { get => GetPropertyValue<decimal?>(nameof(OBJ_RatedPressure)); set => SetPropertyValue<decimal?>(value, nameof(OBJ_RatedPressure)); }
        public string OBJ_PressTestProcess { get => GetPropertyValue<string>(nameof(OBJ_PressTestProcess)); set => SetPropertyValue<string>(value, nameof(OBJ_PressTestProcess)); }
        /// <summary>
        /// OBJ_Declination and OBJ_Inclination, further down, are two distinct decimal? slots.
        /// Writing one does not update the other.
        /// </summary>
        public decimal? OBJ_Declination { get => GetPropertyValue<decimal?>(nameof(OBJ_Declination)); set => SetPropertyValue<decimal?>(value, nameof(OBJ_Declination)); }
        public string OBJ_Surface { get => GetPropertyValue<string>(nameof(OBJ_Surface)); set => SetPropertyValue<string>(value, nameof(OBJ_Surface)); }
        public decimal? OBJ_Coverage { get => GetPropertyValue<decimal?>(nameof(OBJ_Coverage)); set => SetPropertyValue<decimal?>(value, nameof(OBJ_Coverage)); }
        public string OBJ_SoilType { get => GetPropertyValue<string>(nameof(OBJ_SoilType)); set => SetPropertyValue<string>(value, nameof(OBJ_SoilType)); }
        public string OBJ_ChannelGully { get => GetPropertyValue<string>(nameof(OBJ_ChannelGully)); set => SetPropertyValue<string>(value, nameof(OBJ_ChannelGully)); }
        public string OBJ_ChannelType { get => GetPropertyValue<string>(nameof(OBJ_ChannelType)); set => SetPropertyValue<string>(value, nameof(OBJ_ChannelType)); }
        /// <summary>
        /// The friction and roughness coefficients are independent decimal? values. Neither one is
        /// converted from the other.
        /// </summary>
        public decimal? OBJ_FrictionCoefficient { get => GetPropertyValue<decimal?>(nameof(OBJ_FrictionCoefficient)); set => SetPropertyValue<decimal?>(value, nameof(OBJ_FrictionCoefficient)); }
        public decimal? OBJ_RoughnessCoefficient { get => GetPropertyValue<decimal?>(nameof(OBJ_RoughnessCoefficient)); set => SetPropertyValue<decimal?>(value, nameof(OBJ_RoughnessCoefficient)); }
        /// <summary>
        /// The dates are DateTime? while the construction year is kept as separate text. The string
        /// can hold text that no DateTime would parse, and nothing here keeps the two in step.
        /// </summary>
        public DateTime? OBJ_ConstructionDate { get => GetPropertyValue<DateTime?>(nameof(OBJ_ConstructionDate)); set => SetPropertyValue<DateTime?>(value, nameof(OBJ_ConstructionDate)); }
        public string OBJ_ConstructionYearText { get => GetPropertyValue<string>(nameof(OBJ_ConstructionYearText)); set => SetPropertyValue<string>(value, nameof(OBJ_ConstructionYearText)); }
        public DateTime? OBJ_StartupDate { get => GetPropertyValue<DateTime?>(nameof(OBJ_StartupDate)); set => SetPropertyValue<DateTime?>(value, nameof(OBJ_StartupDate)); }
        public DateTime? OBJ_RenewDate { get => GetPropertyValue<DateTime?>(nameof(OBJ_RenewDate)); set => SetPropertyValue<DateTime?>(value, nameof(OBJ_RenewDate)); }
        /// <summary>
        /// OBJ_Population is int?. Null and 0 are distinct states, and only the shown type
        /// separates them.
        /// </summary>
        public int? OBJ_Population { get => GetPropertyValue<int?>(nameof(OBJ_Population)); set => SetPropertyValue<int?>(value, nameof(OBJ_Population)); }
        public string OBJ_TakeOffReference { get => GetPropertyValue<string>(nameof(OBJ_TakeOffReference)); set => SetPropertyValue<string>(value, nameof(OBJ_TakeOffReference)); }
        public string OBJ_FinalCategory { get => GetPropertyValue<string>(nameof(OBJ_FinalCategory)); set => SetPropertyValue<string>(value, nameof(OBJ_FinalCategory)); }
        public string OBJ_Criticality { get => GetPropertyValue<string>(nameof(OBJ_Criticality)); set => SetPropertyValue<string>(value, nameof(OBJ_Criticality)); }
        public string OBJ_JointingMethod { get => GetPropertyValue<string>(nameof(OBJ_JointingMethod)); set => SetPropertyValue<string>(value, nameof(OBJ_JointingMethod)); }
        public string OBJ_CoatingMethod { get => GetPropertyValue<string>(nameof(OBJ_CoatingMethod)); set => SetPropertyValue<string>(value, nameof(OBJ_CoatingMethod)); }
        public string OBJ_AccessPoint { get => GetPropertyValue<string>(nameof(OBJ_AccessPoint)); set => SetPropertyValue<string>(value, nameof(OBJ_AccessPoint)); }
        /// <summary>
        /// The seven inflow values have no total property. Adding them in C# gives null as soon as
        /// any one of them is null: 1.5m + null + 2m yields null, so a sum needs `?? 0` on each
        /// term if absent values should count as zero.
        /// </summary>
        public decimal? OBJ_InflowDryWater { get => GetPropertyValue<decimal?>(nameof(OBJ_InflowDryWater)); set => SetPropertyValue<decimal?>(value, nameof(OBJ_InflowDryWater)); }
        public decimal? OBJ_InflowForeignWater { get => GetPropertyValue<decimal?>(nameof(OBJ_InflowForeignWater)); set => SetPropertyValue<decimal?>(value, nameof(OBJ_InflowForeignWater)); }
        public decimal? OBJ_InflowWasteWater { get => GetPropertyValue<decimal?>(nameof(OBJ_InflowWasteWater)); set => SetPropertyValue<decimal?>(value, nameof(OBJ_InflowWasteWater)); }
        public decimal? OBJ_InflowIndustryWater { get => GetPropertyValue<decimal?>(nameof(OBJ_InflowIndustryWater)); set => SetPropertyValue<decimal?>(value, nameof(OBJ_InflowIndustryWater)); }
        public decimal? OBJ_InflowRainWater { get => GetPropertyValue<decimal?>(nameof(OBJ_InflowRainWater)); set => SetPropertyValue<decimal?>(value, nameof(OBJ_InflowRainWater)); }
        public decimal? OBJ_InflowDomesticWater { get => GetPropertyValue<decimal?>(nameof(OBJ_InflowDomesticWater)); set => SetPropertyValue<decimal?>(value, nameof(OBJ_InflowDomesticWater)); }
        public decimal? OBJ_InflowCraftWater { get => GetPropertyValue<decimal?>(nameof(OBJ_InflowCraftWater)); set => SetPropertyValue<decimal?>(value, nameof(OBJ_InflowCraftWater)); }
        /// <summary>
        /// The two interval values are whole numbers only, so a fractional interval cannot be
        /// stored without a type change.
        /// </summary>
        public int? OBJ_InspInterval { get => GetPropertyValue<int?>(nameof(OBJ_InspInterval)); set => SetPropertyValue<int?>(value, nameof(OBJ_InspInterval)); }
        public int? OBJ_FlushInterval { get => GetPropertyValue<int?>(nameof(OBJ_FlushInterval)); set => SetPropertyValue<int?>(value, nameof(OBJ_FlushInterval)); }
        /// <summary>
        /// The two cost factors are stored, not computed. Neither depends on the other in this
        /// class.
        /// </summary>
        public decimal? OBJ_RepairCostFactor { get => GetPropertyValue<decimal?>(nameof(OBJ_RepairCostFactor)); set => SetPropertyValue<decimal?>(value, nameof(OBJ_RepairCostFactor)); }
        public decimal? OBJ_OverallCostFactor { get => GetPropertyValue<decimal?>(nameof(OBJ_OverallCostFactor)); set => SetPropertyValue<decimal?>(value, nameof(OBJ_OverallCostFactor)); }
        public string OBJ_Measuring { get => GetPropertyValue<string>(nameof(OBJ_Measuring)); set => SetPropertyValue<string>(value, nameof(OBJ_Measuring)); }
        public string OBJ_RetainIncidence { get => GetPropertyValue<string>(nameof(OBJ_RetainIncidence)); set => SetPropertyValue<string>(value, nameof(OBJ_RetainIncidence)); }
        /// <summary>
        /// The two AltCoord values are numeric while the two AltNode values are text. The numbered
        /// pairs are not linked, so OBJ_AltCoord1 does not change with OBJ_AltNode1.
        /// </summary>
        public decimal? OBJ_AltCoord1 { get => GetPropertyValue<decimal?>(nameof(OBJ_AltCoord1)); set => SetPropertyValue<decimal?>(value, nameof(OBJ_AltCoord1)); }
        public decimal? OBJ_AltCoord2 { get => GetPropertyValue<decimal?>(nameof(OBJ_AltCoord2)); set => SetPropertyValue<decimal?>(value, nameof(OBJ_AltCoord2)); }
        public string OBJ_AltNode1 { get => GetPropertyValue<string>(nameof(OBJ_AltNode1)); set => SetPropertyValue<string>(value, nameof(OBJ_AltNode1)); }
        public string OBJ_AltNode2 { get => GetPropertyValue<string>(nameof(OBJ_AltNode2)); set => SetPropertyValue<string>(value, nameof(OBJ_AltNode2)); }
        /// <summary>
        /// Distance, offset, clock position and the two angles accept any decimal value. Nothing
        /// here limits a clock position or wraps an angle, so 13 or 400 is stored unchanged.
        /// </summary>
        public decimal? OBJ_Distance { get => GetPropertyValue<decimal?>(nameof(OBJ_Distance)); set => SetPropertyValue<decimal?>(value, nameof(OBJ_Distance)); }
        public decimal? OBJ_Offset { get => GetPropertyValue<decimal?>(nameof(OBJ_Offset)); set => SetPropertyValue<decimal?>(value, nameof(OBJ_Offset)); }
        public decimal? OBJ_ClockPos { get => GetPropertyValue<decimal?>(nameof(OBJ_ClockPos)); set => SetPropertyValue<decimal?>(value, nameof(OBJ_ClockPos)); }
        public decimal? OBJ_AxialAngle { get => GetPropertyValue<decimal?>(nameof(OBJ_AxialAngle)); set => SetPropertyValue<decimal?>(value, nameof(OBJ_AxialAngle)); }
        public decimal? OBJ_TangentAngle { get => GetPropertyValue<decimal?>(nameof(OBJ_TangentAngle)); set => SetPropertyValue<decimal?>(value, nameof(OBJ_TangentAngle)); }
        /// <summary>
        /// The transform matrix and the shape text are plain strings that this class neither parses
        /// nor checks. OBJ_Shape, near the top, and OBJ_Complex_Shape, near the end, are separate
        /// slots from OBJ_Shape_WKT.
        /// </summary>
        public string OBJ_TransformMatrix { get => GetPropertyValue<string>(nameof(OBJ_TransformMatrix)); set => SetPropertyValue<string>(value, nameof(OBJ_TransformMatrix)); }
        public string OBJ_Shape_WKT { get => GetPropertyValue<string>(nameof(OBJ_Shape_WKT)); set => SetPropertyValue<string>(value, nameof(OBJ_Shape_WKT)); }
        /// <summary>
        /// In the Geo group, OBJ_Geo_ObjArt is an int? while every other member is a string.
        /// </summary>
        public string OBJ_Geo_ProcessDescription { get => GetPropertyValue<string>(nameof(OBJ_Geo_ProcessDescription)); set => SetPropertyValue<string>(value, nameof(OBJ_Geo_ProcessDescription)); }
        public int? OBJ_Geo_ObjArt { get => GetPropertyValue<int?>(nameof(OBJ_Geo_ObjArt)); set => SetPropertyValue<int?>(value, nameof(OBJ_Geo_ObjArt)); }
        public string OBJ_Geo_ObjectType { get => GetPropertyValue<string>(nameof(OBJ_Geo_ObjectType)); set => SetPropertyValue<string>(value, nameof(OBJ_Geo_ObjectType)); }
        public string OBJ_Geo_PositionAccuracy { get => GetPropertyValue<string>(nameof(OBJ_Geo_PositionAccuracy)); set => SetPropertyValue<string>(value, nameof(OBJ_Geo_PositionAccuracy)); }
        public string OBJ_Geo_HeightAccuracy { get => GetPropertyValue<string>(nameof(OBJ_Geo_HeightAccuracy)); set => SetPropertyValue<string>(value, nameof(OBJ_Geo_HeightAccuracy)); }
        public string OBJ_Geo_Comment { get => GetPropertyValue<string>(nameof(OBJ_Geo_Comment)); set => SetPropertyValue<string>(value, nameof(OBJ_Geo_Comment)); }
        /// <summary>
        /// The twenty spare slots have fixed types by position: Spare1 to Spare10 are strings,
        /// Spare11 to Spare13 DateTime?, Spare14 to Spare16 decimal?, and Spare17 to Spare20 bool?.
        /// Storing a date in a string slot therefore needs an explicit text format.
        /// </summary>
        public string OBJ_Spare1 { get => GetPropertyValue<string>(nameof(OBJ_Spare1)); set => SetPropertyValue<string>(value, nameof(OBJ_Spare1)); }
        public string OBJ_Spare2 { get => GetPropertyValue<string>(nameof(OBJ_Spare2)); set => SetPropertyValue<string>(value, nameof(OBJ_Spare2)); }
        public string OBJ_Spare3 { get => GetPropertyValue<string>(nameof(OBJ_Spare3)); set => SetPropertyValue<string>(value, nameof(OBJ_Spare3)); }
        public string OBJ_Spare4 { get => GetPropertyValue<string>(nameof(OBJ_Spare4)); set => SetPropertyValue<string>(value, nameof(OBJ_Spare4)); }
        public string OBJ_Spare5 { get => GetPropertyValue<string>(nameof(OBJ_Spare5)); set => SetPropertyValue<string>(value, nameof(OBJ_Spare5)); }
        public string OBJ_Spare6 { get => GetPropertyValue<string>(nameof(OBJ_Spare6)); set => SetPropertyValue<string>(value, nameof(OBJ_Spare6)); }
        public string OBJ_Spare7 { get => GetPropertyValue<string>(nameof(OBJ_Spare7)); set => SetPropertyValue<string>(value, nameof(OBJ_Spare7)); }
        public string OBJ_Spare8 { get => GetPropertyValue<string>(nameof(OBJ_Spare8)); set => SetPropertyValue<string>(value, nameof(OBJ_Spare8)); }
        public string OBJ_Spare9 { get => GetPropertyValue<string>(nameof(OBJ_Spare9)); set => SetPropertyValue<string>(value, nameof(OBJ_Spare9)); }
        public string OBJ_Spare10 { get => GetPropertyValue<string>(nameof(OBJ_Spare10)); set => SetPropertyValue<string>(value, nameof(OBJ_Spare10)); }
        /// <summary>
        /// The DateTime? spares carry whatever Kind the caller assigns. No time-zone conversion
        /// happens in these accessors.
        /// </summary>
        public DateTime? OBJ_Spare11 { get => GetPropertyValue<DateTime?>(nameof(OBJ_Spare11)); set => SetPropertyValue<DateTime?>(value, nameof(OBJ_Spare11)); }
        public DateTime? OBJ_Spare12 { get => GetPropertyValue<DateTime?>(nameof(OBJ_Spare12)); set => SetPropertyValue<DateTime?>(value, nameof(OBJ_Spare12)); }
        public DateTime? OBJ_Spare13 { get => GetPropertyValue<DateTime?>(nameof(OBJ_Spare13)); set => SetPropertyValue<DateTime?>(value, nameof(OBJ_Spare13)); }
        /// <summary>
        /// Decimal spares hold up to 28 or 29 significant digits and have no NaN or infinity,
        /// unlike double.
        /// </summary>
        public decimal? OBJ_Spare14 { get => GetPropertyValue<decimal?>(nameof(OBJ_Spare14)); set => SetPropertyValue<decimal?>(value, nameof(OBJ_Spare14)); }
        public decimal? OBJ_Spare15 { get => GetPropertyValue<decimal?>(nameof(OBJ_Spare15)); set => SetPropertyValue<decimal?>(value, nameof(OBJ_Spare15)); }
        public decimal? OBJ_Spare16 { get => GetPropertyValue<decimal?>(nameof(OBJ_Spare16)); set => SetPropertyValue<decimal?>(value, nameof(OBJ_Spare16)); }
        /// <summary>
        /// The boolean spares have the same three states as the other bool? properties.
        /// </summary>
        public bool? OBJ_Spare17 { get => GetPropertyValue<bool?>(nameof(OBJ_Spare17)); set => SetPropertyValue<bool?>(value, nameof(OBJ_Spare17)); }
        public bool? OBJ_Spare18 { get => GetPropertyValue<bool?>(nameof(OBJ_Spare18)); set => SetPropertyValue<bool?>(value, nameof(OBJ_Spare18)); }
        public bool? OBJ_Spare19 { get => GetPropertyValue<bool?>(nameof(OBJ_Spare19)); set => SetPropertyValue<bool?>(value, nameof(OBJ_Spare19)); }
        public bool? OBJ_Spare20 { get => GetPropertyValue<bool?>(nameof(OBJ_Spare20)); set => SetPropertyValue<bool?>(value, nameof(OBJ_Spare20)); }
        /// <summary>
        /// OBJ_FunctionMask stores a plain int?. In this class null and 0 are different values and
        /// no bit rules are enforced.
        /// </summary>
        public int? OBJ_FunctionMask { get => GetPropertyValue<int?>(nameof(OBJ_FunctionMask)); set => SetPropertyValue<int?>(value, nameof(OBJ_FunctionMask)); }
        /// <summary>
        /// OBJ_Memo, like the other strings, has no size limit here, so a long memo is accepted in
        /// full.
        /// </summary>
        public string OBJ_Memo { get => GetPropertyValue<string>(nameof(OBJ_Memo)); set => SetPropertyValue<string>(value, nameof(OBJ_Memo)); }
        public string OBJ_DataState { get => GetPropertyValue<string>(nameof(OBJ_DataState)); set => SetPropertyValue<string>(value, nameof(OBJ_DataState)); }
        public decimal? OBJ_Inclination { get => GetPropertyValue<decimal?>(nameof(OBJ_Inclination)); set => SetPropertyValue<decimal?>(value, nameof(OBJ_Inclination)); }
        public string OBJ_Difficulty { get => GetPropertyValue<string>(nameof(OBJ_Difficulty)); set => SetPropertyValue<string>(value, nameof(OBJ_Difficulty)); }
        /// <summary>
        /// OBJ_GroupNo is a separate string from OBJ_Group near the top of the class, and neither
        /// one is derived from the other.
        /// </summary>
        public string OBJ_GroupNo { get => GetPropertyValue<string>(nameof(OBJ_GroupNo)); set => SetPropertyValue<string>(value, nameof(OBJ_GroupNo)); }
        public string OBJ_SatType { get => GetPropertyValue<string>(nameof(OBJ_SatType)); set => SetPropertyValue<string>(value, nameof(OBJ_SatType)); }
        public string OBJ_SatSoilType { get => GetPropertyValue<string>(nameof(OBJ_SatSoilType)); set => SetPropertyValue<string>(value, nameof(OBJ_SatSoilType)); }
        public string OBJ_WorkGroup { get => GetPropertyValue<string>(nameof(OBJ_WorkGroup)); set => SetPropertyValue<string>(value, nameof(OBJ_WorkGroup)); }
        /// <summary>
        /// The three status strings are independent. Setting one does not reset or check the
        /// others.
        /// </summary>
        public string OBJ_GAEBStatus { get => GetPropertyValue<string>(nameof(OBJ_GAEBStatus)); set => SetPropertyValue<string>(value, nameof(OBJ_GAEBStatus)); }
        public string OBJ_MERGEStatus { get => GetPropertyValue<string>(nameof(OBJ_MERGEStatus)); set => SetPropertyValue<string>(value, nameof(OBJ_MERGEStatus)); }
        public string OBJ_WORKStatus { get => GetPropertyValue<string>(nameof(OBJ_WORKStatus)); set => SetPropertyValue<string>(value, nameof(OBJ_WORKStatus)); }
        public string OBJ_ClientKey { get => GetPropertyValue<string>(nameof(OBJ_ClientKey)); set => SetPropertyValue<string>(value, nameof(OBJ_ClientKey)); }
        public string OBJ_Outfall { get => GetPropertyValue<string>(nameof(OBJ_Outfall)); set => SetPropertyValue<string>(value, nameof(OBJ_Outfall)); }
        public string OBJ_Perforated { get => GetPropertyValue<string>(nameof(OBJ_Perforated)); set => SetPropertyValue<string>(value, nameof(OBJ_Perforated)); }
        public string OBJ_Porous { get => GetPropertyValue<string>(nameof(OBJ_Porous)); set => SetPropertyValue<string>(value, nameof(OBJ_Porous)); }
        public string OBJ_LandOwner { get => GetPropertyValue<string>(nameof(OBJ_LandOwner)); set => SetPropertyValue<string>(value, nameof(OBJ_LandOwner)); }
        /// <summary>
        /// The two certainty values are free text, so no fixed set of allowed words is enforced.
        /// </summary>
        public string OBJ_FlowCertainty { get => GetPropertyValue<string>(nameof(OBJ_FlowCertainty)); set => SetPropertyValue<string>(value, nameof(OBJ_FlowCertainty)); }
        public string OBJ_ConnectionCertainty { get => GetPropertyValue<string>(nameof(OBJ_ConnectionCertainty)); set => SetPropertyValue<string>(value, nameof(OBJ_ConnectionCertainty)); }
        public string OBJ_RouteNumber { get => GetPropertyValue<string>(nameof(OBJ_RouteNumber)); set => SetPropertyValue<string>(value, nameof(OBJ_RouteNumber)); }
        /// <summary>
        /// These identifiers are strings and are distinct from the Guid key in OBJ_PK. Two records
        /// may hold the same OBJ_SectionID as far as this class is concerned.
        /// </summary>
        public string OBJ_SectionID { get => GetPropertyValue<string>(nameof(OBJ_SectionID)); set => SetPropertyValue<string>(value, nameof(OBJ_SectionID)); }
        public string OBJ_SectionName { get => GetPropertyValue<string>(nameof(OBJ_SectionName)); set => SetPropertyValue<string>(value, nameof(OBJ_SectionName)); }
        public string OBJ_SewerID { get => GetPropertyValue<string>(nameof(OBJ_SewerID)); set => SetPropertyValue<string>(value, nameof(OBJ_SewerID)); }
        public string OBJ_SewerName { get => GetPropertyValue<string>(nameof(OBJ_SewerName)); set => SetPropertyValue<string>(value, nameof(OBJ_SewerName)); }
        public string OBJ_BuildingID { get => GetPropertyValue<string>(nameof(OBJ_BuildingID)); set => SetPropertyValue<string>(value, nameof(OBJ_BuildingID)); }
        /// <summary>
        /// Each end of the connection has a name and an ID, both as text. The From and To pairs are
        /// set separately.
        /// </summary>
        public string OBJ_FromConnectionPointName { get => GetPropertyValue<string>(nameof(OBJ_FromConnectionPointName)); set => SetPropertyValue<string>(value, nameof(OBJ_FromConnectionPointName)); }
        public string OBJ_FromConnectionPointID { get => GetPropertyValue<string>(nameof(OBJ_FromConnectionPointID)); set => SetPropertyValue<string>(value, nameof(OBJ_FromConnectionPointID)); }
        public string OBJ_ToConnectionPointName { get => GetPropertyValue<string>(nameof(OBJ_ToConnectionPointName)); set => SetPropertyValue<string>(value, nameof(OBJ_ToConnectionPointName)); }
        public string OBJ_ToConnectionPointID { get => GetPropertyValue<string>(nameof(OBJ_ToConnectionPointID)); set => SetPropertyValue<string>(value, nameof(OBJ_ToConnectionPointID)); }
        /// <summary>
        /// Unlike the other _REF properties, which are Guid?, OBJ_Foreign_REF is a string. A Guid
        /// must be converted, for example with ToString(), before it can be assigned here.
        /// </summary>
        public string OBJ_Foreign_REF { get => GetPropertyValue<string>(nameof(OBJ_Foreign_REF)); set => SetPropertyValue<string>(value, nameof(OBJ_Foreign_REF)); }
        /// <summary>
        /// For ordering, Comparer&lt;int?&gt;.Default places null before every number. LINQ's
        /// OrderBy on values 3, null, 1 therefore gives null, 1, 3.
        /// </summary>
        public int? OBJ_LegOrder { get => GetPropertyValue<int?>(nameof(OBJ_LegOrder)); set => SetPropertyValue<int?>(value, nameof(OBJ_LegOrder)); }
        public int? OBJ_SortOrder { get => GetPropertyValue<int?>(nameof(OBJ_SortOrder)); set => SetPropertyValue<int?>(value, nameof(OBJ_SortOrder)); }
        /// <summary>
        /// OBJ_SysData is decimal? and OBJ_SysControl is long?. Both are passed through without
        /// checks.
        /// </summary>
        public decimal? OBJ_SysData { get => GetPropertyValue<decimal?>(nameof(OBJ_SysData)); set => SetPropertyValue<decimal?>(value, nameof(OBJ_SysData)); }
        public long? OBJ_SysControl { get => GetPropertyValue<long?>(nameof(OBJ_SysControl)); set => SetPropertyValue<long?>(value, nameof(OBJ_SysControl)); }
        /// <summary>
        /// Assigning OBJ_Deleted only stores the date. No other property here changes, and the
        /// object is not removed.
        /// </summary>
        public DateTime? OBJ_Deleted { get => GetPropertyValue<DateTime?>(nameof(OBJ_Deleted)); set => SetPropertyValue<DateTime?>(value, nameof(OBJ_Deleted)); }
        /// <summary>
        /// OBJ_TimeStamp is not set automatically by this class. It holds only what a caller or the
        /// base class writes.
        /// </summary>
        public DateTime? OBJ_TimeStamp { get => GetPropertyValue<DateTime?>(nameof(OBJ_TimeStamp)); set => SetPropertyValue<DateTime?>(value, nameof(OBJ_TimeStamp)); }
        public string OBJ_Complex_Shape { get => GetPropertyValue<string>(nameof(OBJ_Complex_Shape)); set => SetPropertyValue<string>(value, nameof(OBJ_Complex_Shape)); }
        /// <summary>
        /// OBJ_CoF is one more unconstrained decimal?.
        /// </summary>
        public decimal? OBJ_CoF { get => GetPropertyValue<decimal?>(nameof(OBJ_CoF)); set => SetPropertyValue<decimal?>(value, nameof(OBJ_CoF)); }
        /// <summary>
        /// These two properties are plain strings and are not derived from OBJ_Material or from the
        /// Size values.
        /// </summary>
        public string OBJ_MaterialBST { get => GetPropertyValue<string>(nameof(OBJ_MaterialBST)); set => SetPropertyValue<string>(value, nameof(OBJ_MaterialBST)); }
        public string OBJ_DimBST { get => GetPropertyValue<string>(nameof(OBJ_DimBST)); set => SetPropertyValue<string>(value, nameof(OBJ_DimBST)); }
        /// <summary>
        /// These continue OBJ_Size1 and OBJ_Size2 from near the top and share their decimal? type.
        /// </summary>
        public decimal? OBJ_Size3 { get => GetPropertyValue<decimal?>(nameof(OBJ_Size3)); set => SetPropertyValue<decimal?>(value, nameof(OBJ_Size3)); }
        public decimal? OBJ_Size4 { get => GetPropertyValue<decimal?>(nameof(OBJ_Size4)); set => SetPropertyValue<decimal?>(value, nameof(OBJ_Size4)); }
        public string OBJ_PriorityRegister { get => GetPropertyValue<string>(nameof(OBJ_PriorityRegister)); set => SetPropertyValue<string>(value, nameof(OBJ_PriorityRegister)); }
        /// <summary>
        /// The four offsets form From and To pairs, one vertical and one horizontal. Each is set
        /// independently and may be null.
        /// </summary>
        public decimal? OBJ_FromOffset { get => GetPropertyValue<decimal?>(nameof(OBJ_FromOffset)); set => SetPropertyValue<decimal?>(value, nameof(OBJ_FromOffset)); }
        public decimal? OBJ_ToOffset { get => GetPropertyValue<decimal?>(nameof(OBJ_ToOffset)); set => SetPropertyValue<decimal?>(value, nameof(OBJ_ToOffset)); }
        public decimal? OBJ_FromHorizontalOffset { get => GetPropertyValue<decimal?>(nameof(OBJ_FromHorizontalOffset)); set => SetPropertyValue<decimal?>(value, nameof(OBJ_FromHorizontalOffset)); }
        public decimal? OBJ_ToHorizontalOffset { get => GetPropertyValue<decimal?>(nameof(OBJ_ToHorizontalOffset)); set => SetPropertyValue<decimal?>(value, nameof(OBJ_ToHorizontalOffset)); }
        /// <summary>
        /// OBJ_ActivityType is an int? that accepts any integer value.
        /// </summary>
        public int? OBJ_ActivityType { get => GetPropertyValue<int?>(nameof(OBJ_ActivityType)); set => SetPropertyValue<int?>(value, nameof(OBJ_ActivityType)); }
        /// <summary>
        /// The last three properties are strings rather than bool?, so a yes or no answer must be
        /// written and read as text.
        /// </summary>
        public string OBJ_Instrumented { get => GetPropertyValue<string>(nameof(OBJ_Instrumented)); set => SetPropertyValue<string>(value, nameof(OBJ_Instrumented)); }
        public string OBJ_Maintenance { get => GetPropertyValue<string>(nameof(OBJ_Maintenance)); set => SetPropertyValue<string>(value, nameof(OBJ_Maintenance)); }
        public string OBJ_RequiresReview { get => GetPropertyValue<string>(nameof(OBJ_RequiresReview)); set => SetPropertyValue<string>(value, nameof(OBJ_RequiresReview)); }
    }


}
