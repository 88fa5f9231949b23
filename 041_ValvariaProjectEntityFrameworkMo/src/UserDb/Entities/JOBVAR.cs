/*
 * Holds one variant row of the JOBVAR table: identity and budget columns, a long checklist of
 * assessment answers, and the status and housekeeping columns shared with the report tables.
 * Nothing here validates or computes any column, and with nullable reference types disabled, every
 * string may be null.
 */
#nullable disable

namespace Valvaria.Project.EntityFrameworkModel.UserDb.Entities;

/// <summary>Generated from the legacy JOBVAR table: one property a column.</summary>
public class JOBVAR
{
    public Guid JV_PK { get; set; }
    /// <summary>
    /// Unlike `JR_Job_FK` in JOBREPORT, this job link is `Guid?`, so a variant row can exist
    /// without a job value.
    /// </summary>
    public Guid? JV_Job_FK { get; set; }
    public string JV_Key { get; set; }
    public string JV_Type { get; set; }
    public string JV_Number { get; set; }
    public string JV_Description { get; set; }
    public DateTime? JV_Date { get; set; }
    /// <summary>
    /// Budget and cost are independent `decimal?` values; nothing here compares them.
    /// </summary>
    public decimal? JV_Budget { get; set; }
    public decimal? JV_Cost { get; set; }
    public string JV_Status { get; set; }
    /// <summary>
    /// `JV_Approved` is three-state, so null must be handled apart from false.
    /// </summary>
    public bool? JV_Approved { get; set; }
    public string JV_EnteredBy { get; set; }
    public string JV_Responsible { get; set; }
    public DateTime? JV_DateRevised { get; set; }
    public string JV_RevisedBy { get; set; }
    public string JV_Reference { get; set; }
    /// <summary>
    /// Only these two checklist items are typed as `bool?`; the answers from `JV_RenUsefulLife`
    /// through `JV_FinalInspection` are strings, so they are free text rather than typed flags.
    /// </summary>
    public bool? JV_RenStaticLoadCapacity { get; set; }
    public bool? JV_RenBallastSituation { get; set; }
    public string JV_RenUsefulLife { get; set; }
    public string JV_SufficientBallast { get; set; }
    public string JV_GroundwaterLowering { get; set; }
    public string JV_BayAvailable { get; set; }
    public string JV_ExcavationNeeded { get; set; }
    public string JV_SpaceRequirement { get; set; }
    public string JV_WorkingSection { get; set; }
    public string JV_RenewInletConn { get; set; }
    public string JV_CrossSectionReduce { get; set; }
    public string JV_EnvironCompatible { get; set; }
    public string JV_NoiseAndDust { get; set; }
    public string JV_Vibrations { get; set; }
    public string JV_PermitsNeeded { get; set; }
    public string JV_ProfileCalibration { get; set; }
    public string JV_StaticDimensioning { get; set; }
    public string JV_Cleaning { get; set; }
    public string JV_RemoveObstacles { get; set; }
    public string JV_BackfillHollowSpace { get; set; }
    public string JV_RemoveAdherent { get; set; }
    public string JV_DrainSystem { get; set; }
    public string JV_Accessible { get; set; }
    public string JV_FinalInspection { get; set; }
    /// <summary>
    /// `long?` like `JR_Control` in JOBREPORT.
    /// </summary>
    public long? JV_Control { get; set; }
    public string JV_GAEBStandard { get; set; }
    public string JV_WorkProcess { get; set; }
    /// <summary>
    /// The same three status strings appear in JOBREPORT and JOBREPPOS.
    /// </summary>
    public string JV_GAEBStatus { get; set; }
    public string JV_MERGEStatus { get; set; }
    public string JV_WORKStatus { get; set; }
    public int? JV_SortOrder { get; set; }
    public decimal? JV_SysData { get; set; }
    public DateTime? JV_Deleted { get; set; }
    public DateTime? JV_TimeStamp { get; set; }
}
