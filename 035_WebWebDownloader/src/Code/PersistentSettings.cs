/*
 * Holds the application settings as a single lazily built instance. The first read of Instance
 * picks a settings folder by platform, creates it, and loads DownloadDirectory from a JSON config
 * file. If that file is missing or fails to load, a default directory is set and written out at
 * once. SaveSettings writes the current DownloadDirectory back in the SettingsObject shape.
 */
using System;
using System.IO;
using System.Text;
using System.Text.Json;
using Web.ModernWebDownloader.Model;

namespace Web.WebDownloader.Code
{
    public class PersistentSettings
    {
        private string _settingsFilePath;
        private static PersistentSettings _instance;
        public string DownloadDirectory { get; set; }

        private PersistentSettings() { }

        /// <summary>
        /// InitializeSettings runs once, when the first caller reads Instance; later reads return
        /// the same object.
        /// </summary>
        public static PersistentSettings Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new PersistentSettings();

                    _instance.InitializeSettings();
                }
                return _instance;
            }
        }

        #region public methods 
        public void SaveSettings()
        {
            try
            {
                // Any exception from serializing or writing is swallowed, so the caller gets no
                // signal when the settings did not reach disk.
                System.IO.File.WriteAllText(_settingsFilePath,
                    JsonSerializer.Serialize(new SettingsObject { DownloadDirectory = this.DownloadDirectory },
                    DownloaderJsonSerializerContext.Default.SettingsObject), Encoding.UTF8);
            }
            catch (Exception)
            {
            }
        }
        #endregion

        #region private methods 
        private void InitializeSettings()
        {
            // Get the directory path for the settings file
            var pathToWriteInto = OperatingSystem.IsWindows() ? "C:\\Users\\Public\\Documents\\TORLATIX\\WebDownloader" : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData, Environment.SpecialFolderOption.Create), "TORLATIX", "WebDownloader");

            // Errors creating the folder are ignored here, and a missing folder then makes the
            // later load or save fail instead.
            CreateSettingsDiectory(pathToWriteInto);
            _settingsFilePath = System.IO.Path.Combine(pathToWriteInto, "WebDownloader.config");

            if (System.IO.File.Exists(_settingsFilePath))
            {
                // An unreadable file or invalid JSON sends control to the defaults, which also
                // overwrite the bad file.
                try { LoadSettings(); }
                catch (Exception)
                {
                    CreateAndSaveSettings();
                }
            }
            else
                CreateAndSaveSettings();
        }

        private void CreateSettingsDiectory(string pathToWriteInto)
        {
            try
            {
                if (!Directory.Exists(pathToWriteInto))
                {
                    Directory.CreateDirectory(pathToWriteInto);
                }
            }
            catch (Exception)
            {
            }
        }

        private void LoadSettings()
        {
            var json = System.IO.File.ReadAllText(_settingsFilePath, Encoding.UTF8);
            var settings = JsonSerializer.Deserialize<SettingsObject>(json, DownloaderJsonSerializerContext.Default.SettingsObject);
            // A file holding the JSON value null loads without error and leaves DownloadDirectory
            // null, with no default applied.
            this.DownloadDirectory = settings?.DownloadDirectory;
        }

        private void CreateAndSaveSettings()
        {
            // On platforms other than Windows, the default folder sits under the user profile
            // directory.
            DownloadDirectory = OperatingSystem.IsWindows() ? @"C:\ValvaRia_Projects" : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "ValvaRia_Projects");
            SaveSettings();
        }
        #endregion
    }

    /// <summary>
    /// The shape that is serialized to and from the config file; only DownloadDirectory is stored.
    /// </summary>
    public class SettingsObject
    {
        public string DownloadDirectory { get; set; }
    }
}
