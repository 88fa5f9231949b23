namespace Valvaria.Project.Database;

/// <summary>
/// Column type as the merge sees it. One declaration for every spelling the callers use; the
/// numbers stay fixed.
/// </summary>
public enum ColumnDataType
{
    Int = 0,
    Integer = Int,
    Bigint = 1,
    Bit = 2,
    Bool = Bit,
    /// <summary>Unicode text of any length.</summary>
    Nvarchar = 3,
    String = Nvarchar,
    Datetime = 4,
    Uniqueidentifier = 5,
    Guid = Uniqueidentifier,
    Varbinary = 6,
    Decimal = 7,
    Double = 8,
    Char = 9,
    NChar = 10,
    NText = 11,
}
