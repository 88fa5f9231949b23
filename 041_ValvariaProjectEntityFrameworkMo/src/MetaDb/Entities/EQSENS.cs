/*
 * Stores one record's values as public auto-properties with no behaviour, so any range or
 * consistency between fields is left to the code that fills it.
 */
#nullable disable

namespace Valvaria.Project.EntityFrameworkModel.MetaDb.Entities;

/// <summary>Generated from the legacy EQSENS table: one property a column.</summary>
public class EQSENS
{
    public Guid ES_PK { get; set; }
    public Guid ES_Equipment_FK { get; set; }
    public string ES_Key { get; set; }
    public string ES_Type { get; set; }
    public string ES_Description { get; set; }
    public int? ES_Sensor { get; set; }
    public int? ES_Range { get; set; }
    /// <summary>
    /// Min and max pressure are independent nullable decimals. No check keeps the minimum below the
    /// maximum, and either may be null.
    /// </summary>
    public decimal? ES_MaxPressure { get; set; }
    public decimal? ES_MinPressure { get; set; }
    public decimal? ES_Precision { get; set; }
    /// <summary>
    /// As bool? this has three states: true, false, or null when no value is held. A test with ==
    /// true treats null like false.
    /// </summary>
    public bool? ES_Immerse { get; set; }
    public bool? ES_ManholeImmerse { get; set; }
    public string ES_Memo { get; set; }
    public int? ES_SortOrder { get; set; }
    public decimal? ES_SysData { get; set; }
    public DateTime? ES_Deleted { get; set; }
    public DateTime? ES_TimeStamp { get; set; }
}
