/*
 * Runs a write command asynchronously and returns a list of integers.
 */
namespace CalveFen.Api.DataServices.DatabaseWriter;

public interface IGenericDatabaseWriter
{
    Task<IReadOnlyList<int>> WriteAsync(DatabaseWriteCommand command, CancellationToken cancellationToken = default);
}
