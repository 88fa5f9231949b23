using Valvaria.Project.Connection;

namespace Valvaria.Project.VxProjectBase.Common;

public interface IDatabaseSizeProvider
{
    /// <summary>
    /// Size in bytes, or null where the platform cannot tell.
    /// </summary>
    long? GetDatabaseSize(IDatabaseAddress databaseAddress);
}
