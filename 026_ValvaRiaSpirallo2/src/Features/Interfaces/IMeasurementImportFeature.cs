using ValvaRia.Spirallo2.Models;

namespace ValvaRia.Spirallo2.Features.Interfaces;

/// <summary>
/// Feature interface for importing measurement files.
/// </summary>
public interface IMeasurementImportFeature
{
    /// <summary>
    /// Imports a measurement file to the appropriate location.
    /// </summary>
    /// <param name="selectedFilePath">Path to the selected file.</param>
    /// <param name="measurement">Measurement to update with file paths.</param>
    /// <returns>Import operation result.</returns>
    Task<MeasurementImportResult> ImportAsync(string selectedFilePath, Measurement measurement);
}
