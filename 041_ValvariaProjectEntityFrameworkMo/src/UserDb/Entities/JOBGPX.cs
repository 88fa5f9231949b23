/*
 * Holds one JOBGPX row with no logic; JGPX_Job_FK is a required Guid, while work group and work
 * process appear both as text and as separate nullable Guid references.
 */
#nullable disable

namespace Valvaria.Project.EntityFrameworkModel.UserDb.Entities;

/// <summary>Generated from the legacy JOBGPX table: one property a column.</summary>
public class JOBGPX
{
    public Guid JGPX_PK { get; set; }
    public Guid JGPX_Job_FK { get; set; }
    public string JGPX_WorkGroup { get; set; }
    public string JGPX_WorkProc { get; set; }
    public string JGPX_Login { get; set; }
    /// <summary>
    /// These Guid references are independent of the JGPX_WorkGroup and JGPX_WorkProc strings above,
    /// and nothing in this class keeps the two in step.
    /// </summary>
    public Guid? JGPX_WorkGroup_REF { get; set; }
    public Guid? JGPX_WorkProc_REF { get; set; }
    public Guid? JGPX_Position_REF { get; set; }
    public Guid? JGPX_Report_REF { get; set; }
    public string JGPX_ExportType { get; set; }
    public string JGPX_ExportHost { get; set; }
    public string JGPX_ExportFolder { get; set; }
    public string JGPX_ExportUser { get; set; }
    public string JGPX_ExportPassword { get; set; }
    public string JGPX_MessageType { get; set; }
    public string JGPX_MessageReceiver { get; set; }
    public string JGPX_PlanName { get; set; }
    public int? JGPX_SortOrder { get; set; }
    public decimal? JGPX_SysData { get; set; }
    public DateTime? JGPX_Deleted { get; set; }
    public DateTime? JGPX_TimeStamp { get; set; }
}
