/*
 * Counts the rows of every table, or the section rows of one object type, by formatting platform
 * SQL templates given at construction. Each call opens and disposes its own connection.
 */
using System.Data.Common;
using Dapper;
using Valvaria.Project.Connection;
using Valvaria.Project.Database;
using Valvaria.Project.VxProjectBase.Factories;

namespace Valvaria.Project.VxProjectBase.Common;

/// <summary>
/// Counts rows with the platform's SQL: a query listing the tables, and count templates taking a
/// table name or a section object type as {0}.
/// </summary>
public class RecordCountProvider(
    IValvariaDbConnectionFactory connectionFactory,
    string tableListSql,
    string recordCountSqlTemplate,
    string recordCountFromSectionSqlTemplate) : IRecordCountProvider
{
    public IReadOnlyList<TableRecordCountInfo> GetRecordsCount(IDatabaseAddress databaseAddress, bool onlyNonEmpty)
    {
        using var connection = connectionFactory.CreateConnection(databaseAddress);
        connection.Open();
        var result = new List<TableRecordCountInfo>();
        // The table list is read to the end first, so its reader is closed before the count
        // queries reuse the same connection.
        foreach (var table in connection.Query<string>(tableListSql).ToList())
        {
            // Brackets quote the name, and any ']' inside it is doubled: a]b becomes [a]]b].
            var count = connection.ExecuteScalar<long>(string.Format(recordCountSqlTemplate, $"[{table.Replace("]", "]]")}]"));
            if (!onlyNonEmpty || count > 0)
            {
                result.Add(new TableRecordCountInfo(table, count));
            }
        }

        return result;
    }

    public long GetSectionRecordsCount(IDatabaseAddress databaseAddress, string objectType)
    {
        using var connection = connectionFactory.CreateConnection(databaseAddress);
        connection.Open();
        // Single quotes are doubled, e.g. O'K becomes O''K, so the value can sit inside a quoted
        // SQL literal in the template.
        return connection.ExecuteScalar<long>(string.Format(recordCountFromSectionSqlTemplate, objectType.Replace("'", "''")));
    }
}
