using ValvaRia.Spirallo2.Models;

namespace ValvaRia.Spirallo2.Providers.Interfaces
{
    /// <summary>
    /// Interface for creating and managing smoothing configuration files
    /// </summary>
    public interface ISmoothingConfigProvider
    {
        /// <summary>
        /// Creates a smoothing configuration file with ignored angular ranges
        /// </summary>
        /// <param name="paths">The paths (special & general) for the measurement</param>
        /// <param name="ignoredAngles">List of ignored angular ranges</param>
        /// <returns>Full path to the created smoothing config file</returns>
        string CreateSmoothingConfigFile(MeasurementPaths paths, List<AngularRange> ignoredAngles);
        
        /// <summary>
        /// Gets the path to the smoothing config file for a measurement
        /// </summary>
        /// <param name="paths">The paths (special & general) for the measurement</param>
        /// <returns>Full path to the smoothing config file</returns>
        string GetSmoothingConfigFilePath(MeasurementPaths paths);
        
        /// <summary>
        /// Loads smoothing configuration from a file
        /// </summary>
        /// <param name="paths">The paths (special & general) for the measurement</param>
        /// <returns>SmoothingConfig object, or null if file doesn't exist</returns>
        SmoothingConfig? LoadSmoothingConfig(MeasurementPaths paths);
        
        /// <summary>
        /// Loads smoothing configuration from a file path
        /// </summary>
        /// <param name="configFilePath">Full path to the smoothing config file</param>
        /// <returns>SmoothingConfig object, or null if file doesn't exist or is invalid</returns>
        SmoothingConfig? LoadSmoothingConfig(string configFilePath);
        
        /// <summary>
        /// Deletes the smoothing configuration file if it exists
        /// </summary>
        /// <param name="paths">The paths (special & general) for the measurement</param>
        void DeleteSmoothingConfigFile(MeasurementPaths paths);
    }
}
