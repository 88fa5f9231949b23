using Valvaria.Project.Connection;
using Valvaria.Project.Database;

namespace Valvaria.Project.VxProjectBase.ModelProvider;

public interface IDatabaseModelProvider
{
    /// <summary>
    /// Reads the schema of the tables the table provider names (all tables when it is null).
    /// </summary>
    DatabaseModel GetModelFromDatabase(string databaseName, IDatabaseAddress databaseAddress, IDatabaseModelTableProvider tableProvider);
}
