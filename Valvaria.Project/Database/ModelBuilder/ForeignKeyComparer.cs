namespace Valvaria.Project.Database.ModelBuilder;

/// <summary>
/// Foreign keys are the same when they link the same column to the same principal column
/// (database, table and column names, ignoring case), whether declared or derived.
/// </summary>
public class ForeignKeyComparer : IEqualityComparer<ForeignKeyModel>
{
    public bool Equals(ForeignKeyModel? x, ForeignKeyModel? y)
    {
        if (ReferenceEquals(x, y))
        {
            return true;
        }

        if (x is null || y is null)
        {
            return false;
        }

        return Key(x).Equals(Key(y), StringComparison.OrdinalIgnoreCase);
    }

    public int GetHashCode(ForeignKeyModel obj) => StringComparer.OrdinalIgnoreCase.GetHashCode(Key(obj));

    private static string Key(ForeignKeyModel f) =>
        $"{f.Table.ParentDatabase?.Name}.{f.Table.Name}.{f.Column.Name}>{f.PrincipalTable.ParentDatabase?.Name}.{f.PrincipalTable.Name}.{f.PrincipalColumn.Name}";
}
