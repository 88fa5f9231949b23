/*
 * Holds one record as settable properties with no logic. Besides the Guid key, every column is
 * either nullable or a string allowed to stay null.
 */
#nullable disable

namespace Valvaria.Project.EntityFrameworkModel.MetaDb.Entities;

/// <summary>Generated from the legacy TAX table: one property a column.</summary>
public class TAX
{
    public Guid TX_PK { get; set; }
    public string TX_Key { get; set; }
    public string TX_Type { get; set; }
    public string TX_Description1 { get; set; }
    public string TX_Description2 { get; set; }
    /// <summary>
    /// Percentages and values are stored independently. Nothing here derives a value from a
    /// percentage or checks their range.
    /// </summary>
    public decimal? TX_Percentage1 { get; set; }
    public decimal? TX_Percentage2 { get; set; }
    public decimal? TX_Value1 { get; set; }
    public decimal? TX_Value2 { get; set; }
    public string TX_Position { get; set; }
    public string TX_AccountNo { get; set; }
    public string TX_TaxNumber { get; set; }
    public long? TX_Control { get; set; }
    public int? TX_SortOrder { get; set; }
    public decimal? TX_SysData { get; set; }
    public DateTime? TX_Deleted { get; set; }
    public DateTime? TX_TimeStamp { get; set; }
}
