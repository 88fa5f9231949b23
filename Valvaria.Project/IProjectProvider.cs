using Valvaria.Merger.Logging;
using Valvaria.Project.Connection;
using Valvaria.Project.Model;

namespace Valvaria.Project;

/// <summary>
/// Opens, creates and removes projects at the addresses it can handle.
/// </summary>
public interface IProjectProvider
{
    string Name { get; }

    IBulkCopy BulkCopy { get; }

    bool CanHandle(IDatabaseAddress databaseAddress);

    Task<ConnectionTestResult> TestConnectionAsync(IDatabaseAddress databaseAddress);

    /// <summary>
    /// Opens an existing project; throws when its database does not exist.
    /// </summary>
    IValvariaProject Load(IDatabaseAddress userDatabaseAddress, IDatabaseAddress metaDatabaseAddress);

    /// <summary>
    /// Creates the project tables at the address (kept when they exist) and opens the project.
    /// </summary>
    IValvariaProject Create(IDatabaseAddress databaseAddress, LogContext? logContext);

    /// <summary>
    /// Creates a merge scratch project whose tables carry the columns of the temporary model.
    /// </summary>
    IValvariaProject CreateTemporary(IDatabaseAddress databaseAddress, TemporaryDatabaseModel databaseModel, LogContext? logContext);

    /// <summary>
    /// Removes the scratch database at the address, if there is one.
    /// </summary>
    void RemoveTemporaryData(IDatabaseAddress databaseAddress, LogContext? logContext);
}
