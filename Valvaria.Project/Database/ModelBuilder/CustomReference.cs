namespace Valvaria.Project.Database.ModelBuilder;

/// <summary>
/// A link the schema does not declare: a column of one table (by database and table name) that
/// holds primary keys of another table.
/// </summary>
public class CustomReference(string databaseName, string tableName, string columnName, string referencedDatabaseName, string referencedTableName)
{
    public string DatabaseName { get; } = databaseName;

    public string TableName { get; } = tableName;

    public string ColumnName { get; } = columnName;

    public string ReferencedDatabaseName { get; } = referencedDatabaseName;

    public string ReferencedTableName { get; } = referencedTableName;

    /// <summary>
    /// True when the column is this reference's column and the referenced table is
    /// <paramref name="referencedTable"/>; names compared ignoring case.
    /// </summary>
    public bool Equals(ColumnModel column, TableModel referencedTable) =>
        Same(ColumnName, column.Name)
        && Same(TableName, column.ParentTable.Name)
        && Same(DatabaseName, column.ParentTable.ParentDatabase?.Name)
        && Same(ReferencedTableName, referencedTable.Name)
        && Same(ReferencedDatabaseName, referencedTable.ParentDatabase?.Name);

    private static bool Same(string expected, string? actual) =>
        expected.Equals(actual, StringComparison.OrdinalIgnoreCase);
}
