/*
 * Reports table relations that the schema model does not declare on its own: unique indexes,
 * foreign keys that point at a table, and the tables that hold a single row in each database.
 * Declared unique indexes get hard-coded weak uniques added to them. Declared foreign keys get
 * weak references added, which are inferred from column names or taken from a fixed list. All
 * members are static and read only the fixed lists plus the models passed in.
 */
using System.Collections.Immutable;
using System.Data.Common;
using System.Reflection.Emit;
using Valvaria.Project.Database;
using Valvaria.Project.Database.ModelBuilder;

namespace Valvaria.Merger.ProjectMerge;

internal class ReferencesProvider
{
    #region static with special references
    /// <summary>
    /// These column sets are treated as unique even though the schema declares no unique index for
    /// them. GetWeakUniques turns each entry that matches a table into an IndexModel.
    /// </summary>
    private static readonly IReadOnlyList<CustomUnique> CustomWeakUniques =
    [
        new CustomUnique("USER", "NODE", ["OBJ_Key"]),
        new CustomUnique("USER", "SECTION", ["OBJ_Key", "OBJ_Type"])
    ];

    /// <summary>
    /// These references do not follow the column naming pattern. Because DOC_Record_REF has one
    /// entry per target table, that single column yields a weak key towards each listed table.
    /// </summary>
    private static readonly IReadOnlyList<CustomReference> CustomWeakReferences =
    [
        // USER.SECTION.OBJ_FromNode_REF -> USER.NODE.OBJ_PK (nullable)
        new CustomReference("USER", "SECTION", "OBJ_FromNode_REF", "USER", "NODE"),
        // USER.SECTION.OBJ_ToNode_REF -> USER.NODE.OBJ_PK (nullable)
        new CustomReference("USER", "SECTION", "OBJ_ToNode_REF", "USER", "NODE"),
        // USER.DOCU.DOC_Record_REF -> various tables OBJ_PK
        new CustomReference("USER", "DOCU", "DOC_Record_REF", "USER", "SECTION"),
        new CustomReference("USER", "DOCU", "DOC_Record_REF", "USER", "NODE"),
        new CustomReference("USER", "DOCU", "DOC_Record_REF", "USER", "SECINSP"),
        new CustomReference("USER", "DOCU", "DOC_Record_REF", "USER", "NODINSP"),
        new CustomReference("USER", "DOCU", "DOC_Record_REF", "USER", "JOBPOS"),
        new CustomReference("USER", "DOCU", "DOC_Record_REF", "USER", "SECOBS"),
        new CustomReference("USER", "DOCU", "DOC_Record_REF", "USER", "SECOBSMM"),
        new CustomReference("USER", "DOCU", "DOC_Record_REF", "USER", "NODOBS"),
        new CustomReference("USER", "DOCU", "DOC_Record_REF", "USER", "NODOBSMM"),
        new CustomReference("USER", "DOCU", "DOC_Record_REF", "USER", "JOB"),
        new CustomReference("USER", "DOCU", "DOC_Record_REF", "USER", "JOBPOSMM")
    ];
    #endregion

    #region getters
    /// <summary>
    /// Each tuple is (database name, table name), and both are compared case-insensitively.
    /// </summary>
    private static readonly IReadOnlyList<(string, string)> SingleRowTables = new List<(string, string)>
    {
        new("USER", "PROJECT"),
        new("USER", "USRVER"),
        new("META", "METAVER")
    };

    /// <summary>
    /// Tables listed here but missing from the model are skipped. For example, a database named
    /// "user" yields PROJECT and USRVER only if they exist in it.
    /// </summary>
    public static IEnumerable<TableModel> GetSingletonTables(DatabaseModel database)
    {
        foreach (var tuple in SingleRowTables.Where(t => t.Item1.Equals(database.Name, StringComparison.InvariantCultureIgnoreCase)))
        {
            var table = database.Tables.FirstOrDefault(t => t.Name.Equals(tuple.Item2, StringComparison.InvariantCultureIgnoreCase));
            if (table is not null)
            {
                yield return table;
            }
        }
    }

    /// <summary>
    /// With skipWeakUniquesCheck set, only declared unique indexes are returned. Otherwise weak
    /// uniques are appended, and that step throws if a weak definition matches none of the table's
    /// columns.
    /// </summary>
    public static IReadOnlyList<IndexModel> GetUniqueIndexes(TableModel table, bool skipWeakUniquesCheck = false)
    {
        if (!skipWeakUniquesCheck)
        {
            return table.Indexes.Where(i => i.IsUnique)
                .Concat(GetWeakUniques(table))
                .ToList();
        }
        else
        {
            return table.Indexes.Where(i => i.IsUnique).ToList();
        }
    }

    /// <summary>
    /// Distinct with ForeignKeyComparer drops a weak key that duplicates a declared one. Each key
    /// is paired with the wrapper whose model name equals the key table's parent database name, and
    /// First throws if no wrapper matches.
    /// </summary>
    public static IReadOnlyList<ForeignKeyWrapper> GetReferencingForeignKeys(TableModel sourceTable, IReadOnlyList<DatabaseWrapper> databases)
    {
        return sourceTable.GetReferencingForeignKeys(null)
            .Concat(GetWeakReferences(sourceTable, databases))
            .Distinct(new ForeignKeyComparer())
            .Select(f => new ForeignKeyWrapper(
                foreignKey: f,
                wrappedDatabase: databases.First(d => d.Model.Name == f.Table.ParentDatabase.Name)))
            .ToList();
    }
    /// <summary>
    /// A table without a primary key yields nothing. A composite primary key makes Single() throw
    /// as soon as a column matches.
    /// </summary>
    private static IEnumerable<ForeignKeyModel> GetWeakReferences(TableModel sourceTable, IReadOnlyList<DatabaseWrapper> databases)
    {
        if (sourceTable.PrimaryKey == null)
        {
            yield break;
        }

        // consider it weak reference if Column is named in the format PREFIX_TableName_ref, or reference comes from CustomWeakReferences
        foreach (var database in databases)
        {
            foreach (var table in database.Model.Tables)
            {
                foreach (var column in table.Columns)
                {
                    bool isCustomWeakReference = CustomWeakReferences.Any(w => w.Equals(column, sourceTable));
                    var splittedColName = column.Name.Split('_');
                    // Because && binds tighter than ||, a custom entry matches on its own. For
                    // example, OBJ_Node_REF against table NODE splits into three parts, the middle
                    // part "Node" matches, and the last part matches "ref".
                    if (splittedColName.Length == 3 && sourceTable.Name.Equals(splittedColName[1], StringComparison.InvariantCultureIgnoreCase) && splittedColName[2].Equals("ref", StringComparison.InvariantCultureIgnoreCase) ||
                        isCustomWeakReference)
                    {
                        yield return new ForeignKeyModel(table, column, sourceTable, sourceTable.PrimaryKey.Columns.Single());
                    }
                    
                }
            }
        }
    }

    private static IEnumerable<IndexModel> GetWeakUniques(TableModel table)
    {
        foreach (var unique in CustomWeakUniques.Where(u => u.TableEquals(table)))
        {
            // Names match case-insensitively, and listed names that are absent are ignored as long
            // as at least one column matches.
            var matchingColumns = table.Columns.Where(c => unique.Columns.Any(col => col.Equals(c.Name, StringComparison.InvariantCultureIgnoreCase))).ToList();

            if (!matchingColumns.Any())
            {
                throw new InvalidOperationException($"No matching columns found in table '{table.Name}' for CustomWeakUnique definition.");
            }

            // For SECTION this gives the name unique_value_OBJ_Key_OBJ_Type, built from the actual
            // column names in table order.
            yield return new IndexModel(
                    table,
                    "unique_value_" + string.Join("_", matchingColumns.Select(c => c.Name)),
                    matchingColumns,
                    true
                );
        }
    }

    #endregion

    
}
