/*
 * Keeps an observable list of pipe measurements in step with a project database reached through
 * repository and data services, and maps between stored SectionMeasurement records and the app's
 * Measurement objects. Every database call first goes through RetrieveProjectReference, which
 * looks up the configured project once and caches its connection info until the settings provider
 * raises its change event. Loading clears and rebuilds the list from a streamed view, while delete
 * and restore change the list only after the repository reports success. Creating a measurement
 * also builds its directory tree and optional smoothing file, then reloads the whole list. Video
 * path, failure reason and duration travel in the legacy memo column through
 * MeasurementMemoSerializer, and video lookups resolve paths from either the latest observation
 * video or the measurement's own folders.
 */
using System.Collections.ObjectModel;
using System.Globalization;
using Microsoft.Extensions.Logging;
using ValvaRia.Spirallo2.Features.Interfaces;
using ValvaRia.Spirallo2.Models;
using ValvaRia.Spirallo2.Providers.Interfaces;
using CalveFen.Api.FeatureInterfaces;
using CalveFen.Api.FeatureInterfaces.Data;
using CalveFen.Api.FeatureInterfaces.Data.Repositories;
using CalveFen.Api.FeatureInterfaces.Project;
using CalveFen.Api.FeatureInterfaces.Project.Model;
using CalveFen.Api.FeatureInterfaces.Services;
using CalveFen.Api.FeatureInterfaces.Types;
using CalveFen.Data.Model.Abstracts;
using CalveFen.Data.Model.Legacy.WCUSER;
using CalveFen.Data.Model.Project.MasterData;

namespace ValvaRia.Spirallo2.Providers;

/// <summary>
/// Class <c>ModelDataProvider</c> implements loading and storing inspection data.
/// </summary>
public class ModelDataProvider : IModelDataProvider, ISectionMeasurementModelProvider, IDisposable
{
    /// <summary>
    /// Lazily filled cache of the project's connection info. Null means the next
    /// RetrieveProjectReference call queries the project service again, and the settings change
    /// handler resets it to null.
    /// </summary>
    private ProjectReference? _projectReference;

    /// <summary>
    /// The one list instance exposed through Measurements. It is cleared and refilled in place
    /// rather than replaced, so bindings to it keep working across reloads.
    /// </summary>
    private readonly ObservableCollection<Measurement> _measurements = [];

    /// Reference to the settings provider.
    private readonly ISpiralloApplicationSettingsProvider _settingsProvider;

    /// Reference to the section repository service.
    private readonly IApiSectionRepositoryService _sectionRepositoryService;

    /// Reference to the observation repository service.
    private readonly IApiObservationRepositoryService _observationRepositoryService;

    /// Reference to the data service.
    private readonly IApiDataService _dataService;

    /// Reference to the logger.
    private readonly ILogger<ModelDataProvider> _logger;

    /// <summary>
    /// Builds and locates the per-measurement folders whose paths are attached to each Measurement.
    /// </summary>
    private readonly IMeasurementDirectoryService _directoryService;
    private readonly IApiProjectService _projectService;
    private readonly SpiralloSettings _spiralloSettings;
    /// <summary>
    /// Writes the smoothing config file that a newly created measurement receives when an
    /// ignored-angles template is configured.
    /// </summary>
    private readonly ISmoothingConfigProvider _smoothingConfigProvider;

    /// <summary>
    /// Each dependency is checked for null here, so a missing one fails at construction and not on
    /// first use.
    /// </summary>
    public ModelDataProvider(
        ISpiralloApplicationSettingsProvider settingsProvider,
        IApiProjectService projectService,
        IApiSectionRepositoryService sectionRepositoryService,
        IApiObservationRepositoryService observationRepositoryService,
        IApiDataService dataService,
        ILogger<ModelDataProvider> logger,
        IMeasurementDirectoryService directoryService,
        SpiralloSettings spiralloSettings,
        ISmoothingConfigProvider smoothingConfigProvider)
    {
        _settingsProvider =
            settingsProvider ?? throw new ArgumentNullException(nameof(settingsProvider));
        _projectService = projectService ?? throw new ArgumentNullException(nameof(projectService));
        _sectionRepositoryService = sectionRepositoryService ?? throw new ArgumentNullException(nameof(sectionRepositoryService));
        _observationRepositoryService = observationRepositoryService ?? throw new ArgumentNullException(nameof(observationRepositoryService));
        _dataService = dataService ?? throw new ArgumentNullException(nameof(dataService));
        _logger = logger ?? throw new ArgumentNullException(nameof(logger));
        _directoryService = directoryService ?? throw new ArgumentNullException(nameof(directoryService));
        _spiralloSettings = spiralloSettings ?? throw new ArgumentNullException(nameof(spiralloSettings));
        _smoothingConfigProvider = smoothingConfigProvider ?? throw new ArgumentNullException(nameof(smoothingConfigProvider));

        // The provider subscribes to the settings change so that a new project or pipe key
        // invalidates the cached project reference. Dispose removes this handler again.
        _settingsProvider.SpiralloApplicationSettingsChanged += OnSpiralloApplicationSettingsChanged;
    }

    /// <summary>
    /// Gets the list of measurements.
    /// </summary>
    public ObservableCollection<Measurement> Measurements => _measurements;

    /// <summary>
    /// Clears only the cache. The measurement list is left as is until the next load rebuilds it
    /// against the new settings.
    /// </summary>
    private void OnSpiralloApplicationSettingsChanged(object? sender, EventArgs e)
    {
        _projectReference = null;
    }

    /// <summary>
    /// Unsubscribing matters because the settings provider's event keeps a delegate to this
    /// instance, which would otherwise keep it reachable and receiving change callbacks.
    /// </summary>
    public void Dispose()
    {
        _settingsProvider.SpiralloApplicationSettingsChanged -= OnSpiralloApplicationSettingsChanged;
    }

    /// <summary>
    /// Public entry point for a full reload, and it simply delegates to RefreshMeasurements.
    /// </summary>
    public async Task LoadMeasurementsAsync()
    {
        await RefreshMeasurements();
    }

    /// <summary>
    /// Rebuilds the list from scratch. It is also called after creating a measurement, so every
    /// create replaces all list items with freshly mapped instances.
    /// </summary>
    private async Task RefreshMeasurements()
    {
        // The list is emptied before the project lookup, so if RetrieveProjectReference throws,
        // the caller sees an empty list and the exception.
        _measurements.Clear();
        ProjectReference projectReference = await RetrieveProjectReference();
        // Asks only for the two legacy columns that the loop reads from LegacyEntity: the memo
        // with the serialized extras and the description holding the linked observation media id.
        DataGetViewItemsRequest viewRequest = new()
        {
            ProjectDbConnectionInfo = projectReference.ProjectDbConnectionInfo,
            ProjectMetaDbConnectionInfo = projectReference.ProjectMetaDbConnectionInfo,
            GlobalMetaDbConnectionInfo = projectReference.GlobalMetaDbConnectionInfo,
            PropertyNames = ["MES_Memo", "MES_Description"],
        };

        // The data service yields responses as an async stream, and each response carries a batch
        // of items. Items are added as their batch arrives, so observers can see a partly filled
        // list while loading runs.
        await foreach (DataGetSectionMeasurementViewItemsResponse? viewItemsResponse in
                       _dataService.SectionMeasurementViewItemsAsync(viewRequest))
        {
            foreach (SectionMeasurement m in viewItemsResponse.Items)
            {
                // In Spirallo we are interested in the measurements of the sewer pipe and not inspection devices.
                if (m.AssetId != _settingsProvider.SpiralloApplicationSettings.PipePrimaryKey)
                {
                    continue;
                }

                // We are only dealing with LTP and OT measurements.
                if (m.Type is not (PipelineMeasurementType.SpiralloToF or PipelineMeasurementType.Spirallo))
                {
                    continue;
                }

                // After the type filter above, this maps SpiralloToF to ToF and Spirallo to Laser.
                MeasurementMode mode = MapMeasurementType(m.Type);
                // LegacyEntity can be null, in which case null is passed to the serializer.
                MeasurementMemoData memo = MeasurementMemoSerializer.Deserialize(m.LegacyEntity?.MES_Memo);

                // Status mapping works the other way round from UpdateMeasurementAsync: Executed,
                // Cancelled and Initialized map to Completed, Failed and ReadyForProcessing, and
                // any other value, including None, becomes Pending. Saving a Pending measurement
                // writes None, which reads back as Pending. Duration comes from milliseconds in
                // the memo, so a DurationMs of 1500 gives 1.5 seconds, and a missing value leaves
                // Duration null.
                Measurement measurement = new()
                {
                    MeasurementId = m.Id,
                    SectionId = m.AssetId,
                    InspectionId = m.InspectionId,
                    Id = m.Name,
                    Date = m.Date,
                    Mode = mode,
                    Status = m.MeasurementStatus switch
                    {
                        PipelineMeasurementStatusType.Executed => MeasurementStatus.Completed,
                        PipelineMeasurementStatusType.Cancelled => MeasurementStatus.Failed,
                        PipelineMeasurementStatusType.Initialized => MeasurementStatus.ReadyForProcessing,
                        _                                       => MeasurementStatus.Pending,
                    },
                    Paths               = _directoryService.GetMeasurementPaths(m.Id, mode),
                    VideoRelativePath   = memo.VideoRelativePath,
                    FailureReason       = memo.FailureReason,
                    Duration            = memo.DurationMs.HasValue
                                              ? TimeSpan.FromMilliseconds(memo.DurationMs.Value)
                                              : null,
                    LinkedObservationMediaId = m.LegacyEntity?.MES_Description,
                };
                // Duplicates are not checked. Each matching view item adds one entry in stream
                // order.
                _measurements.Add(measurement);
            }
        }
    }

    /// <summary>
    /// Retrieves the project reference based on the current configuration.
    /// </summary>
    private async Task<ProjectReference> RetrieveProjectReference()
    {
        // If the project reference is already retrieved and the configuration has not changed,
        // return the cached reference.
        if (_projectReference is not null) return _projectReference;

        // Reached only when the cache is empty, either on first use or after a settings change.
        _logger.LogInformation(
            "Retrieving project reference for project ID: {ProjectId}",
            _settingsProvider.SpiralloApplicationSettings.ProjectPrimaryKey);
        // Fetches the full list of non-deleted projects and filters it here on the client side.
        ProjectGetListResponse projectGetResponse =
            await _projectService.GetProjectItemsAsync(
                new ProjectGetListRequest { IncludeDeleted = false });

        // The match is on ProjectId against the configured project key. If several items share the
        // key, the first one wins.
        ProjectItem? projectItem = projectGetResponse.ProjectItems.FirstOrDefault(p =>
                                       p.ProjectId ==
                                       _settingsProvider.SpiralloApplicationSettings
                                           .ProjectPrimaryKey);

        // A missing or deleted project leaves the cache empty and throws, so every public method
        // that needs the reference fails the same way and retries the lookup on its next call.
        if (projectItem is null)
        {
            _logger.LogError(
                "Failed to retrieve project reference for project ID: {ProjectId}",
                _settingsProvider.SpiralloApplicationSettings.ProjectPrimaryKey);
            throw new InvalidOperationException("Failed to retrieve project reference.");
        }

        // The global meta connection is set to a default DataConnectionInfo, while the project and
        // project meta connections come from the matched project item.
        _projectReference = new ProjectReference(
            projectItem.DbConnectionInfo,
            projectItem.MetaDbConnectionInfo,
            new DataConnectionInfo());

        return _projectReference;
    }



    /// <summary>
    /// Writes the in-memory measurement back to the repository but does not touch the local list.
    /// The caller's Measurement object is already the one held there, if it came from Measurements.
    /// </summary>
    public async Task UpdateMeasurementAsync(Measurement measurement)
    {
        ProjectReference projectReference = await RetrieveProjectReference();

        PipelineMeasurementStatusType measurementStatusType;
        // Reverse of the mapping used when loading. Pending, or any status not listed, is stored
        // as None.
        switch (measurement.Status)
        {
            case MeasurementStatus.Completed:
                measurementStatusType = PipelineMeasurementStatusType.Executed;
                break;
            case MeasurementStatus.Failed:
                measurementStatusType = PipelineMeasurementStatusType.Cancelled;
                break;
            case MeasurementStatus.ReadyForProcessing:
                measurementStatusType = PipelineMeasurementStatusType.Initialized;
                break;
            default:
                measurementStatusType = PipelineMeasurementStatusType.None;
                break;
        }

        // A fresh SectionMeasurement is built from the Measurement's fields. Laser mode is stored
        // as Spirallo and every other mode as SpiralloToF. Duration is converted to whole
        // milliseconds by the long cast, which truncates toward zero, so 1500.9 ms is stored as
        // 1500.
        UpdateMeasurementRequest updateRequest = new()
        {
            ProjectDbConnectionInfo = projectReference.ProjectDbConnectionInfo,
            ProjectMetaDbConnectionInfo = projectReference.ProjectMetaDbConnectionInfo,
            GlobalMetaDbConnectionInfo = projectReference.GlobalMetaDbConnectionInfo,
            Measurement = new SectionMeasurement
            {
                Id = measurement.MeasurementId,
                AssetId = measurement.SectionId,
                MeasurementStatus = measurementStatusType,
                Name = measurement.Id,
                Date = measurement.Date,
                Type = measurement.Mode == MeasurementMode.Laser
                    ? PipelineMeasurementType.Spirallo
                    : PipelineMeasurementType.SpiralloToF,
                LegacyEntity = new SECMES
                {
                    MES_Memo = MeasurementMemoSerializer.Serialize(new MeasurementMemoData
                    {
                        VideoRelativePath = measurement.VideoRelativePath,
                        FailureReason     = measurement.FailureReason,
                        DurationMs        = measurement.Duration.HasValue ? (long?)measurement.Duration.Value.TotalMilliseconds : null,
                    }),
                    MES_Description = measurement.LinkedObservationMediaId,
                },
            },
        };

        // The response's ApiCall flag decides the outcome. On failure, the message is logged and
        // an InvalidOperationException is thrown without the API message in its text.
        UpdateMeasurementResponse updateResponse =
            await _sectionRepositoryService.UpdateMeasurementAsync(updateRequest);
        if (updateResponse.ApiCall.IsSuccess)
        {
            _logger.LogInformation("Updated measurement with ID: {MeasurementId}", measurement.Id);
        }
        else
        {
            _logger.LogError(
                "Failed to update measurement with ID: {MeasurementId}. Error: {ErrorMessage}",
                measurement.Id, updateResponse.ApiCall.Message);
            throw new InvalidOperationException(
                $"Failed to update measurement with ID: {measurement.Id}");
        }
    }

    /// <summary>
    /// Deletes in the repository first and removes the item from the local list only on success, so
    /// a failed delete leaves the list unchanged and throws.
    /// </summary>
    public async Task DeleteMeasurementAsync(Measurement measurement)
    {
        ProjectReference projectReference = await RetrieveProjectReference();

        DeleteMeasurementRequest updateRequest = new()
        {
            ProjectDbConnectionInfo = projectReference.ProjectDbConnectionInfo,
            ProjectMetaDbConnectionInfo = projectReference.ProjectMetaDbConnectionInfo,
            GlobalMetaDbConnectionInfo = projectReference.GlobalMetaDbConnectionInfo,
            MeasurementId = measurement.MeasurementId,
        };

        DeleteMeasurementResponse updateResponse =
            await _sectionRepositoryService.DeleteMeasurementAsync(updateRequest);
        if (updateResponse.ApiCall.IsSuccess)
        {
            // Remove uses the collection's equality for Measurement. If the passed object is not
            // found in the list, nothing is removed and no error is raised.
            _measurements.Remove(measurement);
            _logger.LogInformation("Deleted measurement with ID: {MeasurementId}",
                measurement.MeasurementId);
        }
        else
        {
            _logger.LogError("Failed to delete measurement {MeasurementId}: {ErrorMessage}",
                measurement.MeasurementId,
                updateResponse.ApiCall.Message);
            throw new InvalidOperationException(
                $"Failed to delete measurement with ID: {measurement.MeasurementId}");
        }
    }

    /// <summary>
    /// Restores a deleted measurement in the repository and puts it back into the list. The
    /// optional index lets a caller return it to its old position, as after an undo.
    /// </summary>
    public async Task RestoreMeasurementAsync(Measurement measurement, int index = -1)
    {
        ProjectReference projectReference = await RetrieveProjectReference();

        RestoreMeasurementRequest updateRequest = new()
        {
            ProjectDbConnectionInfo = projectReference.ProjectDbConnectionInfo,
            ProjectMetaDbConnectionInfo = projectReference.ProjectMetaDbConnectionInfo,
            GlobalMetaDbConnectionInfo = projectReference.GlobalMetaDbConnectionInfo,
            MeasurementId = measurement.MeasurementId,
        };

        RestoreMeasurementResponse updateResponse =
            await _sectionRepositoryService.RestoreMeasurementAsync(updateRequest);
        if (updateResponse.ApiCall.IsSuccess)
        {
            // Valid positions are 0 through Count inclusive, and Count means append. With 3 items,
            // index 3 inserts at the end, while index 5 or the default -1 falls through to Add,
            // which also appends.
            if (index >= 0 && index <= _measurements.Count)
            {
                _measurements.Insert(index, measurement);    
            }
            else
            {
                _measurements.Add(measurement);
            }
            
            _logger.LogInformation("Restored measurement with ID: {MeasurementId}",
                measurement.MeasurementId);
        }
        else
        {
            _logger.LogError("Failed to restore measurement {MeasurementId}: {ErrorMessage}",
                measurement.MeasurementId,
                updateResponse.ApiCall.Message);
            throw new InvalidOperationException(
                $"Failed to restore measurement with ID: {measurement.MeasurementId}");
        }
    }

    /// <summary>
    /// Creates a measurement record, prepares its folders, names it, saves it again, reloads the
    /// list and returns the matching list item.
    /// </summary>
    public async Task<Measurement> CreateNewMeasurementAsync(
        Guid sectionId,
        PipelineMeasurementType type)
    {
        // An empty section id stands for the configured pipe, which is also the only section that
        // RefreshMeasurements keeps.
        sectionId = sectionId == Guid.Empty
                        ? _settingsProvider.SpiralloApplicationSettings.PipePrimaryKey
                        : sectionId;
        ProjectReference projectReference = await RetrieveProjectReference();

        CreateMeasurementRequest createRequest = new()
        {
            ProjectDbConnectionInfo = projectReference.ProjectDbConnectionInfo,
            ProjectMetaDbConnectionInfo = projectReference.ProjectMetaDbConnectionInfo,
            GlobalMetaDbConnectionInfo = projectReference.GlobalMetaDbConnectionInfo,
            SectionId = sectionId,
            Type = type,
        };

        // Creation failure skips all later steps and reaches the log-and-throw at the end of the
        // method.
        CreateMeasurementResponse createResponse =
            await _sectionRepositoryService.CreateNewMeasurementAsync(createRequest);
        if (createResponse.ApiCall.IsSuccess)
        {
            // This is the record returned by the repository. It is edited below and sent back as
            // the update payload, so its Id, Date and Type are the ones the repository assigned.
            SectionMeasurement measurement = createResponse.Measurement;
            _logger.LogInformation("Created new measurement with ID: {MeasurementId}",
                measurement.Id);

            // Create the measurement directory structure.
            MeasurementPaths paths = _directoryService.CreateMeasurementDirectoryStructure(
                measurement.Id,
                MapMeasurementType(measurement.Type));

            // Apply the exclude area template to the new measurement if configured.
            if (_spiralloSettings.IgnoredAnglesTemplate.Count > 0)
            {
                // The smoothing file is written into the new measurement's folders only when the
                // template has at least one range. With an empty template, no file is created.
                _smoothingConfigProvider.CreateSmoothingConfigFile(paths, _spiralloSettings.IgnoredAnglesTemplate);
                _logger.LogInformation("Applied exclude area template with {Count} range(s) to new measurement {MeasurementId}",
                    _spiralloSettings.IgnoredAnglesTemplate.Count, measurement.Id);
            }

            // Update the measurement file path and name.
            measurement.File = paths.MeasurementFilePath;

            // Spirallo expects the measurement name to follow the ISO datetime format.
            measurement.Name = measurement.Date.ToString("yyyy-MM-dd HH:mm:ss",
                CultureInfo.InvariantCulture);

            // Update the measurement with folder and name.
            UpdateMeasurementRequest updateRequest = new()
            {
                ProjectDbConnectionInfo = projectReference.ProjectDbConnectionInfo,
                ProjectMetaDbConnectionInfo = projectReference.ProjectMetaDbConnectionInfo,
                GlobalMetaDbConnectionInfo = projectReference.GlobalMetaDbConnectionInfo,
                Measurement = measurement,
            };

            // The update response is not examined, so this step never throws on an API failure the
            // way UpdateMeasurementAsync does.
            await _sectionRepositoryService.UpdateMeasurementAsync(updateRequest);

            // The reload clears and refills the list. Any Measurement instances callers held from
            // before are no longer in the list after this call.
            await RefreshMeasurements();
            // The returned instance comes from the reloaded list when present, so callers get the
            // mapped Measurement with paths and memo fields filled in; a measurement that the
            // refresh does not keep is mapped from the created SectionMeasurement instead.
            Measurement? created = Measurements.FirstOrDefault(t => t.MeasurementId == measurement.Id);
            // The fallback object carries the freshly created paths but leaves out the
            // memo-derived fields, which are null for a new record anyway.
            return created ?? new Measurement
            {
                MeasurementId = measurement.Id,
                SectionId = measurement.AssetId,
                InspectionId = measurement.InspectionId,
                Id = measurement.Name,
                Date = measurement.Date,
                Mode = MapMeasurementType(measurement.Type),
                Status = measurement.MeasurementStatus switch
                {
                    PipelineMeasurementStatusType.Executed    => MeasurementStatus.Completed,
                    PipelineMeasurementStatusType.Cancelled   => MeasurementStatus.Failed,
                    PipelineMeasurementStatusType.Initialized => MeasurementStatus.ReadyForProcessing,
                    _                                         => MeasurementStatus.Pending,
                },
                Paths = paths,
                LinkedObservationMediaId = measurement.LegacyEntity?.MES_Description,
            };
        }

        // Reached only when the create call did not succeed.
        _logger.LogError("Failed to create new measurement: {ErrorMessage}",
            createResponse.ApiCall.Message);
        throw new InvalidOperationException("Failed to create new measurement.");
    }

    /// <summary>
    /// Returns null only when the measurement has no paths. Otherwise it always returns a result
    /// whose IsSuccess and Found flags tell the caller whether Path was set.
    /// </summary>
    public async Task<GetInspectionVideoPathResult?> GetInspectionVideoPath(Measurement measurement)
    {
        // The check comes before any database work, because both path branches below dereference
        // Paths.
        if (measurement.Paths is null)
        {
            _logger.LogWarning(
                "Cannot resolve video path: MeasurementPaths is null for measurement {MeasurementId}.",
                measurement.MeasurementId);
            return null;
        }

        ProjectReference projectReference = await RetrieveProjectReference();

        // Always use the latest non-deleted observation video.
        GetLatestObservationVideoResponse response;
        // An inspection id, when present, takes priority, and the section id is used only for
        // measurements without one.
        if (measurement.InspectionId.HasValue)
        {
            response = await _observationRepositoryService.GetLatestObservationVideoByInspectionAsync(
                new GetLatestObservationVideoByInspectionRequest
                {
                    ProjectDbConnectionInfo = projectReference.ProjectDbConnectionInfo,
                    InspectionId = measurement.InspectionId.Value,
                });
        }
        else
        {
            response = await _observationRepositoryService.GetLatestObservationVideoBySectionAsync(
                new GetLatestObservationVideoBySectionRequest
                {
                    ProjectDbConnectionInfo = projectReference.ProjectDbConnectionInfo,
                    SectionId = measurement.SectionId,
                });
        }

        // Path stays unset here and is filled only in the success-and-found branch below.
        GetInspectionVideoPathResult videoPathResult = new()
        {
            IsSuccess = response.ApiCall.IsSuccess,
            Found = response.Found,
        };

        // Both flags must be true. A successful call that found nothing, or a failed call, skips
        // path building.
        if (videoPathResult.IsSuccess && videoPathResult.Found)
        {
            // With no directory in the response, the video is expected in the measurement's
            // section video folder under its file name. Otherwise the video's FilePath is joined
            // onto the project directory.
            if (string.IsNullOrEmpty(response.Video.DirectoryPath))
            {
                videoPathResult.Path = measurement.Paths.GetVideoSecFilePath(response.Video.FileName);
            }
            else
            {
                // DirectoryPath in the response is stored as a relative path: "00_RawData/Inspections/..."
                videoPathResult.Path = Path.Combine(measurement.Paths.ProjectDirectory, response.Video.FilePath);
            }

            return videoPathResult;
        }

        // A failed call and a call that finds nothing log different warnings, but both return the
        // result with Path unset.
        if (!videoPathResult.IsSuccess)
        {
            _logger.LogWarning(
                "Failed to retrieve inspection video for measurement {MeasurementId}: {ErrorMessage}",
                measurement.MeasurementId, response.ApiCall.Message);
        }
        else if (!videoPathResult.Found)
        {
            _logger.LogWarning(
                "No inspection video found for measurement {MeasurementId}: {ErrorMessage}.",
                measurement.MeasurementId, response.ApiCall.Message);
        }

        return videoPathResult;

    }

    /// <summary>
    /// Requires a resolvable project, so it throws like the other methods when the configured
    /// project is missing. After that it logs a warning and returns null for every file name.
    /// </summary>
    public async Task<Guid?> FindObservationMediaPKByFileNameAsync(string fileName)
    {
        await RetrieveProjectReference();

        _logger.LogWarning(
            "FindObservationMediaPKByFileNameAsync is not yet implemented. " +
            "A dedicated CalveFen API endpoint is required to query SECOBSMM by filename. " +
            "FileName: {FileName}",
            fileName);

        return null;
    }

    /// <summary>
    /// Tries sources in a fixed order: the file of a linked observation media record, then the
    /// measurement file itself, then any file named video.* in the root directory. Returns null
    /// when none applies.
    /// </summary>
    public async Task<string?> ResolveVideoFilePathAsync(Measurement measurement)
    {
        // Without paths, no candidate location can be built, so it returns null before any lookup.
        if (measurement.Paths is null)
        {
            _logger.LogWarning(
                "Cannot resolve video path: MeasurementPaths is null for measurement {MeasurementId}.",
                measurement.MeasurementId);
            return null;
        }

        // Scenario 2: Measurement is linked to an inspection observation video.
        // Resolve via SECOBSMM (Id = measurement.LinkedObservationMediaId) → OBSMM_FileName.
        if (measurement.LinkedObservationMediaId is not null)
        {
            // The linked id is looked up as an observation media key. An id that is not a GUID
            // yields null from that method.
            string? fileName = await GetObservationMediaFileNameAsync(
                measurement.LinkedObservationMediaId);

            if (fileName is not null)
            {
                string linkedVideoPath = measurement.Paths.GetVideoSecFilePath(fileName);
                if (File.Exists(linkedVideoPath))
                {
                    return linkedVideoPath;
                }

                _logger.LogWarning(
                    "Scenario 2 video file not found at {Path} for measurement {MeasurementId}.",
                    linkedVideoPath, measurement.MeasurementId);
            }

            // Once a linked media id is set, the method stops here, and the primary file and root
            // directory fallbacks are not tried even when the linked file is missing.
            return null;
        }

        // The measurement file path comes from the directory service.
        string primaryPath = measurement.Paths.MeasurementFilePath;
        if (File.Exists(primaryPath))
        {
            return primaryPath;
        }

        // Scenario 1 fallback: scan for video.* in the section root directory.
        string rootDir = measurement.Paths.RootDirectory;
        if (Directory.Exists(rootDir))
        {
            // If several files match video.*, the first one enumerated is returned, and the
            // enumeration order depends on the file system.
            string? fallbackVideo = Directory
                .EnumerateFiles(rootDir, "video.*")
                .FirstOrDefault();

            if (fallbackVideo is not null)
            {
                return fallbackVideo;
            }
        }

        _logger.LogWarning(
            "No video file found for measurement {MeasurementId} in {RootDirectory}.",
            measurement.MeasurementId, rootDir);

        return null;
    }

    /// <summary>
    /// Validates the key format before any service call, so a malformed key never triggers the
    /// project lookup.
    /// </summary>
    public async Task<string?> GetObservationMediaFileNameAsync(string secobsmmPk)
    {
        // Only the parse success matters, and the parsed GUID is discarded.
        if (!Guid.TryParse(secobsmmPk, out _))
        {
            _logger.LogWarning(
                "GetObservationMediaFileNameAsync: invalid SECOBSMM PK format: {SecobsmmPk}", secobsmmPk);
            return null;
        }

        // Runs only for a well-formed key and can throw if the configured project is missing.
        // After this step, the method logs and returns null for every key.
        await RetrieveProjectReference();

        _logger.LogWarning(
            "GetObservationMediaFileNameAsync is not yet implemented. " +
            "A dedicated CalveFen API endpoint is required to query SECOBSMM by PK and return OMM_FileName. " +
            "SecobsmmPk: {SecobsmmPk}",
            secobsmmPk);

        return null;
    }

    /// <summary>
    /// Shared by loading, creation and the creation fallback to turn stored measurement types into
    /// app modes.
    /// </summary>
    private static MeasurementMode MapMeasurementType(PipelineMeasurementType measurementType)
    {
        // Only SpiralloToF maps to ToF. Spirallo and every other type map to Laser, so an
        // unexpected type never throws here.
        return measurementType switch
        {
            PipelineMeasurementType.SpiralloToF => MeasurementMode.ToF,
            PipelineMeasurementType.Spirallo => MeasurementMode.Laser,
            _ => MeasurementMode.Laser,
        };
    }
}
