using System;
using System.IO;

namespace ValvaRia.Backup
{
    /// <summary>
    /// Copies a project's database files aside before they are overwritten.
    /// </summary>
    public static class BackupDatabase
    {
        public const string BackupFolderName = "Backup";

        /// <summary>
        /// Copies the database file at path, or every database file (*.db3, *.db, *.sdf) of the folder at
        /// path and of its DB subfolder, into a time-stamped folder under Backup next to them. Returns
        /// that folder, or null when there was nothing to back up. A label is added to the folder name.
        /// </summary>
        public static string MakeBackup(string path, string label = null)
        {
            if (string.IsNullOrWhiteSpace(path))
                return null;

            string[] files;
            string baseFolder;
            if (File.Exists(path))
            {
                files = new[] { path };
                baseFolder = Path.GetDirectoryName(Path.GetFullPath(path));
            }
            else if (Directory.Exists(path))
            {
                baseFolder = path;
                string databaseFolder = Path.Combine(path, "DB");
                files = FindDatabaseFiles(path);
                if (Directory.Exists(databaseFolder))
                    files = [.. files, .. FindDatabaseFiles(databaseFolder)];
            }
            else
            {
                return null;
            }

            if (files.Length == 0)
                return null;

            string folderName = DateTime.Now.ToString("yyyyMMdd_HHmmss");
            if (!string.IsNullOrWhiteSpace(label))
                folderName += "_" + string.Join("_", label.Split(Path.GetInvalidFileNameChars()));
            string target = Path.Combine(baseFolder, BackupFolderName, folderName);
            Directory.CreateDirectory(target);
            foreach (string file in files)
                File.Copy(file, Path.Combine(target, Path.GetFileName(file)), overwrite: true);
            return target;
        }

        private static string[] FindDatabaseFiles(string folder)
        {
            var result = new System.Collections.Generic.List<string>();
            foreach (string pattern in new[] { "*.db3", "*.db", "*.sdf" })
                result.AddRange(Directory.GetFiles(folder, pattern));
            return result.ToArray();
        }
    }
}
