/*
 * Holds a column's name, nullability and merge type together with its table; ToString gives
 * "Table.Column" and leaves the table part empty when no table is set.
 */
namespace Valvaria.Project.Database;

public class ColumnModel(TableModel parentTable, string name, bool isNullable, ColumnDataType type)
{
    public TableModel ParentTable { get; } = parentTable;

    public string Name { get; } = name;

    public bool IsNullable { get; } = isNullable;

    public ColumnDataType Type { get; } = type;

    public override string ToString() => $"{ParentTable?.Name}.{Name}";
}
