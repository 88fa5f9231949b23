/*
 * Maps a table name to the column holding its conflict key. Matching is exact and case-sensitive,
 * and any other name, including null, yields null.
 */
namespace Valvaria.Merger.ProjectValidationSolving.Common;
internal static class TableKeyMapping
{
    public static string? GetTableKeyColumn(string? tableName)
    {
        return tableName switch
        {
            "SECTION" => "OBJ_Key",
            "SECINSP" => "INS_PK",
            "NODE" => "OBJ_Key",
            "NODINSP" => "INS_PK",
            "PROJECT" => "PRJ_Key",
            _ => null
        };
    }
}
