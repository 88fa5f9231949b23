using Microsoft.EntityFrameworkCore.Migrations.Operations;
using Valvaria.Project.Model;

namespace Valvaria.Project.VxProjectBase;

/// <summary>
/// Shapes a table of a temporary merge database: it holds the same row once per merged project,
/// so the order column joins the primary key, and foreign keys are dropped.
/// </summary>
public static class TemporaryDatabaseCreateTableOperationHandler
{
    public static void ApplyTemporaryDatabaseSettings(CreateTableOperation operation, TemporaryDatabaseModel databaseModel)
    {
        operation.ForeignKeys.Clear();
        operation.UniqueConstraints.Clear();

        foreach (var columnName in new[] { databaseModel.OrderColumn, databaseModel.ModifiedColum })
        {
            operation.Columns.Add(new AddColumnOperation
            {
                Name = columnName,
                Table = operation.Name,
                Schema = operation.Schema,
                ClrType = typeof(int),
                ColumnType = "INT",
                IsNullable = false,
                DefaultValue = 0,
            });
        }

        if (operation.PrimaryKey is { } primaryKey)
        {
            primaryKey.Columns = [.. primaryKey.Columns, databaseModel.OrderColumn];
        }
    }
}
