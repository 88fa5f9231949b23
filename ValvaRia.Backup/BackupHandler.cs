using System;
using System.Collections.Generic;

namespace ValvaRia.Backup
{
    /// <summary>
    /// Backs up a project's database files before a change is written to them. Each project and
    /// reason (e.g. the section being measured) is backed up once per handler, so a series of writes
    /// for the same reason keeps the state from before the first one.
    /// </summary>
    public class BackupHandler
    {
        private readonly HashSet<string> _done = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Copies the database files of the project folder (or the database file) at projectPath into
        /// its Backup folder, in a folder named after the time and the reason. Returns that folder, or
        /// null when this project and reason were already backed up or there was nothing to copy.
        /// </summary>
        public string Backup(string projectPath, string reason)
        {
            if (string.IsNullOrWhiteSpace(projectPath) || !_done.Add(projectPath + "|" + reason))
                return null;

            return BackupDatabase.MakeBackup(projectPath, reason);
        }
    }
}
