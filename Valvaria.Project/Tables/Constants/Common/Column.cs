namespace Valvaria.Project.Tables.Constants.Common;

/// <summary>
/// Names of project table columns.
/// </summary>
public static class Column
{
    /// <summary>Primary key of the asset tables (SECTION, NODE).</summary>
    public const string OBJ_PK = "OBJ_PK";

    /// <summary>SECTION: its upstream node.</summary>
    public const string OBJ_FromNode_REF = "OBJ_FromNode_REF";

    /// <summary>SECTION: its downstream node.</summary>
    public const string OBJ_ToNode_REF = "OBJ_ToNode_REF";
}
