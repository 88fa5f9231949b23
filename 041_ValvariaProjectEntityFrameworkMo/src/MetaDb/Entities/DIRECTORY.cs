/*
 * Holds one record as mutable public auto-properties with no logic. The disabled nullable context
 * lets the string columns hold null without compiler warnings.
 */
#nullable disable

namespace Valvaria.Project.EntityFrameworkModel.MetaDb.Entities;

/// <summary>Generated from the legacy DIRECTORY table: one property a column.</summary>
public class DIRECTORY
{
    public Guid DIR_PK { get; set; }
    public string DIR_Country { get; set; }
    public string DIR_City { get; set; }
    public string DIR_ZipCode { get; set; }
    public string DIR_Street { get; set; }
    public string DIR_Number { get; set; }
    public int? DIR_SortOrder { get; set; }
    public decimal? DIR_SysData { get; set; }
    public DateTime? DIR_Deleted { get; set; }
    public DateTime? DIR_TimeStamp { get; set; }
}
