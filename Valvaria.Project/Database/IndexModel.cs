/*
 * Describes an index as a constraint: its table, name, ordered columns and whether it is unique;
 * ToString gives, for example, "T.IX(A,B)" for index IX on columns A and B of table T.
 */
namespace Valvaria.Project.Database;

public class IndexModel(TableModel parentTable, string name, IReadOnlyList<ColumnModel> columns, bool isUnique) : IConstraint
{
    public string Name { get; } = name;

    public TableModel ParentTable { get; } = parentTable;

    public IReadOnlyList<ColumnModel> Columns { get; } = columns;

    public bool IsUnique { get; } = isUnique;

    public override string ToString() => $"{ParentTable.Name}.{Name}({string.Join(",", Columns.Select(c => c.Name))})";
}
