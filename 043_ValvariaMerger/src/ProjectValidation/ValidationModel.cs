/*
 * Describes a table's columns for validation and merges several descriptions of the same table
 * into one. The static Concat folds a list left to right through the instance Concat, which unions
 * the columns by name and marks a column unique if any source marks it unique. Each constructor
 * copies the given columns into its own dictionary.
 */
namespace Valvaria.Merger.ProjectValidation;

public record ValidationColumnModel(string Name, bool IsUnique);

public class ValidationTableModel
{
    /// <summary>
    /// ToDictionary throws if two columns share a name, so duplicates must be merged through Concat
    /// instead.
    /// </summary>
    public ValidationTableModel(string name, IEnumerable<ValidationColumnModel> columns) : this(name, columns.ToDictionary(c => c.Name))
    {
    }

    public ValidationTableModel(string name, IDictionary<string, ValidationColumnModel> columns)
    {
        Name = name;
        // The copy means later changes to the caller's dictionary do not reach this model.
        Columns = new Dictionary<string, ValidationColumnModel>(columns);
    }

    public string Name { get; }

    public IReadOnlyDictionary<string, ValidationColumnModel> Columns { get; }

    public static ValidationTableModel? Concat(IEnumerable<ValidationTableModel> validationTables)
    {
        ArgumentNullException.ThrowIfNull(validationTables);

        // OfType drops null entries, so a list holding only nulls returns null below.
        var tables = validationTables.OfType<ValidationTableModel>().ToList();

        if (tables.Count == 0)
            return null;

        // Example: A{Id unique} with A{Id not unique, Name} gives A{Id unique, Name not unique}.
        return tables.Skip(1).Aggregate(tables.First(), (current, table) => current.Concat(table));
    }

    public ValidationTableModel Concat(ValidationTableModel other)
    {
        ArgumentNullException.ThrowIfNull(other);

        // String != compares ordinally, so names differing only in case are rejected.
        if (Name != other.Name)
            throw new InvalidOperationException("Cannot concatenate tables with different names");

        var mergedColumns = Columns.Values.Concat(other.Columns.Values)
            .GroupBy(c => c.Name)
            .Select(g => new ValidationColumnModel(
                g.Key,
                g.Any(x => x.IsUnique))) // Take the most restrictive uniqueness
            .ToDictionary(c => c.Name);

        return new ValidationTableModel(Name, mergedColumns);
    }
}
