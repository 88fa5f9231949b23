/*
 * Holds one write batch: the target connection, the SQL statements in execution order and a
 * timeout applied to each statement.
 */
using CalveFen.Api.FeatureInterfaces.Types;

namespace CalveFen.Api.DataServices.DatabaseWriter;

public sealed class DatabaseWriteCommand
{
    public DataConnectionInfo? Connection { get; set; }

    public IReadOnlyList<string> Statements { get; set; } = new List<string>();

    public int CommandTimeoutSeconds { get; set; } = 30;
}
