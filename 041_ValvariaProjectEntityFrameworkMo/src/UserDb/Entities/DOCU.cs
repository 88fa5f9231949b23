/*
 * Holds one DOCU row as a plain property bag with no logic of its own; DOC_PK is the only
 * non-nullable value-typed column, so every other value-typed column may be null.
 */
#nullable disable

namespace Valvaria.Project.EntityFrameworkModel.UserDb.Entities;

/// <summary>Generated from the legacy DOCU table: one property a column.</summary>
public class DOCU
{
    public Guid DOC_PK { get; set; }
    /// <summary>
    /// This pairs with DOC_Record_REF, but the two references are separate nullable values, so
    /// either can be set without the other.
    /// </summary>
    public Guid? DOC_TableDir_REF { get; set; }
    public Guid? DOC_Record_REF { get; set; }
    public string DOC_Type { get; set; }
    public string DOC_Version { get; set; }
    public string DOC_Key { get; set; }
    public string DOC_Description { get; set; }
    public Guid? DOC_HostDir_REF { get; set; }
    public string DOC_FilePath { get; set; }
    public string DOC_FileName { get; set; }
    public string DOC_FileType { get; set; }
    public string DOC_Source { get; set; }
    public string DOC_Process { get; set; }
    /// <summary>
    /// Creation date and creation time are two separate nullable DateTime columns, not one combined
    /// value.
    /// </summary>
    public DateTime? DOC_CreationDate { get; set; }
    public DateTime? DOC_CreationTime { get; set; }
    public string DOC_Creator { get; set; }
    public string DOC_State { get; set; }
    public int? DOC_TestJournal { get; set; }
    public string DOC_MetaData { get; set; }
    public string DOC_Memo { get; set; }
    public string DOC_Foreign_REF { get; set; }
    public int? DOC_SortOrder { get; set; }
    public decimal? DOC_SysData { get; set; }
    public DateTime? DOC_Deleted { get; set; }
    public DateTime? DOC_TimeStamp { get; set; }
}
