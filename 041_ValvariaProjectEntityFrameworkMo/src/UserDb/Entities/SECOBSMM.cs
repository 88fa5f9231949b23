/*
 * Carries one SECOBSMM row, mapped to the SECOBSMM table with OMM_PK as key. Its string columns
 * give a file by path, name, type and target, and EF Core treats each of them as optional because
 * nullable annotations are off.
 */
#nullable disable

namespace Valvaria.Project.EntityFrameworkModel.UserDb.Entities;

/// <summary>Generated from the legacy SECOBSMM table: one property a column.</summary>
public class SECOBSMM
{
    public Guid OMM_PK { get; set; }
    /// <summary>
    /// This is a required Guid, yet ConfigureProperties defines no foreign key for it, so the model
    /// checks nothing against it.
    /// </summary>
    public Guid OMM_Observation_FK { get; set; }
    public string OMM_Type { get; set; }
    public string OMM_Key { get; set; }
    public int? OMM_FileNo { get; set; }
    public Guid? OMM_HostDir_REF { get; set; }
    public string OMM_Player { get; set; }
    public string OMM_FilePath { get; set; }
    public string OMM_FileName { get; set; }
    public string OMM_FileType { get; set; }
    public DateTime? OMM_CreationDate { get; set; }
    public string OMM_TargetDisk { get; set; }
    public string OMM_TargetName { get; set; }
    public string OMM_ID { get; set; }
    public int? OMM_SortOrder { get; set; }
    public decimal? OMM_SysData { get; set; }
    public DateTime? OMM_Deleted { get; set; }
    public DateTime? OMM_TimeStamp { get; set; }
}
