/*
 * Carries one SECMP row, mapped by UserDbContextGenerated to the SECMP table with MP_PK as key.
 * Each axis has a raw and a smoothed value column, all optional decimals with the decimal(18, 6)
 * type that ConfigureProperties requests.
 */
#nullable disable

namespace Valvaria.Project.EntityFrameworkModel.UserDb.Entities;

/// <summary>Generated from the legacy SECMP table: one property a column.</summary>
public class SECMP
{
    public Guid MP_PK { get; set; }
    /// <summary>
    /// This is a required Guid, but no relationship is configured for it.
    /// </summary>
    public Guid MP_Measurement_FK { get; set; }
    public string MP_Key { get; set; }
    public int? MP_State { get; set; }
    public decimal? MP_X_Value { get; set; }
    public decimal? MP_X_ValueSmoothed { get; set; }
    public decimal? MP_Y_Value { get; set; }
    public decimal? MP_Y_ValueSmoothed { get; set; }
    public decimal? MP_Z_Value { get; set; }
    public decimal? MP_Z_ValueSmoothed { get; set; }
    public decimal? MP_AddedValue { get; set; }
    public decimal? MP_GelCounter { get; set; }
    public int? MP_SortOrder { get; set; }
    public decimal? MP_SysData { get; set; }
    public DateTime? MP_Deleted { get; set; }
    public DateTime? MP_TimeStamp { get; set; }
}
