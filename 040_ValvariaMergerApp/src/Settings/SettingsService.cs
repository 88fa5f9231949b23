using System;
using System.IO;
using System.Text.Json;
using System.Text.Json.Serialization;
using Valvaria.Merger.App.Settings.Model;

namespace Valvaria.Merger.Settings
{
    /// <summary>
    /// Reads and writes the settings file (JSON). Get returns a fresh copy each time, so a caller changes
    /// its copy and hands it back with Set; calls from several threads are serialised.
    /// </summary>
    public class SettingsService
    {
        private static readonly JsonSerializerOptions JsonOptions = new JsonSerializerOptions
        {
            WriteIndented = true,
            Converters = { new JsonStringEnumConverter() }
        };

        private readonly object _lock = new object();

        public SettingsService()
            : this(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "ValvaRia.Merger", "settings.json"))
        {
        }

        public SettingsService(string filePath)
        {
            FilePath = filePath;
        }

        public string FilePath { get; }

        /// <summary>
        /// A missing or unreadable file gives the default settings.
        /// </summary>
        public SettingsModel Get()
        {
            lock (_lock)
            {
                if (!File.Exists(FilePath))
                    return new SettingsModel();
                try
                {
                    return JsonSerializer.Deserialize<SettingsModel>(File.ReadAllText(FilePath), JsonOptions) ?? new SettingsModel();
                }
                catch (JsonException)
                {
                    return new SettingsModel();
                }
            }
        }

        /// <summary>
        /// Writes to a temporary file first and then replaces the settings file, so a failed write
        /// leaves the previous settings intact.
        /// </summary>
        public void Set(SettingsModel settings)
        {
            lock (_lock)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(FilePath)));
                string temporary = FilePath + ".tmp";
                File.WriteAllText(temporary, JsonSerializer.Serialize(settings ?? new SettingsModel(), JsonOptions));
                File.Move(temporary, FilePath, overwrite: true);
            }
        }
    }
}
