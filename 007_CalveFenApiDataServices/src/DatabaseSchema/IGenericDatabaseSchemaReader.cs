/*
 * Reads a database's schema for a command, returning string keys mapped to lists of strings.
 */
namespace CalveFen.Api.DataServices.DatabaseSchema;

public interface IGenericDatabaseSchemaReader
{
    Task<IReadOnlyDictionary<string, List<string>>> ReadSchemaAsync(
        DatabaseSchemaCommand command,
        CancellationToken cancellationToken = default);
}
