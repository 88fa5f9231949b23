namespace Valvaria.Project.Database;

/// <summary>
/// A table reached over a foreign key: its rows are those whose relation column holds one of
/// the parent ids.
/// </summary>
public class RelatedTableModel(TableModel table, string relationColumnName, IEnumerable<Guid>? parentIds)
{
    public TableModel Table { get; } = table;

    public string RelationColumnName { get; } = relationColumnName;

    public IEnumerable<Guid>? ParentIds { get; } = parentIds;

    public override string ToString() => $"{Table.Name}.{RelationColumnName}";
}
