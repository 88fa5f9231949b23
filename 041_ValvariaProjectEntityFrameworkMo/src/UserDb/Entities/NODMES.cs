/*
 * Holds one measurement row of the NODMES table. It may link to a job, an inspection or a
 * building, with up to three axes that each share one column layout, a set of test parameters and
 * a series of time points. Every link is a nullable Guid and nothing is validated, so a row may
 * have none or several of its parents set. Measured points are kept in NODMP rows that point back
 * here.
 */
#nullable disable

namespace Valvaria.Project.EntityFrameworkModel.UserDb.Entities;

/// <summary>Generated from the legacy NODMES table: one property a column.</summary>
public class NODMES
{
    public Guid MES_PK { get; set; }
    /// <summary>
    /// All three `_FK` links are nullable, and the class does not require any one of them.
    /// </summary>
    public Guid? MES_Job_FK { get; set; }
    public Guid? MES_Inspection_FK { get; set; }
    public Guid? MES_Building_FK { get; set; }
    public string MES_Type { get; set; }
    public string MES_Name { get; set; }
    public string MES_Method { get; set; }
    public int? MES_Number { get; set; }
    public DateTime? MES_Date { get; set; }
    public string MES_Description { get; set; }
    public string MES_Visa { get; set; }
    /// <summary>
    /// The X, Y and Z blocks each hold a name, start and end references, an axis range, a unit, a
    /// dimension and a colour; nothing checks that `AxisFrom` is at most `AxisTo`.
    /// </summary>
    public string MES_X_Axis { get; set; }
    public decimal? MES_X_StartRef { get; set; }
    public decimal? MES_X_EndRef { get; set; }
    public decimal? MES_X_AxisFrom { get; set; }
    public decimal? MES_X_AxisTo { get; set; }
    public string MES_X_AxisUnit { get; set; }
    public decimal? MES_X_Dim { get; set; }
    public int? MES_X_Color { get; set; }
    public string MES_Y_Axis { get; set; }
    public decimal? MES_Y_StartRef { get; set; }
    public decimal? MES_Y_EndRef { get; set; }
    public decimal? MES_Y_AxisFrom { get; set; }
    public decimal? MES_Y_AxisTo { get; set; }
    public string MES_Y_AxisUnit { get; set; }
    public decimal? MES_Y_Dim { get; set; }
    public int? MES_Y_Color { get; set; }
    public string MES_Z_Axis { get; set; }
    public decimal? MES_Z_StartRef { get; set; }
    public decimal? MES_Z_EndRef { get; set; }
    public decimal? MES_Z_AxisFrom { get; set; }
    public decimal? MES_Z_AxisTo { get; set; }
    public string MES_Z_AxisUnit { get; set; }
    public decimal? MES_Z_Dim { get; set; }
    public int? MES_Z_Color { get; set; }
    public string MES_StartPoint { get; set; }
    public string MES_EndPoint { get; set; }
    public long? MES_Control { get; set; }
    public string MES_Reason { get; set; }
    public decimal? MES_WaterLevel { get; set; }
    public string MES_Weather { get; set; }
    public Guid? MES_Equipment_REF { get; set; }
    public int? MES_Procedure { get; set; }
    /// <summary>
    /// This duration and `MES_TestDuration` are typed as `DateTime?` rather than `TimeSpan`, so any
    /// duration comes as a date-time value.
    /// </summary>
    public DateTime? MES_SlowDownDuration { get; set; }
    /// <summary>
    /// The test value, allowed loss and minimum are stored only; no comparison happens here.
    /// </summary>
    public decimal? MES_TestValue { get; set; }
    public DateTime? MES_TestDuration { get; set; }
    public decimal? MES_AllowedLoss { get; set; }
    public decimal? MES_MinAllowed { get; set; }
    /// <summary>
    /// The five time points run from start through slow-down and test start to test end and end;
    /// their order is not enforced here.
    /// </summary>
    public DateTime? MES_TimeStart { get; set; }
    public DateTime? MES_TimeSlowDown { get; set; }
    public DateTime? MES_TimeTestStart { get; set; }
    public DateTime? MES_TimeTestEnd { get; set; }
    public DateTime? MES_TimeEnd { get; set; }
    public decimal? MES_Precision { get; set; }
    /// <summary>
    /// The gel flag and the gel amount are independent columns.
    /// </summary>
    public bool? MES_GelActive { get; set; }
    public decimal? MES_GelAmount { get; set; }
    public Guid? MES_Point_REF { get; set; }
    public string MES_Quality { get; set; }
    public string MES_TxtValues { get; set; }
    public decimal? MES_CorrectionValue { get; set; }
    public string MES_Memo { get; set; }
    public int? MES_SortOrder { get; set; }
    public decimal? MES_SysData { get; set; }
    public DateTime? MES_Deleted { get; set; }
    public DateTime? MES_TimeStamp { get; set; }
}
