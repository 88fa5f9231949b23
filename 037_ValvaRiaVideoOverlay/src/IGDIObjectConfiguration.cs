using System;

namespace ValvaRia.VideoOverlay
{
    /// <summary>
    /// Configuration interface for GDI objects (ViewDirection, Arrow, Crosshair, etc.)
    /// </summary>
    public interface IGDIObjectConfiguration
    {
        /// <summary>
        /// Gets an integer value from configuration.
        /// </summary>
        /// <param name="section">Section name (GDIViewDirection, GDIArrow, etc.)</param>
        /// <param name="key">Key name within the section</param>
        /// <param name="defaultValue">Default value if not found</param>
        /// <returns>Integer value from config or default</returns>
        int GetInt(string section, string key, int defaultValue);

        /// <summary>
        /// Gets a float value from configuration.
        /// </summary>
        float GetFloat(string section, string key, float defaultValue);

        /// <summary>
        /// Gets a boolean value from configuration.
        /// </summary>
        bool GetBool(string section, string key, bool defaultValue);

        /// <summary>
        /// Gets a string value from configuration.
        /// </summary>
        string GetString(string section, string key, string defaultValue);

        /// <summary>
        /// Gets all section names from configuration, optionally sorted.
        /// </summary>
        /// <param name="sorted">Whether to return sorted names</param>
        /// <returns>Array of section names</returns>
        string[] GetSectionNames(bool sorted);

        /// <summary>
        /// Sets an integer value in configuration.
        /// </summary>
        void Set(string section, string key, int value);

        /// <summary>
        /// Sets a float value in configuration.
        /// </summary>
        void Set(string section, string key, float value);

        /// <summary>
        /// Sets a boolean value in configuration.
        /// </summary>
        void Set(string section, string key, bool value);

        /// <summary>
        /// Sets a string value in configuration.
        /// </summary>
        void Set(string section, string key, string value);
    }
}
