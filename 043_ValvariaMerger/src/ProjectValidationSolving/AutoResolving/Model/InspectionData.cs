/*
 * Mutable holder for one inspection row: its id, parent id, nullable completion and abandonment
 * flags, inspected length and start values.
 */
namespace Valvaria.Merger.ProjectValidationSolving.AutoResolving.Model;

public class InspectionData
{
    public Guid Id { get; set; }
    public Guid ParentId { get; set; }
    public bool? IsCompleted { get; set; }
    public bool? IsAbandoned { get; set; }
    public double? InspectedLength { get; set; }
    public DateTime? StartDate { get; set; }
    public DateTime? StartTime { get; set; }
}
