namespace TORLATIX.Data
{
    /// <summary>
    /// A legacy connection: the engine and its provider-specific connection string.
    /// </summary>
    public class ConnectionInfo
    {
        public ConnectionInfo(DatabaseType databaseType)
        {
            DatabaseType = databaseType;
        }

        public DatabaseType DatabaseType { get; }

        public string? ConnectionString { get; set; }
    }
}
