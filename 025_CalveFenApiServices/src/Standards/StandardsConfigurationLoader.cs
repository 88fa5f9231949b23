using System.Text.Json;
using Microsoft.Extensions.Logging;
using CalveFen.Api.Common.Interfaces;
using CalveFen.Api.FeatureInterfaces.Types;

namespace CalveFen.Api.Services.Standards
{
  /// <summary>
  /// JSON-based loader for standards configuration.
  /// Reads from and writes to Standards.json.
  /// Caches the loaded standards; the cache is updated on add and cleared on reload.
  /// </summary>
  internal sealed class StandardsConfigurationLoader : IStandardsConfigurationLoader
  {
    /// <summary>
    /// The subfolder path for common configuration files (e.g., "Common/Config").
    /// </summary>
    private static readonly string STANDARDS_FILE_SUBFOLDER = Path.Combine("Common", "Config");

    /// <summary>
    /// The standards configuration file name.
    /// </summary>
    private const string STANDARDS_FILE_NAME = "Standards.json";

    private readonly ILogger _logger;
    private readonly IApiFileSystemProvider _fileSystemProvider;
    /// <summary>
    /// Guards the cache so a load, a reload and an add never interleave; AddStandards also holds it
    /// across the file write.
    /// </summary>
    private readonly object _syncRoot = new();
    private List<ValvaRiaStandard>? _cachedStandards;
    private bool _lastLoadFailed;

    /// <summary>
    /// Initializes a new instance of the <see cref="StandardsConfigurationLoader"/> class.
    /// </summary>
    /// <param name="logger">The logger.</param>
    /// <param name="fileSystemProvider">The file system provider used to resolve standards file paths.</param>
    public StandardsConfigurationLoader(ILogger logger, IApiFileSystemProvider fileSystemProvider)
    {
      ArgumentNullException.ThrowIfNull(logger);
      ArgumentNullException.ThrowIfNull(fileSystemProvider);
      _logger = logger;
      _fileSystemProvider = fileSystemProvider;
    }

    /// <inheritdoc />
    public IReadOnlyList<ValvaRiaStandard> GetStandards()
    {
      lock (_syncRoot)
      {
        if (_cachedStandards != null)
        {
          // The same list instance is handed to every caller, so AddStandards later mutates what
          // earlier callers hold as read-only.
          return _cachedStandards;
        }

        // A failed or missing file yields an empty list that is cached like a real result, so an
        // empty answer persists until Reload is called.
        _cachedStandards = LoadFromFile();
        return _cachedStandards;
      }
    }

    /// <inheritdoc />
    public void Reload()
    {
      lock (_syncRoot)
      {
        // Clearing rather than reloading defers the file read to the next GetStandards call.
        _cachedStandards = null;
      }
    }

    /// <inheritdoc />
    public void AddStandards(IReadOnlyList<ValvaRiaStandard> standards)
    {
      lock (_syncRoot)
      {
        // Reads the file first when nothing is cached, so an add before any get keeps the existing
        // entries instead of overwriting them.
        var currentStandards = _cachedStandards ?? LoadFromFile();
        if (_lastLoadFailed)
        {
          throw new InvalidOperationException(
            "Standards configuration could not be read; existing entries are kept unchanged.");
        }
        currentStandards.AddRange(standards);
        _cachedStandards = currentStandards;
        // The cache is updated before saving; if the save throws, memory holds the new entries
        // while the file does not.
        SaveToFile(currentStandards);
      }
    }

    /// <summary>
    /// Loads standards from the configuration file.
    /// </summary>
    /// <returns>The list of standards.</returns>
    private List<ValvaRiaStandard> LoadFromFile()
    {
      _lastLoadFailed = false;
      try
      {
        // Only the first match is used; if several app data locations hold the file, the rest are
        // ignored.
        var (_, configurationsFileName, _)
          = _fileSystemProvider.GetAppDataFiles(STANDARDS_FILE_SUBFOLDER, STANDARDS_FILE_NAME).FirstOrDefault();

        if (configurationsFileName is null)
        {
          _logger.LogWarning("Standards configuration file '{StandardsFile}' not found.",
            Path.Combine(STANDARDS_FILE_SUBFOLDER, STANDARDS_FILE_NAME));
          return [];
        }

        var jsonSerializerOptions = new JsonSerializerOptions
        {
          AllowTrailingCommas = true,
          DefaultIgnoreCondition = System.Text.Json.Serialization.JsonIgnoreCondition.WhenWritingNull,
          PropertyNameCaseInsensitive = true
        };

        using var jsonStream = _fileSystemProvider.GetFileStreamReader(configurationsFileName);

        var standards =
          JsonSerializer.Deserialize<List<ValvaRiaStandard>>(jsonStream, jsonSerializerOptions) ?? [];

        // Ensure ValidLicenseSlots is initialized for all standards
        foreach (var standard in standards)
        {
          // Filters treat an empty slot list as valid for every licence, so null is normalised to
          // empty here.
          standard.ValidLicenseSlots ??= [];
        }

        return standards;
      }
      catch (Exception exception)
      {
        // Read and parse errors are swallowed and reported as an empty list rather than failing
        // the caller.
        _logger.LogError(exception, "Error deserializing standards configuration file '{StandardsFile}'.",
          Path.Combine(STANDARDS_FILE_SUBFOLDER, STANDARDS_FILE_NAME));
        _lastLoadFailed = true;
        return [];
      }
    }

    /// <summary>
    /// Saves the standards list to the configuration file.
    /// </summary>
    /// <param name="standards">The standards to save.</param>
    private void SaveToFile(List<ValvaRiaStandard> standards)
    {
      var filePath = _fileSystemProvider.GetAppDataFullFileName(
        STANDARDS_FILE_SUBFOLDER,
        STANDARDS_FILE_NAME);
      try
      {
        var jsonSerializerOptions = new JsonSerializerOptions
        {
          DefaultIgnoreCondition = System.Text.Json.Serialization.JsonIgnoreCondition.WhenWritingNull,
          WriteIndented = true
        };

        // FileMode.Create truncates the existing file, so the whole list must be written each
        // time, not just the added entries.
        using var fileStream = new FileStream(filePath, FileMode.Create, FileAccess.Write);
        JsonSerializer.Serialize(fileStream, standards, jsonSerializerOptions);
      }
      catch (Exception exception)
      {
        _logger.LogError(exception, "Error saving standards configuration file '{StandardsFile}'.",
          Path.Combine(STANDARDS_FILE_SUBFOLDER, STANDARDS_FILE_NAME));
        // Rethrown so the register request reports failure instead of claiming success.
        throw;
      }
    }
  }
}
