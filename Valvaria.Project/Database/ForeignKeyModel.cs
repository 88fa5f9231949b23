/*
 * Records one foreign key: the referencing table and column, and the principal table and column
 * they point at.
 */
namespace Valvaria.Project.Database;

/// <summary>
/// Column of Table that points at PrincipalColumn of PrincipalTable.
/// </summary>
public class ForeignKeyModel(TableModel table, ColumnModel column, TableModel principalTable, ColumnModel principalColumn)
{
    public TableModel Table { get; } = table;

    public ColumnModel Column { get; } = column;

    public TableModel PrincipalTable { get; } = principalTable;

    public ColumnModel PrincipalColumn { get; } = principalColumn;

    /// <summary>
    /// Database names are left out, e.g. "SECTION.SEC_Node -&gt; NODE.NOD_PK", unlike the key
    /// ForeignKeyComparer builds.
    /// </summary>
    public override string ToString() => $"{Table.Name}.{Column.Name} -> {PrincipalTable.Name}.{PrincipalColumn.Name}";
}
