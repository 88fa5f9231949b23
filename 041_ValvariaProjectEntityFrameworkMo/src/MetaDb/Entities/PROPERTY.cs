/*
 * Stores one record as public auto-properties that run no code. Besides the Guid key, every column
 * is either nullable or a string the disabled nullable context allows to be null, so readers must
 * handle missing values throughout.
 */
#nullable disable

namespace Valvaria.Project.EntityFrameworkModel.MetaDb.Entities;

/// <summary>Generated from the legacy PROPERTY table: one property a column.</summary>
public class PROPERTY
{
    public Guid PROP_PK { get; set; }
    /// <summary>
    /// Nothing here stops this reference from equalling PROP_PK of the same row.
    /// </summary>
    public Guid? PROP_Property_REF { get; set; }
    public string PROP_Key { get; set; }
    public string PROP_Type { get; set; }
    public string PROP_PropertyType { get; set; }
    public string PROP_Display { get; set; }
    public string PROP_Name1 { get; set; }
    public string PROP_Name2 { get; set; }
    public string PROP_Name3 { get; set; }
    public string PROP_Name4 { get; set; }
    public string PROP_AddressKey { get; set; }
    public string PROP_Address1 { get; set; }
    public string PROP_Address2 { get; set; }
    public string PROP_Address3 { get; set; }
    public string PROP_Address4 { get; set; }
    public string PROP_POBox { get; set; }
    public string PROP_ZIPCode { get; set; }
    /// <summary>
    /// The key and name for the city, and those for the country, are stored separately, and nothing
    /// here keeps each pair matching.
    /// </summary>
    public string PROP_CityKey { get; set; }
    public string PROP_CityName { get; set; }
    public string PROP_CountryKey { get; set; }
    public string PROP_CountryName { get; set; }
    public string PROP_ObjectType { get; set; }
    public string PROP_ObjectNumber { get; set; }
    public string PROP_ObjectDescription { get; set; }
    public string PROP_CadastreNumber { get; set; }
    public int? PROP_YearOfConstruction { get; set; }
    public int? PROP_NoOfTenants { get; set; }
    public int? PROP_NoOfFloors { get; set; }
    public decimal? PROP_WaterFlow { get; set; }
    public string PROP_LogoFile { get; set; }
    public string PROP_Accessibility { get; set; }
    public string PROP_MemoExt { get; set; }
    public string PROP_MemoInt { get; set; }
    public string PROP_MemoDispo { get; set; }
    public string PROP_Memo1 { get; set; }
    public string PROP_Memo2 { get; set; }
    public string PROP_Memo3 { get; set; }
    public string PROP_Responsible { get; set; }
    public string PROP_VVSNumber { get; set; }
    public bool? PROP_PlanExists { get; set; }
    public decimal? PROP_Discount { get; set; }
    /// <summary>
    /// PROP_SendLetter, PROP_SendState and PROP_DateSendLetter are independent columns. Setting one
    /// leaves the others unchanged, so callers must update them together.
    /// </summary>
    public bool? PROP_SendLetter { get; set; }
    public int? PROP_SendState { get; set; }
    public DateTime? PROP_DateSendLetter { get; set; }
    public bool? PROP_Secured { get; set; }
    public string PROP_Map { get; set; }
    /// <summary>
    /// The three coordinates are nullable decimals, each of which may be null on its own, so a row
    /// can hold X and Y without Z. No unit or reference system is fixed here.
    /// </summary>
    public decimal? PROP_X_Coordinate { get; set; }
    public decimal? PROP_Y_Coordinate { get; set; }
    public decimal? PROP_Z_Coordinate { get; set; }
    public int? PROP_SortOrder { get; set; }
    public decimal? PROP_SysData { get; set; }
    public DateTime? PROP_Deleted { get; set; }
    public DateTime? PROP_TimeStamp { get; set; }
}
