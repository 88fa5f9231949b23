namespace Valvaria.Project.Database;

/// <summary>
/// Schema of one database ("USER" or "META"): its tables with columns and keys.
/// </summary>
public class DatabaseModel(string name)
{
    private readonly List<TableModel> _tables = [];

    public string Name { get; } = name;

    public IReadOnlyList<TableModel> Tables => _tables;

    /// <summary>
    /// Table by name, ignoring case; throws when the database has no such table.
    /// </summary>
    public TableModel this[string tableName] =>
        _tables.FirstOrDefault(t => t.Name.Equals(tableName, StringComparison.OrdinalIgnoreCase))
        ?? throw new KeyNotFoundException($"Table {tableName} not found in database {Name}");

    public TableModel AddTable(string tableName)
    {
        var table = new TableModel(tableName, null, this);
        _tables.Add(table);
        return table;
    }
}
