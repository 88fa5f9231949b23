/*
 * Exposes database creation, schema update and configuration update as async methods that share
 * one pattern: validate the request, log its ApiCall id, build a new operation object from the
 * injected logger and file system provider, run its synchronous Execute, and log again.
 * Task.FromResult only wraps a result that is already computed, so each operation runs on the
 * caller's thread before the await, and any exception from Execute surfaces directly to the
 * caller. Each call gets its own operation instance; only the logger and provider are passed in.
 */
using System;
using System.Threading.Tasks;
using CalveFen.Api.FeatureInterfaces.Database;
using CalveFen.Api.FeatureInterfaces.Services;
using CalveFen.Api.Common.Interfaces;
using CalveFen.Api.LegacyServices.Database;
using Microsoft.Extensions.Logging;

namespace CalveFen.Api.LegacyServices
{
    /// <summary>
    /// Provides services for managing database operations, including creation, schema updates, and configuration updates.
    /// </summary>
    /// <remarks>The <see cref="DatabaseService"/> class handles API requests for database-related operations,
    /// such as creating a database, updating its schema, and updating configurations. It uses a legacy implementation
    /// and requires an <see cref="ILogger{DatabaseService}"/> for logging and an <see cref="IApiFileSystemProvider"/>
    /// for file system operations.</remarks>
    public class DatabaseService(ILogger<DatabaseService> logger, IApiFileSystemProvider fileSystemProvider) :
        IApiDatabaseService, IApiDatabaseCreateFeature, IApiDatabaseUpdateSchemaFeature, IApiDatabaseUpdateFeature
    {
        /// <summary>
        /// Null checks run at construction, so a missing dependency fails when the service is built
        /// rather than on the first request.
        /// </summary>
        private readonly ILogger _logger = logger ?? throw new ArgumentNullException(nameof(logger));
        private readonly IApiFileSystemProvider _fileSystemProvider = fileSystemProvider ?? throw new ArgumentNullException(nameof(fileSystemProvider));

        public async Task<DatabaseCreateResponse> CreateAsync(DatabaseCreateRequest request)
        {
            // A null request and a request whose ApiCall is null both raise ArgumentNullException
            // naming request, because ApiCall.Id is read by the log calls below.
            if (request?.ApiCall == null)
            {
                throw new ArgumentNullException(nameof(request));
            }
            _logger.LogDebug("Received database creation request with ID: {RequestId}", request.ApiCall.Id);
            // The generic arguments must match the request and response pair the operation
            // expects, since Execute is declared generically on the base class.
            var theResponse = await Task.FromResult(new DatabaseCreate(_logger, _fileSystemProvider).
                Execute<DatabaseCreateRequest, DatabaseCreateResponse>(request));
            // Skipped when Execute throws, so a missing "Executed" entry after a "Received" entry
            // marks a failed request.
            _logger.LogDebug("Executed database creation request with ID: {RequestId}", request.ApiCall.Id);
            return theResponse;
        }

        public async Task<DatabaseUpdateSchemaResponse> UpdateSchemaAsync(DatabaseUpdateSchemaRequest request)
        {
            if (request?.ApiCall == null)
            {
                throw new ArgumentNullException(nameof(request));
            }
            _logger.LogDebug("Received database schema update request with ID: {RequestId}", request.ApiCall.Id);
            // Same flow as creation, with a fresh schema update operation per call.
            var theResponse = await Task.FromResult(new DatabaseUpdateSchema(_logger, _fileSystemProvider).
                Execute<DatabaseUpdateSchemaRequest, DatabaseUpdateSchemaResponse>(request));
            _logger.LogDebug("Executed database schema update request with ID: {RequestId}", request.ApiCall.Id);
            return theResponse;
        }

        public async Task<DatabaseUpdateResponse> UpdateAsync(DatabaseUpdateRequest request)
        {
            if (request?.ApiCall == null)
            {
                throw new ArgumentNullException(nameof(request));
            }
            _logger.LogDebug("Received database update request with ID: {RequestId}", request.ApiCall.Id);
            // Same flow again, with a fresh update operation per call.
            var theResponse = await Task.FromResult(new DatabaseUpdate(_logger, _fileSystemProvider).
                Execute<DatabaseUpdateRequest, DatabaseUpdateResponse>(request));
            _logger.LogDebug("Executed database update request with ID: {RequestId}", request.ApiCall.Id);
            return theResponse;
        }
    }


}
