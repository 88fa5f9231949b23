namespace Valvaria.Project.Database;

/// <summary>
/// A foreign key together with the database that holds its (referencing) table.
/// </summary>
public class ForeignKeyWrapper(ForeignKeyModel foreignKey, DatabaseWrapper wrappedDatabase)
{
    public ForeignKeyModel Model { get; } = foreignKey;

    public DatabaseWrapper Database { get; } = wrappedDatabase;

    public override string ToString() => Model.ToString();
}
