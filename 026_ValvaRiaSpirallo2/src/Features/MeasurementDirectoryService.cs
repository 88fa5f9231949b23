/*
 * Works out where measurement data lives on disk. The project root comes from the application
 * settings, or from a per-user local application data folder when no path is set. Each measurement
 * gets a folder under Module/Spirallo, named by its GUID. GetMeasurementPaths only computes these
 * paths. CreateMeasurementDirectoryStructure computes the same paths and then creates the root,
 * output and reports-data directories. ProjectRoot reads the settings through the provider each
 * time it is used.
 */
using System;
using System.IO;
using Microsoft.Extensions.Logging;
using ValvaRia.Spirallo2.Features.Interfaces;
using ValvaRia.Spirallo2.Models;
using ValvaRia.Spirallo2.Providers.Interfaces;

namespace ValvaRia.Spirallo2.Features;

public class MeasurementDirectoryService : IMeasurementDirectoryService
{
    private readonly ILogger<MeasurementDirectoryService>? _logger;
    private readonly ISpiralloApplicationSettingsProvider _provider;

    public string ProjectRoot
    {
        get
        {
            // A null settings object and a null ProjectPath both give null here, so both go to the
            // default branch.
            var storedPath = _provider.SpiralloApplicationSettings?.ProjectPath;

            // A path made only of whitespace also counts as unset.
            if (string.IsNullOrWhiteSpace(storedPath))
            {
                // Default to local application data for ValvaRia projects
                var defaultPath = Path.Combine(
                    Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                    "ValvaRia",
                    "Spirallo"
                );
                // The warning is logged on every read of ProjectRoot while the path is unset, not
                // only once.
                _logger?.LogWarning("Project path is not set in application settings. Using default local application data path: {Path}", defaultPath);
                return defaultPath;
            }
            
            return storedPath;
        }
    }

    /// <summary>
    /// The getter reads ProjectRoot again on each access, so it follows settings changes.
    /// GetMeasurementPaths builds the same path inline.
    /// </summary>
    public string SpiralloModuleRoot => Path.Combine(ProjectRoot, "Module", "Spirallo");

    public MeasurementDirectoryService(
        ISpiralloApplicationSettingsProvider provider,
        ILogger<MeasurementDirectoryService>? logger = null)
    {
        _logger = logger;
        // The logger is optional and every log call is null-conditional, but the provider is
        // required.
        _provider = provider ?? throw new ArgumentNullException(nameof(provider));
    }

    public MeasurementPaths CreateMeasurementDirectoryStructure(Guid measurementId, MeasurementMode mode)
    {
        var paths = GetMeasurementPaths(measurementId, mode);

        // Directory.CreateDirectory creates any missing parent folders and does nothing if the
        // folder already exists, so repeat calls for the same measurement succeed.
        Directory.CreateDirectory(paths.RootDirectory);
        Directory.CreateDirectory(paths.OutputDirectory);
        Directory.CreateDirectory(paths.ReportsDataDirectory);

        _logger?.LogInformation("Created measurement directory structure at {RootDirectory}", paths.RootDirectory);
        return paths;
    }

    public MeasurementPaths GetMeasurementPaths(Guid measurementId, MeasurementMode mode)
    {
        var projectRoot = ProjectRoot;
        var spiralloModuleRoot = Path.Combine(projectRoot, "Module", "Spirallo");
        // The default Guid format gives a 36-character hyphenated folder name.
        var measurementRoot = Path.Combine(spiralloModuleRoot, measurementId.ToString());

        // Only ToF gets ToF paths; Laser and any other value fall back to video paths.
        return mode switch
        {
            MeasurementMode.Laser => new VideoMeasurementPaths(projectRoot, measurementRoot),
            MeasurementMode.ToF => new TofMeasurementPaths(projectRoot, measurementRoot),
            _ => new VideoMeasurementPaths(projectRoot, measurementRoot)
        };
    }
}
