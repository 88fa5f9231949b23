using System.Data;
using System.Data.Common;
using Microsoft.Data.Sqlite;

namespace CalveFen.Api.DataServices.DatabaseReader;

/// <summary>
/// Reads the "Tables" and "Columns" schema collections. Microsoft.Data.Sqlite serves only the
/// MetaDataCollections and ReservedWords collections, so for SQLite both are read from
/// sqlite_master and pragma_table_info into the column names the other providers use
/// (TABLE_NAME, TABLE_TYPE, COLUMN_NAME, ORDINAL_POSITION, DATA_TYPE). Other providers answer
/// through their own GetSchema.
/// </summary>
internal static class DbSchemaCollections
{
    private const string SQLITE_TABLES =
        "SELECT name AS TABLE_NAME, CASE WHEN name LIKE 'sqlite\\_%' ESCAPE '\\' THEN 'SYSTEM_TABLE' ELSE type END AS TABLE_TYPE " +
        "FROM sqlite_master WHERE type IN ('table', 'view') ORDER BY name";

    private const string SQLITE_COLUMNS =
        "SELECT m.name AS TABLE_NAME, p.name AS COLUMN_NAME, p.cid + 1 AS ORDINAL_POSITION, p.type AS DATA_TYPE " +
        "FROM sqlite_master AS m JOIN pragma_table_info(m.name) AS p " +
        "WHERE m.type IN ('table', 'view') AND m.name NOT LIKE 'sqlite\\_%' ESCAPE '\\' ORDER BY m.name, p.cid";

    public static DataTable GetSchema(DbConnection connection, string collectionName)
    {
        if (connection is not SqliteConnection)
        {
            return connection.GetSchema(collectionName);
        }

        string commandText = collectionName switch
        {
            "Tables" => SQLITE_TABLES,
            "Columns" => SQLITE_COLUMNS,
            _ => null
        };

        if (commandText == null)
        {
            return connection.GetSchema(collectionName);
        }

        using var command = connection.CreateCommand();
        command.CommandText = commandText;

        using var reader = command.ExecuteReader();
        var table = new DataTable(collectionName);
        table.Load(reader);
        return table;
    }
}
