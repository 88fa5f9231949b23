using Valvaria.Project.Connection;

namespace Valvaria.Project.VxProjectBase.Common;

/// <summary>
/// Size of a database kept in a local file; other addresses have no file size.
/// </summary>
public class FileDatabaseSizeProvider : IDatabaseSizeProvider
{
    public long? GetDatabaseSize(IDatabaseAddress databaseAddress) =>
        databaseAddress is LocalDatabaseAddress local && File.Exists(local.DatabasePath)
            ? new FileInfo(local.DatabasePath).Length
            : null;
}
