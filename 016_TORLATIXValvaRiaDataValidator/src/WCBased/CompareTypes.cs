namespace TORLATIX.ValvaRia.DataValidator.WCBased
{
    /// <summary>
    /// The compare of a rule's condition or check, read from the "compare" attribute. UNKNOWN is
    /// the default for a name the rule file gives but the validator does not know.
    /// </summary>
    public enum CompareTypes
    {
        UNKNOWN = 0,
        LEN,
        FILEEXISTS,
        NOTIN,
        IN,
        RANGE,
        STARTSWITH,
        ENDSWITH,
        CONTAINS,
        EMPTY,
        NOTEMPTY,
        EQUALS,
        NOT,
        GRATER,
        GRATEREQUALS,
        LOWER,
        LOWEREQUALS,
        BITON,
    }
}
