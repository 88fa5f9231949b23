/*
 * Runs a batch of SQL statements on one connection inside a single transaction and returns each
 * statement's affected-row count in statement order. If any statement or the commit throws, the
 * transaction is rolled back and the original exception is rethrown, so the batch is committed as
 * a whole or rolled back. A rollback failure is only logged and does not replace the original
 * error.
 */
using System.Data.Common;
using Microsoft.Extensions.Logging;
using CalveFen.Api.DataServices.DatabaseReader;

namespace CalveFen.Api.DataServices.DatabaseWriter;

public sealed class GenericDatabaseWriter : IGenericDatabaseWriter
{
    private readonly ILogger _logger;
    private readonly IDbConnectionFactory _connectionFactory;

    public GenericDatabaseWriter(
        ILogger<GenericDatabaseWriter> logger,
        IDbConnectionFactory connectionFactory)
    {
        _logger = logger ?? throw new ArgumentNullException(nameof(logger));
        _connectionFactory = connectionFactory ?? throw new ArgumentNullException(nameof(connectionFactory));
    }

    public async Task<IReadOnlyList<int>> WriteAsync(
        DatabaseWriteCommand command,
        CancellationToken cancellationToken = default)
    {
        if (command == null)
        {
            throw new ArgumentNullException(nameof(command));
        }

        // Unlike DatabaseWriterService, which answers an empty batch with a failure response, an
        // empty batch is an error here.
        if (command.Statements == null || command.Statements.Count == 0)
        {
            throw new ArgumentException("At least one SQL statement is required.", nameof(command));
        }

        _logger.LogDebug(
            "Executing generic database write of {StatementCount} statement(s) against database type {DatabaseType}.",
            command.Statements.Count,
            command.Connection?.DatabaseType);

        // The counts are returned only after a commit; when a statement fails, the partial list is
        // discarded along with the exception.
        var affectedRowCounts = new List<int>(command.Statements.Count);

        using (var connection = _connectionFactory.Create(command.Connection))
        {
            await connection.OpenAsync(cancellationToken).ConfigureAwait(false);

            using (var transaction = connection.BeginTransaction())
            {
                try
                {
                    foreach (var statement in command.Statements)
                    {
                        using (var dbCommand = connection.CreateCommand())
                        {
                            // Each command must be enlisted in the transaction explicitly, and the
                            // timeout applies to each statement on its own, so a whole batch may
                            // run longer than CommandTimeoutSeconds.
                            dbCommand.Transaction = transaction;
                            dbCommand.CommandText = statement;
                            dbCommand.CommandTimeout = command.CommandTimeoutSeconds;

                            var affectedRows = await dbCommand
                                .ExecuteNonQueryAsync(cancellationToken)
                                .ConfigureAwait(false);

                            affectedRowCounts.Add(affectedRows);
                        }
                    }

                    transaction.Commit();
                }
                catch (Exception ex)
                {
                    // Cancellation also lands here, so a cancelled batch is rolled back as well.
                    _logger.LogError(ex, "Failed to execute database write batch; rolling back transaction.");

                    try
                    {
                        transaction.Rollback();
                    }
                    catch (Exception rollbackException)
                    {
                        _logger.LogError(
                            rollbackException,
                            "Failed to roll back database write transaction after a write failure.");
                    }

                    // A bare throw keeps the original exception and its stack trace, even when the
                    // rollback also failed.
                    throw;
                }
            }
        }

        return affectedRowCounts;
    }
}
