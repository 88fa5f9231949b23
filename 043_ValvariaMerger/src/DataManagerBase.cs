/*
 * Keeps the sort order columns in a project's user database stable while rows are merged in, using
 * a map from table name to the column and a number. GetCurrentSortOrdersAsync fills that map with
 * each table's current maximum. SaveSortOrdersAsync marks the existing rows by making their values
 * negative. RenumberSortOrdersAsync then shifts the remaining positive values past that number and
 * turns the negative values back to positive.
 */
using System.Data.Common;
using Valvaria.Project;

namespace Valvaria.Merger;

internal abstract class DataManagerBase
{
    public abstract Task CopyProjectAsync(
        IBulkCopy bulkCopy,
        IValvariaProject sourceProject,
        IValvariaProject temporaryProject,
        CancellationToken token,
        int? orderNumber = null,
        bool copyRelevantColumnsOnly = false);

    /// <summary>
    /// The number in each map entry is not used here; only table and column names are.
    /// </summary>
    public async Task SaveSortOrdersAsync(IValvariaProject project, Dictionary<string, (string, int)> tableSortOrders, CancellationToken token)
    {
        using var connection = project.UserDatabase.CreateConnection();

        await connection.OpenAsync(token);

        foreach (var (tableName, (column, _)) in tableSortOrders)
        {
            // all entries that have a null value are set to 1
            string query = $"UPDATE {tableName} SET {column} = 1 WHERE {column} IS NULL;";
            // Both statements go to the database in one ExecuteAsync call, separated by a line
            // break.
            query += "\r\n";

            // all positive entries are reversed, negative entries show the true sort order
            query += $"UPDATE {tableName} SET {column} = ({column} * -1);";

            await project.UserDatabase.ExecuteAsync(connection, query, token);
        }

        await connection.CloseAsync();
    }

    /// <summary>
    /// Example with offset 3: saved values -1, -2, -3 and new rows 1, 2 become 1, 2, 3 and 4, 5, so
    /// the saved rows keep their order ahead of the new ones.
    /// </summary>
    public async Task RenumberSortOrdersAsync(IValvariaProject project, Dictionary<string, (string, int)> tableSortOrders, CancellationToken token)
    {
        using var connection = project.UserDatabase.CreateConnection();

        await connection.OpenAsync(token);

        foreach (var tableAndColumnName in tableSortOrders)
        {
            string tableName = tableAndColumnName.Key;
            var (column, numberOfChangedEntries) = tableAndColumnName.Value;

            // all positive entries are moved by the offset (number of changed rows) to move them all below the saved (negative) ones
            string query = $"UPDATE {tableName} SET {column} = ({column} + {numberOfChangedEntries}) WHERE {column} > 0;";
            query += "\r\n";

            // all negative entries are reversed back to a positiv number
            query += $"UPDATE {tableName} SET {column} = {column} * -1 WHERE {column} < 0;";

            await project.UserDatabase.ExecuteAsync(connection, query, token);
        }

        await connection.CloseAsync();
    }

    /// <summary>
    /// Only SECTION and NODE are read, each with its OBJ_SortOrder column.
    /// </summary>
    internal async Task<Dictionary<string, (string, int)>> GetCurrentSortOrdersAsync(IValvariaProject targetProject, CancellationToken token)
    {
        (string table, string column)[] tablesAndColumns =
        [
            ("SECTION", "OBJ_SortOrder"),
            ("NODE", "OBJ_SortOrder"),
        ];

        IDatabaseHandler database = targetProject.UserDatabase;
        var result = new Dictionary<string, (string, int)>();
        using DbConnection connection = database.CreateConnection();

        await connection.OpenAsync(token);

        foreach ((string table, string column) in tablesAndColumns)
        {
            // The largest current value becomes the offset that RenumberSortOrdersAsync adds to
            // positive entries.
            int maxSortOrder = await database.ExecuteScalarAsync<int>(connection, $"SELECT MAX({column}) FROM {table}", null, token);
            result[table] = new(column, maxSortOrder);
        }

        await connection.CloseAsync();

        return result;
    }
}
