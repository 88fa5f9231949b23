namespace Valvaria.Project.Database;

/// <summary>
/// A table together with the database it is read from.
/// </summary>
public class TableWrapper(TableModel model, DatabaseWrapper database)
{
    public TableModel Model { get; } = model;

    public DatabaseWrapper Database { get; } = database;

    public override string ToString() => Model.Name;
}
