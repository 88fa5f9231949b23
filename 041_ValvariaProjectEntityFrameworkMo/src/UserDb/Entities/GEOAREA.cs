/*
 * Holds one GEOAREA row as a plain property bag with no logic; GEA_PK is its only non-nullable
 * column, and the optional job reference is a bare Guid with no navigation property.
 */
#nullable disable

namespace Valvaria.Project.EntityFrameworkModel.UserDb.Entities;

/// <summary>Generated from the legacy GEOAREA table: one property a column.</summary>
public class GEOAREA
{
    public Guid GEA_PK { get; set; }
    public Guid? GEA_Job_REF { get; set; }
    public string GEA_ParcelID { get; set; }
    public string GEA_Number { get; set; }
    public string GEA_StreetName { get; set; }
    public string GEA_Address { get; set; }
    public string GEA_City { get; set; }
    public string GEA_ZipCode { get; set; }
    /// <summary>
    /// The five status and easement columns are nullable long values, not bool, so any whole number
    /// fits.
    /// </summary>
    public long? GEA_MainLineStatus { get; set; }
    public long? GEA_LateralStatus { get; set; }
    public long? GEA_StormDrains { get; set; }
    public long? GEA_RearEasement { get; set; }
    public long? GEA_CornerEasement { get; set; }
    public string GEA_Shape_WKT { get; set; }
    /// <summary>
    /// This is one of two parallel review sets: status, reviewer and date here, and a DCS-prefixed
    /// set of the same three types further down.
    /// </summary>
    public int? GEA_ApprovedStatus { get; set; }
    public string GEA_ReviewedBy { get; set; }
    public DateTime? GEA_ReviewedDate { get; set; }
    public string GEA_DispatchComments { get; set; }
    public string GEA_DCSComments { get; set; }
    public string GEA_VendorComments { get; set; }
    public int? GEA_InspectionRequired { get; set; }
    public int? GEA_DCS_ApprovalStatus { get; set; }
    public string GEA_DCS_ReviewedBy { get; set; }
    public DateTime? GEA_DCS_ReviewedDate { get; set; }
    public int? GEA_SortOrder { get; set; }
    public decimal? GEA_SysData { get; set; }
    public DateTime? GEA_Deleted { get; set; }
    public DateTime? GEA_TimeStamp { get; set; }
}
