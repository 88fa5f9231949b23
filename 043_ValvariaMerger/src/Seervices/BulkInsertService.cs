using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Threading;
using System.Globalization;
using System.Data.Common;
using Valvaria.Project.Database;
using Valvaria.Project.Model;
using Valvaria.Project.Helpers;
using Valvaria.Merger.Logging;
using Valvaria.Merger.ProjectMerge;
using Valvaria.Merger.Seervices.Interfaces;

namespace Valvaria.Merger.Seervices;

public class BulkInsertService : IBulkInsertService
{
    private readonly Logger _logger;
    public BulkInsertService(LogContext logContext)
    {
        _logger = Logger.Get<BulkInsertService>(logContext);
    }

    public async Task BulkInsertAsync(TableModel table, DatabaseWrapper source, DatabaseWrapper target, TemporaryDatabaseModel temporaryDBModel, List<string> columns, string sqlString, CancellationToken token, int? connectionTimeout = null)
    {
        using var reader = await source.Handler.ExecuteReaderAsync(source.Connection, sqlString, commandTimeout: connectionTimeout, token: token);

        var readerColumns = reader.GetAllColumns();
        var insertBody = new StringBuilder();

        // Build the dictionary of column names to types just once
        var readerColumnTypeDict = reader.GetSchemaTable().Rows
            .Cast<DataRow>()
            .ToDictionary(row => row["ColumnName"].ToString()!, row => (Type)row["DataType"]);

        if (!reader.HasRows)
        {
            _logger.Debug("No rows returned from source query for table {0}", table.Name);
            return;
        }

        while (await reader.ReadAsync(token))
        {
            string whereConditions = string.Join(" AND ", table.PrimaryKey!.Columns
                .Select(c => $"{c.Name}=@{c.Name}"));

            string searchSql = $"SELECT COUNT(*) FROM {table.Name} WHERE {temporaryDBModel.OrderColumn}=0 AND {whereConditions}";

            var readerDictionary = reader.ToDictionary(readerColumns);
            var rowExists = await target.Handler.QueryAsync<int>(target.Connection, searchSql, readerDictionary, token);

            if (rowExists.Single() <= 0)
            {
                string values = "(" + string.Join(", ", columns.Select(c =>
                {
                    object value = readerDictionary[c];
                    var columnModel = table.Columns.FirstOrDefault(col => col.Name == c);

                    if (columnModel is null)
                    {
                        // Fall back to schema type if column model not found
                        Type readerColumnType = readerColumnTypeDict.ContainsKey(c) ? readerColumnTypeDict[c] : typeof(object);
                        return GetValueBasedOnColumnType(value, readerColumnType);
                    }
                    else
                    {
                        return GetValueBasedOnColumnModelType(value, columnModel);
                    }
                })) + "),";

                insertBody.AppendLine(values);
            }
        }

        if (insertBody.Length == 0)
        {
            _logger.Debug("No new rows to insert for table {0}, all rows already exist", table.Name);
            return;
        }

        string sqlInsertBody = insertBody.ToString().TrimEnd(',', '\n', '\r', ' ');
        string sql = $@"INSERT INTO {table.Name} ({string.Join(", ", columns)}) VALUES {sqlInsertBody};";
        await target.Handler.ExecuteAsync(target.Connection, sql, token);
    }

    /// <summary>
    /// Formats a value based on the column model's specified type
    /// </summary>
    internal static string GetValueBasedOnColumnModelType(object value, ColumnModel columnModel)
    {
        if (value == null || value == DBNull.Value)
            return "NULL";

        return columnModel.Type switch
        {
            ColumnDataType.Char or ColumnDataType.NChar or ColumnDataType.NText =>
                $"'{value?.ToString()?.Replace("'", "''")}'",
            ColumnDataType.Bool =>
                value is bool b && b ? "1" : "0",
            ColumnDataType.Int or ColumnDataType.Double or ColumnDataType.Decimal =>
                FormatNumericValue(value),
            _ =>
                $"'{value?.ToString()?.Replace("'", "''")}'"
        };
    }

    /// <summary>
    /// Formats a value based on the column's data type from the database schema
    /// </summary>
    internal static string GetValueBasedOnColumnType(object value, Type readerColumnType)
    {
        if (value == null || value == DBNull.Value)
            return "NULL";


        return Type.GetTypeCode(readerColumnType) switch
        {
            TypeCode.Object =>
                $"'{value?.ToString()?.Replace("'", "''")}'",
            TypeCode.Boolean =>
                value is bool b && b ? "1" : "0",
            TypeCode.Int32 or TypeCode.Int64 or TypeCode.Single or TypeCode.Double or TypeCode.Decimal =>
                FormatNumericValue(value),
            TypeCode.DateTime or TypeCode.String =>
                $"'{value?.ToString()?.Replace("'", "''")}'",
            _ =>
                $"'{value?.ToString()?.Replace("'", "''")}'"
        };
    }

    /// <summary>
    /// Writes numeric values as plain literals; any other value is written as a quoted string literal
    /// </summary>
    private static string FormatNumericValue(object value)
    {
        if (value is sbyte or byte or short or ushort or int or uint or long or ulong or float or double or decimal)
            return Convert.ToString(value, CultureInfo.InvariantCulture)!;

        return $"'{value?.ToString()?.Replace("'", "''")}'";
    }
}
