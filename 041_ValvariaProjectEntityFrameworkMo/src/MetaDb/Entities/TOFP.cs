/*
 * Stores one record as public auto-properties with no behaviour. Besides the Guid key, only
 * TP_FirstDiscount is non-nullable.
 */
#nullable disable

namespace Valvaria.Project.EntityFrameworkModel.MetaDb.Entities;

/// <summary>Generated from the legacy TOFP table: one property a column.</summary>
public class TOFP
{
    public Guid TP_PK { get; set; }
    public int? TP_FirstTerm { get; set; }
    /// <summary>
    /// This is a non-nullable decimal, so an unset discount reads as 0, unlike TP_2ndDiscount,
    /// which can be null.
    /// </summary>
    public decimal TP_FirstDiscount { get; set; }
    public string TP_FirstText { get; set; }
    public string TP_FirstDays { get; set; }
    public int? TP_2ndTerm { get; set; }
    public decimal? TP_2ndDiscount { get; set; }
    public string TP_2ndText { get; set; }
    public string TP_2ndDays { get; set; }
    public int? TP_SortOrder { get; set; }
    public decimal? TP_SysData { get; set; }
    public DateTime? TP_Deleted { get; set; }
    public DateTime? TP_TimeStamp { get; set; }
}
