using System.Data;
using Valvaria.Project.Database;

namespace Valvaria.Project;

/// <summary>
/// Fast row copy into one table of an open target connection.
/// </summary>
public interface IBulkCopy
{
    /// <summary>
    /// Sets the target connection up for bulk loading.
    /// </summary>
    void Prepare(IDbConnection connection);

    /// <summary>
    /// Inserts every row of the reader into the table; the reader's fields are in the order of columns.
    /// </summary>
    Task CopyAsync(TableModel tableModel, IReadOnlyList<string> columns, IDataReader dataReader, IDbConnection connection, CancellationToken token);
}
