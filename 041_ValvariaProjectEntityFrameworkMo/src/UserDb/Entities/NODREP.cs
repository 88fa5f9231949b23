/*
 * Holds one row of the NODREP table. All its links to a node, job, operator and equipment are
 * nullable Guids, and it holds method, material, budget and consumption columns that are stored
 * only, never computed.
 */
#nullable disable

namespace Valvaria.Project.EntityFrameworkModel.UserDb.Entities;

/// <summary>Generated from the legacy NODREP table: one property a column.</summary>
public class NODREP
{
    public Guid REP_PK { get; set; }
    /// <summary>
    /// None of the three links is required, so a row may have no node and no job.
    /// </summary>
    public Guid? REP_TechAsst_REF { get; set; }
    public Guid? REP_Node_REF { get; set; }
    public Guid? REP_Job_REF { get; set; }
    public string REP_Key { get; set; }
    public string REP_Type { get; set; }
    public string REP_MethodGroup { get; set; }
    public string REP_Method { get; set; }
    public string REP_MethodCode { get; set; }
    public string REP_System { get; set; }
    /// <summary>
    /// The date and time are separate `DateTime?` columns, and nothing here combines them.
    /// </summary>
    public DateTime? REP_Date { get; set; }
    public DateTime? REP_Time { get; set; }
    public Guid? REP_Operator_REF { get; set; }
    public Guid? REP_Equipment_REF { get; set; }
    public decimal? REP_Budget { get; set; }
    public string REP_State { get; set; }
    public DateTime? REP_StateDate { get; set; }
    public string REP_MaterialGroup { get; set; }
    public string REP_Material { get; set; }
    /// <summary>
    /// Time used is a `decimal?`, not a `TimeSpan`, with no unit stated in the type.
    /// </summary>
    public decimal? REP_TimeUsed { get; set; }
    public decimal? REP_WaterConsumption { get; set; }
    public decimal? REP_Warranty { get; set; }
    public decimal? REP_SludgeAmount { get; set; }
    public string REP_Memo { get; set; }
    public int? REP_SortOrder { get; set; }
    public decimal? REP_SysData { get; set; }
    public DateTime? REP_Deleted { get; set; }
    public DateTime? REP_TimeStamp { get; set; }
}
