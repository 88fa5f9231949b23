namespace Valvaria.Project.Tables.Constants.Common;

/// <summary>
/// Names of project tables.
/// </summary>
public static class Table
{
    public const string SECTION = "SECTION";
}
