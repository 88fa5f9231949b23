/*
 * Keeps the application's folders under V9DataStructure.RootFolder\ValvaRiaDraw and reads and
 * writes ApplicationSettings as XML in Config\Settings.xml. The static constructor creates Config
 * and Logs before any member is used, but Temp is not created here. Loading, saving and directory
 * creation catch exceptions and log them through NLog instead of throwing, and LoadSettings
 * returns null on any failure.
 */
using System.IO;
using System.Xml.Serialization;
using TORLATIX.Core.LOGIC;
using NLog;

namespace ValvaRia.Draw.ViewModel
{
    /// <summary>
    /// Owns the on-disk layout under V9DataStructure.RootFolder\ValvaRiaDraw: Config, Logs and
    /// Temp.
    /// </summary>
    internal static class SettingsManager
    {
        private static readonly Logger m_log = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Paths are combined once, when the type initializes, from the value RootFolder has at
        /// that moment.
        /// </summary>
        static readonly string m_rootDirectory = System.IO.Path.Combine(V9DataStructure.RootFolder, "ValvaRiaDraw");
        static readonly string m_settingsDirectory = System.IO.Path.Combine(m_rootDirectory, "Config");
        static readonly string m_logsDirectory = System.IO.Path.Combine(m_rootDirectory, "Logs");
        static readonly string m_tempDirectory = System.IO.Path.Combine(m_rootDirectory, "Temp");

        //--Old Version settings files
        static readonly string SETTINGS_INI_FILE = System.IO.Path.Combine(m_rootDirectory, "ini", "ValvaRiaDraw.ini");

        /// <summary>
        /// Creation failures are only logged, so a later load or save can still fail on a missing
        /// Config folder.
        /// </summary>
        static SettingsManager()
        {
            EnsureDirectoryExists(m_settingsDirectory);
            EnsureDirectoryExists(m_logsDirectory);
        }
        public static string SettingsFileName
        {
            get { return System.IO.Path.Combine(m_settingsDirectory, "Settings.xml"); }
        }

        /// <summary>
        /// Returns null when the file is missing, unreadable or not valid ApplicationSettings XML,
        /// so callers must handle null.
        /// </summary>
        public static ApplicationSettings LoadSettings()
        {
            try
            {
                XmlSerializer x = new XmlSerializer(typeof(ApplicationSettings));
                using (FileStream fs = new FileStream(SettingsFileName, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    return (ApplicationSettings)x.Deserialize(fs);
                }
            }
            catch (System.Exception e)
            {
                m_log.Error(e, "Exception while loading settings.");
            }

            return null;
        }

        public static void SaveSettings(ApplicationSettings settings)
        {
            try
            {
                XmlSerializer x = new XmlSerializer(typeof(ApplicationSettings));
                // FileMode.Create replaces any existing Settings.xml; FileShare.None keeps other
                // opens out until writing ends.
                using (FileStream fs = new FileStream(SettingsFileName, FileMode.Create, FileAccess.Write, FileShare.None))
                {
                    x.Serialize(fs, settings);
                }
            }
            catch (System.Exception e)
            {
                m_log.Error(e, "Exception while saving settings.");
            }
        }

        static void EnsureDirectoryExists(string path)
        {
            try
            {
                // DirectoryInfo.Create also creates any missing parent folders.
                DirectoryInfo di = new DirectoryInfo(path);
                if (!di.Exists)
                {
                    di.Create();
                }

            }
            catch(System.Exception ex)
            {
                m_log.Error(ex, "Exception while saving settings.");
            }
        }

        public static string LogsDirectory
        {
            get { return m_logsDirectory; }
        }

        #region Temp Directory

        /// <summary>
        /// Clears Temp but keeps the folder itself: top-level files first, then each subfolder
        /// recursively; a failure on one entry is logged and the loop goes on with the next.
        /// </summary>
        public static void EmptyTempFolder()
        {
            DirectoryInfo directory = new DirectoryInfo(m_tempDirectory);

            if (!directory.Exists)
                return;

            foreach (FileInfo file in directory.GetFiles())
            {
                try
                {
                    file.Delete();
                }
                catch (System.Exception e)
                {
                    m_log.Error(e, "Exception while deleting file from temp folder.");
                }
            }
            foreach (DirectoryInfo subDir in directory.GetDirectories())
            {
                try
                {
                    subDir.Delete(true);
                }
                catch (System.Exception e)
                {
                    m_log.Error(e, "Exception while deleting directory from temp folder.");
                }
            }
        }

        #endregion
    }
}
