namespace TORLATIX.Data
{
    /// <summary>
    /// Database engines of the legacy data layer.
    /// </summary>
    public enum DatabaseType
    {
        SQLite,
        MSSQLServer
    }
}
