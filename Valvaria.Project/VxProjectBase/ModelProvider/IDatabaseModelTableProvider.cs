using Valvaria.Project.Connection;

namespace Valvaria.Project.VxProjectBase.ModelProvider;

/// <summary>
/// Names of the tables that belong to one of the project's databases.
/// </summary>
public interface IDatabaseModelTableProvider
{
    IReadOnlyList<string> GetTables(IDatabaseAddress databaseAddress);
}
