/*
 * Carries one USRCOLCOND row for the USRCOLCOND table, keyed by COND_PK, with the bound column,
 * operator, value and linkage held as text. COND_Extension_FK and COND_Bound_TableDir_FK are
 * required Guids that ConfigureProperties links to no table.
 */
#nullable disable

namespace Valvaria.Project.EntityFrameworkModel.UserDb.Entities;

/// <summary>Generated from the legacy USRCOLCOND table: one property a column.</summary>
public class USRCOLCOND
{
    public Guid COND_PK { get; set; }
    public Guid COND_Extension_FK { get; set; }
    public Guid COND_Bound_TableDir_FK { get; set; }
    public string COND_Bound_Column { get; set; }
    public string COND_Operator { get; set; }
    public string COND_Value { get; set; }
    public string COND_Linkage { get; set; }
    public int? COND_SortOrder { get; set; }
    public decimal? COND_SysData { get; set; }
    public DateTime? COND_Deleted { get; set; }
    public DateTime? COND_TimeStamp { get; set; }
}
