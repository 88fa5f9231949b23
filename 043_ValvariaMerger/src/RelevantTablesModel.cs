/*
 * Maps table names to table models, each holding a name and a deduplicated set of column names.
 */
using Valvaria.Project.Database;

namespace Valvaria.Merger;

public class RelevantTableModelWrapper : Dictionary<string, RelevantTableModel>;

public class RelevantTableModel(string name, IEnumerable<string> columnNames)
{
    public string Name { get; } = name;
    public HashSet<string> ColumnNames { get; } = new(columnNames);
}
