/*
 * Entity class for rows that tie a WORKGROUP to a WORKPROC, with per-row export, messaging, plan,
 * ordering and bookkeeping columns. Nullable reference checks are off, so the string columns may
 * be null without warnings.
 */
#nullable disable

namespace Valvaria.Project.EntityFrameworkModel.MetaDb.Entities;

public class WGWPX
{
    public Guid WWX_PK { get; set; }

    public string WWX_WorkGroup { get; set; }

    public string WWX_WorkProc { get; set; }

    public string WWX_Login { get; set; }

    /// <summary>
    /// These nullable Guids let a row exist without a referenced group or procedure.
    /// </summary>
    public Guid? WWX_WorkGroup_REF { get; set; }

    public Guid? WWX_WorkProc_REF { get; set; }

    public string WWX_ExportType { get; set; }

    public string WWX_ExportHost { get; set; }

    public string WWX_ExportFolder { get; set; }

    public string WWX_ExportUser { get; set; }

    public string WWX_ExportPassword { get; set; }

    public string WWX_MessageType { get; set; }

    public string WWX_MessageReceiver { get; set; }

    public string WWX_PlanName { get; set; }

    public int? WWX_SortOrder { get; set; }

    public decimal? WWX_SysData { get; set; }

    public DateTime? WWX_Deleted { get; set; }

    public DateTime? WWX_TimeStamp { get; set; }

    /// <summary>
    /// Virtual so lazy-loading proxies can override it; otherwise it stays null until loaded.
    /// </summary>
    public virtual WORKGROUP WWX_WorkGroup_REFNavigation { get; set; }

    public virtual WORKPROC WWX_WorkProc_REFNavigation { get; set; }
}
