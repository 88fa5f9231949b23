/*
 * Carries the connection settings for one schema read.
 */
using CalveFen.Api.FeatureInterfaces.Types;

namespace CalveFen.Api.DataServices.DatabaseSchema;


public sealed class DatabaseSchemaCommand
{
    public DataConnectionInfo? Connection { get; set; }
}
