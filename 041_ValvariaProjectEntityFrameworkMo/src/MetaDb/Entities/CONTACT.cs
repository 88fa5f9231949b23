/*
 * Maps one CONTACT row to a class with a settable property per column. Nullable annotations are
 * off for the file, so the string columns carry no marking and may hold null.
 */
#nullable disable

namespace Valvaria.Project.EntityFrameworkModel.MetaDb.Entities;

/// <summary>Generated from the legacy CONTACT table: one property a column.</summary>
public class CONTACT
{
    /// <summary>
    /// The only column typed as a non-nullable value type.
    /// </summary>
    public Guid C_PK { get; set; }
    public Guid? C_Participant_FK { get; set; }
    public string C_Type { get; set; }
    public string C_Name1 { get; set; }
    public string C_Name2 { get; set; }
    public string C_Function { get; set; }
    public string C_Address { get; set; }
    public string C_Phone { get; set; }
    public string C_Fax { get; set; }
    public string C_Mobile { get; set; }
    public string C_Email { get; set; }
    public string C_WebLink { get; set; }
    public bool? C_Selected { get; set; }
    public int? C_SortOrder { get; set; }
    public decimal? C_SysData { get; set; }
    public DateTime? C_Deleted { get; set; }
    public DateTime? C_TimeStamp { get; set; }
}
