/*
 * Holds a section id with optional references to its from and to nodes.
 */
namespace Valvaria.Merger.ProjectValidationSolving.AutoResolving.Model;
public class SectionReferenceData
{
    public Guid Id { get; set; }
    public Guid? FromNodeRef { get; set; }
    public Guid? ToNodeRef { get; set; }
}
