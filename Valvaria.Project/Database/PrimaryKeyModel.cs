/*
 * Describes a table's primary key as a constraint over its columns; ToString leaves out the key
 * name, giving, for example, "T(A,B)" for columns A and B.
 */
namespace Valvaria.Project.Database;

public class PrimaryKeyModel(string name, TableModel parentTable, IReadOnlyList<ColumnModel> columns) : IConstraint
{
    public string Name { get; } = name;

    public TableModel ParentTable { get; } = parentTable;

    public IReadOnlyList<ColumnModel> Columns { get; } = columns;

    public override string ToString() => $"{ParentTable.Name}({string.Join(",", Columns.Select(c => c.Name))})";
}
