using System;
using ValvaRia.Spirallo2.Models;

namespace ValvaRia.Spirallo2.Features.Interfaces;

/// <summary>
/// Validates processing feature output after WAIT_FOR_FINISHED.
/// Checks for processing error reports and missing expected MP4 output.
/// </summary>
public interface IMeasurementProcessingOutputValidator
{
    /// <summary>
    /// Returns false when processing reported an error or the expected MP4 is missing in
    /// outputPath.
    /// </summary>
    bool ValidateOutput(String videoFileName, String outputPath, MeasurementPaths paths);
}
