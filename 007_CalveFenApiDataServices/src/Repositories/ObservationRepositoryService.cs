/*
 * Looks up a video attachment for an inspection, or for a section's newest inspection, in a
 * project database and wraps the outcome in a response message. Both public methods validate the
 * request and then go through GetObservationVideo. That method builds its own LegacyDataProvider
 * from the request's connection info and runs one joined query over observations and their media.
 * The section path first finds the newest non-deleted inspection and then reuses the inspection
 * path through a newly built inspection request. ReturnResponse turns the found video, or null,
 * into a response whose Found flag and message say which case occurred.
 */
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using CalveFen.Api.FeatureInterfaces.Services;
using CalveFen.Data.DataProvider.Legacy;
using CalveFen.Data.DataProvider.Legacy.Model;
using CalveFen.Data.Model.Legacy.WCUSER;
using CalveFen.Api.FeatureInterfaces;
using System;
using Microsoft.Extensions.Logging;
using CalveFen.Data.Interfaces;
using CalveFen.Api.FeatureInterfaces.Types;


namespace CalveFen.Api.DataServices.Repositories;

/// <summary>
/// Data service implementation that retrieves observation resources from the ValvaRia databases.
/// </summary>
public class ObservationRepositoryService : IApiObservationRepositoryService
{
    /// <summary>
    /// Logger.
    /// </summary>
    private readonly ILogger<ObservationRepositoryService> _logger;

    /// <summary>
    /// Media types recognized as videos.
    /// </summary>
    private readonly string[] _videoMediaTypes = new[] { "CLI", "CL2", "CL3" };

    /// <summary>
    /// A null logger is rejected here, so the LogDebug calls and the provider construction later on
    /// can use _logger without checking it.
    /// </summary>
    public ObservationRepositoryService(ILogger<ObservationRepositoryService> logger)
    {
        _logger = logger ?? throw new ArgumentNullException(nameof(logger));
    }

    /// <summary>
    /// Gets latest video resource associated with an inspection.
    /// </summary>
    /// <param name="request">Request message.</param>
    /// <returns>Response message.</returns>
    /// <exception cref="ArgumentNullException">
    /// Request is <see langword="null"/>.
    /// </exception>
    public async Task<GetLatestObservationVideoResponse> GetLatestObservationVideoByInspectionAsync(GetLatestObservationVideoByInspectionRequest request)
    {
        // The checks run in this order: request, then ApiCall, then ProjectDbConnectionInfo.
        // Because nameof on a member access yields only the last identifier, the exception's
        // parameter name is "ApiCall" or "ProjectDbConnectionInfo", not the full path.
        if (request is null)
        {
            throw new ArgumentNullException(nameof(request));
        }
        if (request.ApiCall is null)
        {
            throw new ArgumentNullException(nameof(request.ApiCall));
        }
        if (request.ProjectDbConnectionInfo is null)
        {
            throw new ArgumentNullException(nameof(request.ProjectDbConnectionInfo));
        }

        _logger.LogDebug("Received ({MethodName}) request with ID: {RequestId}", nameof(GetLatestObservationVideoByInspectionAsync), request.ApiCall.Id);

        int requestId = request.ApiCall.Id;

        // InspectionId goes straight into the query without an existence check; an unknown or
        // deleted inspection simply matches nothing and yields a null video.
        var video = await GetObservationVideo(request);
        var result = ReturnResponse(requestId, video);

        _logger.LogDebug("Executed ({MethodName}) request with ID: {RequestId}", nameof(GetLatestObservationVideoByInspectionAsync), request.ApiCall.Id);

        return result;
    }

    /// <summary>
    /// Gets latest video resource associated with a section.
    /// </summary>
    /// <param name="request">Request message.</param>
    /// <returns>Response message.</returns>
    /// <exception cref="ArgumentNullException">
    /// Request is <see langword="null"/>.
    /// </exception>
    public async Task<GetLatestObservationVideoResponse> GetLatestObservationVideoBySectionAsync(GetLatestObservationVideoBySectionRequest request)
    {
        if (request is null)
        {
            throw new ArgumentNullException(nameof(request));
        }
        if (request.ApiCall is null)
        {
            throw new ArgumentNullException(nameof(request.ApiCall));
        }
        if (request.ProjectDbConnectionInfo is null)
        {
            throw new ArgumentNullException(nameof(request.ProjectDbConnectionInfo));
        }

        _logger.LogDebug("Received ({MethodName}) request with ID: {RequestId}", nameof(GetLatestObservationVideoBySectionAsync), request.ApiCall.Id);

        // Soft-deleted inspections (INS_Deleted set) are skipped. The newest is chosen by start
        // date, and INS_TimeStamp breaks ties. For example, two inspections starting on the same
        // date resolve to the one with the later timestamp.
        var latestInspection = await CreateProvider(request.ProjectDbConnectionInfo)
            .GetLegacyEntitySet<SECINSP>(DataContextCategory.Project)
            .Where(i => i.INS_Section_FK == request.SectionId && i.INS_Deleted == null)
            .OrderByDescending(i => i.INS_StartDate).ThenByDescending(i => i.INS_TimeStamp)
            .FirstOrDefaultAsync();

        GetLatestObservationVideoResponse result;
        if (latestInspection is not null)
        {
            int requestId = request.ApiCall.Id;

            // The original ApiCall and connection info are copied into an inspection request, so
            // the section lookup shares the exact filtering and projection of the inspection
            // lookup; a second provider is created inside that call.
            var video = await GetObservationVideo(new()
            {
                ApiCall = request.ApiCall,
                ProjectDbConnectionInfo = request.ProjectDbConnectionInfo,
                InspectionId = latestInspection.INS_PK
            });
            
            result = ReturnResponse(requestId, video);
        }
        else
        {
            // A section with no live inspection still gives a successful response, with Found
            // false and the "No video found." message.
            result = ReturnResponse(request.ApiCall.Id, null);
        }

        _logger.LogDebug("Executed ({MethodName}) request with ID: {RequestId}", nameof(GetLatestObservationVideoBySectionAsync), request.ApiCall.Id);

        return result;
    }

    /// <summary>
    /// Creates <see cref="LegacyDataProvider"/>.
    /// </summary>
    /// <param name="projectDbConnectionInfo">Connection info of the project database.</param>
    /// <returns>Provider.</returns>
    private LegacyDataProvider CreateProvider(DataConnectionInfo projectDbConnectionInfo)
    {
        // Only the project context receives real options. The same empty WcMetaContext options
        // instance is passed for both of the remaining context arguments.
        var emptyOptions = new DbContextOptions<WcMetaContext>();
        return new LegacyDataProvider(BuildProjectOptions(projectDbConnectionInfo), emptyOptions, emptyOptions, _logger);
    }

    /// <summary>
    /// Builds <see cref="DbContextOptions"/> targeting a WCUSER database.
    /// </summary>
    /// <param name="connectionInfo">Connection information.</param>
    /// <returns>Options.</returns>
    private DbContextOptions<WcUserContext> BuildProjectOptions(DataConnectionInfo connectionInfo)
    {
        // Every database type other than SQLite takes the SQL Server branch, using data source,
        // database name and credentials. SQLite needs only the file path taken from the connection
        // info.
        return connectionInfo.DatabaseType != DatabaseType.SQLite
            ? LegacyDataProvider.GetContextOptionsSqlServer<WcUserContext>(connectionInfo.Datasource, connectionInfo.DatabaseName, connectionInfo.UseIntegratedSecurity, true, connectionInfo.UserName, connectionInfo.Password)
            : LegacyDataProvider.GetContextOptionsSqlite<WcUserContext>((connectionInfo).GetDbFilePath());
    }

    /// <summary>
    /// Gets video associated with the specified inspection.
    /// </summary>
    /// <param name="request">Request.</param>
    /// <returns>Video.</returns>
    private async Task<ObservationVideo?> GetObservationVideo(GetLatestObservationVideoByInspectionRequest request)
    {
        var provider = CreateProvider(request.ProjectDbConnectionInfo);

        // This query is only composed here and does not run yet; it becomes the inner side of the
        // join below, so the database sees a single query when FirstOrDefaultAsync runs.
        var observations = provider
            .GetLegacyEntitySet<SECOBS>(DataContextCategory.Project)
            .Where(o => o.OBS_Inspection_FK == request.InspectionId && o.OBS_Deleted == null);

        // Media rows are kept only when their type is one of the _videoMediaTypes entries and they
        // are not soft-deleted. They are then joined to the inspection's live observations and
        // ordered by observation sort order ascending. The first row wins, so the result is the
        // video on the lowest-sorted observation, not the newest by creation date.
        return await provider
            .GetLegacyEntitySet<SECOBSMM>(DataContextCategory.Project)
                // Enumerable.Contains written out: newer C# binds array.Contains to the span overload, which EF Core 3.1 (net48) cannot evaluate.
                .Where(om => Enumerable.Contains(_videoMediaTypes, om.OMM_Type) && om.OMM_Deleted == null).Join(
            observations,
            om => om.OMM_Observation_FK,
            o => o.OBS_PK,
            (om, o) => new { om, o })
            .OrderBy(x => x.o.OBS_SortOrder)
            .Select(
                x => new ObservationVideo()
                {
                    ObservationId = x.o.OBS_PK,
                    Distance = x.o.OBS_Distance,
                    MediaId = x.om.OMM_PK,
                    MediaType = x.om.OMM_FileType,
                    Type = x.om.OMM_Type,
                    DirectoryPath = x.om.OMM_FilePath,
                    FileName = x.om.OMM_FileName,
                    FilePath = string.IsNullOrEmpty(x.om.OMM_FilePath) ? x.om.OMM_FileName : Path.Combine(x.om.OMM_FilePath, x.om.OMM_FileName),
                    CreatedDate = x.om.OMM_CreationDate
                })
            .FirstOrDefaultAsync();
    }

    /// <summary>
    /// Builds response message.
    /// </summary>
    /// <param name="requestId">Request ID.</param>
    /// <param name="video">Video data.</param>
    /// <returns>Response.</returns>
    private GetLatestObservationVideoResponse ReturnResponse(int requestId, ObservationVideo? video)
    {
        // IsSuccess is true in both cases, so callers tell "no video" apart from a video by Found,
        // not by the success flag.
        bool found = video is not null;

        var result = new GetLatestObservationVideoResponse()
        {
            ApiCall = new ApiResponse()
            {
                RequestId = requestId,
                IsSuccess = true,
                Message = found ? "Latest video retrieved successfully." : "No video found."
            },
            Found = found
        };

        // Video is assigned only when found, so in the not-found case it keeps whatever default
        // the response type gives it.
        if (found)
        {
            result.Video = video;
        }

        return result;
    }
}
