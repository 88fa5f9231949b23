using ValvaRia.Spirallo2.Models;

namespace ValvaRia.Spirallo2.Features.Interfaces;

/// <summary>
/// Service for creating and managing measurement directory structures.
/// Module root is configured per-machine via PathUtil built from MQTT moduleId + paths.json.
/// </summary>
public interface IMeasurementDirectoryService
{
    /// <summary>
    /// The module root directory (C:\ValvaRia\ValvaRiaData\Measurement\LC).
    /// Contains log/ and Defects/ folders that are NOT part of the ISYBAU structure.
    /// </summary>
    String SpiralloModuleRoot { get; }

    /// <summary>
    /// Creates the directory structure for a measurement under DefectStructureXML.
    /// Structure: DefectStructureXML\{idClass}\{sizeClass}\{measurementId}\
    /// Also creates DamageVideo\ with a processing subdirectory.
    /// </summary>
    /// <param name="measurementId">The measurement identifier (used as folder name).</param>
    /// <returns>Paths object containing all created directory paths.</returns>
    MeasurementPaths CreateMeasurementDirectoryStructure(Guid measurementId, MeasurementMode mode);

    /// <summary>
    /// Gets the measurement paths without creating directories.
    /// </summary>
    MeasurementPaths GetMeasurementPaths(Guid measurementId, MeasurementMode mode);
}
