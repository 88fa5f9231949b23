namespace Valvaria.Project.Database.ModelBuilder;

/// <summary>
/// A uniqueness rule the schema does not declare: the columns of a table (by database and table
/// name) whose values identify a row.
/// </summary>
public class CustomUnique(string databaseName, string tableName, IReadOnlyList<string> columns)
{
    public string DatabaseName { get; } = databaseName;

    public string TableName { get; } = tableName;

    public IReadOnlyList<string> Columns { get; } = columns;

    /// <summary>
    /// True when the table is this rule's table, names compared ignoring case.
    /// </summary>
    public bool TableEquals(TableModel table) =>
        TableName.Equals(table.Name, StringComparison.OrdinalIgnoreCase)
        && DatabaseName.Equals(table.ParentDatabase?.Name, StringComparison.OrdinalIgnoreCase);
}
