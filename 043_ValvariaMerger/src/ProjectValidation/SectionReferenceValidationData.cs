namespace Valvaria.Merger.ProjectValidation;

/// <summary>
/// A section's end node references with the keys of those nodes.
/// </summary>
public class SectionReferenceValidationData
{
    public Guid OBJ_PK { get; set; }
    public string OBJ_Key { get; set; }
    public Guid? OBJ_FromNode_REF { get; set; }
    public string FromNodeKey { get; set; }
    public Guid? OBJ_ToNode_REF { get; set; }
    public string ToNodeKey { get; set; }
}
