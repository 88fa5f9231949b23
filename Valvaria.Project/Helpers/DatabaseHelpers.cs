using System.Data;
using Valvaria.Project.Database;

namespace Valvaria.Project.Helpers;

public static class DatabaseHelpers
{
    /// <summary>
    /// Table names ordered so that every table comes after the tables its foreign keys point at;
    /// self references and cycles do not block (a cycle keeps model order).
    /// </summary>
    public static IEnumerable<string> GetTableNamesInWriteOrder(this DatabaseModel model)
    {
        var written = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        var result = new List<string>();
        var visiting = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        void Visit(TableModel table)
        {
            if (written.Contains(table.Name) || !visiting.Add(table.Name))
            {
                return;
            }

            foreach (var principal in table.ForeignKeys.Select(f => f.PrincipalTable)
                         .Where(p => p.ParentDatabase == model && p.Name != table.Name))
            {
                Visit(principal);
            }

            visiting.Remove(table.Name);
            written.Add(table.Name);
            result.Add(table.Name);
        }

        foreach (var table in model.Tables)
        {
            Visit(table);
        }

        return result;
    }

    public static IReadOnlyList<string> GetAllColumns(this IDataReader reader) =>
        Enumerable.Range(0, reader.FieldCount).Select(reader.GetName).ToList();

    /// <summary>
    /// The current row by column name; DBNull becomes null.
    /// </summary>
    public static Dictionary<string, object?> ToDictionary(this IDataReader reader, IReadOnlyList<string> columns)
    {
        var row = new Dictionary<string, object?>(columns.Count);
        for (var i = 0; i < columns.Count; i++)
        {
            var value = reader.GetValue(i);
            row[columns[i]] = value is DBNull ? null : value;
        }

        return row;
    }
}
