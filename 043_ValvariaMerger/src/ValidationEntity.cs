/*
 * Identifies one entity reported by a validator: its project, table, an optional key and context,
 * and an optional related entity, which can form a chain.
 */
using Valvaria.Project;



namespace Valvaria.Merger;

public class ValidationEntity
{
    public ValidationEntity(IValvariaProject project, string tableName, object entityKey = null, object context = null, ValidationEntity relatedEntity = null)
    {
        Project = project;
        TableName = tableName;
        EntityKey = entityKey;
        Context = context;
        RelatedEntity = relatedEntity;
    }

    public IValvariaProject Project { get; }
    public string TableName { get; }
    public object EntityKey { get; }
    public object Context { get; }
    public ValidationEntity RelatedEntity { get; }

    public override string ToString()
    {
        var project = Project?.UserDatabase.Address.ShortName;
        // Example: project short name P, table T, key 5, and no context or related entity give
        // "P->T->5" followed by two spaces; a missing key shows as "[]", and a related entity is
        // printed recursively after " --> ".
        return $"{project}->{TableName}->{EntityKey ?? "[]"} {(Context == null ? "":$"({Context})")} {(RelatedEntity == null ? "" : $" --> {RelatedEntity}")}";
    }
}
