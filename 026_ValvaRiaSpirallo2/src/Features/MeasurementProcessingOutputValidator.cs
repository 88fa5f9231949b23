/*
 * Checks that processing produced both expected result files for a video: a cross-section file and
 * an ovality statistics file. File paths come from MeasurementPaths when one is given, otherwise
 * from the output path plus the video's base name. Checks stop at the first missing directory or
 * file, which is logged as an error and returns false.
 */
using System.IO;
using Microsoft.Extensions.Logging;
using ValvaRia.Spirallo2.Features.Interfaces;
using ValvaRia.Spirallo2.Models;

namespace ValvaRia.Spirallo2.Features;

public class MeasurementProcessingOutputValidator : IMeasurementProcessingOutputValidator
{
    private readonly ILogger<MeasurementProcessingOutputValidator> _logger;

    public MeasurementProcessingOutputValidator(ILogger<MeasurementProcessingOutputValidator> logger)
    {
        _logger = logger;
    }

    public bool ValidateOutput(string videoFileName, string outputPath, MeasurementPaths? paths)
    {
        var (crossFilePath, ovalityComputationsFilePath) = ResolveExpectedOutputFilePaths(videoFileName, outputPath, paths);
        // The directory is taken from the cross-section path, so it can differ from outputPath
        // when paths is given.
        var outputDirectory = Path.GetDirectoryName(crossFilePath)!;

        if (!Directory.Exists(outputDirectory))
        {
            _logger?.LogError("Output directory does not exist: '{OutputDirectory}'", outputDirectory);
            return false;
        }

        if (!File.Exists(crossFilePath))
        {
            _logger?.LogError("Cross-section file not found: '{CrossFilePath}'", crossFilePath);
            return false;
        }

        if (!File.Exists(ovalityComputationsFilePath))
        {
            _logger?.LogError("Ovality computations file not found: '{OvalityFilePath}'", ovalityComputationsFilePath);
            return false;
        }

        _logger?.LogInformation(
            "Processing output validated successfully. Cross: {CrossPath}, Ovality: {OvalityPath}",
            crossFilePath, ovalityComputationsFilePath);

        return true;
    }

    private static (string crossFilePath, string ovalityComputationsFilePath) ResolveExpectedOutputFilePaths(
        string videoFileName,
        string outputPath,
        MeasurementPaths? paths)
    {
        // When paths is non-null, the outputPath argument is not used at all.
        if (paths != null)
        {
            return (
                paths.GetCrossFilePath(videoFileName),
                paths.GetOvalityComputationsFilePath(videoFileName));
        }

        // For example, video "run01.avi" with outputPath "out" expects "out/run01.cross" and
        // "out/run01_cs_stats.json".
        var outputFileName = Path.GetFileNameWithoutExtension(videoFileName);
        return (
            Path.Combine(outputPath, outputFileName + ".cross"),
            Path.Combine(outputPath, outputFileName + "_cs_stats.json"));
    }
}
