using Valvaria.Merger.Configuration;
using Valvaria.Merger.ProjectMerge;
using Valvaria.Project.Database;

namespace Valvaria.Merger;

/// <summary>
/// Collects, per table, the columns the merger needs. PrepareSelectCommand copies only these
/// columns, so a column left out here is not copied into the temporary project.
/// </summary>
internal static class RelevantTablesProvider
{
    public static RelevantTableModelWrapper GetRelevantTables(
        IReadOnlyList<DatabaseModel> databaseModels, MergerOptions options)
    {
        var tablesModel = new RelevantTableModelWrapper();

        foreach (var databaseModel in databaseModels)
        {
            foreach (var table in databaseModel.Tables)
            {
                if (table.IsDeletedColumn != null)
                {
                    // IsDeletedColumn is needed for tables merge when project is removed
                    AddEntry(tablesModel, table.Name, table.IsDeletedColumn.Name);
                }
                if (table.PrimaryKey?.Columns.Count > 0)
                {
                    // Primary Keys are needed for tables merge when comparison is done using PK
                    foreach (var column in table.PrimaryKey.Columns)
                    {
                        AddEntry(tablesModel, table.Name, column.Name);
                    }
                }
                foreach (var column in ReferencesProvider.GetUniqueIndexes(table, false).SelectMany(i => i.Columns))
                {
                    // Columns with unique index constraint has to be used for duplicated target copying and source merging
                    AddEntry(tablesModel, table.Name, column.Name);
                }

                // Includes foreign keys from other databases that point at this table. The
                // wrappers are built with only the model.
                var fromOtherDbModels = ReferencesProvider
                    .GetReferencingForeignKeys(table, databaseModels.Select(d => new DatabaseWrapper(null, d)).ToList())
                    .Select(f => f.Model);

                // Both ends of each key are recorded, so entries may be added to a table other
                // than the one being visited.
                foreach (var foreignKey in table.ForeignKeys.Concat(fromOtherDbModels))
                {
                    // Columns with unique index foreign key has to be used for duplicated target copying but also for source merging
                    AddEntry(tablesModel, foreignKey.Table.Name, foreignKey.Column.Name);
                    AddEntry(tablesModel, foreignKey.PrincipalTable.Name, foreignKey.PrincipalColumn.Name);
                }
            }

            foreach (var singletonTable in ReferencesProvider.GetSingletonTables(databaseModel))
            {
                foreach (var column in singletonTable.Columns)
                {
                    // all singleton tables needs to have all columns copied
                    AddEntry(tablesModel, singletonTable.Name, column.Name);
                }
            }
        }

        // Runs once, after all databases. Strategy tables are added as given, even if no model
        // contains them.
        foreach (var strategy in options.CustomMergeStrategies)
        {
            // custom conditions which sets in options
            foreach (var table in strategy.RelevantTables)
            {
                foreach (var column in table.ColumnNames)
                {
                    AddEntry(tablesModel, table.Name, column);
                }
            }
        }

        return tablesModel;
    }

    /// <summary>
    /// The first column for a table creates its entry, and later ones are appended to that entry's
    /// ColumnNames.
    /// </summary>
    private static void AddEntry(RelevantTableModelWrapper data, string tableName, string columnName)
    {
        if (data.ContainsKey(tableName) == false)
        {
            data[tableName] = new RelevantTableModel(tableName, [columnName]);
        }
        else
        {
            data[tableName].ColumnNames.Add(columnName);
        }
    }
}
