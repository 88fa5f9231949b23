namespace EvteVik
{
    /// <summary>
    /// Value type of a field. The tables use several spellings for the same kind: text
    /// (String, NVARCHAR), whole numbers (Integer, INTEGER, Int, Number, Long, BIGINT), decimals
    /// (Decimal, DECIMAL, Measurement), flags (Boolean, BIT), dates (Date, DATE), times
    /// (Time, ISO8601TIME), Guid, and Id (a Guid or a whole number).
    /// </summary>
    public enum FieldType
    {
        String,
        NVARCHAR,
        Integer,
        INTEGER,
        Int,
        Number,
        Long,
        BIGINT,
        Decimal,
        DECIMAL,
        Measurement,
        Boolean,
        BIT,
        Date,
        DATE,
        Time,
        ISO8601TIME,
        Guid,
        Id
    }
}
