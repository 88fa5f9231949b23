/*
 * Holds one JOBHIST row as a plain property bag; H_PK and H_Job_FK are its only non-nullable
 * columns.
 */
#nullable disable

namespace Valvaria.Project.EntityFrameworkModel.UserDb.Entities;

/// <summary>Generated from the legacy JOBHIST table: one property a column.</summary>
public class JOBHIST
{
    public Guid H_PK { get; set; }
    public Guid H_Job_FK { get; set; }
    /// <summary>
    /// H_TableType is free text and H_Table_REF is a nullable Guid; the class ties them together
    /// only by placing them side by side.
    /// </summary>
    public string H_TableType { get; set; }
    public Guid? H_Table_REF { get; set; }
    public string H_Type { get; set; }
    public string H_ShortText { get; set; }
    public string H_Status { get; set; }
    public DateTime? H_EnteringDate { get; set; }
    public string H_PersonEntering { get; set; }
    public string H_Concerning { get; set; }
    public string H_Responsible { get; set; }
    public Guid? H_Contact_REF { get; set; }
    public string H_Memo { get; set; }
    public DateTime? H_ValidThrough { get; set; }
    public int? H_SortOrder { get; set; }
    public decimal? H_SysData { get; set; }
    public DateTime? H_Deleted { get; set; }
    public DateTime? H_TimeStamp { get; set; }
}
