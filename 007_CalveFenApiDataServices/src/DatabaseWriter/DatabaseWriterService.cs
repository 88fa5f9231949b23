/*
 * Handles write requests by validating them, mapping them onto a DatabaseWriteCommand, running it
 * through IGenericDatabaseWriter and turning the per-statement row counts into a response with
 * their total. An empty batch or a writer failure comes back as a failed response, the failure
 * carrying the exception message. A missing request or ApiCall throws ArgumentNullException and
 * cancellation is rethrown.
 */
using Microsoft.Extensions.Logging;
using CalveFen.Api.FeatureInterfaces;
using CalveFen.Api.FeatureInterfaces.Database;
using CalveFen.Api.FeatureInterfaces.Services;

namespace CalveFen.Api.DataServices.DatabaseWriter;


public sealed class DatabaseWriterService : IApiDatabaseWriterService, IApiDatabaseWriterFeature
{
    private readonly ILogger _logger;
    private readonly IGenericDatabaseWriter _writer;

    public DatabaseWriterService(
        ILogger<DatabaseWriterService> logger,
        IGenericDatabaseWriter writer)
    {
        _logger = logger ?? throw new ArgumentNullException(nameof(logger));
        _writer = writer ?? throw new ArgumentNullException(nameof(writer));
    }

    public async Task<DatabaseWriteResponse> WriteAsync(DatabaseWriteRequest request, CancellationToken cancellationToken = default)
    {
        // The request and its ApiCall are required because every response echoes ApiCall.Id.
        if (request?.ApiCall == null)
        {
            throw new ArgumentNullException(nameof(request));
        }

        // An empty or null statement list is answered with a failure response instead of reaching
        // the writer, which throws ArgumentException for it.
        if (request.Statements == null || request.Statements.Count == 0)
        {
            return new DatabaseWriteResponse
            {
                ApiCall = new ApiResponse
                {
                    IsSuccess = false,
                    Message = "At least one SQL statement is required.",
                    RequestId = request.ApiCall.Id
                }
            };
        }

        var command = ToCommand(request);

        _logger.LogDebug(
            "Writing {StatementCount} database statement(s) for request {RequestId} against database type {DatabaseType}.",
            request.Statements?.Count ?? 0,
            request.ApiCall.Id,
            request.Connection?.DatabaseType);

        try
        {
            var affectedRowCounts = await _writer.WriteAsync(command, cancellationToken).ConfigureAwait(false);

            // Sums the per-statement counts; e.g. counts 3, 0 and 2 give a total of 5.
            var totalAffectedRows = 0;
            foreach (var count in affectedRowCounts)
            {
                totalAffectedRows += count;
            }

            return new DatabaseWriteResponse
            {
                ApiCall = new ApiResponse
                {
                    IsSuccess = true,
                    Message = "Statements executed successfully.",
                    RequestId = request.ApiCall.Id
                },
                AffectedRowCounts = new List<int>(affectedRowCounts),
                TotalAffectedRows = totalAffectedRows
            };
        }
        catch (OperationCanceledException)
        {
            // Cancellation is rethrown before the general catch so it is not turned into a failure
            // response.
            throw;
        }
        catch (Exception ex)
        {
            // The exception is logged at debug level only, and its message becomes the response
            // message returned to the caller.
            _logger.LogDebug(ex, "Database write failed for request {RequestId}; returning a failure response.", request.ApiCall.Id);

            return new DatabaseWriteResponse
            {
                ApiCall = new ApiResponse
                {
                    IsSuccess = false,
                    Message = ex.Message,
                    RequestId = request.ApiCall.Id
                }
            };
        }
    }

    /// <summary>
    /// Maps the external request contract onto the command consumed by the writer.
    /// </summary>
    private static DatabaseWriteCommand ToCommand(DatabaseWriteRequest request)
    {
        return new DatabaseWriteCommand
        {
            Connection = request.Connection,
            Statements = request.Statements,
            CommandTimeoutSeconds = request.CommandTimeoutSeconds
        };
    }
}
