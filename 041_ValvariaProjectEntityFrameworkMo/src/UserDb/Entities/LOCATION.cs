/*
 * Holds one row of the LOCATION table as key and name string pairs for country, district,
 * community, city and street. There are no links between the levels, so the class does not enforce
 * that a street belongs to the stated city.
 */
#nullable disable

namespace Valvaria.Project.EntityFrameworkModel.UserDb.Entities;

/// <summary>Generated from the legacy LOCATION table: one property a column.</summary>
public class LOCATION
{
    public Guid LOC_PK { get; set; }
    public string LOC_Key { get; set; }
    public string LOC_Type { get; set; }
    /// <summary>
    /// Each level stores its key and its name separately, and nothing keeps the two in step.
    /// </summary>
    public string LOC_CountryKey { get; set; }
    public string LOC_CountryName { get; set; }
    public string LOC_DistrictKey { get; set; }
    public string LOC_District { get; set; }
    public string LOC_CommunityKey { get; set; }
    public string LOC_Community { get; set; }
    public string LOC_CityKey { get; set; }
    public string LOC_CityName { get; set; }
    public string LOC_StreetKey { get; set; }
    public string LOC_StreetName { get; set; }
    public string LOC_Division { get; set; }
    public string LOC_Ownership { get; set; }
    public string LOC_Memo { get; set; }
    public int? LOC_SortOrder { get; set; }
    public decimal? LOC_SysData { get; set; }
    public DateTime? LOC_Deleted { get; set; }
    public DateTime? LOC_TimeStamp { get; set; }
}
