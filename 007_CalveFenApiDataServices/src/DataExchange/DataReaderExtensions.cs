using System.Collections.Concurrent;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.Reflection;
using TORLATIX.ValvaRia.DataExchange.Models;

namespace CalveFen.Api.DataServices.DataExchange;

/// <summary>
/// Reads data exchange models from data readers: rows are mapped onto the properties that carry a
/// <see cref="DataExchangeName"/> naming the column.
/// </summary>
internal static class DataReaderExtensions
{
    private static readonly ConcurrentDictionary<Type, (PropertyInfo Property, string Column)[]> _columnProperties = new();

    /// <summary>
    /// Reads the remaining rows one by one and maps each with <paramref name="selector"/>; the
    /// sequence is lazy, so it must be consumed while the reader is open.
    /// </summary>
    public static IEnumerable<T> Select<T>(this DbDataReader reader, Func<IDataReader, T> selector)
    {
        ArgumentNullException.ThrowIfNull(reader);
        ArgumentNullException.ThrowIfNull(selector);

        while (reader.Read())
        {
            yield return selector(reader);
        }
    }

    /// <summary>
    /// Creates a <typeparamref name="T"/> from the current row. Columns are matched to the
    /// properties' exchange names without regard to case; a column missing from the row or holding
    /// a database null leaves the property at its default.
    /// </summary>
    public static T SetModelFromReader<T>(this IDataReader reader) where T : new()
    {
        ArgumentNullException.ThrowIfNull(reader);

        var ordinals = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
        for (var i = 0; i < reader.FieldCount; i++)
        {
            // The first of two equally named columns wins.
            if (!ordinals.ContainsKey(reader.GetName(i)))
            {
                ordinals[reader.GetName(i)] = i;
            }
        }

        var model = new T();
        foreach (var (property, column) in GetColumnProperties(typeof(T)))
        {
            if (!ordinals.TryGetValue(column, out var ordinal) || reader.IsDBNull(ordinal))
            {
                continue;
            }

            property.SetValue(model, ConvertValue(reader.GetValue(ordinal), property.PropertyType));
        }

        return model;
    }

    private static (PropertyInfo Property, string Column)[] GetColumnProperties(Type type) =>
        _columnProperties.GetOrAdd(type, t => t
            .GetProperties(BindingFlags.Public | BindingFlags.Instance)
            .Where(p => p.CanWrite && p.GetIndexParameters().Length == 0)
            .Select(p => (Property: p, Attribute: p.GetCustomAttribute<DataExchangeName>(true)))
            .Where(p => p.Attribute != null)
            .Select(p => (p.Property, p.Attribute!.Name))
            .ToArray());

    private static object? ConvertValue(object value, Type propertyType)
    {
        var targetType = Nullable.GetUnderlyingType(propertyType) ?? propertyType;

        if (targetType.IsInstanceOfType(value))
        {
            return value;
        }

        if (targetType.IsEnum)
        {
            return value is string name
                ? Enum.Parse(targetType, name, true)
                : Enum.ToObject(targetType, Convert.ChangeType(value, Enum.GetUnderlyingType(targetType), CultureInfo.InvariantCulture));
        }

        if (targetType == typeof(Guid))
        {
            return value is byte[] bytes ? new Guid(bytes) : Guid.Parse(Convert.ToString(value, CultureInfo.InvariantCulture)!);
        }

        return Convert.ChangeType(value, targetType, CultureInfo.InvariantCulture);
    }
}
