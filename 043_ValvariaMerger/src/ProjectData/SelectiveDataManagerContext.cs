/*
 * Holds per-run state for the selective copy. Its settings are fixed at creation through init
 * properties, and a mutable set holds the names of tables already handled, which the bulk pass
 * skips.
 */
using Valvaria.Merger.ProjectMerge;
using Valvaria.Project.Connection;
using Valvaria.Project.Database;
using Valvaria.Project.Model;

namespace Valvaria.Merger.ProjectData
{
    internal class SelectiveDataManagerContext
    {
        public string DatabaseName { get; init; }

        public DatabaseType DatabaseType { get; init; }

        public int? OrderNumber { get; init; }

        public bool CopyRelevantColumnsOnly { get; init; }

        public IReadOnlyList<ForeignKeyModel> ForeignKeys { get; init; }

        public readonly HashSet<string> InpsectionRelatedCopiedTables = [];
    }
}
