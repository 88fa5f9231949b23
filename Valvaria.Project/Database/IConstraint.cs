namespace Valvaria.Project.Database;

/// <summary>
/// A set of columns that identifies rows of a table: the primary key or an index.
/// </summary>
public interface IConstraint
{
    string Name { get; }

    TableModel ParentTable { get; }

    IReadOnlyList<ColumnModel> Columns { get; }
}
