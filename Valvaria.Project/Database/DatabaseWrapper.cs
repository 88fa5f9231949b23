using System.Data.Common;

namespace Valvaria.Project.Database;

/// <summary>
/// A database of an opened project with the schema model the merge works on and the open
/// connection it runs on. Handler and connection are null where only the model is needed.
/// </summary>
public class DatabaseWrapper(IDatabaseHandler? handler, DatabaseModel model, DbConnection? connection = null)
{
    public IDatabaseHandler Handler { get; } = handler!;

    public DatabaseModel Model { get; } = model;

    public DbConnection Connection { get; } = connection!;

    public override string ToString() => Handler?.Address.ShortName ?? Model.Name;
}
