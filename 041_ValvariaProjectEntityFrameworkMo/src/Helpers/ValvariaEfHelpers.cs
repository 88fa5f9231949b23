using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata;

namespace Valvaria.Project.EntityFrameworkModel.Helpers;

/// <summary>
/// Helper for preparing things for EntityFramework models
/// </summary>
public static class ValvariaEfHelpers
{
    /// <summary>
    /// Gets list of names of <see cref="DbSet{TEntity}"/> properties of <c>DbContext</c>
    /// </summary>
    public static IReadOnlyList<string> GetDbSetsNames<T>()
        where T: DbContext
        => GetDbSetsNames(typeof(T));


    /// <summary>
    /// Gets list of names of <see cref="DbSet{TEntity}"/> properties of <c>DbContext</c>
    /// </summary>
    public static IReadOnlyList<string> GetDbSetsNames(Type type)
    {
        var result = new List<string>();
        // Only public instance properties are scanned, the default for GetProperties.
        var propertyInfos = type.GetProperties();
        foreach (var propertyInfo in propertyInfos) {
            // Any IQueryable-typed property counts, so DbSet properties match, and so would other
            // queryable properties.
            if (typeof(IQueryable).IsAssignableFrom(propertyInfo.PropertyType)) {
                result.Add(propertyInfo.Name);
            }
        }

        return result;
    }

    /// <summary>
    /// Updates ColumnType property mapping for all requisted types
    /// </summary>
    public static void UpdateColumnType<TDbType>(this ModelBuilder modelBuilder, string columnType)
        => UpdateColumnType<TDbType>(modelBuilder.Model, columnType);

    /// <summary>
    /// Updates ColumnType property mapping for all requisted types
    /// </summary>
    public static void UpdateColumnType<TDbType>(this IMutableModel model, string columnType)
    {
        // For a value type such as DateTime, this also matches DateTime? properties; for reference
        // types there is no nullable form, so only the exact type matches.
        Type? nullableType = typeof(TDbType).IsValueType
            ? typeof(Nullable<>).MakeGenericType(typeof(TDbType))
            : null;

        var properties = model.GetEntityTypes()
            .SelectMany(t => t.GetProperties())
            .Where(p => p.ClrType == typeof(TDbType) || p.ClrType == nullableType);

        foreach (var property in properties) {
            // Column types already set, for example by ConfigureMaxStringColumns, are kept; only
            // unset or empty ones are filled.
            if (string.IsNullOrEmpty(property.GetColumnType())) {
                property.SetColumnType(columnType);
            }
        }
    }
}
