namespace Valvaria.Merger.ProjectValidation;

/// <summary>
/// A section or node row whose key other projects give to a row of another type.
/// </summary>
public record SectionNodeTypeValidationData(Guid Id, string Type);
