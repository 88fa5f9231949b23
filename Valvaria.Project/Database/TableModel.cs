namespace Valvaria.Project.Database;

/// <summary>
/// One table: its columns, primary key, indexes and the foreign keys it declares.
/// </summary>
public class TableModel
{
    private readonly List<ColumnModel> _columns;

    public TableModel(string name, IDictionary<string, ColumnModel>? columns = null, DatabaseModel? parentDatabase = null)
    {
        Name = name;
        ParentDatabase = parentDatabase;
        _columns = columns?.Values.ToList() ?? [];
    }

    public string Name { get; }

    public DatabaseModel? ParentDatabase { get; }

    public IReadOnlyList<ColumnModel> Columns => _columns;

    /// <summary>
    /// Settable, so a merge step can key a copy of the table on other columns.
    /// </summary>
    public PrimaryKeyModel? PrimaryKey { get; set; }

    public List<IndexModel> Indexes { get; } = [];

    public List<ForeignKeyModel> ForeignKeys { get; } = [];

    /// <summary>
    /// The soft-delete timestamp column (name ending in _Deleted), or null when the table has none.
    /// </summary>
    public ColumnModel? IsDeletedColumn =>
        _columns.FirstOrDefault(c => c.Name.EndsWith("_Deleted", StringComparison.OrdinalIgnoreCase));

    /// <summary>
    /// Column by name, ignoring case; throws when the table has no such column.
    /// </summary>
    public ColumnModel this[string columnName] =>
        _columns.FirstOrDefault(c => c.Name.Equals(columnName, StringComparison.OrdinalIgnoreCase))
        ?? throw new KeyNotFoundException($"Column {columnName} not found in table {Name}");

    public ColumnModel AddColumn(string columnName, bool isNullable, ColumnDataType type)
    {
        var column = new ColumnModel(this, columnName, isNullable, type);
        _columns.Add(column);
        return column;
    }

    /// <summary>
    /// Declared foreign keys of the given databases (this table's own database when null) that
    /// point at this table.
    /// </summary>
    public IEnumerable<ForeignKeyModel> GetReferencingForeignKeys(IEnumerable<DatabaseModel>? databases)
    {
        databases ??= ParentDatabase is null ? [] : [ParentDatabase];
        return databases
            .SelectMany(d => d.Tables)
            .SelectMany(t => t.ForeignKeys)
            .Where(f => f.PrincipalTable.Name.Equals(Name, StringComparison.OrdinalIgnoreCase)
                        && f.PrincipalTable.ParentDatabase?.Name == ParentDatabase?.Name);
    }

    public override string ToString() => Name;
}
