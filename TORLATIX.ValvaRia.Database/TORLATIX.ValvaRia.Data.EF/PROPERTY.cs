// Generated from the PROPERTY table columns of 009's Legacy/WCMETA classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>PROPERTY row of the meta database.</summary>
    [EdmEntityType(NamespaceName = "WCMETAModel", Name = "PROPERTY")]
    [Serializable]
    public partial class PROPERTY : TrackedEntity
    {
        /// <summary>
        /// PROP_PK is the one key property of this WCMETAModel type. PROJECTPX and PROJHIST map
        /// into WCUSERModel instead, so the EdmEntityType namespace differs between the entity
        /// classes.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid PROP_PK { get => _PROP_PK; set => SetValue(ref _PROP_PK, value, "PROP_PK"); }
        /// <summary>
        /// As with every backing field here, [Serializable] makes this private field part of the
        /// serialized state, while the public property only wraps it.
        /// </summary>
        private Guid _PROP_PK;

        /// <summary>
        /// PROP_Property_REF is a Guid? with IsNullable = true. Unlike the key, a row may have no
        /// value here, and null maps to a database NULL.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? PROP_Property_REF { get => _PROP_Property_REF; set => SetValue(ref _PROP_Property_REF, value, "PROP_Property_REF"); }
        private Guid? _PROP_Property_REF;

        /// <summary>
        /// PROP_Key, PROP_Type and PROP_PropertyType are separate strings. The class declares no
        /// constraint on their content beyond IsNullable = true.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PROP_Key { get => _PROP_Key; set => SetValue(ref _PROP_Key, value, "PROP_Key"); }
        private string _PROP_Key;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PROP_Type { get => _PROP_Type; set => SetValue(ref _PROP_Type, value, "PROP_Type"); }
        private string _PROP_Type;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PROP_PropertyType { get => _PROP_PropertyType; set => SetValue(ref _PROP_PropertyType, value, "PROP_PropertyType"); }
        private string _PROP_PropertyType;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PROP_Display { get => _PROP_Display; set => SetValue(ref _PROP_Display, value, "PROP_Display"); }
        private string _PROP_Display;

        /// <summary>
        /// PROP_Name1 through PROP_Name4 are four independent nullable strings, not a collection.
        /// Adding a fifth would need a new column, property and backing field, each with its own
        /// string literal in the setter.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PROP_Name1 { get => _PROP_Name1; set => SetValue(ref _PROP_Name1, value, "PROP_Name1"); }
        private string _PROP_Name1;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PROP_Name2 { get => _PROP_Name2; set => SetValue(ref _PROP_Name2, value, "PROP_Name2"); }
        private string _PROP_Name2;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PROP_Name3 { get => _PROP_Name3; set => SetValue(ref _PROP_Name3, value, "PROP_Name3"); }
        private string _PROP_Name3;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PROP_Name4 { get => _PROP_Name4; set => SetValue(ref _PROP_Name4, value, "PROP_Name4"); }
        private string _PROP_Name4;

        /// <summary>
        /// The address block is stored flat as nullable strings: key, four lines, PO box, ZIP code,
        /// and city and country as key plus name. Because ZIP code is a string, leading zeros such
        /// as 0123 survive.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PROP_AddressKey { get => _PROP_AddressKey; set => SetValue(ref _PROP_AddressKey, value, "PROP_AddressKey"); }
        private string _PROP_AddressKey;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PROP_Address1 { get => _PROP_Address1; set => SetValue(ref _PROP_Address1, value, "PROP_Address1"); }
        private string _PROP_Address1;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PROP_Address2 { get => _PROP_Address2; set => SetValue(ref _PROP_Address2, value, "PROP_Address2"); }
        private string _PROP_Address2;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PROP_Address3 { get => _PROP_Address3; set => SetValue(ref _PROP_Address3, value, "PROP_Address3"); }
        private string _PROP_Address3;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PROP_Address4 { get => _PROP_Address4; set => SetValue(ref _PROP_Address4, value, "PROP_Address4"); }
        private string _PROP_Address4;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PROP_POBox { get => _PROP_POBox; set => SetValue(ref _PROP_POBox, value, "PROP_POBox"); }
        private string _PROP_POBox;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PROP_ZIPCode { get => _PROP_ZIPCode; set => SetValue(ref _PROP_ZIPCode, value, "PROP_ZIPCode"); }
        private string _PROP_ZIPCode;

        /// <summary>
        /// City and country are each held twice, as a key string and a name string. The properties
        /// here do not link the two halves of a pair, since each setter passes only its own field.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PROP_CityKey { get => _PROP_CityKey; set => SetValue(ref _PROP_CityKey, value, "PROP_CityKey"); }
        private string _PROP_CityKey;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PROP_CityName { get => _PROP_CityName; set => SetValue(ref _PROP_CityName, value, "PROP_CityName"); }
        private string _PROP_CityName;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PROP_CountryKey { get => _PROP_CountryKey; set => SetValue(ref _PROP_CountryKey, value, "PROP_CountryKey"); }
        private string _PROP_CountryKey;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PROP_CountryName { get => _PROP_CountryName; set => SetValue(ref _PROP_CountryName, value, "PROP_CountryName"); }
        private string _PROP_CountryName;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PROP_ObjectType { get => _PROP_ObjectType; set => SetValue(ref _PROP_ObjectType, value, "PROP_ObjectType"); }
        private string _PROP_ObjectType;

        /// <summary>
        /// PROP_ObjectNumber and PROP_CadastreNumber are strings, not numbers, so values compare as
        /// text: under ordinal comparison "10" sorts before "9".
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PROP_ObjectNumber { get => _PROP_ObjectNumber; set => SetValue(ref _PROP_ObjectNumber, value, "PROP_ObjectNumber"); }
        private string _PROP_ObjectNumber;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PROP_ObjectDescription { get => _PROP_ObjectDescription; set => SetValue(ref _PROP_ObjectDescription, value, "PROP_ObjectDescription"); }
        private string _PROP_ObjectDescription;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PROP_CadastreNumber { get => _PROP_CadastreNumber; set => SetValue(ref _PROP_CadastreNumber, value, "PROP_CadastreNumber"); }
        private string _PROP_CadastreNumber;

        /// <summary>
        /// Counts and years are int?, so an unknown value is null rather than 0. For example,
        /// PROP_NoOfFloors = null and PROP_NoOfFloors = 0 are stored as different values.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? PROP_YearOfConstruction { get => _PROP_YearOfConstruction; set => SetValue(ref _PROP_YearOfConstruction, value, "PROP_YearOfConstruction"); }
        private int? _PROP_YearOfConstruction;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? PROP_NoOfTenants { get => _PROP_NoOfTenants; set => SetValue(ref _PROP_NoOfTenants, value, "PROP_NoOfTenants"); }
        private int? _PROP_NoOfTenants;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? PROP_NoOfFloors { get => _PROP_NoOfFloors; set => SetValue(ref _PROP_NoOfFloors, value, "PROP_NoOfFloors"); }
        private int? _PROP_NoOfFloors;

        /// <summary>
        /// PROP_WaterFlow is decimal?, and this class declares no unit, scale or range for it.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? PROP_WaterFlow { get => _PROP_WaterFlow; set => SetValue(ref _PROP_WaterFlow, value, "PROP_WaterFlow"); }
        private decimal? _PROP_WaterFlow;

        /// <summary>
        /// PROP_LogoFile and PROP_Map below are strings, not binary columns, so the entity holds
        /// text for both.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PROP_LogoFile { get => _PROP_LogoFile; set => SetValue(ref _PROP_LogoFile, value, "PROP_LogoFile"); }
        private string _PROP_LogoFile;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PROP_Accessibility { get => _PROP_Accessibility; set => SetValue(ref _PROP_Accessibility, value, "PROP_Accessibility"); }
        private string _PROP_Accessibility;

        /// <summary>
        /// The six memo columns are plain nullable strings: MemoExt, MemoInt, MemoDispo and Memo1
        /// to Memo3. This class declares no length limit for any of them.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PROP_MemoExt { get => _PROP_MemoExt; set => SetValue(ref _PROP_MemoExt, value, "PROP_MemoExt"); }
        private string _PROP_MemoExt;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PROP_MemoInt { get => _PROP_MemoInt; set => SetValue(ref _PROP_MemoInt, value, "PROP_MemoInt"); }
        private string _PROP_MemoInt;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PROP_MemoDispo { get => _PROP_MemoDispo; set => SetValue(ref _PROP_MemoDispo, value, "PROP_MemoDispo"); }
        private string _PROP_MemoDispo;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PROP_Memo1 { get => _PROP_Memo1; set => SetValue(ref _PROP_Memo1, value, "PROP_Memo1"); }
        private string _PROP_Memo1;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PROP_Memo2 { get => _PROP_Memo2; set => SetValue(ref _PROP_Memo2, value, "PROP_Memo2"); }
        private string _PROP_Memo2;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PROP_Memo3 { get => _PROP_Memo3; set => SetValue(ref _PROP_Memo3, value, "PROP_Memo3"); }
        private string _PROP_Memo3;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PROP_Responsible { get => _PROP_Responsible; set => SetValue(ref _PROP_Responsible, value, "PROP_Responsible"); }
        private string _PROP_Responsible;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PROP_VVSNumber { get => _PROP_VVSNumber; set => SetValue(ref _PROP_VVSNumber, value, "PROP_VVSNumber"); }
        private string _PROP_VVSNumber;

        /// <summary>
        /// bool? has three states: true, false and null. Code testing PROP_PlanExists must handle
        /// null explicitly; e.g. PROP_PlanExists == true evaluates to false for a null value.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? PROP_PlanExists { get => _PROP_PlanExists; set => SetValue(ref _PROP_PlanExists, value, "PROP_PlanExists"); }
        private bool? _PROP_PlanExists;

        /// <summary>
        /// PROP_Discount is a bare decimal? with no declared range. Nothing here fixes whether it
        /// is a fraction or a percentage.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? PROP_Discount { get => _PROP_Discount; set => SetValue(ref _PROP_Discount, value, "PROP_Discount"); }
        private decimal? _PROP_Discount;

        /// <summary>
        /// PROP_SendLetter (bool?), PROP_SendState (int?) and PROP_DateSendLetter (DateTime?) are
        /// three independent columns. Each setter passes only its own field to SetValue.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? PROP_SendLetter { get => _PROP_SendLetter; set => SetValue(ref _PROP_SendLetter, value, "PROP_SendLetter"); }
        private bool? _PROP_SendLetter;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? PROP_SendState { get => _PROP_SendState; set => SetValue(ref _PROP_SendState, value, "PROP_SendState"); }
        private int? _PROP_SendState;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? PROP_DateSendLetter { get => _PROP_DateSendLetter; set => SetValue(ref _PROP_DateSendLetter, value, "PROP_DateSendLetter"); }
        private DateTime? _PROP_DateSendLetter;

        /// <summary>
        /// PROP_Secured is another three-state bool?, where null is distinct from false.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? PROP_Secured { get => _PROP_Secured; set => SetValue(ref _PROP_Secured, value, "PROP_Secured"); }
        private bool? _PROP_Secured;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PROP_Map { get => _PROP_Map; set => SetValue(ref _PROP_Map, value, "PROP_Map"); }
        private string _PROP_Map;

        /// <summary>
        /// The X, Y and Z coordinates are separate decimal? values, so a point may be partly
        /// filled, e.g. X and Y set with Z left null.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? PROP_X_Coordinate { get => _PROP_X_Coordinate; set => SetValue(ref _PROP_X_Coordinate, value, "PROP_X_Coordinate"); }
        private decimal? _PROP_X_Coordinate;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? PROP_Y_Coordinate { get => _PROP_Y_Coordinate; set => SetValue(ref _PROP_Y_Coordinate, value, "PROP_Y_Coordinate"); }
        private decimal? _PROP_Y_Coordinate;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? PROP_Z_Coordinate { get => _PROP_Z_Coordinate; set => SetValue(ref _PROP_Z_Coordinate, value, "PROP_Z_Coordinate"); }
        private decimal? _PROP_Z_Coordinate;

        /// <summary>
        /// PROP_SortOrder is int?, so rows with no sort order are null rather than 0 and need their
        /// own placement when ordering.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? PROP_SortOrder { get => _PROP_SortOrder; set => SetValue(ref _PROP_SortOrder, value, "PROP_SortOrder"); }
        private int? _PROP_SortOrder;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? PROP_SysData { get => _PROP_SysData; set => SetValue(ref _PROP_SysData, value, "PROP_SysData"); }
        private decimal? _PROP_SysData;

        /// <summary>
        /// PROP_Deleted and PROP_TimeStamp are DateTime?, like the matching columns of PROJHIST,
        /// and carry no attribute beyond the EdmScalarProperty mapping.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? PROP_Deleted { get => _PROP_Deleted; set => SetValue(ref _PROP_Deleted, value, "PROP_Deleted"); }
        private DateTime? _PROP_Deleted;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? PROP_TimeStamp { get => _PROP_TimeStamp; set => SetValue(ref _PROP_TimeStamp, value, "PROP_TimeStamp"); }
        private DateTime? _PROP_TimeStamp;
    }
}
