namespace LorlaRel.NDK
{
    /// <summary>
    ///   Which parts of a date-time value are written.
    /// </summary>
    public enum DRAROVEL_DateType
    {
        Date,
        Time,
        DateTime
    }
}
