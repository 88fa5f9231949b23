namespace TORLATIX.Data
{
    /// <summary>
    /// Database engines of the legacy data layer.
    /// </summary>
    public enum DatabaseType
    {
        SQLite,
        MSSQLServer,
        /// <summary>Access file (.mdb) over the Jet OLE DB provider.</summary>
        Access,
        /// <summary>Access file (.accdb) over the ACE OLE DB provider.</summary>
        Access2007,
        /// <summary>SQL Server Express instance.</summary>
        Express,
        /// <summary>SQL Server Compact 4.0 file (.sdf).</summary>
        SqlCe40,
        /// <summary>The converter's name for SQLite.</summary>
        SqlLite = SQLite,
        /// <summary>The converter's name for a full SQL Server.</summary>
        Standard = MSSQLServer
    }

    /// <summary>
    /// How a connection logs in: not at all (file databases), with the Windows account, or with a
    /// login name and password.
    /// </summary>
    public enum AuthenticationType
    {
        NotApplicable,
        WindowsAuthentication,
        UseLoginID
    }
}
