namespace EvteVik
{
    /// <summary>
    /// How a field must be present in a record. The tables spell the same two rules in several
    /// ways: Always, Yes and Once require a value; Optional, No and AllowNull accept an absent or
    /// null value.
    /// </summary>
    public enum Required
    {
        Always,
        Yes,
        Once,
        Optional,
        No,
        AllowNull
    }
}
