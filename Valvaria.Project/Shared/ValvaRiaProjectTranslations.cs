namespace Valvaria.Project.Shared;

/// <summary>
/// Message texts of the project data-access layer.
/// </summary>
public static class ValvaRiaProjectTranslations
{
    /// <summary>{0}: the value's type.</summary>
    public static string BindParameterFailedMessage = "Cannot bind a parameter of type {0}";

    /// <summary>{0}: native method, {1}: return code, {2}: SQLite's error message.</summary>
    public static string CheckReturnCodeFailedMessage = "{0} failed with code {1}: {2}";

    /// <summary>{0}: the address.</summary>
    public static string DatabaseNotFoundMessage = "Database not found: {0}";

    /// <summary>{0}: the address.</summary>
    public static string CannotRemoveDatabaseMessage = "Cannot remove the temporary database at {0}";
}
