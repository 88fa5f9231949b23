using Valvaria.Project.Database;
using ScaffoldingDatabaseModel = Microsoft.EntityFrameworkCore.Scaffolding.Metadata.DatabaseModel;

namespace Valvaria.Project.VxProjectBase.ModelProvider;

/// <summary>
/// Turns the schema read by EF Core's scaffolding into the program's own model.
/// </summary>
public class EfCoreScaffoldingModelProvider
{
    /// <param name="parseType">Maps a declared column type (e.g. "nvarchar(50)") to a column type.</param>
    public DatabaseModel ToValvariaDatabaseModel(string databaseName, ScaffoldingDatabaseModel scaffoldingModel, Func<string, ColumnDataType> parseType)
    {
        var model = new DatabaseModel(databaseName);

        foreach (var table in scaffoldingModel.Tables)
        {
            var tableModel = model.AddTable(table.Name);
            foreach (var column in table.Columns)
            {
                // A column without a store type is parsed from "", so parseType must accept an
                // empty string.
                tableModel.AddColumn(column.Name, column.IsNullable, parseType(column.StoreType ?? ""));
            }

            if (table.PrimaryKey is { } primaryKey)
            {
                // A key without a name is kept under "".
                tableModel.PrimaryKey = new PrimaryKeyModel(primaryKey.Name ?? "", tableModel,
                    primaryKey.Columns.Select(c => tableModel[c.Name]).ToList());
            }

            // Unique constraints go in first, as unique indexes, followed by the table's own
            // indexes.
            tableModel.Indexes.AddRange(table.UniqueConstraints.Select(u =>
                new IndexModel(tableModel, u.Name ?? "", u.Columns.Select(c => tableModel[c.Name]).ToList(), true)));
            tableModel.Indexes.AddRange(table.Indexes.Select(i =>
                new IndexModel(tableModel, i.Name ?? "", i.Columns.Select(c => tableModel[c.Name]).ToList(), i.IsUnique)));
        }

        // Foreign keys last, once every principal table exists; one model per column pair.
        foreach (var table in scaffoldingModel.Tables)
        {
            var tableModel = model[table.Name];
            foreach (var foreignKey in table.ForeignKeys)
            {
                // The principal table is looked up ignoring case. A key pointing at a table
                // outside the scaffolded set is skipped.
                var principal = model.Tables.FirstOrDefault(t => t.Name.Equals(foreignKey.PrincipalTable.Name, StringComparison.OrdinalIgnoreCase));
                if (principal is null)
                {
                    continue;
                }

                // Columns pair up by position: a key (A, B) referencing (X, Y) gives A to X and B
                // to Y.
                for (var i = 0; i < foreignKey.Columns.Count; i++)
                {
                    tableModel.ForeignKeys.Add(new ForeignKeyModel(tableModel, tableModel[foreignKey.Columns[i].Name],
                        principal, principal[foreignKey.PrincipalColumns[i].Name]));
                }
            }
        }

        return model;
    }
}
