namespace Valvaria.Project.Model;

/// <summary>
/// Names of the two bookkeeping columns that every table of a temporary merge database gets: the
/// order number of the project a row came from, and its <see cref="ModificationType"/>.
/// </summary>
public class TemporaryDatabaseModel(string orderColumn, string modifiedColum)
{
    public string OrderColumn { get; } = orderColumn;

    public string ModifiedColum { get; } = modifiedColum;

    /// <summary>
    /// Reads a modified column value as the database returns it (any integer type); null or
    /// DBNull give null.
    /// </summary>
    public static ModificationType? GetTemporaryColumnValue(object? value)
    {
        if (value is null || value is DBNull)
        {
            return null;
        }

        return (ModificationType)Convert.ToInt32(value);
    }
}
