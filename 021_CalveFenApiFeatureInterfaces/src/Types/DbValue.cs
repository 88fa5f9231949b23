using System.Globalization;

namespace CalveFen.Api.FeatureInterfaces.Types;

/// <summary>
/// Database value that can be exchanged via API
/// </summary>
[ApiDataContract]
public sealed class DbValue
{
    /// <summary>
    /// Kind
    /// </summary>
    [ApiDataMember(1)]
    public DbValueKind Kind { get; set; }

    /// <summary>
    /// Boolean value
    /// </summary>
    [ApiDataMember(2)]
    public bool BoolValue { get; set; }

    /// <summary>
    /// Integer value
    /// </summary>
    [ApiDataMember(3)]
    public long IntValue { get; set; }

    /// <summary>
    /// Double floating point value
    /// </summary>
    [ApiDataMember(4)]
    public double DoubleValue { get; set; }

    /// <summary>
    /// Decimal floating point value
    /// </summary>
    [ApiDataMember(5)]
    public decimal DecimalValue { get; set; }

    /// <summary>
    /// String value
    /// </summary>
    [ApiDataMember(6)]
    public string StringValue { get; set; }

    /// <summary>
    /// DateTime value
    /// </summary>
    [ApiDataMember(7)]
    public DateTime DateTimeValue { get; set; }

    /// <summary>
    /// GUID value
    /// </summary>
    [ApiDataMember(8)]
    public Guid GuidValue { get; set; }

    /// <summary>
    /// Byte array value
    /// </summary>
    [ApiDataMember(9)]
    public byte[] BytesValue { get; set; }

    /// <summary>
    /// Creates a DbValue from an arbitrary database value object.
    /// </summary>
    /// <param name="value">The database value to convert (can be <c>DBNull</c> or <c>null</c>, which become <see cref="DbValueKind.Null"/>).</param>
    /// <returns>The converted <see cref="DbValue"/>.</returns>
    public static DbValue FromObject(object value)
    {
        // DBNull and null both collapse to the Null kind, so the two cannot be told apart after a
        // round trip.
        if (value == null || value is DBNull)
        {
            return new DbValue { Kind = DbValueKind.Null };
        }

        switch (value)
        {
            // Every non-null supported type sets exactly one value field; the rest keep their
            // defaults and carry no meaning for that Kind.
            case bool b:
                return new DbValue { Kind = DbValueKind.Boolean, BoolValue = b };
            case byte b:
                return new DbValue { Kind = DbValueKind.Int32, IntValue = b };
            case sbyte b:
                return new DbValue { Kind = DbValueKind.Int32, IntValue = b };
            case short i16:
                return new DbValue { Kind = DbValueKind.Int32, IntValue = i16 };
            case ushort u16:
                return new DbValue { Kind = DbValueKind.Int32, IntValue = u16 };
            case int i32:
                return new DbValue { Kind = DbValueKind.Int32, IntValue = i32 };
            // uint is widened to Int64 because values above int.MaxValue would not survive the
            // Int32 cast in ToObject.
            case uint u32:
                return new DbValue { Kind = DbValueKind.Int64, IntValue = u32 };
            case long i64:
                return new DbValue { Kind = DbValueKind.Int64, IntValue = i64 };
            case ulong u64:
                // The unchecked cast wraps values above long.MaxValue to negatives, e.g.
                // ulong.MaxValue becomes -1, and ToObject returns a long.
                return new DbValue { Kind = DbValueKind.Int64, IntValue = (long)u64 };
            case float f:
                // A float widens to double, so ToObject hands back a double, not a float.
                return new DbValue { Kind = DbValueKind.Double, DoubleValue = f };
            case double d:
                return new DbValue { Kind = DbValueKind.Double, DoubleValue = d };
            case decimal m:
                return new DbValue { Kind = DbValueKind.Decimal, DecimalValue = m };
            case string s:
                return new DbValue { Kind = DbValueKind.String, StringValue = s };
            case char c:
                // A char comes back from ToObject as a one-character string.
                return new DbValue { Kind = DbValueKind.String, StringValue = c.ToString() };
            case DateTime dt:
                return new DbValue { Kind = DbValueKind.DateTime, DateTimeValue = dt };
            case DateTimeOffset dto:
                // The offset is dropped: the instant is kept as UTC, so the original offset is
                // lost.
                return new DbValue { Kind = DbValueKind.DateTime, DateTimeValue = dto.UtcDateTime };
            case Guid g:
                return new DbValue { Kind = DbValueKind.Guid, GuidValue = g };
            case byte[] bytes:
                return new DbValue { Kind = DbValueKind.Bytes, BytesValue = bytes };
            default:
                // Any other type is sent as its invariant-culture string and returns as a string,
                // not the original type.
                return new DbValue { Kind = DbValueKind.String, StringValue = Convert.ToString(value, CultureInfo.InvariantCulture) };
        }
    }

    /// <summary>
    /// Converts this DbValue back to the best matching CLR object.
    /// </summary>
    /// <returns>The CLR object represented by this DbValue, or <c>null</c> for <see cref="DbValueKind.Null"/>.</returns>
    public object ToObject()
    {
        // Int32 values are narrowed with a cast; FromObject only stores Int32 kind for values that
        // fit, so no wrap occurs for values it created.
        return this.Kind switch
        {
            DbValueKind.Boolean => BoolValue,
            DbValueKind.Int32 => (int)IntValue,
            DbValueKind.Int64 => IntValue,
            DbValueKind.Double => DoubleValue,
            DbValueKind.Decimal => DecimalValue,
            DbValueKind.String => StringValue,
            DbValueKind.DateTime => DateTimeValue,
            DbValueKind.Guid => GuidValue,
            DbValueKind.Bytes => BytesValue,
            _ => null
        };
    }
}
