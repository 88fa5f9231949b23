using System.Data;
using System.Globalization;

using SQLitePCL;

using Valvaria.Project.Database;
using Valvaria.Project.Shared;

namespace Valvaria.Project.VxSqLite;

public class BulkCopy : IBulkCopy
{
    /// <summary>
    /// Rows per transaction. The outer loop repeats only while a batch comes back full, so 12000
    /// rows are written as batches of 5000, 5000 and 2000.
    /// </summary>
    private static readonly int BatchSize = 5000;

    public void Prepare(IDbConnection connection)
    {
        // With synchronous off, SQLite no longer waits for data to reach disk, and with the
        // journal in memory a crash can leave the file inconsistent. Exclusive locking mode keeps
        // locks once taken, and disabling foreign keys lets tables be filled in any order.
        ExecuteSql(connection, "PRAGMA synchronous=OFF;");
        ExecuteSql(connection, "PRAGMA count_changes=OFF;");
        ExecuteSql(connection, "PRAGMA journal_mode=MEMORY;");
        ExecuteSql(connection, "PRAGMA temp_store=MEMORY;");
        ExecuteSql(connection, "PRAGMA locking_mode=EXCLUSIVE;");
        ExecuteSql(connection, "PRAGMA foreign_keys=OFF;");
    }

    public Task CopyAsync(TableModel tableModel, IReadOnlyList<string> columns, IDataReader dataReader, IDbConnection connection, CancellationToken token)
    {
        // Only a Microsoft.Data.Sqlite connection has the native handle used here; any other
        // IDbConnection makes the cast yield null and this line throws.
        var nativeConnection = (connection as Microsoft.Data.Sqlite.SqliteConnection)!.Handle;

        // The table name is bracket-quoted with any ']' doubled, while column names are joined
        // exactly as given. For table "A]B" and columns x and y this yields INSERT INTO [A]]B]
        // (x,y) VALUES (?,?).
        var insertStmt = $"INSERT INTO [{tableModel.Name.Replace("]", "]]")}] ({string.Join(",", columns)}) VALUES ({string.Join(",", columns.Select(_=>"?"))})";

        var rowCounter = 0;

        do
        {
            using var transaction = connection.BeginTransaction();
            // The statement is prepared inside each batch's transaction and finalized at the end
            // of that batch, so each batch owns its own native statement.
            CheckReturnCode(raw.sqlite3_prepare_v2(nativeConnection, insertStmt, out var stmt), nativeConnection, nameof(raw.sqlite3_prepare_v2));

            rowCounter = 0;

            // The batch-size test comes before Read, so when a batch is full no reader row is
            // consumed and lost; that row starts the next batch.
            while (rowCounter < BatchSize && dataReader.Read())
            {
                token.ThrowIfCancellationRequested();

                rowCounter++;

                // Binding is positional over FieldCount, and SQLite parameter indexes start at 1,
                // so reader field i must match columns[i] and the reader must have exactly as many
                // fields as there are columns.
                for (var i = 0; i < dataReader.FieldCount; i++)
                {
                    var value = dataReader[i];
                    BindParameter(nativeConnection, stmt, i + 1, value);
                }

                // An INSERT step finishes with SQLITE_DONE, which CheckReturnCode accepts.
                // Resetting the statement lets it run again with the next row's bindings, and
                // every field is rebound, so no value carries over.
                CheckReturnCode(raw.sqlite3_step(stmt), nativeConnection, nameof(raw.sqlite3_step));
                CheckReturnCode(raw.sqlite3_reset(stmt), nativeConnection, nameof(raw.sqlite3_reset));
            }

            CheckReturnCode(raw.sqlite3_finalize(stmt), nativeConnection, nameof(raw.sqlite3_finalize));

            // A batch ends empty when the reader holds no rows or an exact multiple of 5000. In
            // that case the transaction is disposed without a commit, and nothing was inserted in
            // it.
            if (rowCounter > 0)
            {
                transaction.Commit();
            }

        } while (rowCounter == BatchSize);

        // All the work above runs synchronously on the calling thread; cancellation shows up as an
        // OperationCanceledException thrown between rows, and the open batch's transaction is then
        // disposed without a commit.
        return Task.CompletedTask;
    }



    /// <summary>
    /// Maps a .NET value to a native bind call. Null and DBNull bind NULL, bool binds as 0 or 1,
    /// and decimal is converted to double, so digits beyond double precision are lost. A DateTime
    /// is written as text in the form 2024-01-31 13:05:09, dropping fractions of a second and the
    /// kind. A Guid, or any string that parses as one, is written as lowercase text in the
    /// hyphenated D form, so "{ABC…}" loses its braces. Types not listed, such as short or float,
    /// throw.
    /// </summary>
    private static void BindParameter(sqlite3 db3, sqlite3_stmt st, int index, object value)
    {
        if (value == null || value == DBNull.Value)
        {
            CheckReturnCode(raw.sqlite3_bind_null(st, index), db3, "sqlite3_bind_null");
            return;
        }

        switch (value)
        {
            case int intValue:
                CheckReturnCode(raw.sqlite3_bind_int(st, index, intValue), db3, "sqlite3_bind_int");
                break;
            case long longValue:
                CheckReturnCode(raw.sqlite3_bind_int64(st, index, longValue), db3, "sqlite3_bind_int64");
                break;
            case byte[] blobValue:
                CheckReturnCode(raw.sqlite3_bind_blob(st, index, blobValue), db3, "sqlite3_bind_blob");
                break;
            case Guid guidValue:
                {
                    var guidStringValue = guidValue.ToString("D", CultureInfo.InvariantCulture).ToLowerInvariant();
                    CheckReturnCode(raw.sqlite3_bind_text(st, index, guidStringValue), db3, "sqlite3_bind_text");
                    break;
                }
            case string stringValue:
                {
                    if (Guid.TryParse(stringValue, out var guidValue))
                    {
                        var formattedGuid = guidValue.ToString("D", CultureInfo.InvariantCulture).ToLowerInvariant();
                        CheckReturnCode(raw.sqlite3_bind_text(st, index, formattedGuid), db3, "sqlite3_bind_text");
                    }
                    else
                    {
                        CheckReturnCode(raw.sqlite3_bind_text(st, index, stringValue), db3, "sqlite3_bind_text");
                    }

                    break;
                }
            case decimal decimalValue:
                CheckReturnCode(raw.sqlite3_bind_double(st, index, (double)decimalValue), db3, "sqlite3_bind_double");
                break;
            case double doubleValue:
                CheckReturnCode(raw.sqlite3_bind_double(st, index, doubleValue), db3, "sqlite3_bind_double");
                break;
            case DateTime dateTimeValue:
                {
                    var formattedDate = dateTimeValue.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
                    CheckReturnCode(raw.sqlite3_bind_text(st, index, formattedDate), db3, "sqlite3_bind_text");
                    break;
                }
            case bool boolValue:
                var boolInt = boolValue ? 1 : 0;
                CheckReturnCode(raw.sqlite3_bind_int(st, index, boolInt), db3, "sqlite3_bind_int");
                break;
            default:
                throw new InvalidOperationException(string.Format(ValvaRiaProjectTranslations.BindParameterFailedMessage, value.GetType()));
        }
    }

    /// <summary>
    /// SQLITE_OK and SQLITE_DONE pass silently. Any other code throws, with the message built from
    /// the native method name, the numeric code and sqlite3_errmsg read from the connection.
    /// </summary>
    private static void CheckReturnCode(int result, sqlite3 db, string method)
    {
        switch (result)
        {
            case raw.SQLITE_OK:
            case raw.SQLITE_DONE:
                break;
            default:
                {
                    var extendedErrorMessage = raw.sqlite3_errmsg(db).utf8_to_string();
                    throw new InvalidOperationException(string.Format(ValvaRiaProjectTranslations.CheckReturnCodeFailedMessage, method, result, extendedErrorMessage));
                }
        }
    }

    private static void ExecuteSql(IDbConnection connection, string sql)
    {
        using var command = connection.CreateCommand();
        command.CommandText = sql;
        command.ExecuteNonQuery();
    }

    /// <summary>
    /// Pairs columns with values only up to the shorter of the two lists, then appends them as a
    /// SQL comment after the statement text for logging.
    /// </summary>
    private static string BuildDebugSql(string insertStatement, IReadOnlyList<string> columns, object?[] values)
    {
        var valueStrings = new List<string>();
        for (int i = 0; i < columns.Count && i < values.Length; i++)
        {
            var formattedValue = FormatValueForDebug(values[i]);
            valueStrings.Add($"{columns[i]}={formattedValue}");
        }

        return $"{insertStatement} -- Bound values: {string.Join(", ", valueStrings)}";
    }

    /// <summary>
    /// Renders a value as a SQL literal: strings are quoted with embedded quotes doubled, and byte
    /// arrays become X'…' hex with the dashes from BitConverter removed.
    /// </summary>
    private static string FormatValueForDebug(object? value)
    {
        return value switch
        {
            null or DBNull => "NULL",
            string str => $"'{str.Replace("'", "''")}'",
            DateTime dt => $"'{dt:yyyy-MM-dd HH:mm:ss}'",
            Guid guid => $"'{guid:D}'",
            byte[] bytes => $"X'{BitConverter.ToString(bytes).Replace("-", "")}'",
            bool boolVal => boolVal ? "1" : "0",
            _ => value.ToString()
        };
    }
}
