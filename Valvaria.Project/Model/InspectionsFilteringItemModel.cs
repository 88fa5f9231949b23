namespace Valvaria.Project.Model;

/// <summary>
/// One inspection as listed in the custom inspection filter: its own columns, the section or node it
/// belongs to (Parent_PK/Parent_Key), the table it comes from (NODINSP or SECINSP) and, for sections,
/// the keys of both end nodes.
/// </summary>
public class InspectionsFilteringItemModel
{
    public Guid INS_PK { get; set; }
    public string INS_Key { get; set; }
    public DateTime? INS_StartDate { get; set; }
    public DateTime? INS_StartTime { get; set; }
    public int? INS_InspectionDir { get; set; }
    public decimal? INS_InspectedLength { get; set; }
    public long? INS_Control { get; set; }
    public Guid Parent_PK { get; set; }
    public string Parent_Key { get; set; }
    public string SourceTable { get; set; }
    public string DownstreamNode_KEY { get; set; }
    public string UpstreamNode_KEY { get; set; }
}
