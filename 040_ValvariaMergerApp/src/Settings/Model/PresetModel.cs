using System;
using Valvaria.Project.Connection;

namespace Valvaria.Merger.App.Settings.Model
{
    /// <summary>
    /// A saved connection preset as stored in the settings file. The password is kept encrypted.
    /// </summary>
    public class PresetModel
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
        public bool IsSourceDatabasePreset { get; set; }
        public DatabaseType DatabaseType { get; set; }
        public string ProjectName { get; set; }
        public string ProjectPath { get; set; }
        public bool CanOverwriteProjectData { get; set; }
        public string ServerName { get; set; }
        public string ServiceName { get; set; }
        public string Username { get; set; }
        public string EncryptedPassword { get; set; }
        public string DatabaseName { get; set; }
    }
}
