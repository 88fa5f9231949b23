namespace CalveFen.Api.FeatureInterfaces.Types;

/// <summary>
/// Represents information about a data connection.
/// </summary>
[ApiDataContract]
public sealed class DataConnectionInfo : IDataConnectionInfo
{
    /// <summary>
    /// Gets or sets the database type.
    /// </summary>
    [ApiDataMember(1)]
    public DatabaseType DatabaseType { get; set; }

    /// <summary>
    /// Gets or sets the datasource.
    /// </summary>
    [ApiDataMember(2)]
    public string Datasource { get; set; }
    
    /// <summary>
    /// Gets or sets the database name.
    /// </summary>
    [ApiDataMember(3)]
    public string DatabaseName { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether integrated security is used.
    /// </summary>
    [ApiDataMember(4)]
    public bool UseIntegratedSecurity { get; set; }

    /// <summary>
    /// Gets or sets the username.
    /// </summary>
    [ApiDataMember(5)]
    public string UserName { get; set; }

    /// <summary>
    /// Gets or sets the password.
    /// </summary>
    [ApiDataMember(6)]
    public string Password { get; set; }

    /// <summary>
    /// Validates the connection information.
    /// </summary>
    /// <param name="message">When this method returns, contains a validation error message if validation fails; otherwise, an empty string.</param>
    /// <returns>True if the connection information is valid; otherwise, false.</returns>
    public bool IsValid(out string message)
    {
        // Checks run in order and stop at the first failure, so only one message is reported even
        // when several fields are missing.
        if (DatabaseType == DatabaseType.Unknown)
        {
            message = "DatabaseType is required.";
            return false;
        }

        // Whitespace-only values count as missing, same as null or empty.
        if (string.IsNullOrWhiteSpace(Datasource))
        {
            message = "Datasource is required.";
            return false;
        }

        // SQLite doesn't need authentication - the file is the database
        // Only SQL Server requires authentication when not using integrated security
        if (!UseIntegratedSecurity && DatabaseType == DatabaseType.SqlServer)
        {
            // Reached only for SQL Server without integrated security; other database types skip
            // credentials entirely.
            if (string.IsNullOrWhiteSpace(UserName))
            {
                message = "UserName is required when not using integrated security.";
                return false;
            }

            if (string.IsNullOrWhiteSpace(Password))
            {
                message = "Password is required when not using integrated security.";
                return false;
            }
        }

        // Success always leaves message as an empty string, never null.
        message = string.Empty;
        return true;
    }
}
